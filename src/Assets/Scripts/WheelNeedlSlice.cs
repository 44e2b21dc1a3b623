using UnityEngine;

public class WheelNeedlSlice : MonoBehaviour
{




	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
		    void OnTriggerEnter2D(Collider2D other)
    {
		


		// Records the last entered "Slice" collider's name as the current WheelSlice.
		if (other.tag=="Slice")
		{
			GameObject.Find("BottomBar").transform.FindChild("Wheel").FindChild("WheelIn").GetComponent<WheelTurns>().WheelSlice=other.name;
		}
    }

}
