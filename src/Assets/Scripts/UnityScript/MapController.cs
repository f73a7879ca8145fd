/*
 * Builds an endless run of ground tiles and holes inside map and scrolls map left at GP.SPEED
 * units per second. groundX is a cursor in map-local units that each ground tile advances by 1 and
 * each hole by 4. The x range of each ground segment is recorded in GP.groundStartXs and
 * GP.groundEndXs. Start lays three segments, and the CreateMap coroutine adds one more every
 * second.
 */
#pragma warning disable 109
using System;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class MapController : UnityEngine.MonoBehaviour
{
	public new UnityEngine.GameObject map;

	public new UnityEngine.GameObject groundPrefabs;

	public new UnityEngine.GameObject holePrefabs;

	private int groundX;

	private int groundY;

	private int GROUND_WIDTH;

	private int MIN_WIDTH;

	private int MAX_WIDTH;

	private int HOLE_WIDTH;

	public MapController()
	{
		this.groundX = 12;
		this.GROUND_WIDTH = 1;
		this.MIN_WIDTH = 5;
		this.MAX_WIDTH = 10;
		this.HOLE_WIDTH = 4;
	}

	public virtual void Start()
	{
		GP.groundStartXs = new Array();
		GP.groundEndXs = new Array();
		// The first segment gets only an end of 22 and no start. So groundEndXs has one extra
		// entry, and start index k pairs with end index k+1.
		GP.groundEndXs.Push(this.groundX + 10);
		this.CreateGround(10);
		this.CreateHole();
		// Integer Range excludes the upper bound, so widths are 5 to 9 tiles.
		int secondGroundWidth = UnityEngine.Random.Range(this.MIN_WIDTH, this.MAX_WIDTH);
		GP.groundStartXs.Push(this.groundX);
		GP.groundEndXs.Push(this.groundX + secondGroundWidth);
		this.CreateGround(secondGroundWidth);
		this.CreateHole();
		int thirdGroundWidth = UnityEngine.Random.Range(this.MIN_WIDTH, this.MAX_WIDTH);
		GP.groundStartXs.Push(this.groundX);
		GP.groundEndXs.Push(this.groundX + thirdGroundWidth);
		this.CreateGround(thirdGroundWidth);
		this.CreateHole();
		this.StartCoroutine_Auto(this.CreateMap());
	}

	public virtual IEnumerator CreateMap()
	{
		for (; ; )
		{
			int groundWidth = UnityEngine.Random.Range(this.MIN_WIDTH, this.MAX_WIDTH);
			GP.groundStartXs.Push(this.groundX);
			GP.groundEndXs.Push(this.groundX + groundWidth);
			this.CreateGround(groundWidth);
			this.CreateHole();
			// Each cycle adds 9 to 13 units while the map moves 10 units in that second.
			yield return new UnityEngine.WaitForSeconds(1);
		}
	}

	public virtual void CreateGround(int groundWidth)
	{
		for (int i = 0; i < groundWidth; i++)
		{
			UnityEngine.Vector2 position = new UnityEngine.Vector2(this.groundX, this.groundY);
			// TransformPoint turns the local cursor into a world point even after the map has
			// moved. Parenting makes the tile scroll with the map.
			UnityEngine.GameObject childOfMap = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.groundPrefabs, this.map.transform.TransformPoint(position), base.transform.rotation);
			childOfMap.transform.parent = this.map.transform;
			this.groundX += this.GROUND_WIDTH;
		}
	}

	public virtual void CreateHole()
	{
		UnityEngine.Vector2 position = new UnityEngine.Vector2(this.groundX, this.groundY);
		UnityEngine.GameObject childOfMap = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.holePrefabs, this.map.transform.TransformPoint(position), base.transform.rotation);
		childOfMap.transform.parent = this.map.transform;
		this.groundX += this.HOLE_WIDTH;
	}

	public virtual void Update()
	{
		UnityEngine.Vector3 mapPosition = this.map.transform.position;
		// Moves left by SPEED units per second independent of frame rate.
		mapPosition.x = mapPosition.x - 1 * UnityEngine.Time.deltaTime * GP.SPEED;
		this.map.transform.position = mapPosition;
	}
} // class MapController
#pragma warning restore 109
