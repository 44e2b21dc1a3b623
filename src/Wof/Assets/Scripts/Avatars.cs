/*
 * Plays idle and reaction clips on an avatar's Animator. While State is true, Update starts
 * StandWait, which clears State first, so only one idle cycle runs at a time. The reaction methods
 * stop that coroutine, and because it never resets State, idle cycles stay off until StateTrue is
 * called.
 */
using UnityEngine;
using System.Collections;

public class Avatars : MonoBehaviour {
	public GameCode GameC;
	public GameCode C;
	public bool State = true;
	public int AvatarType = 1;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (State) 
		{
			StartCoroutine (StandWait());
		}
	}

	IEnumerator StandWait()
	{
		State = false;
		// Range(1, 10) yields 1–9. Values 2–6 play AvGulme, 8–9 play AvSarki, and 1 or 7 play
		// nothing that cycle.
		int TmpR = Random.Range (1, 10);
		if (TmpR > 1 && TmpR < 7)
			GetComponent<Animator> ().Play ("AvGulme");
		else if (TmpR > 7 && TmpR < 10)
			GetComponent<Animator> ().Play ("AvSarki");
		yield return new WaitForSeconds (Random.Range (1.5f, 2.5f));
		State = true;	
	}

	public IEnumerator ResetAnim()
	{
		yield return new WaitForSeconds (0.1f);
		GetComponent<Animator> ().Stop ();
	}

	public void Uyku()
	{
		GetComponent<Animator> ().Play ("AvUyku");
	}

	public void Zorlama()
	{
		StopAllCoroutines ();
		GetComponent<Animator> ().Play ("AvZorlama");
	}

	public void TrueAnim()
	{
		StopAllCoroutines ();
		int R = Random.Range (1, 10);
		if (R >= 1 && R <= 5)
			GetComponent<Animator> ().Play ("AvKahkaha");
		else if (R >= 6 && R <= 10)
			GetComponent<Animator> ().Play ("AvSasirma");
	}

	public void FalseAnim()
	{
		StopAllCoroutines ();
		// Range(1, 15) yields 1–14, so AvSikilma covers 11–14 and the other two clips get five
		// values each.
		int R = Random.Range (1, 15);
		if (R >= 1 && R <= 5)
			GetComponent<Animator> ().Play ("AvUzgun");
		else if (R >= 6 && R <= 10)
			GetComponent<Animator> ().Play ("AvSomurtkan");
		else if (R >= 11 && R <= 15)
			GetComponent<Animator> ().Play ("AvSikilma");
	}

	public void MoneyAnim()
	{
		StopAllCoroutines ();
		GetComponent<Animator> ().Play ("AvDolar");
	}

	public void CoolAnim()
	{
		StopAllCoroutines ();
		GetComponent<Animator> ().Play ("AvCool");
	}

	public void StateFalse()
	{
		State = false;
	}

	public void StateTrue()
	{
		State = true;
	}
}
