/*
 * Moves the player each frame toward movetarget, hopping from a stick end to the next pillar's
 * point and updating the score, camera target and stick speed on Gamemanager1. Leaving the ground,
 * drifting from the camera or touching a pillar calls fail. fail saves the best score, swaps
 * panels and lets the body fall until it is destroyed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class player : MonoBehaviour {
	public Gamemanager1 GM;
	public Transform movetarget;
	public Transform raycaster;
	public float speed;
	public float fallingspeed;
	public Text helptext;
	public Text highestscore;
	/// <summary>
	/// Once true, Update only moves the body downward, and fail destroys the object two seconds
	/// later.
	/// </summary>
	bool isfailed=false;

	RaycastHit2D[] allhits;
	Vector3 lastposition;
	public offsetscript ofsetscript;
	public GameObject playpanel;
	public GameObject failpanel;
	public Animator anim ;
	public bool canflip = false;
	void Awake()
	{
		lastposition = transform.position;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isfailed==true)
		{
			ofsetscript.enabled = false;
			transform.position -= transform.up*fallingspeed*Time.deltaTime;
			return;
		}
		// Pins the height every frame, so moving toward a target at another height never shifts
		// the player vertically.
		transform.position = new Vector3( transform.position.x,2.27f,transform.position.z);
		// Alpha moves a deltaTime fraction toward 0; at 60 fps it loses about 1.7% per frame.
		if(GM.socre>=1)
		{
			Color helpcolor = helptext.color;
			helpcolor.a = Mathf.Lerp( helpcolor.a,0,Time.deltaTime);
			helptext.color = helpcolor;
		}
		// A gap of more than 3 units from the camera horizontally counts as a fall.
		if (Mathf.Abs(Camera.main.transform.position.x - transform.position.x ) > 3)
		{
			fail();
		}
		allhits = Physics2D.RaycastAll(raycaster.position,Vector2.up*-5);
		
		// The vector gives only a downward direction and no distance is passed, so a miss means
		// nothing lies below.
		RaycastHit2D hit = Physics2D.Raycast(raycaster.position , Vector2.up*-5);
		if(!hit)
		{
			fail();
		}else if(movetarget)
		{
			if(Input.GetMouseButtonDown(0)&& canflip)
				transform.localScale  = new Vector3(transform.localScale.x,transform.localScale.y*-1,transform.localScale.z);
			ofsetscript.enabled = true;
			transform.position = Vector2.MoveTowards(transform.position , movetarget.position , speed*Time.deltaTime);
			// At the stick end, the first child of any pillar below becomes the next target and
			// the game advances, with the camera aimed 2.2 units ahead.
			if(movetarget.tag == "stickend" && Vector2.Distance( transform.position,movetarget.position) < 0.01f)
			{
				foreach( RaycastHit2D hits in allhits)
				{
					if(hits.transform.tag == "Pilar")
					{
						movetarget = hits.transform.GetChild(0);
						GM.generatenextcube();
						GM.cmmove.targetx= transform.position.x+2.2f;
						GM.socre++;
						GM.incresestickspeed();
					}
					if(hits.transform.tag == "Player")
					{
						Debug.Log("inside");
						Invoke("fail",0);
					}
				}
			}
			// The 0.4 tolerance ends the walk, stops the scaling animation and schedules a stick
			// reset.
			if(movetarget.tag == "pilarpoint" && Vector2.Distance( transform.position , movetarget.position ) <0.4f)
			{
				anim.SetBool("scaling",false);
				ofsetscript.enabled = false;
				StartCoroutine(resetstick(movetarget));
				movetarget = null;
			}
		}
	
	}
	IEnumerator resetstick(Transform obj)
	{
		
		yield return new WaitForSeconds(0.5f);
		// Places the stick at the second child of the reached point's parent.
		GM.Stick.resetstick(obj.parent.GetChild(1).position);
	}
	public void fail()
	{
		// The first fail seeds best with the current score, and later scores only raise it: best 7
		// and score 9 store and show 9.
		if(PlayerPrefs.HasKey("best") == false)
		{
			PlayerPrefs.SetInt("best", GM.socre);
		}
		int best = PlayerPrefs.GetInt("best");
		
			if(GM.socre > best)
		{
          PlayerPrefs.SetInt("best", GM.socre);
        }
		highestscore.text = PlayerPrefs.GetInt("best").ToString("F0");
		GM.Stick.rotationangle= -180;
		Destroy(gameObject,2f);
		isfailed=true;

		this.playpanel.gameObject.SetActive(false);
		failpanel.gameObject.SetActive(true);
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.transform.tag =="Pilar")
		{
			fail();
		}
	}
	void OnTriggerEnter2D( Collider2D other )
	{
		if(other.transform.tag =="stop")
		{
			canflip = false;
		}
	}
	void OnTriggerExit2D(Collider2D coll)
	{
		if(coll.transform.tag =="stop")
		{
			canflip = true;
		}
	}
	

}
