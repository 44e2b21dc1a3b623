/*
 * Switches a bottom bar's Animator between wheel, keyboard and joker clips and records the last
 * request in Status. JokerMove1 lays out the joker buttons from GameCode's current wheel slice,
 * pressed keys and joker counters. JokerMove2 stores a keyboard type, and the next KeyboardMove1
 * uses it to set up the Keyboard child or to return to the wheel. Both methods also run a tutorial
 * step while SharedCls.GameTutorial is 0 or less. All buttons are found by child name under Joker.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottomBar : MonoBehaviour {
	public GameCode GameCd;
	/// <summary>
	/// Set only by JokerMove2. It defaults to 0, so a KeyboardMove1 before any JokerMove2 calls
	/// ConsKey.
	/// </summary>
	int KeyboardType;
	/// <summary>
	/// Each move method overwrites this; it starts as WheelMove1.
	/// </summary>
	public string Status = "WheelMove1";

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Reset()
	{
		WheelMove1 ();
	}

	public void WheelMove1()
	{
		GetComponent<Animator>().Play("WheelMove1");
		// Also puts the TopJoker panel back to its State clip.
		transform.FindChild ("Joker").FindChild("TopJoker").GetComponent<Animator>().Play("State");
		Status = "WheelMove1";
	}

	public void WheelMove2()
	{
		GetComponent<Animator>().Play("WheelMove2");
		Status = "WheelMove2";
	}

	public void KeyboardMove1()
	{
		// 0 calls ConsKey, 1 calls AllKey and 2 calls VowelKey. 3 sends the bar back to the wheel
		// instead of playing KeyboardMove1, and any other value just plays KeyboardMove1.
		if (KeyboardType == 0)
			transform.FindChild ("Keyboard").GetComponent<Keyboard> ().ConsKey();
		else if (KeyboardType == 1)
			transform.FindChild ("Keyboard").GetComponent<Keyboard> ().AllKey();
		else if (KeyboardType == 2)
			transform.FindChild ("Keyboard").GetComponent<Keyboard> ().VowelKey();
		if(KeyboardType == 3)
			Reset();
		else
			GetComponent<Animator>().Play("KeyboardMove1");
		// This also runs after the type-3 Reset, so Status reads KeyboardMove1 even though the
		// WheelMove1 clip was played.
		Status = "KeyboardMove1";
	}

	public void KeyboardMove2()
	{
		GetComponent<Animator>().Play("KeyboardMove2");
		Status = "KeyboardMove2";
	}

	public void JokerMove1()
	{
		// The bar clip and the joker buttons are set up only when UserOrder is 1. Status and the
		// tutorial check below run for any order.
		if (GameCd.UserOrder == 1) 
		{
			GetComponent<Animator>().Play("JokerMove1");
			SetJokerBar ();
			transform.FindChild ("Joker").FindChild("TopJoker").FindChild("Gem").FindChild("Txt").GetComponent<Text>().text = SharedCls.Gem.ToString ();
			// TopJoker1 plays for an ordinary slice, and TopJoker2 when the wheel stopped on
			// Joker, Bankrupt or Pass.
			if (GameCd.WheelTrn.WheelSlice != "Joker" && GameCd.WheelTrn.WheelSlice != "Bankrupt" && GameCd.WheelTrn.WheelSlice != "Pass")
				transform.FindChild ("Joker").FindChild("TopJoker").GetComponent<Animator>().Play("TopJoker1");
			else
				transform.FindChild ("Joker").FindChild("TopJoker").GetComponent<Animator>().Play("TopJoker2");
		}
		Status = "JokerMove1";

		// Pauses the timer and raises the Tutorial2 overlay; JokerMove2 lowers it again.
		if (SharedCls.GameTutorial <= 0) {
			
			GameCd.TimeB.StopTime ();
			GameObject.Find ("Tutorial").GetComponent<Animator> ().SetBool ("Tutorial2", true);
		}
	}

	public void JokerMove2(int pKeyboardType)
	{

		// Raising the count above 0 makes later JokerMove1 calls skip the overlay. The count is
		// also saved under GameTutorial in PlayerPrefs.
		if (SharedCls.GameTutorial <= 0) {
			SharedCls.GameTutorial++;
			GameObject.Find ("Tutorial").GetComponent<Animator> ().SetBool ("Tutorial2", false);
			PlayerPrefs.SetInt ("GameTutorial", SharedCls.GameTutorial);
		}
		// Kept for the following KeyboardMove1, which chooses the keyboard from it.
		KeyboardType = pKeyboardType;
		GetComponent<Animator>().Play("JokerMove2");
		Status = "JokerMove2";
	}

	public void SoundStart()
	{
		// Plays the Gecis AudioSource under the scene's Sound object; no bar state changes.
		GameObject.Find ("Sound").transform.FindChild ("Gecis").GetComponent<AudioSource> ().Play ();
	}
		
	/// <summary>
	/// Example: on Bankrupt, vowel, random and solve close while joker and respin open. SetJoker(2)
	/// and SetJoker(1) take the same branch, because SetJoker only tests for 0, and the sprite then
	/// comes from UserJoker1.
	/// </summary>
	void SetJokerBar()
	{
		// When CheckPressedConsAll is true, the TopJoker panel is hidden and four buttons close.
		// SetSolve is not called here, so the solve button keeps its previous state.
		if (GameCd.KeyB.CheckPressedConsAll ()) {
			transform.FindChild ("Joker").FindChild ("TopJoker").gameObject.SetActive (false);
			SetVowel (0);
			SetJoker (0);
			SetRespin (0);
			SetRandom (0);
		} else if (GameCd.WheelTrn.WheelSlice == "Bankrupt") {
			SetVowel (0);
			if (GameCd.UserJoker1 > 0)
				SetJoker (2);
			else
				SetJoker (1);					
			SetRespin (1);
			SetRandom (0);
			SetSolve (0);
		} else if (GameCd.WheelTrn.WheelSlice == "Pass") {
			SetVowel (0);
			SetJoker (0);			
			SetRespin (1);
			SetRandom (0);
			SetSolve (0);
		} else {
			// The vowel button stays closed once CheckPressedVowelAll reports true.
			if (GameCd.KeyB.CheckPressedVowelAll ())
				SetVowel (0);
			else
				SetVowel (1);
			SetJoker (0);			
			SetRespin (1);
			SetRandom (1);
			SetSolve (1);
		}
	}

	/// <summary>
	/// Each Set method closes its button on 0: closed sprite, Button and Txt text disabled, badges
	/// hidden. Any other value opens it. When open, a counter above 0 shows the FreeGrup badge with
	/// that count and hides Gem, and a counter of 0 shows Gem instead.
	/// </summary>
	public void SetVowel(int pState)
	{
		GameObject MyButton = transform.FindChild ("Joker").FindChild ("BtnVowel").gameObject;
		if (pState == 0)
		{
			Sprite tmp = Resources.Load ("Img/BtnJokerClose", typeof(Sprite)) as Sprite;
			MyButton.GetComponent<Image> ().sprite = tmp;
			MyButton.GetComponent<Button> ().enabled = false;
			MyButton.transform.FindChild ("Gem").gameObject.SetActive (false);
			MyButton.transform.FindChild ("Txt").GetComponent<Text> ().enabled = false;
			MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (false);
		}
		else
		{
			MyButton.transform.FindChild ("Txt").GetComponent<Text> ().enabled = true;
			MyButton.GetComponent<Button> ().enabled = true;
			// Counters are read from the GameCode found under the Game object, not from the GameCd
			// field, so that hierarchy must exist when these run.
			if (GameObject.Find ("Game").transform.FindChild ("GameCode").GetComponent<GameCode> ().VowelJoker > 0) 
			{
				Sprite tmp = Resources.Load ("Img/Oyun32", typeof(Sprite)) as Sprite;
				MyButton.GetComponent<Image> ().sprite = tmp;
				MyButton.transform.FindChild ("Gem").gameObject.SetActive (false);
				MyButton.transform.FindChild ("Txt").gameObject.SetActive (true);
				MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (true);
				MyButton.transform.FindChild ("FreeGrup").FindChild ("Txt").GetComponent<Text>().text = ""+GameObject.Find ("Game").transform.FindChild ("GameCode").GetComponent<GameCode> ().VowelJoker;
			}
			else
			{
				Sprite tmp = Resources.Load ("Img/Oyun19", typeof(Sprite)) as Sprite;
				MyButton.GetComponent<Image> ().sprite = tmp;
				MyButton.transform.FindChild ("Gem").gameObject.SetActive (true);
				MyButton.transform.FindChild ("Txt").gameObject.SetActive (true);
				MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (false);
			}
		}
	}
		
	public void SetJoker(int pState)
	{
		GameObject MyButton = transform.FindChild ("Joker").FindChild ("BtnJoker").gameObject;
		if (pState == 0)
		{
			Sprite tmp = Resources.Load ("Img/BtnJokerClose", typeof(Sprite)) as Sprite;
			MyButton.GetComponent<Image> ().sprite = tmp;
			MyButton.GetComponent<Button> ().enabled = false;
			MyButton.transform.FindChild ("Gem").gameObject.SetActive (false);
			MyButton.transform.FindChild ("Txt").GetComponent<Text> ().enabled = false;
			MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (false);
		}
		else
		{
			MyButton.transform.FindChild ("Txt").GetComponent<Text> ().enabled = true;
			MyButton.GetComponent<Button> ().enabled = true;
			if (GameObject.Find ("Game").transform.FindChild ("GameCode").GetComponent<GameCode> ().UserJoker1 > 0) 
			{
				Sprite tmp = Resources.Load ("Img/Oyun31", typeof(Sprite)) as Sprite;
				MyButton.GetComponent<Image> ().sprite = tmp;
				MyButton.transform.FindChild ("Gem").gameObject.SetActive (false);
				MyButton.transform.FindChild ("Txt").gameObject.SetActive (true);
				MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (true);
				MyButton.transform.FindChild ("FreeGrup").FindChild ("Txt").GetComponent<Text>().text = ""+GameObject.Find ("Game").transform.FindChild ("GameCode").GetComponent<GameCode> ().UserJoker1;
			}
			else
			{
				Sprite tmp = Resources.Load ("Img/Oyun18", typeof(Sprite)) as Sprite;
				MyButton.GetComponent<Image> ().sprite = tmp;
				MyButton.transform.FindChild ("Gem").gameObject.SetActive (true);
				MyButton.transform.FindChild ("Txt").gameObject.SetActive (true);
				MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (false);
			}
		}
	}

	public void SetRespin(int pState)
	{
		GameObject MyButton = transform.FindChild ("Joker").FindChild ("BtnRespin").gameObject;
		if (pState == 0)
		{
			Sprite tmp = Resources.Load ("Img/BtnJokerClose", typeof(Sprite)) as Sprite;
			MyButton.GetComponent<Image> ().sprite = tmp;
			MyButton.GetComponent<Button> ().enabled = false;
			MyButton.transform.FindChild ("Gem").gameObject.SetActive (false);
			MyButton.transform.FindChild ("Txt").GetComponent<Text> ().enabled = false;
			MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (false);
		}
		else
		{
			MyButton.transform.FindChild ("Txt").GetComponent<Text> ().enabled = true;
			MyButton.GetComponent<Button> ().enabled = true;
			if (GameObject.Find ("Game").transform.FindChild ("GameCode").GetComponent<GameCode> ().ReSpinJoker > 0) 
			{
				Sprite tmp = Resources.Load ("Img/Oyun30", typeof(Sprite)) as Sprite;
				MyButton.GetComponent<Image> ().sprite = tmp;
				MyButton.transform.FindChild ("Gem").gameObject.SetActive (false);
				MyButton.transform.FindChild ("Txt").gameObject.SetActive (true);
				MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (true);
				MyButton.transform.FindChild ("FreeGrup").FindChild ("Txt").GetComponent<Text>().text = ""+GameObject.Find ("Game").transform.FindChild ("GameCode").GetComponent<GameCode> ().ReSpinJoker;
			}
			else
			{
				Sprite tmp = Resources.Load ("Img/Oyun16", typeof(Sprite)) as Sprite;
				MyButton.GetComponent<Image> ().sprite = tmp;
				MyButton.transform.FindChild ("Gem").gameObject.SetActive (true);
				MyButton.transform.FindChild ("Txt").gameObject.SetActive (true);
				MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (false);
			}
		}
	}

	public void SetRandom(int pState)
	{
		GameObject MyButton = transform.FindChild ("Joker").FindChild ("BtnRandom").gameObject;
		// RandomJokerIzin is called once for the log and again for the check. When it returns
		// false, the button closes whatever pState is.
		Debug.Log (GameObject.Find ("Game").transform.FindChild ("GameCode").GetComponent<GameCode> ().RandomJokerIzin());
		if (GameObject.Find ("Game").transform.FindChild ("GameCode").GetComponent<GameCode> ().RandomJokerIzin()) 
		{

			if (pState == 0)
			{
				Sprite tmp = Resources.Load ("Img/BtnJokerClose", typeof(Sprite)) as Sprite;
				MyButton.GetComponent<Image> ().sprite = tmp;
				MyButton.GetComponent<Button> ().enabled = false;
				MyButton.transform.FindChild ("Gem").gameObject.SetActive (false);
				MyButton.transform.FindChild ("Txt").GetComponent<Text> ().enabled = false;
				MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (false);
			}
			else
			{
				MyButton.transform.FindChild ("Txt").GetComponent<Text> ().enabled = true;
				MyButton.GetComponent<Button> ().enabled = true;
				if (GameObject.Find ("Game").transform.FindChild ("GameCode").GetComponent<GameCode> ().RandomJoker > 0) 
				{
					Sprite tmp = Resources.Load ("Img/Oyun29", typeof(Sprite)) as Sprite;
					MyButton.GetComponent<Image> ().sprite = tmp;
					MyButton.transform.FindChild ("Gem").gameObject.SetActive (false);
					MyButton.transform.FindChild ("Txt").gameObject.SetActive (true);
					MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (true);
					MyButton.transform.FindChild ("FreeGrup").FindChild ("Txt").GetComponent<Text>().text = ""+GameObject.Find ("Game").transform.FindChild ("GameCode").GetComponent<GameCode> ().RandomJoker;
				}
				else
				{
					Sprite tmp = Resources.Load ("Img/Oyun15", typeof(Sprite)) as Sprite;
					MyButton.GetComponent<Image> ().sprite = tmp;
					MyButton.transform.FindChild ("Gem").gameObject.SetActive (true);
					MyButton.transform.FindChild ("Txt").gameObject.SetActive (true);
					MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (false);
				}
			}
		}
		else
		{
			Sprite tmp = Resources.Load ("Img/BtnJokerClose", typeof(Sprite)) as Sprite;
			MyButton.GetComponent<Image> ().sprite = tmp;
			MyButton.GetComponent<Button> ().enabled = false;
			MyButton.transform.FindChild ("Gem").gameObject.SetActive (false);
			MyButton.transform.FindChild ("Txt").GetComponent<Text> ().enabled = false;
			MyButton.transform.FindChild ("FreeGrup").gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Solve has no Gem or FreeGrup handling; only the sprite, the Button and the Txt text are
	/// toggled.
	/// </summary>
	void SetSolve(int pState)
	{
		GameObject MyButton = transform.FindChild ("Joker").FindChild ("BtnSolve").gameObject;
		if (pState == 0)
		{
			Sprite tmp = Resources.Load ("Img/BtnJokerClose", typeof(Sprite)) as Sprite;
			MyButton.GetComponent<Image> ().sprite = tmp;
			MyButton.GetComponent<Button> ().enabled = false;
			MyButton.transform.FindChild ("Txt").GetComponent<Text> ().enabled = false;
		}
		else
		{
			Sprite tmp = Resources.Load ("Img/Oyun17", typeof(Sprite)) as Sprite;
			MyButton.GetComponent<Image> ().sprite = tmp;
			MyButton.GetComponent<Button> ().enabled = true;
			MyButton.transform.FindChild ("Txt").GetComponent<Text> ().enabled = true;
		}
	}
}
