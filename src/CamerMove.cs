/*
 * Each frame slides the object toward targetx at speed units per second; an object named Main
 * Camera is held at z -10.
 */
using UnityEngine;

public class CamerMove : MonoBehaviour {
	public float targetx;
	public float speed;
	public float zpos;

	void Update () {
        if (transform.name=="Main Camera")
        {
            zpos = -10f;
        }
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(targetx, transform.position.y, zpos), speed * Time.deltaTime);

	}
}
