/*
 * Outside "All" mode a key of nonzero type passes its letter to the Keyboard only once, latching
 * and disabling itself; in "All" mode every press passes on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class KeyBox : MonoBehaviour {
	public Keyboard KeyB;
	public bool Visibled;
	public bool Pressed;
	public bool RealPressed;
	public int LetterType;
	public string Letter;

	public void ClickPress()
	{
		if (KeyB.KeyboardStatus != "All")
		{
			if (LetterType == 0 || Pressed)
				return;
			Pressed = true;
			RealPressed = true;
			GetComponent<Button> ().interactable = false;
		}
		KeyB.EventAction (Letter, gameObject);
	}
}
