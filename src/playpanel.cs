/*
 * Pauses play when Escape is pressed by hiding the main panel, disabling the stick script and
 * freezing time. The no button undoes each of these steps, and the other buttons reload scenes or
 * quit.
 */
using UnityEngine;

public class playpanel : MonoBehaviour {
	public GameObject sticky;
	public GameObject mainpanel;
	public GameObject exitpanel;
	public NEWSTICK stickscript;
	public bool checkexit = false;
	/// <summary>
	/// Static, so it outlives scene loads; next sets it and Start clears it.
	/// </summary>
	public static bool openlevels=false;

	public GameObject paused;
	public GameObject stick;
	// Use this for initialization
	void Start () {
		// Needed because a scene reloaded while paused would otherwise keep timeScale at 0.
		Time.timeScale = 1f;	
		openlevels = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Checking mainpanel makes the held key pause only once.
		if(Input.GetKey(KeyCode.Escape) && mainpanel. activeInHierarchy == true)
		{
			stickscript.enabled = false;
			mainpanel.gameObject.SetActive(false);
			GameObject.FindObjectOfType<Gamemanager1>().gamepaused = true;
			Time.timeScale = 0;
		}
	}
	public void restartbutton()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	public void next()
	{
		Application.LoadLevel(1);
		openlevels = true;
	}
	public void mainmenubutton()
	{
		Application.LoadLevel("mainmenu");
	}
	public void yesbuttonclick()
	{
		Debug.Log("click");
		Application.Quit();
	}
	public void nobuttonclick()
	{
		GameObject.FindObjectOfType<Gamemanager1>().gamepaused = false;
		Time.timeScale = 1;
		stickscript.enabled = true;
		mainpanel.gameObject.SetActive(true);
		GameObject. FindObjectOfType<Gamemanager1>().newstick.large = true;
	}
	public void voke()
	{
	}
}
