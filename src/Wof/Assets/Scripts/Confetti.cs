/*
 * Moves one confetti piece in a straight line from its start down to local y -840 at a steady
 * speed while spinning it. Before moving, it gets a random color or sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class Confetti : MonoBehaviour {
	Vector3 startMarker;
	Vector3 endMarker;

	public float speed;
	public int ConfettiIndex;
	private float startTime;
	private float journeyLength;
	/// <summary>
	/// Degrees per second about z. Range(-1000, 1000) gives -1000 to 999, so pieces spin either
	/// way.
	/// </summary>
	int RotateSpeed;
	// Use this for initialization
	void Start () {
		speed = 400;
		RotateSpeed = Random.Range (-1000, 1000);
		startTime = Time.time;
		// Read in Start, so this picks up the position ConfettiManager sets after Instantiate.
		// From y 857 the distance is 1697, about 4.2 seconds at speed 400.
		startMarker = transform.localPosition;
		endMarker = new Vector3 (transform.localPosition.x, -840, 0);
		journeyLength = Vector3.Distance(startMarker, endMarker);
		if (ConfettiIndex == 0) 
		{
			// ConfettiIndex 0 tints the piece with one of five colors (1–5); any other index loads
			// one of four sprites (1–4).
			int R = Random.Range (1, 6);
			if (R == 1)
				GetComponent<Image> ().color = new Color32 (240, 93, 127, 255);
			else if (R == 2)
				GetComponent<Image> ().color = new Color32 (240, 224, 135, 255);
			else if (R == 3)
				GetComponent<Image> ().color = new Color32 (47, 189, 189, 255);
			else if (R == 4)
				GetComponent<Image> ().color = new Color32 (242, 145, 50, 255);
			else if (R == 5)
				GetComponent<Image> ().color = new Color32 (184, 215, 113, 255);
		} 
		else 
		{
			int R = Random.Range (1, 5);
			if (R == 1) 
			{
				Sprite tmp = Resources.Load ("Img/Confeti1", typeof(Sprite)) as Sprite;
				GetComponent<Image> ().sprite = tmp;
			}
			else if (R == 2)
			{
				Sprite tmp = Resources.Load ("Img/Confeti2", typeof(Sprite)) as Sprite;
				GetComponent<Image> ().sprite = tmp;
			}
			else if (R == 3)
			{
				Sprite tmp = Resources.Load ("Img/Confeti3", typeof(Sprite)) as Sprite;
				GetComponent<Image> ().sprite = tmp;
			}
			else if (R == 4) 
			{
				Sprite tmp = Resources.Load ("Img/Confeti4", typeof(Sprite)) as Sprite;
				GetComponent<Image> ().sprite = tmp;
			}	
		}
	}

	// Update is called once per frame
	void Update () {
		float distCovered = (Time.time - startTime) * speed;
		float fracJourney = distCovered / journeyLength;
		// Lerp clamps the fraction at 1, so the piece rests at the end point once it arrives.
		transform.localPosition = Vector3.Lerp(startMarker, endMarker, fracJourney);
		transform.Rotate (Vector3.forward * RotateSpeed * Time.deltaTime);
	}
}
