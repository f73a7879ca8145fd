using UnityEngine;

[System.Serializable] public class Splash : MonoBehaviour {
	public GUIStyle splashStyle;

	private float splashTime = 0;

	new public void Start () {
		
	}
	
	new public void Update () {
	}
	
	new public void OnGUI () {
		GUI.depth = 1;
		if (splashTime < 7.5f) {
			GUI.Label(new Rect(0,0,Screen.width,Screen.height), string.Empty, splashStyle);
			if (Event.current.type == EventType.Repaint)
				splashTime = splashTime + Time.deltaTime;
		} else {
			var nend = NendUtils.GetIconComponent("NendAd");
			nend.Show();
			Destroy(this);
		}
	}
}
