/*
 * Removes its own GameObject when destroy is called.
 */
using UnityEngine;

public class destroycoin : MonoBehaviour {
	public void destroy()
	{
		Destroy(gameObject);
	}
}
