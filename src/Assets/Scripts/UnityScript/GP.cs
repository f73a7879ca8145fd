/*
 * Static fields shared by the scene scripts, which hold their values across scene loads.
 */
#pragma warning disable 109
using System;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class GP : UnityEngine.MonoBehaviour
{
	[NonSerialized]
	public static int SPEED = 10;

	[NonSerialized]
	public static Array groundStartXs;

	[NonSerialized]
	public static Array groundEndXs;

	[NonSerialized]
	public static float SCREEN_WIDTH = 379f;

	[NonSerialized]
	public static float SCREEN_HEIGHT = 607f;

	/// <summary>
	/// Evaluated once when the type is first used, so it reflects the screen width at that time.
	/// For example, 758 px wide gives 2.
	/// </summary>
	[NonSerialized]
	public static float SCREEN_RATIO = UnityEngine.Screen.width / SCREEN_WIDTH;

	[NonSerialized]
	public static int jumpCount;

	[NonSerialized]
	public static bool isJumping;

	[NonSerialized]
	public static bool DO_RECORD = true;

	[NonSerialized]
	public static float currentLocalX;

	[NonSerialized]
	public static int score;

	[NonSerialized]
	public static EveryplayWrapper EVERYPLAY;

	[NonSerialized]
	public static UnityEngine.Font MY_FONT;

	[NonSerialized]
	public static AdMobWrapper ADS;

	/// <summary>
	/// Incremented by CountDown.Start. ALREADY_SHOWED below is set and cleared by CountDown and
	/// LeaderBoard.
	/// </summary>
	[NonSerialized]
	public static int PLAY_COUNT;

	[NonSerialized]
	public static bool ALREADY_SHOWED;

	public GP()
	{
	}
} // class GP
#pragma warning restore 109
