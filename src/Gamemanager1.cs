using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs one level: spawns the next pillar, checks score against the target, and shows the win and
/// pause panels.
/// </summary>
public class Gamemanager1 : MonoBehaviour {
	public NEWSTICK newstick;
	public int socre;
	public player Player;
	public static bool isplayermoving = false;
	// refrence to genrate sticks script
	public genratestick Stick;
	public CamerMove cmmove;
	public backgroundimagemove bgmove;
	public Text scoretext;
	public Text currentscore;

	public Vector3 pos;
	public GameObject nextcube;
	//cube to be genrated
	public GameObject cubetogenerate;
	//previous existing cube
	public GameObject previous;
	public GameObject current;
	public GameObject previous1;
	public Sprite[] pilarsprite;
	public bool gamepaused;
	public float coinrand;
	public GameObject cherryprefab;
	public AudioSource perfectsound;
	int target;
	public GameObject pausedpanel;
	public GameObject playpanel;
	public Text targettxt;
	public GameObject winPAnel;
	public GameObject fail;
	public GameObject stickscript1;
	public GameObject a1, a2;
	bool isadshow;
	bool flag;
	public int playermoves;
	public GameObject perfecttext;
	// Use this for initialization
	void Start () {
		isadshow = true;
		a1.SetActive(true);    
		a2.SetActive(true);
		Time.timeScale = 1f;
		// The target is one more than the chosen level, so level 0 needs a score of 1 and level 4
		// needs 5.
		target = mainpanelscritp.levelnum + 1;
		targettxt.text = target.ToString ();
		generatenextcube ();
	}
	
	// Update is called once per frame
	void Update () {
		// This runs every frame once the target is met, and win() keeps the interstitial to a
		// single showing.
		if (socre >= target) {
			win ();
			isadshow = false;
		}

		scoretext.text = socre.ToString ("F0");
    currentscore.text = "Score:" + socre.ToString("F0");
    }
	public void generatenextcube(){
		// Returns early while playermoves is below 1, so the call from Start spawns nothing unless
		// playermoves starts above zero.
		if (playermoves < 1) {
			return;
		}

		pos = nextcube.transform.position;//Genrating the Cube
		// This is the integer overload with an exclusive upper bound, so the gap is 4, 5 or 6
		// units.
		float randomNumofblock = Random.Range(4,7);
		pos = pos + nextcube.transform.right * (randomNumofblock);
		//generarate new cube from the prefab
		nextcube = Instantiate (cubetogenerate, pos,Quaternion.identity );//Instantiate is used to clone an exsiting object ... cubetogenerate
		nextcube.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
		// The perfect point is detached before the random width is applied so its own size is
		// kept, then reattached.
		Transform child = nextcube.transform.FindChild ("perfectpoint");
		child.parent = null;
		nextcube.transform.localScale =new Vector3(Random.Range(.5f,2f),1,1); 
		child.parent = nextcube.transform;
		// Old pillars go a second later, and only then do current and previous shift along.
		Invoke ("deletepilar", 1f);
		perfectsound.gameObject.SetActive (false);

		//Invoke means calling or delaying the function call by delay time
	}



	public void deletepilar(){

		Destroy (previous); 
		if(previous1!=null){
			Destroy(previous1);
		}
		previous = current; current = nextcube; 
	}

	public void checkperfect(float targetx){

		// A stick tip within 0.1 units of the new pillar's centre counts as perfect.
		if (Mathf.Abs (nextcube.transform.position.x - targetx) < 0.1f) {
			Debug.Log ("perfect");
			perfectsound.gameObject.SetActive (true);
			perfecttext.SetActive (true);
		}
	}
public void incresestickspeed(){
    // Every 10 points adds 1 to growth speed: a score of 25 gives count 2 and sclaingspeed 4.
    int count = socre / 10;
    newstick.dropingspeed = 0.4f + count / 10f;
    newstick.sclaingspeed = 2 + count;
}



	public void win (){
		if (isadshow) {
			AdsManager.Instance.ShowInterstitial ();
			isadshow = false;
		}
		// A zero timeScale halts the play loop; Resume and Start set it back to 1.
		Time.timeScale = 0f;
		winPAnel.SetActive (true);
		pausedpanel.SetActive (false);
		fail.SetActive (false);
	a1.SetActive(false);
    a2.SetActive(false);
		// This keeps the level after the highest one won, and the menu unlocks level buttons up to that index.
		if (mainpanelscritp.levelnum + 1 > PlayerPrefs.GetInt ("levels")) {
			PlayerPrefs.SetInt ("levels", mainpanelscritp.levelnum + 1);
		}
	}

	public void paused(){
		AdsManager.Instance.ShowInterstitial ();
		Time.timeScale = 0f;
		pausedpanel.SetActive (true);
		winPAnel.SetActive (false);
		playpanel.SetActive (false);
		fail.SetActive(false);
	}

	public void Resume(){
		playpanel.SetActive (true);
		Time.timeScale = 1f;
		pausedpanel.SetActive (false);
	}
}
