/*
 * Title screen. Awake picks the title image by system language and triples 2D gravity. It also
 * takes the wrapper components on this GameObject and stores the recording and ad wrappers in GP
 * for later scenes. Start computes the GUI layout from the screen size and GP.SCREEN_RATIO, which
 * Awake's work must precede. OnGUI draws the title, a start button that loads CountDownScene, and
 * a toggle that flips GP.DO_RECORD when recording is supported.
 */
#pragma warning disable 109
using System;
using Boo.Lang;

[Serializable]
public class GameStart : UnityEngine.MonoBehaviour
{
	private UnityEngine.Texture2D titleImage;

	public new UnityEngine.Texture2D onButton;

	public new UnityEngine.Texture2D offButton;

	public new UnityEngine.GUIStyle switchStyle;

	private float switchPositionX;

	private float switchPositionY;

	private int switchWidthOriginal;

	private int switchHeightOriginal;

	private int switchWidth;

	private int switchHeight;

	private UnityEngine.GUIStyle recordLabelStyle;

	private int recordLabelSize;

	private float recordLabelPositionY;

	private int recordLabelHeight;

	public new UnityEngine.Texture2D titleImageDefault;

	public new UnityEngine.Texture2D titleImageJa;

	private float titlePositionX;

	private float titlePositionY;

	private float titleWidthOriginal;

	private float titleHeightOriginal;

	private float titleWidth;

	private float titleHeight;

	private float startPositionX;

	private float startPositionY;

	private float startWidthOriginal;

	private float startHeightOriginal;

	private float startWidth;

	private float startHeight;

	public new UnityEngine.GUIStyle buttonStyle;

	public new UnityEngine.AudioClip clickSE;

	private UnityEngine.AudioSource clickSESource;

	private GAWrapper gaPlugin;

	private GameFeatWrapper gamefeatPlugin;

	public GameStart()
	{
		this.switchWidthOriginal = 134;
		this.switchHeightOriginal = 56;
		this.recordLabelSize = 18;
		this.titleWidthOriginal = 700f;
		this.titleHeightOriginal = 188f;
		// Title takes 80% of the screen width, and its height keeps the 700:188 ratio. For
		// example, width 1000 gives 800 by about 214.
		this.titleWidth = UnityEngine.Screen.width * 0.8f;
		this.titleHeight = this.titleWidth * (this.titleHeightOriginal / this.titleWidthOriginal);
		this.startWidthOriginal = 700f;
		this.startHeightOriginal = 200f;
		this.startWidth = UnityEngine.Screen.width * 0.4f;
		// Start button is 40% of the width at 700:200, so 1000 gives 400 by about 114.
		this.startHeight = this.startWidth * (this.startHeightOriginal / this.startWidthOriginal);
	}

