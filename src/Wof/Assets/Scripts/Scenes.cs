/*
 * Builds a level's scene objects when it loads: by level name, Build attaches the game's scripts
 * at slash-separated paths, links them to each other and to child objects, and switches off
 * objects that begin hidden. Obj creates a path's root the first time that root name comes up in a
 * level and finds each later name as a child beneath it; Place adds a component there. WheelPlay
 * also makes one collider per wheel slice and a trigger on the needle, then hands GameCode its
 * parts. A level name not listed gets no objects.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// What the level files held: the game's own scripts on the objects whose paths the code looks up,
// their inspector links and the values nothing else sets. The rest comes from the engine on demand.
public static class Scenes {
	/// <summary>
	/// Roots made during the current Build, keyed by the first name of a path; a new table per
	/// Build means no level finds the previous level's roots.
	/// </summary>
	static Dictionary<string, GameObject> Roots;
	/// <summary>
	/// One label per wheel slice, 24 in all; WheelPlay names a slice object after each, 15 degrees
	/// apart counter-clockwise from the top. Repeated labels make separate objects with the same
	/// name.
	/// </summary>
	static string[] Dilimler = { "5000", "300", "400", "Bankrupt", "500", "600", "Joker", "700", "300", "Pass", "800", "450",
		"Lucky", "500", "900", "Bankrupt", "350", "600", "400", "Pass", "700", "550", "800", "650" };

	public static void Build (string pLevel) {
		Roots = new Dictionary<string, GameObject> ();
		if (pLevel == "AcilisEkran") {
			Place<NAds> ("NAds");
			Place<AcilisEkran> ("AcilisEkran");
		} else if (pLevel == "Loading") {
			Place<GoogleAnalyticsV4> ("GAv4");
			Place<Loading> ("Loading");
		} else if (pLevel == "GirisEkran") {
			GirisEkran ();
		} else if (pLevel == "WheelPlay") {
			WheelPlay ();
		}
	}

	/// <summary>
	/// For "Game/TimeBar", root "Game" is taken from Roots or created, then FindChild("TimeBar")
	/// runs on its transform. Only the root is ever created, so each later name must already exist
	/// as a child.
	/// </summary>
	static GameObject Obj (string pPath) {
		string[] parts = pPath.Split ('/');
		GameObject root;
		if (!Roots.TryGetValue (parts [0], out root)) {
			root = new GameObject (parts [0]);
			Roots [parts [0]] = root;
		}
		Transform t = root.transform;
		for (int i = 1; i < parts.Length; i++)
			t = t.FindChild (parts [i]);
		return t.gameObject;
	}

	static T Place<T> (string pPath) where T : Component {
		return Obj (pPath).AddComponent<T> ();
	}

	static void GirisEkran () {
		PackMenu menu = Place<PackMenu> ("Game/Code");
		menu.GemBar = Obj ("Game/GamePack/Top/GemBar");
		menu.UserBar = Obj ("Game/GamePack/Top/UserBar");
		for (int i = 1; i <= 12; i++) {
			string item = "Game/GamePack/ItemList/PackItem" + i;
			Place<PackItem> (item).CupKontrol = true;
			Obj (item + "/UnLock").SetActive (false);
			Obj (item + "/Completed").SetActive (false);
			Obj (item + "/CupImg").SetActive (false);
		}
		for (int i = 1; i <= 7; i++)
			Obj ("Game/SubSettings/SatirGrup/Satir" + i + "/BtnKapat").SetActive (false);
		Obj ("Game/Hile").SetActive (false);
		Place<StorePop> ("Game/Store");
		TextBoard board = Place<TextBoard> ("GameEnter/Top/Board");
		board.TitleTxt = Obj ("GameEnter/Top/Board/TitleTxt");
		board.AlertTxt = Obj ("GameEnter/Top/Board/AlertTxt");
		Place<ScoreCode> ("StoreGrp/List/Code");
		Place<Store> ("StoreGrp/Store");
	}

	static void WheelPlay () {
		GameCode code = Place<GameCode> ("Game/GameCode");
		TextBoard board = Place<TextBoard> ("Game/TextBoard");
		board.TitleTxt = Obj ("Game/TextBoard/TitleTxt");
		board.AlertTxt = Obj ("Game/TextBoard/AlertTxt");

		BottomBar bar = Place<BottomBar> ("Game/BottomBar");
		bar.GameCd = code;
		// Each AddEvent pairs a state with a message sent to BottomBar's object after that state
		// plays, chaining the moves in a loop: WheelMove2 leads to JokerMove1, JokerMove2 to
		// KeyboardMove1, and KeyboardMove2 back to WheelMove1.
		Animator anim = bar.GetComponent<Animator> ();
		anim.AddEvent ("WheelMove2", "JokerMove1");
		anim.AddEvent ("JokerMove2", "KeyboardMove1");
		anim.AddEvent ("KeyboardMove2", "WheelMove1");
		Keyboard keys = Place<Keyboard> ("Game/BottomBar/Keyboard");

		WheelTurns wheel = Place<WheelTurns> ("Game/BottomBar/Wheel/WheelIn");
		// Reaches past every slice: slice centres sit at 200 and their radius of 18 ends at 218.
		wheel.GetComponent<CircleCollider2D> ().radius = 250;
		wheel.LightAnim = Obj ("Game/BottomBar/Wheel/Light").GetComponent<Animator> ();
		for (int i = 0; i < Dilimler.Length; i++) {
			GameObject dilim = new GameObject (Dilimler [i]);
			dilim.tag = "Slice";
			dilim.transform.parent = wheel.transform;
			// Angle in radians, measured from the top: i = 0 gives 90° and (0, 200); i = 6 gives
			// 180° and (-200, 0).
			float aci = (90 + i * 360f / Dilimler.Length) * Mathf.Deg2Rad;
			dilim.transform.localPosition = new Vector3 (200 * Mathf.Cos (aci), 200 * Mathf.Sin (aci), 0);
			// Neighbouring centres lie 2 × 200 × sin 7.5° ≈ 52 apart, so these 18-unit circles
			// never overlap each other.
			dilim.AddComponent<CircleCollider2D> ().radius = 18;
		}
		GameObject needle = Obj ("Game/BottomBar/Wheel/Needle");
		needle.transform.localPosition = new Vector3 (0, 200, 0);
		needle.AddComponent<WheelNeedl> ().Wheel = wheel.gameObject;
		needle.AddComponent<WheelNeedlSlice> ();
		// The needle and a slice touch once their centres come closer than 8 + 18 = 26 units.
		CircleCollider2D needleCol = needle.AddComponent<CircleCollider2D> ();
		needleCol.radius = 8;
		needleCol.isTrigger = true;

		TopQTable table = Place<TopQTable> ("Game/TopQTable");
		table.GameC = code;
		table.KeyB = keys;
		for (int i = 1; i <= 40; i++)
			Place<LBox> ("Game/TopQTable/LBox" + i);
		TimeBar time = Place<TimeBar> ("Game/TimeBar");
		time.GameC = code;

		Robotic robot = Place<Robotic> ("P2Monitor");
		robot.GameC = code;
		Place<Avatars> ("P1Monitor/Avatar").GameC = code;
		Place<Avatars> ("P2Monitor/Avatar").GameC = code;

		ConfettiManager confetti = Place<ConfettiManager> ("Confetti");
		confetti.Confetti1 = Obj ("Prefabs/Confetti1");
		confetti.Confetti1.AddComponent<Confetti> ();
		confetti.Confetti2 = Obj ("Prefabs/Confetti2");
		confetti.Confetti2.AddComponent<Confetti> ();
		Obj ("Prefabs").SetActive (false);

		Place<FadeOut> ("GameEnd/Middle/GemBar/Gem2");
		Obj ("GameEnd/Middle/GemBar/Gem2").SetActive (false);
		Obj ("Game/GameSettings/BtnSoundOff").SetActive (false);
		Obj ("Game/GameSettings/BtnMusicOff").SetActive (false);
		Obj ("Game/Hile").SetActive (false);
		Place<StorePop> ("Game/Store");
		Obj ("Game/Sound");

		// All links are set in this same call right after AddComponent, so they are in place
		// before any added script's Start runs.
		code.WheelTrn = wheel;
		code.BottomBr = bar;
		code.KeyB = keys;
		code.TimeB = time;
		code.TopQT = table;
		code.Robot = robot;
		code.TextB = board;
		code.jokerler = new Sprite[] {
			Resources.Load ("Img/Oyun32", typeof(Sprite)) as Sprite,
			Resources.Load ("Img/Oyun31", typeof(Sprite)) as Sprite,
			Resources.Load ("Img/Oyun30", typeof(Sprite)) as Sprite,
			Resources.Load ("Img/Oyun29", typeof(Sprite)) as Sprite
		};
		code.KlavyeTut = Obj ("Game/BottomBar/Joker/TopJoker/Keyboard/Tutorial");
		code.SkipTut = Obj ("Game/BottomBar/Joker/TopJoker/Skip/Tutorial");
	}
}
