/*
 * Drives a one-line text board that switches between a title scrolling left each frame and a timed
 * alert, tracked by the TargetStatus string. StartTitleText sizes and places the title and enters
 * "Title" mode, and Update then moves it on through PlayTitle. StartAlertText hides the title,
 * sets the Animator "Start" flag, and AnimWait clears that flag after AlertTime seconds,
 * restarting the title when asked. The tutorial variant leaves the flag set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextBoard : MonoBehaviour
{
	public GameObject TitleTxt;
	public GameObject AlertTxt;
	public Vector3 StartPos;
	public string TargetStatus = string.Empty;
	public string Title = "general knowledge";
	public float AlertTime = 3;

    // Use this for initialization
    void Start()
    {
		StartTitleText();
    }

    // Update is called once per frame
    void Update()
    {
		
		if(TargetStatus=="Title")
		{
			PlayTitle();
			
		}
		
	}
	public void StartAlertText(string Value,bool pTitleStart)
	{
		TargetStatus = "Alert";
		AlertTxt.GetComponent<Text>().text=Value;
		TitleTxt.GetComponent<Text>().enabled=false;		
		GetComponent<Animator>().SetBool("Start",true);
		StartCoroutine(AnimWait(pTitleStart));
	}
	public void StartAlertTextTutorial(string Value)
	{
		TargetStatus = "Alert";
		AlertTxt.GetComponent<Text>().text=Value;
		TitleTxt.GetComponent<Text>().enabled=false;		
		GetComponent<Animator>().SetBool("Start",true);
	}
	public void StartTitleText()
	{
		TitleTxt.GetComponent<Text>().text=Title;				
		TitleTxt.GetComponent<RectTransform>().sizeDelta = new Vector2(TitleTxt.GetComponent<Text>().preferredWidth+10,TitleTxt.GetComponent<RectTransform>().sizeDelta.y);
		
		// The title's left edge starts at x 310: a width of 200 gives a centre x of 410.
		TitleTxt.transform.localPosition = new Vector3(310+(TitleTxt.GetComponent<RectTransform>().sizeDelta.x/2),-8,0f);
		StartPos = TitleTxt.transform.localPosition;
		   TargetStatus = "Title";
		
		TitleTxt.GetComponent<Text>().enabled = true;
	
	}
	
	void PlayTitle()
	{
		// The title scrolls to the mirrored x, such as -410, at 3 units per frame, not scaled by
		// frame time.
		Vector3 TargetPos = new Vector3(StartPos.x*-1,TitleTxt.transform.localPosition.y,0f);
		TitleTxt.transform.localPosition = Vector3.MoveTowards(TitleTxt.transform.localPosition,TargetPos,3f);
		
		// Snapping back to StartPos near the target makes the scroll loop endlessly.
		if(Vector3.Distance(TitleTxt.transform.localPosition,TargetPos)<0.1)
		{
			TargetStatus = "Title";
			TitleTxt.transform.localPosition = StartPos;
		}
	
	}
	
   IEnumerator AnimWait(bool pTitleStart)
    {
        yield return new WaitForSeconds(AlertTime);

		if (pTitleStart) {
		    TargetStatus = "Title";
		    StartTitleText();
		}
		GetComponent<Animator>().SetBool("Start",false);
    }

}
