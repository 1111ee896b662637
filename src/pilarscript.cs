using UnityEngine;

public class pilarscript : MonoBehaviour {
	public Vector3 initialpos;
	// Use this for initialization
	void Start () {
		// Placed 2 units left of its spawn x, at the y held in initialpos.
		initialpos = new Vector3 (transform.position.x-2, initialpos.y, transform.position.z);
		transform.position = initialpos;

	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, initialpos, 0.1f);

	}
}
