/*
 * Hides its own GameObject when disable is called.
 */
using UnityEngine;

public class perfectpopuooff : MonoBehaviour {
	public void disable()
	{
		gameObject.SetActive (false);
	}
}
