using UnityEngine;
using UnityEngine.UI;

public class MAINBGRANDOM : MonoBehaviour {
	public Image[] bgs;
	public Sprite[] bgsprites,forgroundsprite;
	// Use this for initialization
	void Start () {
		// One index picks both sprites, so forgroundsprite needs at least as many entries as
		// bgsprites.
		int num = Random.Range (0, bgsprites.Length);
		bgs [0].sprite =bgsprites[num] ;
		bgs [1].sprite = forgroundsprite [num];
	}
	
	// Update is called once per frame
	void Update () {

	}
}
