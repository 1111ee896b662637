using UnityEngine;

/// <summary>
/// Share button handler; sharelinksnow does nothing yet.
/// </summary>
public class sharedlinks : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void sharelinksnow()
	{
	}

}
