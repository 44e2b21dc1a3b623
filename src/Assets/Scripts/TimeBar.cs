using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic; //If I use a list
using UnityEngine.UI;

public class TimeBar : MonoBehaviour
{
	public bool TimeStartStatus;
	public int TimeSecond = 10;
	public float Seconds;
	private float StartTime;
	public float Width;
	private int SaniyeYedek;
	private Robotic c;
	public GameCode GameC;

	
	
	public delegate void EventHandler(string param, Object obj);
	public event EventHandler TimeEvent; 
	// Use this for initialization
	void Start ()
	{
		StartTime = Time.time;

	}
	
	// Update is called once per frame
	void Update ()
	{

		if(TimeStartStatus)
		{
		}
		
	}
	
	public void PlayTime()
	{		
	}
	
	public void StopTime()
	{
	}
	


	private void EventAction(string param, Object obj)
	{
		if(TimeEvent != null)
		{
			TimeEvent(param, obj);
		}
	}
	
	
	
	public void ResimGuncelle(float pFloat)
	{
	}
}
