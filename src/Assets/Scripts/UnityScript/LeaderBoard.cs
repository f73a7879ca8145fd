/*
 * Results screen. Start asks AccessParse for scores around GP.score and spawns a loading object.
 * Update polls the plugin until a save task and a filled score array appear. OnGUI lays rows out
 * top to bottom by accumulating beginY. The rows are a name field with a save button, an optional
 * recording thumbnail with a share button, the top-ten table once loaded, a next button, and a
 * bottom recommend button. While isLoading or isSaving is set, every GUI control is disabled.
 */
#pragma warning disable 109
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class LeaderBoard : UnityEngine.MonoBehaviour
{
	private AccessParse parsePlugin;

	private bool doneGet;

	private bool doneSave;

	/// <summary>
	/// As used here, column 0 holds names and column 2 holds score strings for up to maxRank
	/// entries.
	/// </summary>
	private string[,] scoresArray;

	private float boardWidth;

	private float boardHeight;

	/// <summary>
	/// The board is divided into 25 cells across and 15 rows down. Table columns start at 10%, 20%
	/// and 40% of its width.
	/// </summary>
	private int cellNumber;

	private int rowNumber;

	private int maxRank;

	private float rankWidth;

	private float rankHeight;

	private float originalsaveButtonWidth;

	private float originalsaveButtonHeight;

	private float saveButtonWidth;

	private float saveButtonHeight;

	private float inputWidth;

	private float inputHeight;

	private float inputBlankWidth;

	private float inputsWidth;

	private float inputsHeight;

	/// <summary>
	/// Seconds counted while polling found no result; waitSave does the same for the save.
	/// </summary>
	private float wait;

	private float waitSave;

	private float margin;

	private float shareBlankWidth;

	private float originalshareButtonWidth;

	private float originalshareButtonHeight;

	private float shareButtonWidth;

	private float shareButtonHeight;

	private float originalnextButtonWidth;

	private float originalnextButtonHeight;

	private float nextButtonWidth;

	private float nextButtonHeight;

	private float originalRecommendWidth;

	private float originalRecommendHeight;

	private float recommendWidth;

	private float recommendHeight;

	private string playerNameDefault;

	private string playerName;

	private int baseX;

	private UnityEngine.Vector2 scrollPosition;

	/// <summary>
	/// Player's rank from the plugin, shown below the table when the score is outside the top ten.
	/// </summary>
	private int position;

	private UnityEngine.GameObject loading;

	private bool isLoading;

	private bool isSaving;

	private bool isShared;

	public new UnityEngine.GameObject loadingPrefabs;

	public new UnityEngine.GUIStyle leaderboard;

	private int leaderboardTitleFontSize;

	private int inputFontSize;

	public new UnityEngine.GUIStyle rank;

	public new UnityEngine.GUIStyle player;

	public new UnityEngine.GUIStyle score;

	public new UnityEngine.GUIStyle yourRank;

	public new UnityEngine.GUIStyle yourName;

	public new UnityEngine.GUIStyle yourScore;

	private int boardFontSize;

	public new UnityEngine.GUISkin thisSkin;

	public new UnityEngine.GUIStyle saveButtonStyle;

	public new UnityEngine.GUIStyle savedButtonStyle;

	public new UnityEngine.GUIStyle shareButtonStyle;

	public new UnityEngine.GUIStyle nextButtonStyle;

	public new UnityEngine.GUIStyle recommendButtonStyle;

	public new UnityEngine.AudioClip clickSE;

	private UnityEngine.AudioSource clickSESource;

	private UnityEngine.Texture2D thumbnail;

	private string error;

	private GAWrapper gaPlugin;

	private GameFeatWrapper gamefeatPlugin;

	public LeaderBoard()
	{
		// Board is 90% by 55% of the screen. The input row is 40% field plus 15 px plus a 30%
		// button, all centered.
		this.boardWidth = UnityEngine.Screen.width * 0.9f;
		this.boardHeight = UnityEngine.Screen.height * 0.55f;
		this.cellNumber = 25;
		this.rowNumber = 15;
		this.maxRank = 10;
		this.rankWidth = this.boardWidth / this.cellNumber;
		this.rankHeight = this.boardHeight / this.rowNumber;
		this.originalsaveButtonWidth = 700f;
		this.originalsaveButtonHeight = 200f;
		this.saveButtonWidth = UnityEngine.Screen.width * 0.3f;
		this.saveButtonHeight = this.saveButtonWidth * (this.originalsaveButtonHeight / this.originalsaveButtonWidth);
		this.inputWidth = UnityEngine.Screen.width * 0.4f;
		this.inputHeight = this.saveButtonHeight;
		this.inputBlankWidth = 15f;
		this.inputsWidth = this.inputWidth + this.inputBlankWidth + this.saveButtonWidth;
		this.inputsHeight = this.saveButtonHeight;
		this.margin = UnityEngine.Screen.height * 0.025f;
		this.shareBlankWidth = 15f;
		this.originalshareButtonWidth = 700f;
		this.originalshareButtonHeight = 200f;
		this.shareButtonWidth = UnityEngine.Screen.width * 0.3f;
		this.shareButtonHeight = this.shareButtonWidth * (this.originalshareButtonHeight / this.originalshareButtonWidth);
		this.originalnextButtonWidth = 700f;
		this.originalnextButtonHeight = 200f;
		this.nextButtonWidth = UnityEngine.Screen.width * 0.3f;
		this.nextButtonHeight = this.nextButtonWidth * (this.originalnextButtonHeight / this.originalnextButtonWidth);
		this.originalRecommendWidth = 700f;
		this.originalRecommendHeight = 200f;
		this.recommendWidth = UnityEngine.Screen.width * 0.3f;
		this.recommendHeight = this.recommendWidth * (this.originalRecommendHeight / this.originalRecommendWidth);
		this.playerNameDefault = "Your name here.";
		this.playerName = string.Empty;
		this.scrollPosition = UnityEngine.Vector2.zero;
		// Font sizes scale with GP.SCREEN_RATIO, so ratio 2 gives a 64 title and 32 input text.
		this.leaderboardTitleFontSize = (int)(32 * GP.SCREEN_RATIO);
		this.inputFontSize = (int)(16 * GP.SCREEN_RATIO);
		this.boardFontSize = (int)(16 * GP.SCREEN_RATIO);
	}

	public virtual void Start()
	{
		this.isLoading = true;
		this.parsePlugin = (AccessParse)base.GetComponent("AccessParse");
		this.parsePlugin.get(GP.score);
		this.beginLoading();
		if (GP.EVERYPLAY.IsRecordingSupported() && GP.DO_RECORD)
		{
			GP.EVERYPLAY.ShowThumbnailToTheUserInTheUI();
			this.thumbnail = GP.EVERYPLAY.getThumbnail();
			if (this.thumbnail == null)
				this.error = GP.EVERYPLAY.getError();
		}
		// Table fonts shrink to 80% on screens wider than the 379 reference. For example, ratio 2
		// gives 32 * 0.8 = 25.6, which truncates to 25.
		float resoRatio = 1f;
		if (!(GP.SCREEN_RATIO <= 1))
			resoRatio = 0.8f;
		// These sizes are written into the assigned skin and style objects themselves.
		this.thisSkin.textField.fontSize = this.inputFontSize;
		this.thisSkin.label.fontSize = this.inputFontSize;
		this.leaderboard.fontSize = this.leaderboardTitleFontSize;
		this.rank.fontSize = (int)(this.boardFontSize * resoRatio);
		this.player.fontSize = (int)(this.boardFontSize * resoRatio);
		this.score.fontSize = (int)(this.boardFontSize * resoRatio);
		this.yourRank.fontSize = (int)(this.boardFontSize * resoRatio);
		this.yourName.fontSize = (int)(this.boardFontSize * resoRatio);
		this.yourScore.fontSize = (int)(this.boardFontSize * resoRatio);
		this.clickSESource = (UnityEngine.AudioSource)base.GetComponent(typeof(UnityEngine.AudioSource));
		this.clickSESource.clip = this.clickSE;
		this.gaPlugin = (GAWrapper)base.GetComponent(typeof(GAWrapper));
		this.gaPlugin.sendScreenHit("/ranking");
		this.gamefeatPlugin = (GameFeatWrapper)base.GetComponent(typeof(GameFeatWrapper));
	}

	public virtual void Update()
	{
		// Polling stops only when doneSave is true and waitSave has reached 10. Because waitSave
		// grows only on frames where getTask() is still null, a quick task keeps this block
		// running.
		if (!this.doneSave || !(this.waitSave >= 10))
		{
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.parsePlugin.getTask(), null))
				this.doneSave = true;
			else
				this.waitSave += UnityEngine.Time.deltaTime;
		}
		if (!this.doneGet || !(this.wait >= 10))
		{
			// Both values are overwritten on every polled frame. A non-null first name marks the
			// scores as arrived.
			this.scoresArray = this.parsePlugin.getArray();
			this.position = this.parsePlugin.getPosition();
			if (!(this.scoresArray[0, 0] == null))
				this.doneGet = true;
			else
				this.wait += UnityEngine.Time.deltaTime;
		}
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
			GP.ADS.show2();
	}

	public virtual void beginLoading()
	{
		// Spawned at world origin. Only the latest instance is kept in loading, and OnGUI destroys
		// it when saving or loading ends.
		this.loading = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.loadingPrefabs, new UnityEngine.Vector2(0, 0), base.transform.rotation);
	}

	public virtual void OnGUI()
	{
		float beginY = 0;
		// Disabling GUI makes every later Button return false, so the clicks below cannot fire
		// while busy.
		if (this.isLoading || this.isSaving)
			UnityEngine.GUI.enabled = false;
		else
			UnityEngine.GUI.enabled = true;
		UnityEngine.GUI.skin = this.thisSkin;
		float beginX = (UnityEngine.Screen.width - this.inputsWidth) / 2;
		float shareBeginX = beginX + this.inputWidth + this.inputBlankWidth;
		beginY = 0 + this.margin;
		if (!this.doneSave)
		{
			UnityEngine.GUI.SetNextControlName("input_name");
			this.playerName = UnityEngine.GUI.TextField(new UnityEngine.Rect(beginX, beginY, this.inputWidth, this.inputsHeight), this.playerName);
			// Acts as a placeholder. Focusing clears the default text, and leaving the field empty
			// restores it.
			if (UnityEngine.GUI.GetNameOfFocusedControl() == "input_name")
			{
				if (this.playerName == this.playerNameDefault)
					this.playerName = string.Empty;
			}
			else
			{
				if (this.playerName == string.Empty)
					this.playerName = this.playerNameDefault;
			}
		}
		else
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(beginX, beginY, this.inputWidth, this.inputsHeight), this.playerName);
		}
		// Replaces the field permanently, so the saved look stays for the rest of this screen.
		if (this.doneSave)
			this.saveButtonStyle = this.savedButtonStyle;
		bool saveButtonIsTouched = UnityEngine.GUI.Button(new UnityEngine.Rect(shareBeginX, beginY, this.saveButtonWidth, this.inputsHeight), string.Empty, this.saveButtonStyle);
		if (!this.isLoading)
		{
			// Counts only before a save has completed. GP.ADS.show() runs at most once per cleared
			// ALREADY_SHOWED flag.
			if (saveButtonIsTouched && !this.doneSave)
			{
				this.gaPlugin.sendEventHit("Share", "Parse.com", string.Empty);
				this.clickSESource.Play();
				this.beginLoading();
				this.isSaving = true;
				this.SaveScore();
				if (!GP.ALREADY_SHOWED)
				{
					GP.ADS.show();
					GP.ALREADY_SHOWED = true;
				}
			}
		}
		beginY += this.inputsHeight;
		// The local read each frame shadows the field set in Start.
		UnityEngine.Texture2D thumbnail = GP.EVERYPLAY.getThumbnail();
		if (thumbnail != null)
		{
			beginY += this.margin;
			float resoRatio = GP.SCREEN_RATIO;
			if (!(GP.SCREEN_RATIO <= 2f))
				resoRatio = 2f;
			// A third of the texture size times the ratio, capped at 2, using integer division
			// first. For example, 320x180 at ratio 3 gives 106*2 = 212 by 60*2 = 120.
			float thumbnailWidth = (thumbnail.width / 3) * resoRatio;
			float thumbnailHeight = (thumbnail.height / 3) * resoRatio;
			float thumbnailBeginX = (UnityEngine.Screen.width - (thumbnailWidth + this.shareBlankWidth + this.shareButtonWidth)) / 2;
			UnityEngine.GUI.Label(new UnityEngine.Rect(thumbnailBeginX, beginY, thumbnailWidth, thumbnailHeight), thumbnail);
			// Share button sits to the right of the thumbnail, vertically centered against it.
			bool shareButtonIsTouched = UnityEngine.GUI.Button(new UnityEngine.Rect(thumbnailBeginX + thumbnailWidth + this.shareBlankWidth, beginY + (thumbnailHeight - this.shareButtonHeight) / 2, this.shareButtonWidth, this.shareButtonHeight), string.Empty, this.shareButtonStyle);
			// Sharing is accepted once per visit.
			if (!this.isShared)
			{
				if (shareButtonIsTouched)
				{
					this.gaPlugin.sendEventHit("Share", "Everyplay", string.Empty);
					this.clickSESource.Play();
					GP.EVERYPLAY.SetMetadata("score", GP.score);
					GP.EVERYPLAY.ShowSharingModal();
					this.isShared = true;
					if (!GP.ALREADY_SHOWED)
					{
						GP.ADS.show();
						GP.ALREADY_SHOWED = true;
					}
				}
			}
			beginY += thumbnailHeight;
		}
		if (this.doneSave)
		{
			this.isSaving = false;
			if (this.loading != null)
				UnityEngine.Object.Destroy(this.loading);
		}
		if (this.doneGet)
		{
			this.isLoading = false;
			if (this.loading != null)
				UnityEngine.Object.Destroy(this.loading);
			beginY += this.margin;
			this.scrollPosition = UnityEngine.GUI.BeginScrollView(new UnityEngine.Rect((UnityEngine.Screen.width - this.boardWidth) / 2, beginY, this.boardWidth, this.boardHeight), this.scrollPosition, new UnityEngine.Rect(0, 0, this.boardWidth, this.boardHeight * 0));
			// r is the rank label and now is the row position in rankHeight units. Entries start
			// at 2.75 rows, below the title centered near 1.375 rows.
			int r = 1;
			float now = r + 1.75f;
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, this.rankHeight / 2 + (this.rankHeight * now - this.rankHeight) / 2, this.boardWidth, this.rankHeight), "Leaderboard", this.leaderboard);
			for (int i = 0; (i < this.maxRank); i++)
			{
				// A listed entry stays at rank r if the player was already inserted or its score
				// is at least GP.score. Otherwise a YOU row takes rank r and the entry moves down
				// one. For example, with scores 50, 40, 30 and GP.score 35, the ranks are 50 at 1,
				// 40 at 2, YOU at 3 and 30 at 4. Ties rank the listed entry above the player.
				if (r > i + 1 || this.scoresArray[2, i] != null && GP.score <= UnityScript.Lang.UnityBuiltins.parseInt(this.scoresArray[2, i]))
				{
					// The three columns are rank at 10% of the width, score at 20% and name at
					// 40%.
					UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.1f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.1f), this.rankHeight), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, r), this.rank);
					UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.2f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.2f), this.rankHeight), this.scoresArray[2, i], this.score);
					UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.4f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.5f), this.rankHeight), this.scoresArray[0, i], this.player);
				}
				else
				{
					UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.1f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.1f), this.rankHeight), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, r), this.yourRank);
					UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.2f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.2f), this.rankHeight), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, GP.score), this.yourScore);
					UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.4f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.5f), this.rankHeight), "YOU", this.yourName);
					// Advances past the YOU row. The shared increment after the if then also
					// counts the moved entry.
					r++;
					now += 1;
					UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.1f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.1f), this.rankHeight), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, r), this.rank);
					UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.2f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.2f), this.rankHeight), this.scoresArray[2, i], this.score);
					UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.4f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.5f), this.rankHeight), this.scoresArray[0, i], this.player);
				}
				r++;
				now += 1;
			}
			// Ten rows without an insertion leave r at 11, so the player is shown below with the
			// plugin's position. An insertion leaves r at 12.
			if (r == 11)
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.1f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.1f), this.rankHeight), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.position), this.yourRank);
				UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.2f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.2f), this.rankHeight), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, GP.score), this.yourScore);
				UnityEngine.GUI.Label(new UnityEngine.Rect(this.rankWidth * (this.cellNumber * 0.4f), this.rankHeight * now, this.rankWidth * (this.cellNumber * 0.5f), this.rankHeight), "YOU", this.yourName);
			}
			UnityEngine.GUI.EndScrollView();
			beginY += this.boardHeight;
		}
		beginY += this.margin;
		bool nextButtonIsTouched = UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width - this.nextButtonWidth) / 2, beginY, this.nextButtonWidth, this.nextButtonHeight), string.Empty, this.nextButtonStyle);
		if (!this.isLoading)
		{
			if (nextButtonIsTouched)
			{
				this.clickSESource.Play();
				// This component is destroyed together with the scene change.
				UnityEngine.Application.LoadLevel("CountDownScene");
				UnityEngine.Object.Destroy(this);
			}
		}
		// Placed at the bottom edge regardless of beginY, and disabled while busy like every other
		// control.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width - this.recommendWidth) / 2, UnityEngine.Screen.height - this.recommendHeight - this.margin, this.recommendWidth, this.recommendHeight), string.Empty, this.recommendButtonStyle))
		{
			this.gaPlugin.sendEventHit("Ads", "Gamefeat", "offerwall");
			this.gamefeatPlugin.showOfferWall();
		}
	}

	public virtual void SaveScore()
	{
		string userName = this.playerName;
		// Placeholder or empty names are saved as Player. The result comes back through getTask(),
		// polled in Update.
		if (userName == this.playerNameDefault || userName == string.Empty)
			userName = "Player";
		this.parsePlugin.save(userName, GP.score);
	}
} // class LeaderBoard
#pragma warning restore 109
