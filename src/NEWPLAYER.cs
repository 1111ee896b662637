/*
 * Moves the player to the x the stick sets and settles each move. Once havetarget is set, Update
 * walks toward targetx. On arrival, onpilar picks either success (score, next pillar, camera
 * shift, delayed stick reset) or failfunction, which also runs if the player leaves the view or
 * hits a Pilar. failfunction stores cherries and the best score, shows the fail panel and sets
 * isfaling, so later frames only drop the object until it is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NEWPLAYER : MonoBehaviour {
	public float movespeed = 10f;
	public Gamemanager1 GM;
	public float targetx;
	public bool havetarget;
	public bool onpilar;
	public bool isfaling;
	public float fallingspeed = 15f;
	public offsetscript ofsetscript;
	public Text cherrytext;
	public int cherrycount;
    public Animator anim;
    public AudioSource fallsound;
    public AudioSource reachnextpilarsound;
    public AudioSource flipup;
    public AudioSource flipdown;
    public bool sound1=true, sound2;
    public bool checksound;
    public Animator cameraani;

	public NEWSTICK stickrefrence;
	public AudioClip reachedsound;
	public AudioClip falling;
	public AudioClip cherry;
    public AudioClip flipupsound;
    AudioSource audio;
    /// <summary>
    /// Static, so it counts every Start across scenes and is never reset here.
    /// </summary>
    public static int countingNow = 0;
    bool isadshow;

	bool isjump;
	public Text helptext;
    public Text highestscore;
    public GameObject playpanel;
    public GameObject failpanel;
	// Use this for initialization
	void Start () {
		isadshow = true;
		isjump = false;
		targetx = transform.position.x;
		cherrycount = PlayerPrefs.GetInt ("cherry");
		audio = GetComponent<AudioSource> ();
        countingNow++;
	}
	/// <summary>
	/// Runs through Invoke two seconds after a jump, moving down one frame's step at the same 20
	/// units per second as the rise.
	/// </summary>
	public void down(){
		transform.Translate (Vector3.down * Time.deltaTime * 20f);
	}
	void Update () {
		print(PlayerPrefs.GetInt ("hero"));
		if (isjump) {
			transform.Translate (Vector3.up * Time.deltaTime * 20f);
			Invoke ("down", 2);
			isjump = false;
		}

		// Once falling, the early return skips the target logic, so Update runs no further scoring
		// or failure.
		if (isfaling) {
			transform.position -= transform.up * fallingspeed * Time.deltaTime;
			return;
		} 
		if (havetarget) {
			ofsetscript.enabled = true;
			if(helptext!=null)
			helptext.GetComponent<fadeoutscript> ().enabled = true;
			
			transform.position = Vector2.MoveTowards (transform.position, new Vector2 (targetx, transform.position.y), movespeed * Time.deltaTime);
			//Moves the player horizontally..
            // CODE FOR WINNING IS STARTING HERE...
			if (Mathf.Abs (transform.position.x - targetx) < 0.05f) 
			{
				if (onpilar) 
				{
										
					anim.SetBool("scaling",false);
					ofsetscript.enabled = false;
					// The coroutine takes the pillar just reached before generatenextcube replaces
					// GM.nextcube, and half a second later the stick is moved to that pillar's
					// right edge.
					StartCoroutine (resetstick (GM.nextcube));
					GM.generatenextcube ();
					GM.cmmove.targetx = transform.position.x + 2.2f;
					GM.socre++;
					// Speed rises every ten points: at score 25, count is 2, which gives
					// dropingspeed 0.6 and sclaingspeed 4.
					GM.incresestickspeed ();
					havetarget = false;
					audio.PlayOneShot (reachedsound, 0.7f);
				}

				else
				{
					//YOUR CODE FOR LOSING IS STARTING HERE....
				failfunction();

				}
			} 

			// A viewport x above 1.2 means the player is 20% of the view width past the right
			// edge.
			if (Camera.main.WorldToViewportPoint (transform.position).x > 1.2f) {
				failfunction ();

			}

		}
	}
	public void failfunction(){
		if(isadshow)
		{
			AdsManager.Instance.ShowHeyzappadd();
			isadshow=false;
		}
		ofsetscript.enabled = false;
        // On the first failure ever, the current score becomes best, and the later comparison
        // leaves it unchanged.
        if (!PlayerPrefs.HasKey("best"))
        {
            PlayerPrefs.SetInt("best", GM.socre);
        }

        PlayerPrefs.SetInt("cherry", cherrycount);
        cherrycount = PlayerPrefs.GetInt("cherry");

        int best = PlayerPrefs.GetInt("best");
        if (GM.socre > best)

        {
            PlayerPrefs.SetInt("best", GM.socre);
        }
		Destroy (gameObject, 2f);
		// Sets the stick's target angle to -180, so NEWSTICK's Update swings the stick on down
		// along with the player.
		GM.newstick.rotationangle = -180; 
		isfaling = true;

		playpanel.gameObject.SetActive(false);
        failpanel.gameObject.SetActive(true);

        cameraani.enabled = true;

        highestscore.text = "Highscore:" + PlayerPrefs.GetInt("best").ToString("F0");
    }
	IEnumerator resetstick(GameObject obj){
		yield return new WaitForSeconds (0.5f);
		GM.newstick.resetstick (obj);

	}

	private void OnCollisionEnter2D(Collision2D coll)
	{ 
		if (coll.transform.tag == "Pilar") {
			failfunction ();

		}
	}
	public bool canflip;
	private void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "coin") {
			Debug.Log("collision");
			cherrycount++;
			FindObjectOfType<destroycoin> ().destroy();
		}
		if (other.transform.tag == "stop")
        {
            canflip = false;
        }
	}
	private void OnTriggerExit2D(Collider2D coll)
	{
		if (coll.transform.tag == "stop")
		{
            canflip = true;
            
		}
}

	public void jump()
	{
		isjump = true;
	}
}
