/*
 * Runs the player character of a side-scrolling jump game. It moves right at a constant speed. A
 * click while grounded is graded by how close the character is to the current ground's end, and
 * that grade sets sound, particles, score, streak and the jump count. The click then launches a
 * jump that lands on the next ground's start. Ground ends and starts are consumed in pairs from
 * queues on GP. Running out of jumps or touching any trigger ends the run and freezes time, and a
 * later click loads the share scene.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable] public class Move : MonoBehaviour {
	public float nextGroundX;
	
	public int score;
	public GUIStyle guiScore;
	public GUIStyle guiJump;

	public int BASE_POINT = 10000;
	public GameObject evalPrefabs;  
	public GameObject jumpPrefabs;
	public GameObject scorePrefabs;
	public GameObject gameoverPrefabs;
	public GameObject clearPrefabs;

	public AudioSource jumpNormal;
	public AudioSource jumpExcellent;
	public AudioSource jumpMiss;
	
	public AudioClip bgmClip;
	
	/// <summary>
	/// Jumps left, shown as LEFT. Reaching zero while grounded clears the stage.
	/// </summary>
	private int jump;
	
	/// <summary>
	/// Distance before a ground edge, in local units, within which a click earns a grade above
	/// MISS.
	/// </summary>
	private float bar = 3;
	/// <summary>
	/// Count of consecutive GREAT or PERFECT jumps, which multiplies points.
	/// </summary>
	private int streak;
	private GameObject evalLabel;
	private GameObject jumpLabel;
	private GameObject scoreLabel;
	/// <summary>
	/// Set once the run has ended, so clicks made while time is frozen go to the next scene.
	/// </summary>
	private bool isNext;

	private int scoreFontSize;
	private int jumpFontSize;
	private int evalsFontSize;
	private float guiScoreWidth;
	private float guiScoreHeight;
	private float guiScorePadding;				
	private float guiJumpWidth;
	private float guiJumpHeight;
	private float guiJumpPadding;

	private AudioSource bgmSource;
	private GAWrapper gaPlugin;
	private ParticleSystem particle;

	private GameFeatWrapper gamefeatPlugin;


	/// <summary>
	/// GUI sizes scale with GP.SCREEN_RATIO; for example, a ratio of 2 gives 48-point fonts and a
	/// 400 by 100 score box.
	/// </summary>
	public Move () {
		scoreFontSize = (int) (24 * GP.SCREEN_RATIO);
		jumpFontSize = (int) (24 * GP.SCREEN_RATIO);
		evalsFontSize = (int) (24 * GP.SCREEN_RATIO);
		guiScoreWidth = 200f * GP.SCREEN_RATIO;
		guiScoreHeight = 50f * GP.SCREEN_RATIO;
		guiScorePadding = 10f * GP.SCREEN_RATIO;				
		guiJumpWidth = 200f * GP.SCREEN_RATIO;
		guiJumpHeight = 50f * GP.SCREEN_RATIO;
		guiJumpPadding = 10f * GP.SCREEN_RATIO;
	}

	public void Start () {
		GP.jumpCount = 0;
		score = 0;
		jump = 10;
		streak = 1;

		// The character starts mid-air, so GP.isJumping stays true until its vertical velocity
		// reaches zero.
		float jumpPower = 36;
		var velocity = rigidbody2D.velocity;
		velocity.y = jumpPower;
		rigidbody2D.velocity = velocity;

		guiScore.fontSize = scoreFontSize;
		guiJump.fontSize = jumpFontSize;

		guiScore.padding = new RectOffset((int)guiScorePadding, (int)guiScorePadding, (int)guiScorePadding, (int)guiScorePadding);
		guiJump.padding = new RectOffset((int)guiJumpPadding, (int)guiJumpPadding, (int)guiJumpPadding, (int)guiJumpPadding);

		bgmSource = GetComponent(typeof(AudioSource)) as AudioSource;
		bgmSource.clip = bgmClip;
		bgmSource.Play();

		gaPlugin = GetComponent(typeof(GAWrapper)) as GAWrapper;
		gaPlugin.sendScreenHit("/start");

		particle = GetComponentInChildren(typeof(ParticleSystem)) as ParticleSystem;
		particle.renderer.sortingOrder = 6;

		gamefeatPlugin = GetComponent(typeof(GameFeatWrapper)) as GameFeatWrapper;
	}

	/**
	 * 主人公の処理
	 */
	public void Update () {
		if (Time.timeScale != 0) {
			var currentPosition = transform.position;
			currentPosition.x = currentPosition.x + (1 * Time.deltaTime * GP.SPEED);
			transform.position = currentPosition;
			GP.currentLocalX = transform.localPosition.x;
			
			if (rigidbody2D.velocity.y != 0) GP.isJumping = true;
			else GP.isJumping = false;
			// Clear is checked only when grounded, so the last jump lands before the stage clears.
			if (!GP.isJumping && jump <= 0) doClearProcess();
			if (Input.GetMouseButtonDown(0) && !GP.isJumping) {
				// Shift removes the first entry, so each jump uses up one ground end here and one
				// ground start below; the two queues must stay in step.
				float currentGroundX = RuntimeServices.UnboxSingle(GP.groundEndXs.Shift());
				var diffLocalX = currentGroundX - GP.currentLocalX;
				// With bar 3, a click 0.3 units before the edge gives (3-0.3)/3 = 0.9, which is
				// PERFECT. A click 1.5 units before gives 0.5, which is GOOD. A click 3 or more
				// units before gives 0 or less, which is MISS.
				var position = ((bar - diffLocalX) / bar);

				var status = evaluate(position);
				effect(status);

				nextGroundX = RuntimeServices.UnboxSingle(GP.groundStartXs.Shift());
				var diffNextGroundX = nextGroundX - GP.currentLocalX;
				// Airtime under gravity g is 2·vy/g, so matching it to the horizontal travel time
				// dx/SPEED gives vy = g·(dx/SPEED)/2. For example, g 9.81, dx 6 and SPEED 3 give
				// 9.81.
				var jumpVelocityY = (-1 * Physics2D.gravity.y) * (diffNextGroundX / GP.SPEED) / 2;

				var velocity = rigidbody2D.velocity;
				velocity.y = jumpVelocityY;
				rigidbody2D.velocity = velocity;
				GP.isJumping = true;
				GP.jumpCount++;

				calculateScore(position, status);
			}
		} else {
			// Time.timeScale is 0 only after prepareNextScene. It is reset to 1 because it carries
			// over into the loaded scene.
			if (Input.GetMouseButtonDown(0) && isNext == true) {
				Application.LoadLevel("ShareScene");
				Time.timeScale = 1;
			}
		}

		if (Input.GetKey(KeyCode.Escape)) GP.ADS.show2();
	}

	public virtual string evaluate (float position) {
		if (position >= 0.9f) {
			return "PERFECT";
		} else if (position >= 0.75f && position < 0.9f) {
			return "GREAT";
		} else if (position >= 0.5f && position < 0.75f) {
			return "GOOD";
		} else if (position >= 0.25f && position < 0.5f) {
			return "POOR";
		} else {
			return "MISS";
		}
	}

	public virtual void effect (string status) {
		if (status == "MISS") {
			jumpMiss.Play();
		} else if (status == "POOR") {
			jumpMiss.Play();
		} else if (status == "GOOD") {
			jumpNormal.Play();
		} else if (status == "GREAT") {
			jumpExcellent.Play();
			particle.Play();

		} else {
			jumpExcellent.Play();
			particle.Play();
		}
		Handheld.Vibrate();
	}

	/**
	 * スコア計算
	 */
	public virtual void calculateScore (float position, string status) {
		// Only GREAT and PERFECT grow the streak; every other grade resets it to 1.
		var multiple = 1f;
		var jumpLabelText = string.Empty;
		switch (status) {
		case "MISS":
			multiple = 0;
			jumpLabelText = "-2";
			jump += -3;
			streak = 1;
			break;
		case "POOR":
			multiple = 0.5f;
			jumpLabelText = "-1";
			jump += -2;
			streak = 1;
			break;
		case "GOOD":
			multiple = 1;
			jumpLabelText = string.Empty;
			jump += -1;
			streak = 1;
			break;
		case "GREAT":
			multiple = 1.2f;
			jumpLabelText = "+1";
			jump += 0;
			streak++;
			break;
		default:
			multiple = 1.5f;
			jumpLabelText = "+2";
			jump += 1;
			streak++;
			break;
		}
		
		// Clamped so LEFT never shows a negative value.
		if (jump < 0) jump = 0;
		
		// For example, a PERFECT at 0.95 with streak 2 gives floor(0.95·10000·2·1.5) = 28500
		// points.
		var p = Mathf.Floor(position * BASE_POINT * streak * multiple);
		score = (int) (score + p);

		// Labels spawn one unit above the character, in viewport coordinates as GUIText expects.
		// The jump label is skipped for GOOD because its text is empty.
		evalLabel = Instantiate(evalPrefabs, transform.position, transform.rotation) as GameObject;
		evalLabel.transform.position = Camera.main.WorldToViewportPoint(transform.position + Vector3.up);
		evalLabel.guiText.text = status;
		evalLabel.guiText.fontSize = evalsFontSize;
		
		if (jumpLabelText != string.Empty) {
			jumpLabel = Instantiate(jumpPrefabs, transform.position, transform.rotation) as GameObject;
			jumpLabel.transform.position = Camera.main.WorldToViewportPoint(transform.position + Vector3.up);
			jumpLabel.guiText.text = jumpLabelText;
			jumpLabel.guiText.fontSize = evalsFontSize;
		}
		
		scoreLabel = Instantiate(scorePrefabs, transform.position, transform.rotation) as GameObject;
		scoreLabel.transform.position = Camera.main.WorldToViewportPoint(transform.position + Vector3.up);
		scoreLabel.guiText.text = RuntimeServices.op_Addition(string.Empty, p);
		scoreLabel.guiText.fontSize = evalsFontSize;
	}
	
	public virtual void OnGUI () {
		GUI.Label(new Rect(0, 0, guiScoreWidth, guiScoreHeight), RuntimeServices.op_Addition("SCORE:", score), guiScore);
		GUI.Label(new Rect((Screen.width - guiJumpWidth), 0, guiJumpWidth, guiJumpHeight), RuntimeServices.op_Addition("LEFT:",jump), guiJump);
	}
	
	/// <summary>
	/// Any trigger contact ends the run; the collider is not checked.
	/// </summary>
	public virtual void OnTriggerEnter2D (Collider2D hole) {
		doGameOverProcess();
	}

	public virtual void doGameOverProcess () {
		Instantiate(gameoverPrefabs, new Vector2(0, 0), transform.rotation);
		prepareNextScene();

		gaPlugin.sendScreenHit("/gameover");
	}

	public virtual void doClearProcess () {
		Instantiate(clearPrefabs, new Vector2(0, 0), transform.rotation);
		prepareNextScene();

		gaPlugin.sendScreenHit("/clear");
	}

	/// <summary>
	/// Freezing time also stops the play branch of Update, so neither end process can run twice.
	/// The score is left in GP.score for the next scene.
	/// </summary>
	public virtual void prepareNextScene () {
		Time.timeScale = 0;
		bgmSource.Stop();

		GP.score = score;
		isNext = true;

		if (GP.EVERYPLAY.IsRecordingSupported() && GP.DO_RECORD) {
			GP.EVERYPLAY.StopRecording();
		}
	}
}
