/*
 * Grows the stick while the mouse button is held, then tips it over after release. On release, a
 * coroutine waits 0.2 s and clears large, so Update rotates the stick toward rotationangle. After
 * another 0.6 s, it passes the landing x from the NEWSTICK on this object to the player and
 * advances playermoves. resetstick makes the stick upright and zero-height again at z 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class genratestick : MonoBehaviour {
	public Gamemanager1 GM;
	public bool large = true;
	bool kicked;
	public float rotationangle= -90;
	public Animator anim;
	public float sclaingspeed=2f;
	public float dropingspeed=10f;
	public GameObject newplayer;

	public void resetstick(Vector2 pos)
	{
		large = true; transform.rotation = Quaternion.Euler (Vector3.zero);
		transform.localScale = new Vector3 (0.03f,0f, 1f);
		transform.position = pos;
		transform.position = new Vector3 (transform.position.x,transform.position.y,4f);


	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton(0) && large) 
		{

			transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y + Time.deltaTime*sclaingspeed, transform.localScale.z);
			anim.SetBool ("scaling", true);

		}
		// While large is still true during those first 0.2 s, kicked stops another release from
		// starting a second coroutine.
		if (Input.GetMouseButtonUp(0) && large && !kicked)
		{
			kicked = true;
			anim.SetTrigger ("kick");
			StartCoroutine (changepressedstate());
		}
		if (!large) {
			transform.localRotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (new Vector3 (0, 0, rotationangle)), Time.deltaTime*dropingspeed);

		}

	}
			IEnumerator changepressedstate()
	{

		yield return new WaitForSeconds (0.2f);
		large = false;
		kicked = false;
		yield return new WaitForSeconds (0.6f);
		newplayer.GetComponent<NEWPLAYER> ().targetx = GetComponent<NEWSTICK> ().gettargetx ();
		if (GameObject.FindObjectOfType<Gamemanager1> () != null) {
			GameObject.FindObjectOfType<Gamemanager1> ().Player.movetarget = transform.GetChild (0);
			GameObject.FindObjectOfType<Gamemanager1> ().playermoves++;
			}

		}
}
