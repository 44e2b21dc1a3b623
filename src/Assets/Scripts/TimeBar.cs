/*
 * Counts down TimeSecond seconds after PlayTime resets the start time. Each frame, Update computes
 * the remaining time and passes it to ResimGuncelle. At zero it stops and raises TimeEvent with
 * "TimeUp" once, since StopTime clears the running flag.
 */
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
			Seconds = TimeSecond - (Time.time - StartTime);
			ResimGuncelle(Seconds);
			if(Seconds <= 0)
			{
				StopTime();
				EventAction("TimeUp", gameObject);
			}
		}
		
	}
	
	public void PlayTime()
	{		
		StartTime = Time.time;
		Seconds = TimeSecond;
		SaniyeYedek = -1;
		TimeStartStatus = true;
		ResimGuncelle(Seconds);
	}
	
	public void StopTime()
	{
		TimeStartStatus = false;
	}
	


	private void EventAction(string param, Object obj)
	{
		if(TimeEvent != null)
		{
			TimeEvent(param, obj);
		}
	}
	
	
	
	/// <summary>
	/// Clamps negative input to 0 and sets the fill to remaining over total. The text is rewritten
	/// only when the ceiled second changes; the -1 set in PlayTime forces the first write. Example:
	/// TimeSecond 10 with 2.3 s elapsed gives 7.7, fill 0.77 and text "8".
	/// </summary>
	public void ResimGuncelle(float pFloat)
	{
		if(pFloat < 0)
			pFloat = 0;
		if(TimeSecond > 0)
			transform.FindChild("Bar").GetComponent<Image>().fillAmount = pFloat / TimeSecond;
		int TmpSaniye = Mathf.CeilToInt(pFloat);
		if(TmpSaniye != SaniyeYedek)
		{
			SaniyeYedek = TmpSaniye;
			transform.FindChild("Txt").GetComponent<Text>().text = "" + TmpSaniye;
		}
	}
}
