/*
 * Picks one random index at start, from all backgrounds for levels up to 5 or skipping index 0 for
 * levels 6 to 10, and uses it for both the background and the foreground.
 */
using UnityEngine;
using UnityEngine.UI;

public class backgroundimagemove : MonoBehaviour {
	public Image background;
	public Sprite[] backgroundarray;
    public static int rand;
    public offsetscript ofscr;
	// Use this for initialization
	void Start () {
		if (mainpanelscritp.levelnum <= 5) {
            rand = Random.Range(0, backgroundarray.Length);
		}
		else if (mainpanelscritp.levelnum <= 10) {
			rand = Random.Range(1, backgroundarray.Length);

    }
    ofscr.setforground(rand);
        background.sprite = backgroundarray[rand];
	}
}
