/*
 * Lays out a puzzle across the boxes LBox1 to LBox40 and reveals letters as keys are chosen. Start
 * splits SharedCls.PlayPackQuest on '|': field 0 becomes the board title and alert, and the Wait
 * coroutine writes field 1 one character per box, counting vowels and non-space characters. Wait
 * then moves the wheel and starts either the tutorial or a timer. Each key, unless the keyboard
 * status is "All", runs findSelectedWord, which lights matching boxes and raises WordStateEvent
 * with the match count. When a box matched, TurnWord turns the lit boxes and recomputes the open
 * rates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; //If I use a list
using UnityEngine.UI;
 
public class TopQTable : MonoBehaviour 
{
	public int WordOpenRate;
	public int VowelOpenRate;
	public int VowelCount;
	public GameCode GameC;
	public Keyboard KeyB;
	public int EndKeyIndex;
	private bool WrdState;
	private bool Selected;
	private int WCount;
	
	public delegate void EventHandler(int WordCount);
	public event EventHandler WordStateEvent;
	
	private bool Waiting=true;

	public static string[] PartQuestion = null;
	
	public string GameLang="ENG";

	/// <summary>
	/// A 1-based box index, reset by both Wait and findSelectedWord before each pass.
	/// </summary>
	private int AllWordCount=1;

	void Start()
	{
		ReadQFile();

		KeyB.KeysEvent += KeyEvent;
	}
	
	
	void Update()
	{
		
	}
	

	public void KeyEvent(string Param, object obj)
	{
		if(GameObject.Find("Keyboard").GetComponent<Keyboard>().KeyboardStatus!="All")
		StartCoroutine(findSelectedWord(Param));
	
	}
	IEnumerator findSelectedWord(string SelectedWord)
	{
	
		// Selected blocks overlap: a key chosen while a search runs is dropped, not queued.
		if(Selected==false)
		{
			Selected=true;
		WrdState=false;
		AllWordCount=1;
			
			int TmpWCount=0;
					
			GameC.TextB.AlertTime=2;
			GameC.TextB.StartAlertText(SelectedWord,false);
			yield return new WaitForSeconds(2);
			
		int WordCount=1;
		
		while(WordCount<41)
		{
			// A box matches only if it is flagged YellowBox and its character equals the chosen
			// key.
			if(GameObject.Find("Game").transform.FindChild("TopQTable").FindChild("LBox"+WordCount).GetComponent<LBox>().YellowBox &&GameObject.Find("Game").transform.FindChild("TopQTable").FindChild("LBox"+WordCount).GetComponent<LBox>().Text==SelectedWord)
			{

				transform.FindChild("LBox"+AllWordCount).GetComponent<LBox>().LightBox();
				GameObject.Find("Sound").transform.FindChild("Harf").GetComponent<AudioSource>().Play();

				
				
				// The on-screen key is pressed only if it is not already pressed.
				if(GameObject.Find("Game").transform.FindChild("BottomBar").FindChild("Keyboard").FindChild("Grd").FindChild(SelectedWord).GetComponent<KeyBox>().RealPressed==false)
				{
					GameObject.Find("Game").transform.FindChild("BottomBar").FindChild("Keyboard").FindChild("Grd").FindChild(SelectedWord).GetComponent<KeyBox>().ClickPress();
				}
				
				
				
				// Each match waits 0.5 s, so three matches take 1.5 s.
				yield return new WaitForSeconds(0.5f);
				
				TmpWCount++;
				
				WrdState=true;
			}
			AllWordCount++;
			WordCount++;
		}
		
		if(WrdState)
		{
			StartCoroutine(TurnWord());
		}
		
		// The event fires even when nothing matched, with a count of 0.
		EventAction(TmpWCount);

		
		
		yield return null;
		
		  // Selected stays set one extra second after the search, so input is refused during that
		  // time.
		  yield return new WaitForSeconds(1f);
		Selected=false;
		}

	}
	
	IEnumerator TurnWord()
	{
		
		int i=0;

		while(i<40)
		{
			LBox TmpL=transform.FindChild("LBox"+(i+1)).GetComponent<LBox>();
			
			
			if(TmpL.Lights)
			{
				TmpL.TurnBox();
				yield return new WaitForSeconds(0.5f);
			}
			i++;
		}
		WordRate();
		
		yield return null;
	}
	
	void ReadQFile()
	{
		// Field 1 must hold at least 40 characters, or Substring throws in Wait.
		PartQuestion	 = SharedCls.PlayPackQuest.Split('|');
		
		GameC.TextB.AlertTime=2;
		
		GameC.TextB.Title = PartQuestion[0];
		
		GameC.TextB.StartAlertText(PartQuestion[0],true);
		

		

	   	StartCoroutine(Wait());
	}
	
	IEnumerator Wait()
    {
		AllWordCount=1;
		int WordCount=0;
		

		while(WordCount<40)
		{
			
			GameObject.Find("Game").transform.FindChild("TopQTable").FindChild("LBox"+AllWordCount).GetComponent<LBox>().Text=PartQuestion[1].Substring(WordCount,1); 
			
			GameObject.Find("Game").transform.FindChild("TopQTable").FindChild("LBox"+AllWordCount).GetComponent<LBox>().BoxIndex=AllWordCount; 

			// Every character is checked as a vowel, so VowelCount also feeds the rates in
			// WordRate.
			if(KeyB.VowelCheck(PartQuestion[1].Substring(WordCount,1)))
			{
				VowelCount++;
			}
			
			// Spaces close at once, while each other character waits 0.09 s, so 30 letters take
			// about 2.7 s.
			if(PartQuestion[1].Substring(WordCount,1) != " ")
			{
				yield return new WaitForSeconds(0.09f);
				
				GameObject.Find("Game").transform.FindChild("TopQTable").FindChild("LBox"+AllWordCount).GetComponent<LBox>().YellowOpen();
				
				// Apostrophes and hyphens are shown and marked open from the start.
				if(PartQuestion[1].Substring(WordCount,1)=="'" ||PartQuestion[1].Substring(WordCount,1)=="-")
				{
					
					GameObject.Find("Game").transform.FindChild("TopQTable").FindChild("LBox"+AllWordCount).FindChild("Txt").GetComponent<Text>().enabled=true;
					GameObject.Find("Game").transform.FindChild("TopQTable").FindChild("LBox"+AllWordCount).GetComponent<LBox>().OpenBox=true;			
				}
				
				
						// EndKeyIndex ends as the last non-space box, and WCount counts all
						// non-space boxes.
						EndKeyIndex=AllWordCount;
						WCount++;
			}
			
			else
			{
				GameObject.Find("Game").transform.FindChild("TopQTable").FindChild("LBox"+AllWordCount).GetComponent<LBox>().YellowClose();
			}
			
			AllWordCount++;
			WordCount++;
		}
		
		
		GameC.BottomBr.WheelMove1();

			
			// A tutorial count of zero or less starts the tutorial, and any other value starts a
			// 10-second timer.
			if (SharedCls.GameTutorial<=0)
			{
				GameObject.Find("Tutorial").GetComponent<Animator>().SetBool("Tutorial1",true);
				GameC.TextB.StartAlertTextTutorial(SharedCls.LangStr[8]);
			} 
			else
			{
				GameC.TimeB.TimeSecond=10;	
				GameC.TimeB.PlayTime();
			}


        yield return null;
    }
	
	private void WordRate()
	{
		int OpenC=0;
		int OpenV=0;
		
		for (int i=0;i<40;i++)
		{
			LBox TmpL=GameObject.Find("Game").transform.FindChild("TopQTable").FindChild("LBox"+(i+1)).GetComponent<LBox>();
			
			if(TmpL.OpenBox)
			{
				if(GameC.KeyB.VowelCheck(TmpL.Text)==false)
				OpenC++;
			}
			if(TmpL.OpenBox)
			{
				if(GameC.KeyB.VowelCheck(TmpL.Text))
				OpenV++;
			}
		
		}
		// The rates are integer percentages: with WCount 30, VowelCount 10 and OpenC 5, the result
		// is 500/20 = 25.
		WordOpenRate=(OpenC*100)/(WCount-VowelCount);
		// With 4 open vowels out of 10, the result is 40.
		VowelOpenRate=(OpenV*100)/VowelCount;
		
		
	}
	
	
	
	private void EventAction(int WordCount)
	{
		if(WordStateEvent != null)
		{
			WordStateEvent(WordCount);
		}
	}


}