	public virtual void Awake()
	{
		UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("lang=", UnityEngine.Application.systemLanguage.ToString()));
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese)
			this.titleImage = this.titleImageJa;
		else
			this.titleImage = this.titleImageDefault;
		UnityEngine.Vector2 gravity = UnityEngine.Physics2D.gravity;
		// Physics2D.gravity is global, so the tripled value carries into later scenes. It is
		// multiplied again each time this Awake runs.
		gravity.y = gravity.y * 3;
		UnityEngine.Physics2D.gravity = gravity;
		GP.MY_FONT = (UnityEngine.Font)UnityEngine.Resources.Load("rounded-l-mplus-1mn-regular");
		this.clickSESource = (UnityEngine.AudioSource)base.GetComponent(typeof(UnityEngine.AudioSource));
		this.clickSESource.clip = this.clickSE;
		GP.EVERYPLAY = (EveryplayWrapper)base.GetComponent(typeof(EveryplayWrapper));
		// Fetched by type name rather than by type. Both request calls run before anything here
		// shows an ad.
		GP.ADS = (AdMobWrapper)base.GetComponent("AdMobWrapper");
		GP.ADS.request();
		GP.ADS.request2();
		this.gaPlugin = (GAWrapper)base.GetComponent(typeof(GAWrapper));
		this.gaPlugin.sendScreenHit("/top");
		this.gamefeatPlugin = (GameFeatWrapper)base.GetComponent(typeof(GameFeatWrapper));
	}

	public virtual void Start()
	{
		this.titlePositionX = (UnityEngine.Screen.width - this.titleWidth) * 0.5f;
		this.titlePositionY = (UnityEngine.Screen.height - this.titleHeight) * 0.25f;
		this.startPositionX = (UnityEngine.Screen.width - this.startWidth) * 0.5f;
		this.startPositionY = (UnityEngine.Screen.height - this.startHeight) * 0.5f;
		GP.EVERYPLAY.SetDisableSingleCoreDevices(true);
		GP.EVERYPLAY.setupThumbnail();
		// Scaled by 0.8 of the screen ratio and capped at the 134x56 artwork size. Ratio 1 gives
		// 107, and ratio 2 gives 214, which is capped to 134.
		this.switchWidth = (int)(GP.SCREEN_RATIO * this.switchWidthOriginal * 0.8f);
		if (this.switchWidth > this.switchWidthOriginal)
			this.switchWidth = this.switchWidthOriginal;
		this.switchHeight = (int)(GP.SCREEN_RATIO * this.switchHeightOriginal * 0.8f);
		if (this.switchHeight > this.switchHeightOriginal)
			this.switchHeight = this.switchHeightOriginal;
		this.switchPositionX = (UnityEngine.Screen.width - this.switchWidth) * 0.5f;
		// Switch sits at 80% of the leftover height, with the label band of the same height
		// directly above it.
		this.switchPositionY = (UnityEngine.Screen.height - this.switchHeight) * 0.8f;
		this.recordLabelHeight = this.switchHeight;
		this.recordLabelPositionY = this.switchPositionY - this.recordLabelHeight;
		this.recordLabelStyle = new UnityEngine.GUIStyle();
		this.recordLabelStyle.fontSize = (int)(GP.SCREEN_RATIO * this.recordLabelSize);
		this.recordLabelStyle.normal.textColor = UnityEngine.Color.white;
		this.recordLabelStyle.font = GP.MY_FONT;
		this.recordLabelStyle.alignment = UnityEngine.TextAnchor.MiddleCenter;
		this.gamefeatPlugin.init();
	}

	public virtual void Update()
	{
		// GetKey is true on every frame the key is held, so show2 is called repeatedly.
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
			GP.ADS.show2();
	}

	public virtual void OnGUI()
	{
		UnityEngine.GUI.depth = 2;
		UnityEngine.GUI.Label(new UnityEngine.Rect(this.titlePositionX, this.titlePositionY, this.titleWidth, this.titleHeight), this.titleImage);
		// Empty text, so the button's look comes only from buttonStyle. The icon component is
		// destroyed before the scene changes.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.startPositionX, this.startPositionY, this.startWidth, this.startHeight), string.Empty, this.buttonStyle))
		{
			this.clickSESource.Play();
			NendAdIcon nend = NendUtils.GetIconComponent("NendAd");
			nend.Destroy();
			UnityEngine.Application.LoadLevel("CountDownScene");
		}
		if (GP.EVERYPLAY.IsRecordingSupported())
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, this.recordLabelPositionY, UnityEngine.Screen.width, this.recordLabelHeight), "Record your play?", this.recordLabelStyle);
			// The button shows the current state's texture, and a click flips GP.DO_RECORD.
			if (GP.DO_RECORD)
			{
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.switchPositionX, this.switchPositionY, this.switchWidth, this.switchHeight), this.onButton, this.switchStyle))
					GP.DO_RECORD = false;
			}
			else
			{
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.switchPositionX, this.switchPositionY, this.switchWidth, this.switchHeight), this.offButton, this.switchStyle))
					GP.DO_RECORD = true;
			}
		}
	}

	public virtual void OnApplicationPause(bool pauseStatus)
	{
		// Called with false when the app resumes, so pause() runs on resume rather than on
		// suspend.
		if (!pauseStatus)
			this.gamefeatPlugin.pause();
	}
} // class GameStart
#pragma warning restore 109
