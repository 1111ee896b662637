/*
 * Each frame moves the Text's alpha toward zero at a rate set by fadingspeed, and destroys the
 * object once alpha drops to 0.05.
 */
using UnityEngine;
using UnityEngine.UI;

public class fadeoutscript : MonoBehaviour {
	public float fadingspeed = 5;
	void Start () {
	
	}

	void Update () {

		Color tempcolor = GetComponent<Text>().color;
		tempcolor.a = Mathf.Lerp (tempcolor.a, 0, Time.deltaTime * fadingspeed);
		GetComponent<Text> ().color = tempcolor;
		if (tempcolor.a <= 0.05f) {
			Destroy (gameObject);
		}

	}
}
