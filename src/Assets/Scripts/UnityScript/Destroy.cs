/*
 * Schedules its GameObject for removal 3 s after its local x drops below GP.currentLocalX.
 */
#pragma warning disable 109
using System;

[Serializable]
public class Destroy : UnityEngine.MonoBehaviour
{
	public Destroy()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!(base.transform.localPosition.x >= GP.currentLocalX))
			UnityEngine.Object.Destroy(base.gameObject, 3f);
	}
} // class Destroy
#pragma warning restore 109
