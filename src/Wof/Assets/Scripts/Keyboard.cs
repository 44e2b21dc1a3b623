/*
 * Builds an on-screen keyboard from the buttons under the child "Grd": each letter of the chosen
 * language becomes a vowel key (type 1) or a consonant key (type 2), with Enter and Delete as type
 * 0. After Setup, the mode methods either show one type and hide the rest or show and enable every
 * key. Presses come back from each KeyBox through EventAction and go out as KeysEvent, and the
 * pressed flags tell whether every vowel or every consonant has been used.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Keyboard : MonoBehaviour {
	public delegate void EventHandler(string param, Object obj);
	public event EventHandler KeysEvent;

	public string KeyboardStatus = "Cons";
	public string Lang = "ENG";

	/// <summary>
	/// Cleared by each Setup, so running it again does not list the keys twice.
	/// </summary>
	private List<KeyBox> Keys = new List<KeyBox> ();

	public void Setup()
	{
		Keys.Clear ();
		string[] Letters = GetLetters ().Split (',');
		for (int i = 0; i < Letters.Length; i++)
		{
			int TmpType = 2;
			if (VowelCheck (Letters [i]))
				TmpType = 1;
			AddKey (Letters [i], TmpType, "Key");
		}
		AddKey ("Enter", 0, "Untagged");
		AddKey ("Delete", 0, "Untagged");
	}

	void AddKey(string pLetter, int pType, string pTag)
	{
		// Each key needs a child of Grd named exactly like it; a missing one stops Setup with an
		// exception.
		GameObject TmpObj = transform.FindChild ("Grd").FindChild (pLetter).gameObject;
		TmpObj.tag = pTag;
		KeyBox TmpK = TmpObj.GetComponent<KeyBox> ();
		if (TmpK == null)
			TmpK = TmpObj.AddComponent<KeyBox> ();
		TmpK.Letter = pLetter;
		TmpK.LetterType = pType;
		TmpK.KeyB = this;
		TmpK.Pressed = false;
		TmpK.RealPressed = false;
		TmpK.Visibled = true;
		TmpObj.GetComponent<Button> ().interactable = true;
		Keys.Add (TmpK);
	}

	string GetLetters()
	{
		// Turkish adds six letters to the 26, giving 32 keys; any other Lang gets the English set.
		if (Lang == "TUR")
			return "A,B,C,Ç,D,E,F,G,Ğ,H,I,İ,J,K,L,M,N,O,Ö,P,Q,R,S,Ş,T,U,Ü,V,W,X,Y,Z";
		return "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z";
	}

	string GetVowels()
	{
		if (Lang == "TUR")
			return "A,E,I,İ,O,Ö,U,Ü";
		return "A,E,I,O,U";
	}

	public void ConsKey()
	{
		KeyboardStatus = "Cons";
		ShowKeys (2);
	}

	public void VowelKey()
	{
		KeyboardStatus = "Vowel";
		ShowKeys (1);
	}

	public void AllKey()
	{
		KeyboardStatus = "All";
		for (int i = 0; i < Keys.Count; i++)
		{
			Keys [i].Visibled = true;
			Keys [i].gameObject.SetActive (true);
			Keys [i].GetComponent<Button> ().interactable = true;
		}
	}

	/// <summary>
	/// Enter and Delete have type 0, so both modes hide them.
	/// </summary>
	void ShowKeys(int pType)
	{
		for (int i = 0; i < Keys.Count; i++)
		{
			if (Keys [i].LetterType == pType)
			{
				Keys [i].Visibled = true;
				Keys [i].gameObject.SetActive (true);
				// Keys already pressed stay visible but disabled.
				Keys [i].GetComponent<Button> ().interactable = !Keys [i].Pressed;
			}
			else
			{
				Keys [i].Visibled = false;
				Keys [i].gameObject.SetActive (false);
			}
		}
	}

	public bool VowelCheck(string s)
	{
		string[] Vowels = GetVowels ().Split (',');
		for (int i = 0; i < Vowels.Length; i++)
		{
			if (Vowels [i] == s)
				return true;
		}
		return false;
	}

	public bool CheckPressedConsAll()
	{
		return CheckPressedAll (2);
	}

	public bool CheckPressedVowelAll()
	{
		return CheckPressedAll (1);
	}

	bool CheckPressedAll(int pType)
	{
		for (int i = 0; i < Keys.Count; i++)
		{
			// With no key of that type, as before Setup, this returns true.
			if (Keys [i].LetterType == pType && Keys [i].Pressed == false)
				return false;
		}
		return true;
	}

	public void EventAction(string param, Object obj)
	{
		if(KeysEvent != null)
		{
			KeysEvent(param, obj);
		}
	}
}
