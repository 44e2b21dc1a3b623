/*
 * One letter box: its letter is kept in Text and written into the child "Txt". YellowOpen marks it
 * yellow and loads the letter with both texts still hidden, TurnBox opens it and shows the letter,
 * and Lights is only a flag. StartLightLoop blinks the box image between LightColor and the colour
 * it had, every 0.3 s, until StopLightLoop restores that colour.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LBox : MonoBehaviour {
	public string Text;
	public int BoxIndex;
	public bool YellowBox;
	public bool OpenBox;
	public bool Lights;
	public Color LightColor = Color.gray;

	private Coroutine LightLoop;
	private Color BoxColor;

	public void YellowOpen()
	{
		YellowBox = true;
		transform.FindChild ("Txt").GetComponent<UnityEngine.UI.Text> ().text = Text;
		transform.FindChild ("Txt").GetComponent<UnityEngine.UI.Text> ().enabled = false;
		transform.FindChild ("Txt2").GetComponent<UnityEngine.UI.Text> ().text = "";
		transform.FindChild ("Txt2").GetComponent<UnityEngine.UI.Text> ().enabled = false;
	}

	public void YellowClose()
	{
		YellowBox = false;
		transform.FindChild ("Txt").GetComponent<UnityEngine.UI.Text> ().enabled = false;
		transform.FindChild ("Txt2").GetComponent<UnityEngine.UI.Text> ().enabled = false;
	}

	public void LightBox()
	{
		Lights = true;
	}

	public void TurnBox()
	{
		OpenBox = true;
		Lights = false;
		transform.FindChild ("Txt").GetComponent<UnityEngine.UI.Text> ().text = Text;
		transform.FindChild ("Txt").GetComponent<UnityEngine.UI.Text> ().enabled = true;
	}

	public void StartLightLoop()
	{
		// Stopping first puts the saved colour back, so a restart in mid-blink never saves
		// LightColor as the box colour.
		StopLightLoop ();
		BoxColor = GetComponent<Image> ().color;
		LightLoop = StartCoroutine (LightBlink ());
	}

	public void StopLightLoop()
	{
		if (LightLoop != null)
		{
			StopCoroutine (LightLoop);
			LightLoop = null;
			GetComponent<Image> ().color = BoxColor;
		}
	}

	IEnumerator LightBlink()
	{
		Image TmpImg = GetComponent<Image> ();
		while (true)
		{
			TmpImg.color = LightColor;
			yield return new WaitForSeconds (0.3f);
			TmpImg.color = BoxColor;
			yield return new WaitForSeconds (0.3f);
		}
	}
}
