/*
 * While StartConfetti is true, spawns one confetti piece per frame under this object. It picks
 * either prefab with equal odds and sets ConfettiIndex before the piece's Start runs.
 */
using UnityEngine;

public class ConfettiManager : MonoBehaviour {
	public GameObject Confetti1;
	public GameObject Confetti2;
	public bool StartConfetti;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (StartConfetti) 
		{
			GameObject MyConfetti;
			if (Random.Range (1, 3) == 1)
			{
				MyConfetti = Instantiate (Confetti1, Vector3.zero, Quaternion.identity) as GameObject;
				MyConfetti.GetComponent<Confetti> ().ConfettiIndex = 0;
			}
			else
			{
				MyConfetti = Instantiate (Confetti2, Vector3.zero, Quaternion.identity) as GameObject;
				MyConfetti.GetComponent<Confetti> ().ConfettiIndex = 1;
			}
			MyConfetti.transform.parent = transform;
			// Spawn x runs from -465 to 599, and y 857 lies above Confetti's end point of -840.
			MyConfetti.transform.localPosition = new Vector3(Random.Range(-465, 600), 857, 0);
			MyConfetti.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		}
	}
}
