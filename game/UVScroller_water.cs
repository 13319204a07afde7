/*
 * Scrolls three texture layers of this renderer's material by Time.time times scrollSpeed, each
 * layer at its own rate.
 */
using UnityEngine;

[System.Serializable]
public class UVScroller_water : MonoBehaviour	{
	public float scrollSpeed;
	public UVScroller_water() {
		scrollSpeed = 0.1f;
	}
	public virtual void Update () {
		// Example: a time of 10 and scrollSpeed 0.1 give offset 1, so _MainTex and _HeightTex move
		// to (0.5, 1) and _FoamTex moves to (0.25, 1).
		float offset = Time.time*scrollSpeed;
		Material mat = GetComponent<Renderer>().material;

		mat.SetTextureOffset("_MainTex", new Vector2((offset * 0.5f), (offset * 1)));
		mat.SetTextureOffset("_HeightTex", new Vector2((offset / 2), offset));
		mat.SetTextureOffset("_FoamTex", new Vector2((offset / 4), (offset * 1)));
	}
	public virtual void Main() {
	}
}
