// Stand-ins for the services that the game talks to through its plug-ins' wrappers: AdMob ads, GameFeat's offer
// wall, Nend's icon ad, Google Analytics and Everyplay's video recording. Each reports what it is asked to do.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// AdMob: a banner and an interstitial; the stand-in's ad is closed at once.
public class AdMobWrapper : MonoBehaviour
{
	public void request()
	{
		Engine.Report("ad: banner loaded");
	}

	public void request2()
	{
		Engine.Report("ad: interstitial loaded");
	}

	public void show()
	{
		Engine.Report("ad: interstitial shown");
	}

	public void show2()
	{
		Engine.Report("ad: interstitial shown (back key)");
	}

	public bool isShowAd()
	{
		return false;
	}
} // class AdMobWrapper

public class GAWrapper : MonoBehaviour
{
	public void sendScreenHit(string screen)
	{
		Engine.Report("analytics: screen " + screen);
	}

	public void sendEventHit(string category, string action, string label)
	{
		Engine.Report(string.Format("analytics: event {0}/{1}/{2}", category, action, label));
	}
} // class GAWrapper

public class GameFeatWrapper : MonoBehaviour
{
	public void init()
	{
		Engine.Report("gamefeat: init");
	}

	public void pause()
	{
		Engine.Report("gamefeat: pause");
	}

	public void showOfferWall()
	{
		Engine.Report("gamefeat: offer wall shown");
	}
} // class GameFeatWrapper

public class NendAdIcon : MonoBehaviour
{
	public void Show()
	{
		Engine.Report("nend: icon ad shown");
	}

	public void Destroy()
	{
		Engine.Report("nend: icon ad removed");
	}
} // class NendAdIcon

public static class NendUtils
{
	public static NendAdIcon GetIconComponent(string name)
	{
		return GameObject.Find(name).GetComponent<NendAdIcon>();
	}
} // class NendUtils

// Everyplay on a device that can record: a stopped recording leaves a blank thumbnail.
public class EveryplayWrapper : MonoBehaviour
{
	Texture2D thumbnail;
	bool disableSingleCoreDevices;
	Dictionary<string, object> metadata = new Dictionary<string, object>();

	public bool IsRecordingSupported()
	{
		return true;
	}

	public void SetDisableSingleCoreDevices(bool disable)
	{
		disableSingleCoreDevices = disable;
	}

	public void setupThumbnail()
	{
		Engine.Report("video: thumbnail set up");
	}

	public void StartRecording()
	{
		thumbnail = null;
		Engine.Report("video: recording");
	}

	public void StopRecording()
	{
		thumbnail = new Texture2D(300, 180) { name = "video thumbnail" };
		Engine.Report("video: recording stopped");
	}

	public void ShowThumbnailToTheUserInTheUI()
	{
		Engine.Report("video: thumbnail shown");
	}

	public Texture2D getThumbnail()
	{
		return thumbnail;
	}

	public string getError()
	{
		return thumbnail == null ? "no recording has stopped yet" : null;
	}

	public void SetMetadata(string key, object value)
	{
		metadata[key] = value;
	}

	public void ShowSharingModal()
	{
		Engine.Report("video: sharing " + string.Join(", ", metadata.Select(m => m.Key + "=" + m.Value)));
	}
} // class EveryplayWrapper
