/*
 * Shows a full-screen splash, then shows the NendAd icon and removes itself.
 */
using UnityEngine;

[System.Serializable] public class Splash : MonoBehaviour {
	public GUIStyle splashStyle;

	private float splashTime = 0;

	public void Start () {
		
	}
	
	public void Update () {
	}
	
	public void OnGUI () {
		GUI.depth = 1;
		if (splashTime < 7.5f) {
			GUI.Label(new Rect(0,0,Screen.width,Screen.height), string.Empty, splashStyle);
			// OnGUI runs several times per frame, so time is counted only on Repaint.
			if (Event.current.type == EventType.Repaint)
				splashTime = splashTime + Time.deltaTime;
		} else {
			var nend = NendUtils.GetIconComponent("NendAd");
			nend.Show();
			Destroy(this);
		}
	}
}
