/*
 * Runs the pre-game countdown. Start counts plays, may call GP.ADS.show(), and starts recording
 * when allowed. Update then shows the 3, 2 and 1 prefabs in turn and shrinks each one to minScale.
 * The count and isMoving fields drive this sequence, and it pauses while GP.ADS.isShowAd() is
 * true. After the 1 has shrunk, goPrefabs is spawned and GameScene loads.
 */
#pragma warning disable 109
using System;

[Serializable]
public class CountDown : UnityEngine.MonoBehaviour
{
	private int count;

	private UnityEngine.GameObject currentCount;

	private float initialScale;

	private float minScale;

	public new UnityEngine.GameObject map;

	public new UnityEngine.GameObject threePrefabs;

	public new UnityEngine.GameObject twoPrefabs;

	public new UnityEngine.GameObject onePrefabs;

	public new UnityEngine.GameObject zeroPrefabs;

	public new UnityEngine.GameObject goPrefabs;

	private UnityEngine.Vector2 position;

	/// <summary>
	/// False means the next Update spawns the object for count; true means the current object is
	/// still shrinking.
	/// </summary>
	private bool isMoving;

	public CountDown()
	{
		this.count = 3;
		this.initialScale = 1f;
		this.minScale = 0.1f;
		this.position = new UnityEngine.Vector2(0, 0);
	}

	public virtual void Start()
	{
		GP.PLAY_COUNT++;
		if (GP.PLAY_COUNT > 1 && !GP.ALREADY_SHOWED)
		{
			// The integer Range excludes 10, so 6 of its 9 values (4 to 9) lead to the call. The
			// else branch clears the flag, so a play that follows a shown ad skips this check.
			if (UnityEngine.Random.Range(1, 10) >= 4)
			{
				GP.ADS.show();
				GP.ALREADY_SHOWED = true;
			}
		}
		else
			GP.ALREADY_SHOWED = false;
		if (GP.EVERYPLAY.IsRecordingSupported() && GP.DO_RECORD)
			GP.EVERYPLAY.StartRecording();
	}

	public virtual void Update()
	{
		if (!GP.ADS.isShowAd())
		{
			if (!this.isMoving)
			{
				if (this.count == 3)
				{
					this.currentCount = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.threePrefabs, this.map.transform.TransformPoint(this.position), base.transform.rotation);
					this.isMoving = true;
				}
				else
				{
					if (this.count == 2)
					{
						UnityEngine.Object.Destroy(this.currentCount);
						this.currentCount = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.twoPrefabs, this.map.transform.TransformPoint(this.position), base.transform.rotation);
						this.isMoving = true;
					}
					else
					{
						if (this.count == 1)
						{
							UnityEngine.Object.Destroy(this.currentCount);
							this.currentCount = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.onePrefabs, this.map.transform.TransformPoint(this.position), base.transform.rotation);
							this.isMoving = true;
						}
					}
				}
				this.currentCount.transform.parent = this.map.transform;
			}
			// Shrinks x and y by (1 - 0.1) * 1.5 = 1.35 per second, leaving z alone. From a scale
			// of 1, reaching 0.1 takes about 0.67 s.
			float s = (this.initialScale - this.minScale) * UnityEngine.Time.deltaTime * 1.5f;
			this.currentCount.transform.localScale = this.currentCount.transform.localScale - new UnityEngine.Vector3(s, s, 0);
			if (!(this.currentCount.transform.localScale.x > this.minScale))
			{
				// At count 0 no digit is spawned, so the shrunken 1 object shrinks one more frame
				// before it is swapped here.
				if (this.count == 0)
				{
					UnityEngine.Object.Destroy(this.currentCount);
					this.currentCount = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.goPrefabs, this.map.transform.TransformPoint(this.position), base.transform.rotation);
					UnityEngine.Application.LoadLevel("GameScene");
				}
				else
				{
					this.count--;
					this.isMoving = false;
				}
			}
		}
	}
} // class CountDown
#pragma warning restore 109
