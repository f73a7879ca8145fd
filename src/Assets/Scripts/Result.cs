/*
 * Floats a spawned GUIText label upward while fading it out, rising deltaTime/5 units and losing
 * 1.5 alpha per second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] public class Result : MonoBehaviour {
	public float startPosition;
	
	public void Start () {
		// Removes this component after one second, which also ends the erase coroutine.
		Destroy(this, 1);
		var startPos = transform.position;
		startPos.y = startPos.y + startPosition;
		transform.position = startPos;

		StartCoroutine(erase());
	}
	
	public void Update () {
	}
	
	public IEnumerator erase () {
		while (true) {
			new WaitForSeconds (0.2f);
			yield return null;
			var p = transform.position;
			transform.position = new Vector3(p.x, transform.position.y
					+ (Time.deltaTime / 5), p.z);

			var color = guiText.material.color;
			color.a = guiText.material.color.a - (Time.deltaTime * 1.5f);
			guiText.material.color = color;
		}
	}
}
