using UnityEngine;

public class splashscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The splash stays three seconds before the main menu loads.
		Invoke("nextlevelload",3f);
	}
	void nextlevelload()
	{
		Application.LoadLevel("mainmenu");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
