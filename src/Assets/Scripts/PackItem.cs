/*
 * Drives one pack entry in the pack menu. Locked and UnLocked switch its child panels and its Lock
 * and Acik flags, and SiraEvent from PackMenu sets its cup sprite. BtnPack routes a tap three
 * ways. An unlocked, incomplete pack copies its fields into SharedCls, picks a quest, fills the
 * GameEnter panel and plays its animation. A completed pack goes to BtnCup, which shows a Facebook
 * score list or a login flow. A locked pack opens a popup chosen by gem count. Lock starts false,
 * so until Locked is called BtnPack treats the pack as unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Facebook.Unity;
public class PackItem : MonoBehaviour
{
	bool Lock = false;

	public ObscuredInt GemLock = 50;
	public ObscuredInt MaxQuest = 150;
	public ObscuredInt QuestCount = 0;
	public ObscuredInt Index = 0;
	public string PackName= string.Empty;

	public bool Acik= false;

	public bool Completed= false;

	public bool CupKontrol= false;

	public ObscuredInt Siram= 0;

	PackMenu packMenum;


	// Use this for initialization
	void Start ()
	{
		// Subscribes in Start, so SiraEvent only receives values that PackMenu raises after this
		// object has started.
		packMenum=	GameObject.Find("Game").transform.FindChild("Code").GetComponent<PackMenu>();

		packMenum.SiraEvent += new PackMenu.EventSiram(SiraEvent);
	}


	public void SiraEvent (int pInt)
	{
		Siram = pInt;

		if(CupKontrol)
		{

			transform.FindChild("CupImg").gameObject.SetActive(true);
			// The sprite path is built from Siram, so a value of 2 loads "Img/PackageCup2".
			Sprite spr= Resources.Load("Img/PackageCup"+Siram,typeof(Sprite)) as Sprite;
			transform.FindChild("CupImg").GetComponent<Image>().sprite=spr;

		}
	}

	void Update ()
	{
	
	}

	public void Locked ()
	{
		Lock= true;
		Acik= false;
		Sprite spr= Resources.Load("Img/Package9",typeof(Sprite)) as Sprite;
		GetComponent<Image>().sprite=spr;
		transform.FindChild("Lock").gameObject.SetActive(true);
		transform.FindChild("Lock").FindChild("Title").GetComponent<Text>().text=this.PackName;
		transform.FindChild("Lock").FindChild("GemTxt").GetComponent<Text>().text=this.GemLock.ToString();
		transform.FindChild("Lock").FindChild("QuestTxt").GetComponent<Text>().text=this.MaxQuest.ToString()+" "+SharedCls.LangStr[193];
	}

	public void UnLocked ()
	{
		Lock= false;
		Acik= true;
		GetComponent<Button>().enabled= true;
		transform.FindChild("Lock").gameObject.SetActive(false);
		transform.FindChild("UnLock").gameObject.SetActive(true);
		transform.FindChild("UnLock").FindChild("Title").GetComponent<Text>().text=this.PackName;

		transform.FindChild("UnLock").FindChild("QuestTxt").GetComponent<Text>().text=this.QuestCount.ToString()+"/"+this.MaxQuest.ToString();

		// The Completed panel replaces UnLock only when QuestCount exceeds MaxQuest. With 150 of
		// 150 the pack stays on UnLock and shows "150/150".
		if(this.QuestCount <= this.MaxQuest)
		{


		}
		else{
			transform.FindChild("UnLock").gameObject.SetActive(false);
			transform.FindChild("Completed").gameObject.SetActive(true);
		}
	}

	public void BtnCup ()
	{
		SharedCls.PlayPackIndex = Index;


		if(FB.IsLoggedIn)
		{
			
			GameObject Grp = GameObject.Find ("StoreGrp");
			// Deactivating and then reactivating the group makes Unity run its components'
			// OnDisable and OnEnable again.
			Grp.active = false;
			Grp.active = true;
			
			GameObject.Find("StoreGrp").transform.FindChild("List").transform.localPosition=new Vector3(0, 0, 0);
			
			GameObject.Find("StoreGrp").transform.FindChild("List").FindChild("Code").GetComponent<ScoreCode>().SkorListGetir();

		}
		else{

			// A missing key also reads as 0 here, so a first-time player sees the PopUp3 popup
			// rather than an immediate login.
			if(PlayerPrefs.GetInt("GirisKontrolFB")==0)
			{
				GameObject Grp = GameObject.Find ("StoreGrp");
				Grp.active = false;
				Grp.active = true;
				
				GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
				

				GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().enabled = true;
				GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon");

			}
			else{
				
				// If the SDK is not initialized, it is initialized first and then the login runs
				// through CallFBLogin.
				if(FB.IsInitialized)
				{
					SharedCls.FBLogin();

				}
				else{
					
					SharedCls.FaceInit ();
					SharedCls.CallFBLogin();
				}
			}
		}
	}

	public void BtnPack ()
	{
		SharedCls.PlayPackName=PackName;

		SharedCls.PlayMaxQuest=MaxQuest;
		SharedCls.PlayQuestCount=QuestCount;
		SharedCls.PlayPackIndex=Index;
		SharedCls.PlayPackData= PlayerPrefs.GetString("PackData"+Index);

		// Checked in this order: unlocked and not completed plays, Completed goes to the cup view,
		// and everything else is treated as locked.
		if(!Lock && !Completed)
		{
			if(PlayerPrefs.HasKey("PackData"+Index))
			{
			SharedCls.PlayPackData= PlayerPrefs.GetString("PackData"+Index);
			}

			// Sets SharedCls.PlayPackQuest. An empty result skips the GameEnter setup and only
			// repositions the panels.
			SharedCls.GetPackOneQuest(); //Pakettten tek Bir quest Sec -- PlayPackQuest

			if(SharedCls.PlayPackQuest != string.Empty)
			{
		
				GameObject.Find("GameEnter").transform.FindChild("Middle").FindChild("Item1").FindChild("Title").GetComponent<Text>().text=SharedCls.PlayPackName;
				GameObject.Find("GameEnter").transform.FindChild("Middle").FindChild("Item1").FindChild("Value").GetComponent<Text>().text=SharedCls.PlayQuestCount+"/"+SharedCls.PlayMaxQuest;
				GameObject.Find("GameEnter").transform.FindChild("Middle").FindChild("Item2").FindChild("Title").GetComponent<Text>().text=SharedCls.LangStr[34];
		
				// Only the text before the first '|' of the quest string is used as the board
				// title.
				GameObject.Find("GameEnter").transform.FindChild("Top").FindChild("Board").GetComponent<TextBoard>().Title=SharedCls.PlayPackQuest.Split('|')[0];
				GameObject.Find("GameEnter").transform.FindChild("Top").FindChild("Board").GetComponent<TextBoard>().StartTitleText();
		
				if(SharedCls.PlayPackData == string.Empty)
				{
					GameObject.Find("GameEnter").transform.FindChild("Middle").FindChild("Item2").FindChild("Value").GetComponent<Text>().text="0";
				}
				else{
					// Zero is written as "0" because the "{0:0,0}" format would give "00". A value
					// of 1234567 formats as "1,234,567".
					if(SharedCls.GetPackMoney() ==0)
					{
						GameObject.Find("GameEnter").transform.FindChild("Middle").FindChild("Item2").FindChild("Value").GetComponent<Text>().text="0";
					}
					else{
						GameObject.Find("GameEnter").transform.FindChild("Middle").FindChild("Item2").FindChild("Value").GetComponent<Text>().text=string.Format("{0:0,0}", SharedCls.GetPackMoney());
					}

				}



			GameObject.Find("NAds").GetComponent<NAds>().BannerDestroy();
		
		
			GameObject.Find("Game").transform.FindChild("GamePack").gameObject.SetActive(false);
			GameObject.Find("Game").transform.FindChild("Top").gameObject.SetActive(false);
		
		
			GameObject.Find("GameEnter").GetComponent<Animator>().enabled=true;
			GameObject.Find("GameEnter").GetComponent<Animator>().Play("GameEnter");

			}
			else{

				// With no quest, GamePack moves back to the origin and GameEnter is placed at x
				// 1948, without playing the enter animation.
				GameObject.Find("GamePack").transform.localPosition=new Vector3(0, 0, 0);
				GameObject.Find("GameEnter").transform.localPosition=new Vector3(1948, 0, 0);
			}
		}

		else if(Completed)
		{
			BtnCup();
		}
		else{
			SharedCls.PlayPackIndex = Index;
			// A Gem count of 20 or more opens PackagePopUp, while 19 or fewer opens DiamondPopUp.
			if(SharedCls.Gem>=20)
				GameObject.Find("Game").transform.FindChild("Code").GetComponent<PackMenu>().PopUpGel(GameObject.Find("Game").transform.FindChild("PackagePopUp").gameObject);
			else
				GameObject.Find("Game").transform.FindChild("Code").GetComponent<PackMenu>().PopUpGel(GameObject.Find("Game").transform.FindChild("DiamondPopUp").gameObject);
		}
	}
}
