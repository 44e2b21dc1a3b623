/*
 * Each frame, eases the needle's rotation toward z -260 or +260. It chooses by WheelTurns
 * direction and moves only when the horizontal acceleration exceeds 5.5 in that direction. Any
 * trigger entry plays the Wheel sound under Sound.
 */
using UnityEngine;

public class WheelNeedl : MonoBehaviour
{
	public GameObject Wheel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		if(Wheel.GetComponent<WheelTurns>().WheelDirection=="Left")
		{
		
			if(Wheel.GetComponent<WheelTurns>().MouseAcclX>5.5f ) 
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0,0,-260)), Time.deltaTime * 2);
			}
		}
		else
		{
			
			if(Wheel.GetComponent<WheelTurns>().MouseAcclX<-5.5f ) 
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0,0,260)), Time.deltaTime * 2);
			}
		
		}
	
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
	GameObject.Find("Sound").transform.FindChild("Wheel").GetComponent<AudioSource>().Play();
    }
}
