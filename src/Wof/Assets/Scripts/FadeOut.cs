/*
 * After baslat sets basla, Update either lowers isikobje's Light by 10 per second or fades the
 * Image alpha by 0.5 per second. The light path stops its child particles below 2 and deactivates
 * this object at 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class FadeOut : MonoBehaviour 
{
	public GameObject particlem;
	public GameObject isikobje;
	Color renk;
	Color renkyedek;
	public bool basla;
	public bool isik;
	void Start()
	{
		renk = GetComponent<Image> ().color;
		renkyedek = renk;
		particlem = GameObject.Find ("GameEnd").transform.FindChild ("Middle").FindChild ("GemBar").transform.FindChild ("Particle System").gameObject;
	}
	void Update () 
	{
		if (basla) 
		{
			if (isik) 
			{

				isikobje.GetComponent<Light>().intensity -= Time.deltaTime * 10;
				if (isikobje.GetComponent<Light> ().intensity < 2)
					isikobje.transform.FindChild ("Particle System (1)").GetComponent<ParticleSystem> ().Stop ();
				if (isikobje.GetComponent<Light> ().intensity <= 0) 
				{
					gameObject.SetActive (false);
				}
			}
			else
			{
				renk.a -=  Time.deltaTime / 2;

				GetComponent<Image>().color = renk;

				// From full alpha this takes two seconds. The saved color is then restored with
				// the Image disabled, so the next fade starts opaque.
				if (renk.a <= 0) 
				{
					basla = false;
					GetComponent<Image> ().enabled = false;	
					renk = renkyedek;
					GetComponent<Image>().color = renk;

					particlem.SetActive (false);
					gameObject.SetActive (false);
				}
			}
		}
	}

	public void baslat()
	{

		basla = true;
		if(isik)
			isikobje.transform.FindChild ("Particle System (1)").GetComponent<ParticleSystem> ().Play ();
	}
}
