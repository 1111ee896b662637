using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grows while the screen is held, drops on release, and tells the player where to walk.
/// </summary>
public class NEWSTICK : MonoBehaviour {
	public Gamemanager1 GM;
	public NEWPLAYER player;
	public float targetx;
	public bool large = true;
	bool kicked;
	public float rotationangle= -90;
	public Animator anim;
	public float sclaingspeed=2f;
	public float dropingspeed=10f;
	public AudioSource stickstand,stickfall;
	public AudioClip flstick;
	AudioSource audio;
	public bool soundtest;
	public static bool ispause;

	// Use this for initialization
	void Start () {
		ispause = false;
		audio = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Read from the renderer bounds every frame, so after the drop this holds the fallen
		// stick's far end.
		targetx = gameObject.GetComponent<SpriteRenderer> ().bounds.max.x;

		if (Input.GetMouseButton(0) && large) 
		{
			soundtest=false;
			stickstand.gameObject.SetActive (true);
			// Length grows by sclaingspeed units per second held.
			transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y + Time.deltaTime * sclaingspeed, transform.localScale.z);
			anim.SetBool ("scaling", true);

		}

		if (Input.GetMouseButtonUp(0) && large && !kicked)
		{
			kicked = true;
			anim.SetTrigger ("kick");
			StartCoroutine (changepressedstate());
		}



		if (!large) {
			if (!soundtest) 
			{ StartCoroutine (soundfallwait());
				soundtest = true;
			}
				
			// Slerp clamps its fraction, so a dropingspeed of 1 or more snaps straight to
			// rotationangle.
			transform.localRotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (new Vector3 (0, 0, rotationangle)), dropingspeed);

		}
	}
	IEnumerator soundfallwait()
	{
		yield return new WaitForSeconds (0.1f);
				audio.PlayOneShot(flstick,1f);
	}
	/// <summary>
	/// Waits 0.2 s for the kick, then drops; 0.6 s later the fallen tip is measured.
	/// </summary>
	IEnumerator changepressedstate()
	{
		yield return new WaitForSeconds (0.2f);
		stickstand.gameObject.SetActive (false);
		large = false;
		kicked = false;
		yield return new WaitForSeconds (0.6f);
		GM.checkperfect (targetx);
		player.targetx = gettargetx ();
		GM.playermoves++;
	}

	public float gettargetx()
	{
		player.havetarget = true;



		GameObject other = GameObject.FindObjectOfType<Gamemanager1> ().nextcube;
		Bounds otherBounds = other.GetComponent<SpriteRenderer> ().bounds;
		// A tip strictly between the next pillar's edges succeeds, and the player stops 0.4 units
		// short of its right edge.
		if (targetx > otherBounds.min.x ) 
		{//Strecthing...

			if (targetx < otherBounds.max.x) 
			{
				//if sticklength > distacnce betwean piars then we are here which man that the stick in between the pilars)
				player.onpilar = true;
				//the stick length barre hova hy
				return otherBounds.max.x-.4f;
			}
		}
		//if this code exceute this means we are here which mean that we have storghtned our stick over the length
		player.onpilar = false;
		// On a miss the player walks 0.2 units beyond the tip and falls there.
		return targetx+.2f;
		}
		public void resetstick(GameObject obj){
			large = true; transform.rotation = Quaternion.Euler (Vector3.zero);
			// Zero height hides the stick until it grows again.
			transform.localScale = new Vector3 (0.03f,0f, 1f);

			// The new base sits 0.1 units inside the reached pillar's right edge, at z 4.
			float pos = obj.GetComponent<SpriteRenderer> ().bounds.max.x - 0.1f;
			transform.position = new Vector3 (pos, transform.position.y, 4f);

		}
}
