/*
 * Runs the main menu: level pages, sound toggle, exit prompt and starting a level. levelnum is
 * static, so the chosen level survives the scene load in levelselec and other scripts read it
 * there. Every frame, Update reapplies the unlocked buttons from the saved levels value and shows
 * the panels for the current page. The Escape key swaps to the exit panel and shows an
 * interstitial ad the first time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainpanelscritp : MonoBehaviour {
	public GameObject mainpanel;
	public GameObject exitpanel;

	public Sprite soundon , soundoff;
	public Image soundbtn;
	public GameObject soundobj;

	public GameObject Backbtn,Nextbtn;
	public GameObject lvlpanel,lvlpanela,lvlpanelb,lvlpanelc;
	public static int levelnum;

	public GameObject[] LevelsToiteract;

	public static bool isadremovedp=true;

	public bool sound = true;
	int page;
	// Use this for initialization
	bool isadshow;

	void Start () {
	
		// Gameplay sets timeScale to 0 on win or pause, so the menu sets it back to 1 here.
		Time.timeScale = 1;
		isadshow = true;

		// When playpanel.openlevels is set, the menu opens straight to level select and clears the
		// flag.
		if (playpanel.openlevels) {
			AdsManager.Instance.HideBanner ();

			lvlpanel.SetActive (true);

			playpanel.openlevels = false;
		}
	}


	// Update is called once per frame
	void Update () {
		// This unlocks buttons 0 through the saved levels value, up to the last of LevelsToiteract.
		for (int i = 0; i <= PlayerPrefs.GetInt ("levels") && i < LevelsToiteract.Length; i++) {
			LevelsToiteract [i].GetComponent<Button> ().interactable = true;
		}
		// The level page runs from 0 to 2, and next and Back keep it in that range.
		if (page == 0) {
			Backbtn.SetActive (false);
			Nextbtn.SetActive (true);
			lvlpanela.SetActive (true);
			lvlpanelb.SetActive (false);
			lvlpanelc.SetActive (false);
		} else if (page == 1) {
			Backbtn.SetActive (true);
			Nextbtn.SetActive (true);
			lvlpanela.SetActive (false);
			lvlpanelb.SetActive (true);
			lvlpanelc.SetActive (false);
		} else if (page == 2) {
			Backbtn.SetActive (true);
			Nextbtn.SetActive (false);
			lvlpanela.SetActive (false);
			lvlpanelb.SetActive (false);
			lvlpanelc.SetActive (true);
		}
			// GetKey is true on every frame the key is held, but isadshow limits the ad to once
			// per menu load.
			if (Input.GetKey(KeyCode.Escape)) {
				if (isadshow) {
				AdsManager.Instance.ShowInterstitial ();
				isadshow = false;

				}

				mainpanel.gameObject.SetActive (false);
				soundobj.gameObject.SetActive (false);

				exitpanel.gameObject.SetActive (true);
			}
		}
	public void playbuttonclick(){
		
		AdsManager.Instance.HideBanner ();

		lvlpanel.SetActive (true);

		}
	public void soundbutton()
	{
		// Each press flips sound, then the sprite and the AudioSource volume (1 or 0) follow the
		// new value.
		sound = !sound;
		if (sound) {
			soundbtn.sprite = soundon;
			soundobj.GetComponent<AudioSource> ().volume = 1;
		}
		if (!sound) {
			soundbtn.sprite = soundoff;
			soundobj.GetComponent<AudioSource> ().volume = 0;
		}
	}
	public void yesbuttonclick(){
		Debug.Log ("click");

		Application.Quit ();


	}
	public void nobuttonclick(){
	// Restores the panels that Escape hid.
	exitpanel.gameObject.SetActive (false);    
	mainpanel.gameObject.SetActive (true);
		soundobj.gameObject.SetActive (true);

    }


	public void next()
	{
		// At page 2 neither branch matches, so the page stays at 2.
		if (page == 0) {
			page = 1;
			return;
		}
		if (page == 1) {
			page = 2;
			return;
		}


	}
	public void Back()
	{
		if (page == 2) {
			page = 1;
			return;
		}
		if (page == 1) {
			page = 0;
			return;

		}

	}
	/// <summary>
	/// Loads scene index 2 with the chosen levelnum; Gamemanager1 there sets the target score to
	/// level + 1, so level 3 needs a score of 4.
	/// </summary>
	public void levelselec(int level)
	{
		AdsManager.Instance.ShowInterstitial ();

		levelnum = level;
		SceneManager.LoadScene (2);

	}
	public void Rateus(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.bravavik.free.stick.hero.run");

	}

}
