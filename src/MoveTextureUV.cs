/*
 * Scrolls the main texture by setting its offset to elapsed time times x and y. With x at 0.5, the
 * offset grows by 1 every two seconds.
 */
using UnityEngine;

public class MoveTextureUV : MonoBehaviour {

	public float x = 0.5f;
	public float y;
	Renderer rend;

	void Start () {
		rend = GetComponent<Renderer>();
	}

	void Update () {
		float offsetX = Time.time * x;
		float offsetY = Time.time * y;
		rend.material.mainTextureOffset = new Vector2(offsetX, offsetY);
	}
}
