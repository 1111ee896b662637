/*
 * Scrolls the main texture sideways by scrollSpeed per second. setforground picks the material by
 * index and disables the script, so scrolling only runs after NEWPLAYER enables it again while
 * moving.
 */
using UnityEngine;

public class offsetscript : MonoBehaviour {
	public Renderer rend;
	public float offset;
	public int rand;
	public Material[] materialarray;
	public float scrollSpeed = 0.01f;

	public void setforground(int val)
	{
		rend = GetComponent<MeshRenderer> ();
		rend.material = materialarray [val];
		this.enabled = false;
	}

	void Update () {
		offset += Time.deltaTime * scrollSpeed;
		rend.material.SetTextureOffset("_MainTex", new Vector2(offset,0));
	
	}
}
