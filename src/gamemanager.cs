/*
 * Spawns pillars from a prefab along x and moves the player toward a target object. When the
 * player reaches a target named movetarget, the target becomes the next pillar's first child.
 * Reaching any other target gives the next pillar a random depth, turns it 90 degrees and counts
 * point and score. It also clears target, so movement stops until target is set again.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamemanager : MonoBehaviour {
	public GameObject target;
	public GameObject nextcube;
	public GameObject cubetogenerate;
	public GameObject bar;
	public GameObject previousbar;
	public GameObject coingenrate;
	public GameObject coin;
	public GameObject player;
	public float speed;
	public static float pos;
	public int score;
	public Text playerscore;
	public Text playerpoint;
	public int point;
	public AudioSource standsound,fallsound;
	public string[] pointname = {  "saddar","mareer chowk","Liaquat Bagh", "committe chowk","waris khan","chandani chowk",
		"Rehmanabad","6th road","shamsabad","faizabad","islamabad"};
	public bool flag;

    void Start () {
		pos = 0;
		point = 1;
		
	  
		generatenextcube ();

	}
	public void generatenextcube(){
		// With pos at 0 after Start, the first pillar sits at x 4 and pos then becomes 1, so the
		// next one lands at x 5.
		nextcube = Instantiate (cubetogenerate, new Vector3(pos+4f,0f,0f),Quaternion.identity );
		nextcube.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
		pos++;
	}
	// Update is called once per frame
	void Update () {


		if (target != null ) {
			player.transform.position = Vector3.MoveTowards (player.transform.position,target.transform.position, speed*Time.deltaTime);
			// MoveTowards lands exactly on the target once a step covers the gap, so this tiny
			// tolerance is still reached.
			if (Vector3.Distance (player.transform.position, target.transform.position) < 0.0005f) {
				if (target.name == "movetarget") {
					target = nextcube.transform.GetChild (0).gameObject;
				}
				else {
					float range = Random.Range (0.1f, 0.15f);
					float depthscale =  Random.Range (0.2f, 1.2f);
					nextcube.transform.localScale =new Vector3(1,1,depthscale); 
					nextcube.transform.rotation = Quaternion.Euler (0, 90, 0);
					point ++;
					pos = pos + 0.1f;
					target = null;

					score++;
					float posrange = Random.Range (0.05f, 0.08f);


				}
			}
		}
	}
}
