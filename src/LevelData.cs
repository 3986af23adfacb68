/*
 * Builds and resets the levels of a motorcycle stunt game from hard-coded layout tables and pooled
 * scene objects. Start finds the scene helpers, spawns the player, the ramp copies and a fixed
 * pool of inactive obstacles per type, then fills per-level tables of obstacle type, position and
 * rotation. LoadLevel and the reset branch of Update both go through SetupLevel. SetupLevel calls
 * SetupRamps to place the ramps, finish point, a fresh player and the camera, then takes pool
 * objects of each type in table order and activates them. DeactivateObstacles undoes that by
 * walking the same table, so each setup must be paired with a teardown of the same level index
 * before the next setup.
 */
using UnityEngine;

public class LevelData : MonoBehaviour {

	/// <summary>
	/// Components found in Start by tag or object name. CakeFactory supplies the static level
	/// indexes and the star reset, TouchZone supplies the reset flag and input reset, and
	/// FireworksStarter is stopped on every load and reset.
	/// </summary>
	private CakeFactory cakeFactory;
	private TouchZone touchZone;
	private FireworksStarter fireworksStarter;

	/// <summary>
	/// Prefab cloned for the rider. The clone, not this reference, is what gets moved, destroyed
	/// and replaced on each level setup.
	/// </summary>
	public GameObject Player;
	/// <summary>
	/// rampRoom is cloned twice, once as the start copy and once as the end copy. The two normal
	/// ramp prefabs are cloned once each.
	/// </summary>
	public GameObject rampRoom;
	public GameObject rampNormalStart;
	public GameObject rampNormalEnd;
	/// <summary>
	/// Obstacle prefabs indexed by type 0 to 10. The type numbers stored in iObstacleOrder index
	/// both this array and goObstacles.
	/// </summary>
	public GameObject[] obstacles;
	/// <summary>
	/// Pool size per obstacle type, with at least 11 entries. Entry t must cover the largest number
	/// of times type t appears in any single level. That means at least 32 for type 0, because
	/// level index 19 places 32 of them, at least 6 for type 3 for the same reason, at least 2 for
	/// type 9, and at least 3 for type 10.
	/// </summary>
	public int[] iObstaclesCount;
	/// <summary>
	/// Exact slot count of each level's table, with 20 entries. Each value must equal the highest
	/// slot written for that level plus one, for example 9 for index 0 and 48 for index 19. A
	/// larger value leaves trailing slots at default values, which SetupLevel places as a type-0
	/// obstacle at the origin with zero rotation. A smaller value throws IndexOutOfRangeException
	/// while the tables are filled.
	/// </summary>
	public int[] iObstaclesPerLevel;

	/// <summary>
	/// Number of level tables built. It is set to 20 both in Start and in SetupLevelObstacleOrder.
	/// </summary>
	private int iMaxLevel;
	/// <summary>
	/// Per level, the obstacle type of each slot. v3ObstaclePositions and v3ObstacleRotations are
	/// parallel arrays with the same slot indexes, holding world position and Euler angles in
	/// degrees.
	/// </summary>
	private int[][] iObstacleOrder;
	private Vector3[][] v3ObstaclePositions;
	private Vector3[][] v3ObstacleRotations;
	private Vector3[][] v3TweenPath;

	/// <summary>
	/// Parent for all pooled obstacles, found by name in Start.
	/// </summary>
	private Transform tObstacleHolder;
	/// <summary>
	/// Scene object that SetupRamps switches off and on again at every level setup.
	/// </summary>
	public GameObject finishBarrel;
	/// <summary>
	/// Ramp clones made once in InstantiateGameObjects and reused for every level; only their
	/// active state, position and children change afterwards.
	/// </summary>
	private GameObject goRampRoomStart, goRampRoomEnd;
	private GameObject goRampNormalStart, goRampNormalEnd;
	/// <summary>
	/// Moved to a per-level x position in SetupRamps, always at y and z zero.
	/// </summary>
	private Transform tFinishPoint;

	/// <summary>
	/// goObstacles[type][k] is the k-th pooled instance of a type. iActiveObstacleCount[type] is
	/// how many of that type's instances are in use, and the in-use ones are exactly those with k
	/// below that count.
	/// </summary>
	private GameObject[][] goObstacles;
	private int[] iActiveObstacleCount;

	/// <summary>
	/// Current player clone. tStigma caches its transform and is reassigned whenever the clone is
	/// replaced.
	/// </summary>
	private GameObject goPlayer;

	/// <summary>
	/// tCameraLust is what the main camera follows after setup, and tMainCamera is jumped to a
	/// per-level start position before that.
	/// </summary>
	private Transform tCameraLust, tStigma, tMainCamera;

	/// <summary>
	/// Speed per bike choice, indexed by SetStigmaSpeed.
	/// </summary>
	public int[] iBikeSpeed;
	/// <summary>
	/// Speed given to each new player clone in SetupRamps. It stays 0, the int default, until
	/// SetStigmaSpeed runs.
	/// </summary>
	private int iCurrentBikeSpeed;

	// Use this for initialization
	private void Start () {
		// GameObject.Find and FindGameObjectWithTag return null when no object matches, so a
		// missing scene object surfaces here as a NullReferenceException from GetComponent.
		cakeFactory = GameObject.FindGameObjectWithTag("Cake").GetComponent<CakeFactory>();
		touchZone = GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>();
		fireworksStarter = GameObject.Find("FinishPoint/FireworksParent").GetComponent<FireworksStarter>();

		tCameraLust = GameObject.Find ("CameraLust").transform;

		iMaxLevel = 20;

		// First player clone. It exists only until the first SetupLevel, where SetupRamps destroys
		// it and spawns another.
		goPlayer = Instantiate(Player, Player.transform.position, Player.transform.rotation) as GameObject;
		tStigma = goPlayer.transform;
		tMainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;

		// FinishPoint is the same object the fireworks component was found under by path above, so
		// moving it per level moves the fireworks with it.
		tFinishPoint = GameObject.Find ("FinishPoint").transform;

		tObstacleHolder = GameObject.Find ("ObstacleHolder").transform;

		// The number of obstacle types is fixed at 11 here and in the loop below, independent of
		// obstacles.Length. Both obstacles and iObstaclesCount therefore need at least 11 entries.
		goObstacles = new GameObject[11][];
		iActiveObstacleCount = new int[11];
		for(int i = 0; i < 11; i++)
		{
			// Only arrays of empty slots are created here. InstantiateGameObjects fills them, so
			// it must run after this loop.
			goObstacles[i] = new GameObject[iObstaclesCount[i]];
		}

		v3TweenPath = new Vector3[iMaxLevel][];

		// The pools need the arrays allocated above, so this call must come after them. No level
		// is placed here; obstacles stay hidden until LoadLevel or a reset calls SetupLevel.
		InstantiateGameObjects ();

		// The layout tables are built once. Random yaw angles chosen in them stay fixed for the
		// whole session, so replaying a level shows the same rotations.
		SetupLevelObstacleOrder ();
	}

	// Update is called once per frame
	private void Update ()
	{
		// The reset path rebuilds the current level in place. Deactivation must come first,
		// because it returns each type's count to its earlier value. Setting up again without it
		// would take fresh pool slots each time and eventually index past a pool's end. This path
		// assumes CakeFactory.iCurrentLevel is the level currently placed; if none was placed, the
		// counts go negative and the indexing throws. This method does not clear bReset itself.
		if (touchZone.bReset == true)
		{
			DeactivateObstacles(CakeFactory.iCurrentLevel);
			SetupLevel(CakeFactory.iCurrentLevel);
			// The static crash flags are cleared so the crash state of the previous attempt does
			// not carry over to the new player clone.
			Motorcycle_Controller.crash = false;
			Motorcycle_Controller.crashed = false;
			// Input and fireworks are reset only after the level has been rebuilt, the same order
			// LoadLevel uses.
			touchZone.ResetAll();
			fireworksStarter.StopFireworks();
		}
	}

	private void InstantiateGameObjects()
	{
		// Ramp clones start at their prefab transforms and stay there until SetupRamps hides all
		// four and re-shows the ones a level uses.
		goRampNormalStart = Instantiate(rampNormalStart, rampNormalStart.transform.position, rampNormalStart.transform.rotation) as GameObject;
		goRampNormalEnd = Instantiate(rampNormalEnd, rampNormalEnd.transform.position, rampNormalEnd.transform.rotation) as GameObject;
		// End copies are turned 180 degrees about Y so they face the opposite way from the start
		// copies of the same prefabs.
		goRampNormalEnd.transform.eulerAngles += new Vector3(0,180,0);

		goRampRoomStart = Instantiate(rampRoom, rampRoom.transform.position, rampRoom.transform.rotation) as GameObject;
		// A second clone of the same room prefab serves as the end ramp.
		goRampRoomEnd = Instantiate(rampRoom, rampRoom.transform.position, rampRoom.transform.rotation) as GameObject;
		goRampRoomEnd.transform.eulerAngles += new Vector3(0,180,0);

		for(int i = 0; i < goObstacles.Length; i++ )
		{
			// Counts start at zero, meaning no instance of any type is in use.
			iActiveObstacleCount[i] = 0;
			for(int j = 0; j < goObstacles[i].Length; j++)
			{
				// Each pooled obstacle is parked 100 units below the origin, put under the holder
				// and deactivated. SetupLevel later moves and activates it.
				goObstacles[i][j] = Instantiate(obstacles[i], new Vector3(0,-100,0), Quaternion.identity) as GameObject;
				goObstacles[i][j].transform.parent = tObstacleHolder;
				goObstacles[i][j].SetActive(false);
			}
		}

	}

	private void SetupLevelObstacleOrder()
	{
		iMaxLevel = 20;

		// Each level gets three parallel arrays sized by iObstaclesPerLevel[i], so all three share
		// one slot numbering.
		iObstacleOrder = new int[iMaxLevel][];
		v3ObstaclePositions = new Vector3[iMaxLevel][];
		v3ObstacleRotations = new Vector3[iMaxLevel][];
		for(int i = 0; i < iMaxLevel; i ++)
		{
			iObstacleOrder[i] = new int[iObstaclesPerLevel[i]];
			v3ObstaclePositions[i] = new Vector3[iObstaclesPerLevel[i]];
			v3ObstacleRotations[i] = new Vector3[iObstaclesPerLevel[i]];
		}

		// The same pattern is used for every level below. Table index 0 is the level labelled
		// Level 1. Type-0 slots come first and are laid out by x offsets from the loop index,
		// followed by hand-placed obstacles. Three type-10 entries close the table in every level.
		for(int i = 0; i < 6; i++)
		{
			iObstacleOrder[0][i] = 0;	// Level 1

			// Type-0 slots are spaced 3 units apart along x: i = 0 gives x = -33.8 and i = 5 gives
			// -18.8.
			v3ObstaclePositions[0][i] = new Vector3(-33.8f + (i*3), 0, 0);
			// Random.Range with int arguments excludes the upper bound, so this yaw is a whole
			// degree from 0 to 358. The type-10 rows below use 0 to 178.
			v3ObstacleRotations[0][i] = new Vector3(0,Random.Range(0,359),0);
		}	
			// The type-10 trios are hand placed per level rather than computed, and only their yaw
			// is random.
			iObstacleOrder[0][6] = 10;	// Level 1 set 2
			iObstacleOrder[0][7] = 10;
			iObstacleOrder[0][8] = 10; 
		
			v3ObstaclePositions[0][6] = new Vector3(-35, 6, 0);
			v3ObstaclePositions[0][7] = new Vector3(-25, 9.6f, 0);
			v3ObstaclePositions[0][8] = new Vector3(-13.4f, 4, 0);

		   v3ObstacleRotations[0][6] = new Vector3(0,Random.Range(0,179),0);
		   v3ObstacleRotations[0][7] = new Vector3(0,Random.Range(0,179),0);
		   v3ObstacleRotations[0][8] = new Vector3(0,Random.Range(0,179),0);

		for(int i = 0; i < 6; i++)
		{
			iObstacleOrder[1][i] = 0;	// Level 2

			// Same 3-unit spacing, shifted so x runs -34, -31, ... -19.
			v3ObstaclePositions[1][i] = new Vector3(-34 + (i*3), 0, 0);
			v3ObstacleRotations[1][i] = new Vector3(0,Random.Range(0,359),0);
		}	
			iObstacleOrder[1][6] = 3;	// Level 2 set 2
			iObstacleOrder[1][7] = 3;

			v3ObstaclePositions[1][6] = new Vector3(-32, 8, 0);
			v3ObstaclePositions[1][7] = new Vector3(-22, 8.5f, 0);

			// The chained assignment gives both entries zero rotation.
			v3ObstacleRotations[1][6] = v3ObstacleRotations[1][7] = Vector3.zero;

			iObstacleOrder[1][8] = 10;
			iObstacleOrder[1][9] = 10;
			iObstacleOrder[1][10] = 10;

			v3ObstaclePositions[1][8] = new Vector3(-40, 3.8f, 0);
			v3ObstaclePositions[1][9] = new Vector3(-27, 9.6f, 0);
			v3ObstaclePositions[1][10] = new Vector3(-10, 2.6f, 0);

			v3ObstacleRotations[1][8] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[1][9] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[1][10] = new Vector3(0,Random.Range(0,179),0);
		
		for(int i = 0; i < 4; i ++)
		{
			iObstacleOrder[2][i] = 0;	// Level 3

			// Four type-0 slots at x = 2.5, 5.5, 8.5 and 11.5.
			v3ObstaclePositions[2][i] = new Vector3(2.5f + (i*3), 0, 0);
			v3ObstacleRotations[2][i] = new Vector3(0,Random.Range(0,359),0);
		}
		for(int i = 4; i < 7; i++)
		{
			iObstacleOrder[2][i] = 1;
			// Type-1 slots use the loop index directly, so the 4.5 spacing starts from i = 4: x =
			// -33, -28.5 and -24.
			v3ObstaclePositions[2][i] = new Vector3(-51 + (i*4.5f), 0, 0);
			v3ObstacleRotations[2][i] = new Vector3(0,270,0);
		}
		iObstacleOrder[2][7] = 9;	// l.pillow

		// Placed below ground at y = -10.9, the only negative y in this level.
		v3ObstaclePositions[2][7] = new Vector3(1, -10.9f, 0);
		v3ObstacleRotations[2][7] = Vector3.zero;

			iObstacleOrder[2][8] = 10;	// Level 3 set 2
			iObstacleOrder[2][9] = 10;
			iObstacleOrder[2][10] = 10;

			v3ObstaclePositions[2][8] = new Vector3(-28, 8.5f, 0);
			v3ObstaclePositions[2][9] = new Vector3(-9, 3, 0);
			v3ObstaclePositions[2][10] = new Vector3(16.5f, 2.7f, 0);

			v3ObstacleRotations[2][8] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[2][9] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[2][10] = new Vector3(0,Random.Range(0,179),0);

		for(int i = 0; i < 6; i++)
		{
			iObstacleOrder[3][i] = 0;	// Level 4

			// The first two type-0 slots both sit at x = -35. From i = 2 on, the formula gives
			// 5.5, 8.5, 11.5 and 14.5.
			if(i > 1)
				v3ObstaclePositions[3][i] = new Vector3(-0.5f + (i*3), 0, 0);
			else
				v3ObstaclePositions[3][i] = new Vector3(-35, 0, 0);
			v3ObstacleRotations[3][i] = new Vector3(0,Random.Range(0,359),0);
		}	
			iObstacleOrder[3][6] = 3;	// Level 4 set 2
			iObstacleOrder[3][7] = 2;
			iObstacleOrder[3][8] = 9;

			v3ObstaclePositions[3][6] = new Vector3(11, 17, 0);
			v3ObstaclePositions[3][7] = new Vector3(-26.5f, 0, 0);
			v3ObstaclePositions[3][8] = new Vector3(3, -8.4f, 0);

			v3ObstacleRotations[3][6] = Vector3.zero; // Launcher
			v3ObstacleRotations[3][7] = Vector3.zero; // Shotgun
			v3ObstacleRotations[3][8] = Vector3.zero; // L pillow


			iObstacleOrder[3][9] = 10;
			iObstacleOrder[3][10] = 10;
			iObstacleOrder[3][11] = 10;

			v3ObstaclePositions[3][9] = new Vector3(-27, 9.5f, 0);
			v3ObstaclePositions[3][10] = new Vector3(4.4f, 15, 0);
			v3ObstaclePositions[3][11] = new Vector3(17, 8.5f, 0);
		
		    v3ObstacleRotations[3][9] = new Vector3(0,Random.Range(0,179),0);
		    v3ObstacleRotations[3][10] = new Vector3(0,Random.Range(0,179),0);
		    v3ObstacleRotations[3][11] = new Vector3(0,Random.Range(0,179),0);

		// level 5
		iObstacleOrder[4][0] = 4;
		iObstacleOrder[4][1] = 4;

		// Level index 4 has no type-0 obstacles. Its six slots are two type-4, one type-9 and
		// three type-10.
		v3ObstaclePositions[4][0] = new Vector3(-28, 0,0);
		v3ObstaclePositions[4][1] = new Vector3(1, 0, 0);

		v3ObstacleRotations[4][0] = v3ObstacleRotations[4][1] = Vector3.zero;

		iObstacleOrder[4][2] = 9;

		v3ObstaclePositions[4][2] = new Vector3(-5, -12.8f, 0);

		// A rotation around z tilts this entry by -12 degrees in the x-y plane, unlike the
		// yaw-only rotations of the ground obstacles.
		v3ObstacleRotations[4][2] = new Vector3(0, 0, -12);


			iObstacleOrder[4][3] = 10;
			iObstacleOrder[4][4] = 10;
			iObstacleOrder[4][5] = 10;

			v3ObstaclePositions[4][3] = new Vector3(-13, 2.5f, 0);
			v3ObstaclePositions[4][4] = new Vector3(1, 9.4f, 0);
			v3ObstaclePositions[4][5] = new Vector3(14, 4, 0);

		v3ObstacleRotations[4][3] = new Vector3(0, Random.Range(0,179), 0);
		v3ObstacleRotations[4][4] = new Vector3(0, Random.Range(0,179), 0);
		v3ObstacleRotations[4][5] = new Vector3(0, Random.Range(0,179), 0);

		// Level 6
		for(int i = 0; i < 7; i++)
		{
			iObstacleOrder[5][i] = 0;	// Level 6
			
			if(i < 3){
				// Two groups: i = 0..2 at x = -28.5, -25.5 and -22.5, then i = 3..6 at 3, 6, 9 and
				// 12, leaving a gap between them.
				v3ObstaclePositions[5][i] = new Vector3(-28.5f + (i*3), 0, 0);
			}
			else{
				v3ObstaclePositions[5][i] = new Vector3(-6f + (i*3), 0, 0);
			}
			v3ObstacleRotations[5][i] = new Vector3(0,Random.Range(0,359),0);
		}	
			iObstacleOrder[5][7] = 3;	// Level 6 set 2		
			iObstacleOrder[5][8] = 3;
			iObstacleOrder[5][9] = 3;

			// Slot 7 keeps zero rotation, while slots 8 and 9 are rolled 70 and 110 degrees about
			// z.
			v3ObstacleRotations[5][7] = Vector3.zero;

			v3ObstaclePositions[5][7] = new Vector3(-21, 9.8f, 0);
			v3ObstaclePositions[5][8] = new Vector3(2.2f, 14.4f, 0);
			v3ObstacleRotations[5][8] = new Vector3(0, 0, 70);
			v3ObstaclePositions[5][9] = new Vector3(15.5f, 9, 0);
			v3ObstacleRotations[5][9] = new Vector3(0, 0, 110);

			iObstacleOrder[5][10] = 9;

			v3ObstaclePositions[5][10] = new Vector3(2, -7.4f, 0);
			v3ObstacleRotations[5][10] = new Vector3(0, 0, 0);


			iObstacleOrder[5][11] = 10;
			iObstacleOrder[5][12] = 10;
			iObstacleOrder[5][13] = 10;

			v3ObstaclePositions[5][11] = new Vector3(-10, 6.2f, 0);
			v3ObstaclePositions[5][12] = new Vector3(-1.4f, 8.8f, 0);
			v3ObstaclePositions[5][13] = new Vector3(14, 15, 0);
			
			v3ObstacleRotations[5][11] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[5][12] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[5][13] = new Vector3(0,Random.Range(0,179),0);

		// Level 7
		for(int i = 0; i < 5; i++)
		{
			iObstacleOrder[6][i] = 0;	// Level 7
				v3ObstacleRotations[6][i] = new Vector3(0,Random.Range(0,359),0);
			if(i < 4){
				// i = 0..3 sit at x = -27 to -18 in steps of 3, and i = 4 is placed alone at x =
				// 1.
				v3ObstaclePositions[6][i] = new Vector3(-27 + (i*3), 0, 0);
			}
			else{
				v3ObstaclePositions[6][i] = new Vector3(1f, 0, 0);
			}
		}	
		iObstacleOrder[6][5] = 3;	// Level 7 set 2
		v3ObstaclePositions[6][5] = new Vector3(-4, 11, 0);
		v3ObstacleRotations[6][5] = Vector3.zero;
		iObstacleOrder[6][6] = 4;

		v3ObstaclePositions[6][6] = new Vector3(-9, 0, 0);
		v3ObstacleRotations[6][6] = new Vector3(0, 90, 0);

			iObstacleOrder[6][7] = 10;
			iObstacleOrder[6][8] = 10;
			iObstacleOrder[6][9] = 10;

			v3ObstaclePositions[6][7] = new Vector3(-16, 11.5f, 0);
			v3ObstaclePositions[6][8] = new Vector3(-1.2f, 9.9f, 0);
			v3ObstaclePositions[6][9] = new Vector3(8, 3.2f, 0);

			v3ObstacleRotations[6][7] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[6][8] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[6][9] = new Vector3(0,Random.Range(0,179),0);
	
		// Level 8
		for(int i = 0; i < 7; i++)
		{
			iObstacleOrder[7][i] = 0;	// Level 8
			v3ObstacleRotations[7][i] = new Vector3(0,Random.Range(0,359),0);
			// Seven evenly spaced slots from x = -34.5 to -16.5.
			v3ObstaclePositions[7][i] = new Vector3(-34.5f + (i*3), 0, 0);
		}	
		iObstacleOrder[7][7] = 3;	// Level 8 set 2
		v3ObstaclePositions[7][7] = new Vector3(-27, 12.5f, 0);
		v3ObstacleRotations[7][7] = Vector3.zero;

		iObstacleOrder[7][8] = 1;
		iObstacleOrder[7][9] = 1;

		v3ObstaclePositions[7][8] = new Vector3(12f, 0, 0);
		v3ObstaclePositions[7][9] = new Vector3(20f, 0, 0);

		v3ObstacleRotations[7][8] = v3ObstacleRotations[7][9] = Vector3.zero;

		iObstacleOrder[7][10] = 9;
		v3ObstaclePositions[7][10] = new Vector3(8, -7.4f, 0);
		v3ObstacleRotations[7][10] = new Vector3(0, 0, 0);

			iObstacleOrder[7][11] = 10;
			iObstacleOrder[7][12] = 10;
			iObstacleOrder[7][13] = 10;

			v3ObstaclePositions[7][11] = new Vector3(-7.8f, 5.9f, 0);
			v3ObstaclePositions[7][12] = new Vector3(14.6f, 20, 0);
			v3ObstaclePositions[7][13] = new Vector3(31.4f, 2.3f, 0);

			// This level rolls yaw from 0 to 358 for its type-10 entries, while every other level
			// uses 0 to 178.
			v3ObstacleRotations[7][11] = new Vector3(0,Random.Range(0,359),0);
			v3ObstacleRotations[7][12] = new Vector3(0,Random.Range(0,359),0);
			v3ObstacleRotations[7][13] = new Vector3(0,Random.Range(0,359),0);
	
		// Level 9
		for(int i = 0; i < 9; i++)
		{
			iObstacleOrder[8][i] = 0;	// Level 9
			
			if(i < 4){
				// i < 4 gives -26, -23, -20 and -17. The rest run from -5 to 7, because the offset
				// jumps from -26 to -17 while i keeps counting.
				v3ObstaclePositions[8][i] = new Vector3(-26 + (i*3), 0, 0);
			}
			else{
				v3ObstaclePositions[8][i] = new Vector3(-17f + (i*3), 0, 0);
			}
			v3ObstacleRotations[8][i] = new Vector3(0,Random.Range(0,359),0);
		}	
		iObstacleOrder[8][9] = 5;	// Level 9 set 2
		iObstacleOrder[8][10] = 5;
		iObstacleOrder[8][11] = 5; 

		// These type-5 entries are the first in table order to use a nonzero z, so they sit off
		// the x-y plane the earlier obstacles share.
		v3ObstaclePositions[8][9] = new Vector3(-9.5f, 0.1f, 1.8f);
		v3ObstacleRotations[8][9] = new Vector3(0,45, 0);

		v3ObstaclePositions[8][10] = new Vector3(-9.8f, 11.5f, 1.8f);
		v3ObstacleRotations[8][10] = new Vector3(0,-45,0);

		v3ObstaclePositions[8][11] = new Vector3(-9.5f, 33.5f, 0);
		v3ObstacleRotations[8][11] = new Vector3(0, 90f, 0);

			iObstacleOrder[8][12] = 10;
			iObstacleOrder[8][13] = 10;
			iObstacleOrder[8][14] = 10;

			v3ObstaclePositions[8][12] = new Vector3(-31.4f, 17, 0);
			v3ObstaclePositions[8][13] = new Vector3(-9, 31, 0);
			v3ObstaclePositions[8][14] = new Vector3(11, 12.2f, 0);
			
			v3ObstacleRotations[8][12] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[8][13] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[8][14] = new Vector3(0,Random.Range(0,179),0);

		// Level 10
		for(int i = 0; i < 11; i++)
		{
			iObstacleOrder[9][i] = 0;	// Level 10
			v3ObstacleRotations[9][i] = new Vector3(0,Random.Range(0,359),0);
			// Four groups chosen by index: i 0..3 at -34..-25, i 4..7 at -14..-5, i 8..9 at 21 and
			// 24, and i = 10 alone at 42.2.
			if(i < 4){
				v3ObstaclePositions[9][i] = new Vector3(-34 + (i*3), 0, 0);
			}
			else if(i < 8){
				v3ObstaclePositions[9][i] = new Vector3(-26+ (i*3), 0, 0);
			}
			else if(i < 10){
				v3ObstaclePositions[9][i] = new Vector3(-3 + (i*3), 0, 0);
			}
			else{
				v3ObstaclePositions[9][i] = new Vector3(42.2f, 0, 0);
			}
		}	
		iObstacleOrder[9][11] = 3;	// Level 10 set 2
		v3ObstaclePositions[9][11] = new Vector3(34, 13.6f, 0);
		v3ObstacleRotations[9][11] = Vector3.zero;
		iObstacleOrder[9][12] = 2;
		v3ObstaclePositions[9][12] = new Vector3(33, 0, 0);
		v3ObstacleRotations[9][12] = Vector3.zero;
		// The three type-5 entries each get their own height and yaw, at y 0.1, 13.5 and 33.
		iObstacleOrder[9][13] = 5;
		iObstacleOrder[9][14] = 5;
		iObstacleOrder[9][15] = 5;

		v3ObstaclePositions[9][13] = new Vector3(-21, 0.1f, 1);
		v3ObstacleRotations[9][13] = new Vector3(0, 300, 0);

		v3ObstaclePositions[9][14] = new Vector3(-21, 13.5f, 1.8f);
		v3ObstacleRotations[9][14] = new Vector3(0, 70 ,0);

		v3ObstaclePositions[9][15] = new Vector3(-20.5f, 33, -2);
		v3ObstacleRotations[9][15] = new Vector3(0, 170, 0);
		
		iObstacleOrder[9][16] = 9;
		v3ObstaclePositions[9][16] = new Vector3(16, -11.8f, 0);
		v3ObstacleRotations[9][16] = new Vector3(0, 0, -16);


			iObstacleOrder[9][17] = 10;
			iObstacleOrder[9][18] = 10;
			iObstacleOrder[9][19] = 10;

			v3ObstaclePositions[9][17] = new Vector3(-5, 18, 0);
			v3ObstaclePositions[9][18] = new Vector3(21.8f, 9.6f, 0);
			v3ObstaclePositions[9][19] = new Vector3(38, 13.5f, 0);
			
			v3ObstacleRotations[9][17] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[9][18] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[9][19] = new Vector3(0,Random.Range(0,179),0);
		
		// Level 11
		for(int i = 0; i < 9; i++)
		{
			iObstacleOrder[10][i] = 0;	// Level 11
			v3ObstacleRotations[10][i] = new Vector3(0,Random.Range(0,359),0);
			// i 0..3 sit at -33..-24, i 4..5 at 3.5 and 6.5, and i 6..8 at 18, 21 and 24.
			if(i < 4){
				v3ObstaclePositions[10][i] = new Vector3(-33 + (i*3), 0, 0);
			}
			else if(i < 6){
				v3ObstaclePositions[10][i] = new Vector3(-8.5f + (i*3), 0, 0);
			}
			else{
				v3ObstaclePositions[10][i] = new Vector3(0 + (i*3), 0, 0);
			}
		}
		iObstacleOrder[10][9] = 5;
		iObstacleOrder[10][10] = 5;
		iObstacleOrder[10][11] = 5;

		v3ObstaclePositions[10][9] = new Vector3(12.3f, 0.8f, 0);
		v3ObstacleRotations[10][9] = new Vector3(0, 320, 0);

		v3ObstaclePositions[10][10] = new Vector3(-33, 26, 1);
		v3ObstacleRotations[10][10] = new Vector3(0, 110, 0);

		v3ObstaclePositions[10][11] = new Vector3(-10, 15.5f, 2);
		v3ObstacleRotations[10][11] = Vector3.zero;

		iObstacleOrder[10][12] = 9;
		v3ObstaclePositions[10][12] = new Vector3(0, -7.5f, 0);
		v3ObstacleRotations[10][12] = new Vector3(0, 0, -7);


			iObstacleOrder[10][13] = 10;
			iObstacleOrder[10][14] = 10;
			iObstacleOrder[10][15] = 10;

			v3ObstaclePositions[10][13] = new Vector3(-24.6f, 24, 0);
			v3ObstaclePositions[10][14] = new Vector3(-16.3f, 9.6f, 0);
			v3ObstaclePositions[10][15] = new Vector3(27.4f, 8.5f, 0);
			
			v3ObstacleRotations[10][13] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[10][14] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[10][15] = new Vector3(0,Random.Range(0,179),0);

		// Level 12
		for(int i = 0; i < 6; i ++)
		{
			iObstacleOrder[11][i] = 0;	// Level 12
			v3ObstacleRotations[11][i] = new Vector3(0,Random.Range(0,359),0);
			v3ObstaclePositions[11][i] = new Vector3(-33 + (i*3), 0, 0);
		}
		// Four type-1 slots are spaced 7.5 apart: i = 6 gives x = 12, then 19.5, 27 and 34.5.
		for(int i = 6; i < 10; i ++)
		{
			iObstacleOrder[11][i] = 1;
			v3ObstacleRotations[11][i] = Vector3.zero;
			v3ObstaclePositions[11][i] = new Vector3(-33 + (i*7.5f), 0, 0);
		}
		iObstacleOrder[11][10] = 3;
		v3ObstaclePositions[11][10] = new Vector3(24, 13.3f, 0);
		v3ObstacleRotations[11][10] = Vector3.zero;

		iObstacleOrder[11][11] = 5;
		iObstacleOrder[11][12] = 5;

		v3ObstaclePositions[11][11] = new Vector3(-26, 8, 2);
		v3ObstacleRotations[11][11] = new Vector3(0, 158, 0);
		v3ObstaclePositions[11][12] = new Vector3(-25, 32.5f, 4);
		v3ObstacleRotations[11][12] = new Vector3(0, 325, 0);

		iObstacleOrder[11][13] = 9;
		v3ObstaclePositions[11][13] = new Vector3(3, -10, 0);
		v3ObstacleRotations[11][13] = new Vector3(0, 0, -22);

			iObstacleOrder[11][14] = 10;
			iObstacleOrder[11][15] = 10;
			iObstacleOrder[11][16] = 10;

			v3ObstaclePositions[11][14] = new Vector3(-26, 29.5f, 0);
			v3ObstaclePositions[11][15] = new Vector3(-9.7f, 13.6f, 0);
			v3ObstaclePositions[11][16] = new Vector3(40, 5.6f, 0);
			
			v3ObstacleRotations[11][14] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[11][15] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[11][16] = new Vector3(0,Random.Range(0,179),0);
	
		// Level 13
		for(int i = 0; i < 11; i++)
		{
			iObstacleOrder[12][i] = 0;	// Level 13
			v3ObstacleRotations[12][i] = new Vector3(0,Random.Range(0,359),0);
			// i 0..3 sit at -55..-46, i 4..6 at -4, -1 and 2, and i 7..10 at 13..22.
			if(i < 4){
				v3ObstaclePositions[12][i] = new Vector3(-55 + (i*3), 0, 0);
			}
			else if(i < 7){
				v3ObstaclePositions[12][i] = new Vector3(-16 + (i*3), 0, 0);
			}
			else{
				v3ObstaclePositions[12][i] = new Vector3(-8 + (i*3), 0, 0);
			}
		}
		iObstacleOrder[12][11] = 3;
		iObstacleOrder[12][12] = 3;
		iObstacleOrder[12][13] = 3;

		v3ObstaclePositions[12][11] = new Vector3(-34.8f, 24.5f, 0);
		v3ObstacleRotations[12][11] = new Vector3(0, 0, -25);
		v3ObstaclePositions[12][12] = new Vector3(-27, 16, 0);
		v3ObstacleRotations[12][12] = new Vector3(0, 0, -80);
		v3ObstaclePositions[12][13] = new Vector3(19.3f, 16, 0);
		v3ObstacleRotations[12][13] = new Vector3(0, 0, -40);

		iObstacleOrder[12][14] = 5;
		v3ObstaclePositions[12][14] = new Vector3(5.5f, 1.4f, -1.4f);
		v3ObstacleRotations[12][14] = new Vector3(0, 300, 0);

		iObstacleOrder[12][15] = 7;
		v3ObstaclePositions[12][15] = new Vector3(-41.7f, 0, 2.3f);
		v3ObstacleRotations[12][15] = new Vector3(0, 127, 0);

		iObstacleOrder[12][16] = 9;		
		v3ObstaclePositions[12][16] = new Vector3(-7.7f, -4, 0);
		v3ObstacleRotations[12][16] = new Vector3(0, 0, -10);


			iObstacleOrder[12][17] = 10;
			iObstacleOrder[12][18] = 10;
			iObstacleOrder[12][19] = 10;

			v3ObstaclePositions[12][17] = new Vector3(-30.9f, 21.4f, 0);
			v3ObstaclePositions[12][18] = new Vector3(-26.2f, 14, 0);
			v3ObstaclePositions[12][19] = new Vector3(6, 23, 0);
			
			v3ObstacleRotations[12][17] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[12][18] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[12][19] = new Vector3(0,Random.Range(0,179),0);

		// Level 14
		for(int i = 0; i < 10; i++)
		{
			iObstacleOrder[13][i] = 0;	// Level 14
			v3ObstacleRotations[13][i] = new Vector3(0,Random.Range(0,359),0);
			// Slots 0 and 1 sit ahead at 18.3 and 27.5. The rest run from x = -44 at i = 2 to
			// -19.5 at i = 9, in steps of 3.5.
			if(i < 2){
				v3ObstaclePositions[13][i] = new Vector3(18.3f + (i*9.2f), 0, 0);
			}
			else{
				v3ObstaclePositions[13][i] = new Vector3(-51 + (i*3.5f), 0, 0);
			}
		}
		// The three type-4 entries alternate between z = 2, -4 and 3, and the middle one is turned
		// 180 degrees.
		iObstacleOrder[13][10] = 4;
		iObstacleOrder[13][11] = 4;
		iObstacleOrder[13][12] = 4;

		v3ObstaclePositions[13][10] = new Vector3(13.5f, 0, 2);
		v3ObstacleRotations[13][10] = Vector3.zero;
		v3ObstaclePositions[13][11] = new Vector3(23, 0, -4);
		v3ObstacleRotations[13][11] = new Vector3(0, 180, 0);
		v3ObstaclePositions[13][12] = new Vector3(32.5f, 0, 3);
		v3ObstacleRotations[13][12] = Vector3.zero;

		iObstacleOrder[13][13] = 5;
		v3ObstaclePositions[13][13] = new Vector3(-30.1f, 10.4f, 2);
		v3ObstacleRotations[13][13] = new Vector3(0, 325, 0);

		iObstacleOrder[13][14] = 9;
		v3ObstaclePositions[13][14] = new Vector3(3, -12, 0);
		v3ObstacleRotations[13][14] = new Vector3(0, 0, -23);


			iObstacleOrder[13][15] = 10;
			iObstacleOrder[13][16] = 10;
			iObstacleOrder[13][17] = 10;

			v3ObstaclePositions[13][15] = new Vector3(-29.5f, 32, 0);
			v3ObstaclePositions[13][16] = new Vector3(-9, 8, 0);
			v3ObstaclePositions[13][17] = new Vector3(26.5f, 10.8f, 0);
			
			v3ObstacleRotations[13][15] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[13][16] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[13][17] = new Vector3(0,Random.Range(0,179),0);
		
		// Level 15
		for(int i = 0; i < 18; i++)
		{
			iObstacleOrder[14][i] = 0;	// Level 15
			if(i < 12){
				// The first twelve slots span -37 to 3.7 at 3.7 apart. Slots 12..17 span 26.2 to
				// 44.2 at 3.6 apart.
				v3ObstaclePositions[14][i] = new Vector3(-37 + (i*3.7f), 0, 0);
			}
			else{
				v3ObstaclePositions[14][i] = new Vector3(-17 + (i*3.6f), 0, 0);
			}
			v3ObstacleRotations[14][i] = new Vector3(0,Random.Range(0,359),0);
		}
		iObstacleOrder[14][18] = 5;
		v3ObstaclePositions[14][18] = new Vector3(-13, 17, 4.8f);
		v3ObstacleRotations[14][18] = Vector3.zero;

		iObstacleOrder[14][19] = 6;
		iObstacleOrder[14][20] = 6;

		v3ObstaclePositions[14][19] = new Vector3(-29, 5, -6);
		v3ObstacleRotations[14][19] = new Vector3(0, 270f, 0);
		v3ObstaclePositions[14][20] = new Vector3(2, 7, 6);
		v3ObstacleRotations[14][20] = new Vector3(0, 90f, 0);

		iObstacleOrder[14][21] = 9;
		v3ObstaclePositions[14][21] = new Vector3(29, -8.5f, 0);
		v3ObstacleRotations[14][21] = new Vector3(0, 0, 2.5f);


			iObstacleOrder[14][22] = 10;
			iObstacleOrder[14][23] = 10;
			iObstacleOrder[14][24] = 10;

			v3ObstaclePositions[14][22] = new Vector3(13.3f, 22, 0);
			v3ObstaclePositions[14][23] = new Vector3(17.7f, 5, 0);
			v3ObstaclePositions[14][24] = new Vector3(54, 6, 0);
			
			v3ObstacleRotations[14][22] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[14][23] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[14][24] = new Vector3(0,Random.Range(0,179),0);
		
		// Level 16
		for(int i = 0; i < 16; i++)
		{
			iObstacleOrder[15][i] = 0;	// Level 16
			if(i < 8){
				// Three runs at 3.5 spacing: -28 to -3.5, then 12.5 to 23, then 52.5 to 63.
				v3ObstaclePositions[15][i] = new Vector3(-28 + (i*3.5f), 0, 0);
			}
			else if(i < 12)
			{
				v3ObstaclePositions[15][i] = new Vector3(-15.5f + (i*3.5f), 0, 0);
			}
			else{
				v3ObstaclePositions[15][i] = new Vector3(10.5f + (i*3.5f), 0, 0);
			}
			v3ObstacleRotations[15][i] = new Vector3(0,Random.Range(0,359),0);
		}
		iObstacleOrder[15][16] = 3;
		iObstacleOrder[15][17] = 3;

		// Each of these lines holds two statements. The z rolls of 24 and -74 tilt the two type-3
		// entries.
		v3ObstaclePositions[15][16] = new Vector3(-29, 27, 0);v3ObstacleRotations[15][16] = new Vector3(0, 0, 24);
		v3ObstaclePositions[15][17] = new Vector3(19.1f, 25.74f, 0);v3ObstacleRotations[15][17] = new Vector3(0, 0, -74);

		iObstacleOrder[15][18] = 5;
		v3ObstaclePositions[15][18] = new Vector3(53, 28, 0);
		v3ObstacleRotations[15][18] = new Vector3(0, 60, 0);

		iObstacleOrder[15][19] = 6;
		iObstacleOrder[15][20] = 6;

		v3ObstaclePositions[15][19] = new Vector3(-12, 10, 0);
		v3ObstacleRotations[15][19] = new Vector3(0, 270f, 0);
		v3ObstaclePositions[15][20] = new Vector3(-10, 22, 14);
		v3ObstacleRotations[15][20] = new Vector3(0, -20, 0);

		iObstacleOrder[15][21] = 7;
		v3ObstaclePositions[15][21] = new Vector3(10, 0, 1.5f);
		v3ObstacleRotations[15][21] = new Vector3(0, -120, 0);

		iObstacleOrder[15][22] = 9;
		v3ObstaclePositions[15][22] = new Vector3(46, -4, 0);
		v3ObstacleRotations[15][22] = new Vector3(0, 0, 1.5f);


			iObstacleOrder[15][23] = 10;
			iObstacleOrder[15][24] = 10;
			iObstacleOrder[15][25] = 10;

			v3ObstaclePositions[15][23] = new Vector3(-5.8f, 38, 0);
			v3ObstaclePositions[15][24] = new Vector3(52.8f, 25, 0);
			v3ObstaclePositions[15][25] = new Vector3(65.3f, 11.5f, 0);
			
			v3ObstacleRotations[15][23] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[15][24] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[15][25] = new Vector3(0,Random.Range(0,179),0);
		
		// Level 17
		for(int i = 0; i < 17; i++)
		{
			iObstacleOrder[16][i] = 0;	// Level 17
			if(i < 10){
				// x runs from -27.3 to 6 for i 0..9, then from 33.5 to 55.7 for i 10..16.
				v3ObstaclePositions[16][i] = new Vector3(-27.3f + (i*3.7f), 0, 0);
			}
			else
			{
				v3ObstaclePositions[16][i] = new Vector3(-3.5f + (i*3.7f), 0, 0);
			}
			v3ObstacleRotations[16][i] = new Vector3(0,Random.Range(0,359),0);
		}
		iObstacleOrder[16][17] = 3;
		v3ObstaclePositions[16][17] = new Vector3(39.8f, 28.3f, 0);
		v3ObstacleRotations[16][17] = Vector3.zero;

		iObstacleOrder[16][18] = 5;
		v3ObstaclePositions[16][18] = new Vector3(26, 25, -2.4f);
		v3ObstacleRotations[16][18] = new Vector3(0, -40, 0);

		iObstacleOrder[16][19] = 6;
		v3ObstaclePositions[16][19] = new Vector3(41, 5, 2);
		v3ObstacleRotations[16][19] = new Vector3(0, -26, 0);

		iObstacleOrder[16][20] = 8;
		v3ObstaclePositions[16][20] = new Vector3(-11, 12, 0);
		v3ObstacleRotations[16][20] = Vector3.zero;

		iObstacleOrder[16][21] = 9;
		v3ObstaclePositions[16][21] = new Vector3(30, -3, 0);
		v3ObstacleRotations[16][21] = Vector3.zero;

			iObstacleOrder[16][22] = 10;
			iObstacleOrder[16][23] = 10;
			iObstacleOrder[16][24] = 10;

			v3ObstaclePositions[16][22] = new Vector3(-10, 37.8f, 0);
			v3ObstaclePositions[16][23] = new Vector3(20.7f, 11.2f, 0);
			v3ObstaclePositions[16][24] = new Vector3(58.2f, 10.1f, 0);
			
			v3ObstacleRotations[16][22] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[16][23] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[16][24] = new Vector3(0,Random.Range(0,179),0);
		
		// Level 18
		for(int i = 0; i < 17; i++)
		{
			iObstacleOrder[17][i] = 0;	// Level 18
			v3ObstacleRotations[17][i] = new Vector3(0,Random.Range(0,359),0);
			if(i < 14){
				// i 0..13 use 3.75 spacing from -36 to 12.75. i 14..16 switch to spacing 4 and
				// land at 41, 45 and 49.
				v3ObstaclePositions[17][i] = new Vector3(-36 + (i*3.75f), 0, 0);
			}
			else{
				v3ObstaclePositions[17][i] = new Vector3(-15 + (i*4), 0, 0);
			}
		}
		iObstacleOrder[17][17] = 3;
		v3ObstaclePositions[17][17] = new Vector3(35.3f, 13.1f, 0f);
		v3ObstacleRotations[17][17] = new Vector3(0, 0, 70);

		iObstacleOrder[17][18] = 3;
		v3ObstaclePositions[17][18] = new Vector3(45.6f, 25.2f, 0);
		v3ObstacleRotations[17][18] = new Vector3(0, 0, 0);
		
		iObstacleOrder[17][19] = 3;
		v3ObstaclePositions[17][19] = new Vector3(53.37f, 10, 0);
		v3ObstacleRotations[17][19] = new Vector3(0, 0, -70);

		iObstacleOrder[17][20] = 6;
		iObstacleOrder[17][21] = 6;
		iObstacleOrder[17][22] = 6;

		v3ObstaclePositions[17][20] = new Vector3(-11.8f, 40, 4);
		v3ObstacleRotations[17][20] = new Vector3(0, 33, 0);
		v3ObstaclePositions[17][21] = new Vector3(-5, 17, 0);
		v3ObstacleRotations[17][21] = new Vector3(0, 90, 0);
		v3ObstaclePositions[17][22] = new Vector3(-18, 3, 0);
		v3ObstacleRotations[17][22] = new Vector3(0, 270, 0);
		
		iObstacleOrder[17][23] = 9;
		v3ObstaclePositions[17][23] = new Vector3(38f, -6.7f, 0);
		v3ObstacleRotations[17][23] = new Vector3(0, 0, 6.5f);


			iObstacleOrder[17][24] = 10;
			iObstacleOrder[17][25] = 10;
			iObstacleOrder[17][26] = 10;

			v3ObstaclePositions[17][24] = new Vector3(-13.5f, 39.83f, 0);
			v3ObstaclePositions[17][25] = new Vector3(20, 21, 0);
			v3ObstaclePositions[17][26] = new Vector3(53.16f, 12.27f, 0);
			
			v3ObstacleRotations[17][24] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[17][25] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[17][26] = new Vector3(0,Random.Range(0,179),0);
		
		// Level 19
		for(int i = 0; i < 19; i++)
		{
			iObstacleOrder[18][i] = 0;	// Level 19
			if(i < 3){
				// Three runs at 3.7 spacing: -48.4 to -41, then -21.4 to -2.9, then 25.7 to 59.
				v3ObstaclePositions[18][i] = new Vector3(-48.4f + (i*3.7f), 0, 0);
			}
			else if(i < 9)
			{
				v3ObstaclePositions[18][i] = new Vector3(-32.5f + (i*3.7f), 0, 0);
			}
			else{
				v3ObstaclePositions[18][i] = new Vector3(-7.6f + (i*3.7f), 0, 0);
			}
			v3ObstacleRotations[18][i] = new Vector3(0,Random.Range(0,359),0);
		}	

		iObstacleOrder[18][19] = 3;
		iObstacleOrder[18][20] = 3;
		iObstacleOrder[18][21] = 3;

		v3ObstaclePositions[18][19] = new Vector3(-40.3f, 37, 0);
		v3ObstacleRotations[18][19] = new Vector3(0, 0, 33.6f);
		v3ObstaclePositions[18][20] = new Vector3(-20.5f, 42.4f, 0);
		v3ObstacleRotations[18][20] = new Vector3(0, 0, 143);
		v3ObstaclePositions[18][21] = new Vector3(2.5f, 25, 0);
		v3ObstacleRotations[18][21] = new Vector3(0, 0, 125);

		iObstacleOrder[18][22] = 5;
		v3ObstaclePositions[18][22] = new Vector3(39.1f, 8.5f, 0);
		v3ObstacleRotations[18][22] = new Vector3(0, 18, 0);
		
		iObstacleOrder[18][23] = 6;
		v3ObstaclePositions[18][23] = new Vector3(-32, 18.5f, 0);
		v3ObstacleRotations[18][23] = new Vector3(0, 300, 0);

		iObstacleOrder[18][24] = 7;
		v3ObstaclePositions[18][24] = new Vector3(-35, 0, 2.53f);
		v3ObstacleRotations[18][24] = new Vector3(0, 126, 0);

		iObstacleOrder[18][25] = 8;
		v3ObstaclePositions[18][25] = new Vector3(42.3f, 44f, 2.53f);
		v3ObstacleRotations[18][25] = new Vector3(0, 0, 0);;

		iObstacleOrder[18][26] = 9;
		v3ObstaclePositions[18][26] = new Vector3(22f, -4.5f, 0);
		v3ObstacleRotations[18][26] = new Vector3(0, 0, -8);

			iObstacleOrder[18][27] = 10;
			iObstacleOrder[18][28] = 10;
			iObstacleOrder[18][29] = 10;

			v3ObstaclePositions[18][27] = new Vector3(-31.75f, 42.4f, 0);
			v3ObstaclePositions[18][28] = new Vector3(-6, 35, 0);
			v3ObstaclePositions[18][29] = new Vector3(38.7f, 25.5f, 0);
		
			v3ObstacleRotations[18][27] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[18][28] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[18][29] = new Vector3(0,Random.Range(0,179),0);
		
		// Level 20
		for(int i = 0; i < 32; i++)
		{
			iObstacleOrder[19][i] = 0;	// Level 20
			v3ObstacleRotations[19][i] = new Vector3(0,Random.Range(0,359),0);

			if(i < 17){
				// Thirty-two type-0 slots, the most of any level, in three runs at 3.7 spacing:
				// -63 to -3.8, then 22.6 to 44.8, then 64.8 to 90.7.
				v3ObstaclePositions[19][i] = new Vector3(-63 + (i*3.7f), 0, 0);
			}
			else if(i < 24)
			{
				v3ObstaclePositions[19][i] = new Vector3(-40.3f + (i*3.7f), 0, 0);
			}
			else{
				v3ObstaclePositions[19][i] = new Vector3(-24 + (i*3.7f), 0, 0);
			}
		}	

		// Six type-3 entries, the most of any level, each with its own z roll.
		iObstacleOrder[19][32] = 3;
		iObstacleOrder[19][33] = 3;
		iObstacleOrder[19][34] = 3;
		iObstacleOrder[19][35] = 3;
		iObstacleOrder[19][36] = 3;
		iObstacleOrder[19][37] = 3;

		v3ObstaclePositions[19][32] = new Vector3(-54.8f, 35.95f, 0);
		v3ObstacleRotations[19][32] = new Vector3(0, 0, 47);
		v3ObstaclePositions[19][33] = new Vector3(-43.75f, 43.2f, 0);
		v3ObstacleRotations[19][33] = new Vector3(0, 0, 9);
		v3ObstaclePositions[19][34] = new Vector3(-20.5f, 40.14f, 0);
		v3ObstacleRotations[19][34] = new Vector3(0, 0, -47);
		v3ObstaclePositions[19][35] = new Vector3(-10, 28, 0);
		v3ObstacleRotations[19][35] = new Vector3(0, 0, -59);
		v3ObstaclePositions[19][36] = new Vector3(21.4f, 25.4f, 0);
		v3ObstacleRotations[19][36] = new Vector3(0, 0, 64);
		v3ObstaclePositions[19][37] = new Vector3(37.1f, 22.5f, 0);
		v3ObstacleRotations[19][37] = new Vector3(0, 0, -60);

		iObstacleOrder[19][38] = 5;
		iObstacleOrder[19][39] = 5;

		v3ObstaclePositions[19][38] = new Vector3(73.5f, 14, 0);
		v3ObstacleRotations[19][38] = Vector3.zero;
		v3ObstaclePositions[19][39] = new Vector3(109, 12, 0);
		v3ObstacleRotations[19][39] = new Vector3(0, 90, 0);

		iObstacleOrder[19][40] = 6;
		iObstacleOrder[19][41] = 6;

		v3ObstaclePositions[19][40] = new Vector3(-45, 6, 0);
		v3ObstacleRotations[19][40] = new Vector3(0, -90, 0);
		v3ObstaclePositions[19][41] = new Vector3(7.5f, 25.4f, 7);
		v3ObstacleRotations[19][41] = new Vector3(0, 0, 0);

		iObstacleOrder[19][42] = 8;
		v3ObstaclePositions[19][42] = new Vector3(-41, 12, 0);
		v3ObstacleRotations[19][42] = Vector3.zero;
		
		// This level places two type-9 entries, so the type-9 pool needs at least two instances.
		iObstacleOrder[19][43] = 9;
		v3ObstaclePositions[19][43] = new Vector3(20, 0, 0);
		v3ObstacleRotations[19][43] = new Vector3(0, 0, 5);
			
		iObstacleOrder[19][44] = 9;
		v3ObstaclePositions[19][44] = new Vector3(60, 0, 0);
		v3ObstacleRotations[19][44] = Vector3.zero;


			iObstacleOrder[19][45] = 10;
			iObstacleOrder[19][46] = 10;
			iObstacleOrder[19][47] = 10;

			v3ObstaclePositions[19][45] = new Vector3(-30.3f, 45.7f, 0);
			v3ObstaclePositions[19][46] = new Vector3(30, 34.1f, 0);
			v3ObstaclePositions[19][47] = new Vector3(71, 35.2f, 0);
			
			v3ObstacleRotations[19][45] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[19][46] = new Vector3(0,Random.Range(0,179),0);
			v3ObstacleRotations[19][47] = new Vector3(0,Random.Range(0,179),0);
		
	}

	/// <summary>
	/// Places a level by calling SetupRamps first, then giving each table slot the next unused
	/// instance of its type. For index 0, the six type-0 slots use goObstacles[0][0..5] and the
	/// three type-10 slots use goObstacles[10][0..2], leaving the counts at 6 and 3. An index
	/// outside 0..19 throws on iObstacleOrder[level] after SetupRamps has already run.
	/// </summary>
	private void SetupLevel(int level)
	{
		SetupRamps(level);
		for(int i = 0; i < iObstacleOrder[level].Length; i++)
		{
			int iTempRef = iObstacleOrder[level][i];
			// If an earlier teardown did not return the counts, this indexes past the pool once a
			// type's count reaches iObstaclesCount for that type.
			goObstacles[iTempRef][iActiveObstacleCount[iTempRef]].transform.position = v3ObstaclePositions[level][i];
			goObstacles[iTempRef][iActiveObstacleCount[iTempRef]].transform.eulerAngles = v3ObstacleRotations[level][i];
			goObstacles[iTempRef][iActiveObstacleCount[iTempRef]].SetActive(true);
			iActiveObstacleCount[iTempRef]++; 
		}
	}

	/// <summary>
	/// Takes down what SetupLevel placed for the same level by walking the same table. It
	/// decrements before indexing, so each type's count drops back by the number of slots that type
	/// had. Called with a different level than the one placed, it leaves some instances active or
	/// drives a count below zero.
	/// </summary>
	private void DeactivateObstacles(int level)
	{
		for(int i = 0; i < iObstacleOrder[level].Length; i++)
		{
			int iTempRef = iObstacleOrder[level][i];
			iActiveObstacleCount[iTempRef]--;
			goObstacles[iTempRef][iActiveObstacleCount[iTempRef]].SetActive(false);
		}
	}

	/// <summary>
	/// Resets everything around the obstacles: it hides all ramps, resets the finish barrel and the
	/// type-9 children, and replaces the player. It then applies the level's ramp, finish, spawn
	/// and camera placement. Only indexes 0..19 have a case; any other index leaves the ramps
	/// hidden and the player at the prefab position.
	/// </summary>
	private void SetupRamps(int levelNum)
	{
		// All four ramps are switched off first. The switch below enables only the room start and
		// normal end ramps, so the other two stay hidden.
		goRampNormalStart.SetActive(false);
		goRampNormalEnd.SetActive(false);

		goRampRoomStart.SetActive(false);
		goRampRoomEnd.SetActive(false);

		// Deactivating and then reactivating the barrel makes Unity call OnDisable and OnEnable on
		// its components within this call.
		finishBarrel.SetActive(false); finishBarrel.SetActive(true);
		for(int i = 0; i < goObstacles[9].Length; i++)
		{
			// Child 0 of every pooled type-9 instance is switched back on, including instances
			// this level does not use.
			goObstacles[9][i].transform.GetChild(0).gameObject.SetActive(true);
		}

		// This static flag is cleared here, before the camera path is set again at the end of the
		// method.
		CameraLust.bReady = false;
		// Destroy takes effect at the end of the frame, so the old clone briefly coexists with the
		// new one. tStigma is pointed at the new clone right away, so the placement below moves
		// the right object.
		Destroy(goPlayer);
		goPlayer = Instantiate(Player, Player.transform.position, Player.transform.rotation) as GameObject;
		tStigma = goPlayer.transform;
		// The new clone gets the speed chosen by SetStigmaSpeed. isControllable is static, so
		// turning it off applies to every Motorcycle_Controller that reads it.
		goPlayer.GetComponent<Motorcycle_Controller>().speed = iCurrentBikeSpeed;
		Motorcycle_Controller.isControllable = false;
		cakeFactory.ResetStarsAndStuff();
		
		// Each case sets the room start ramp's variant and position, the normal end ramp's variant
		// and position, the finish point, and the player spawn. It also sets a camera position
		// that is stored in CameraTarget.v3InitialPosition. The room ramp variant follows level
		// bands: 0 for indexes 0..7, 1 for 8..13 and 2 for 14..19.
		switch(levelNum)
		{		
		case 0:
			// Case 0 example: start ramp at x = -45, end ramp at -9, finish at 16, player at -94,
			// and the camera 4 units further back at -98 and 7 units toward negative z.
			ActivateRoomRampStart(0, new Vector3(-45, -9.4f, 0));
				ActivateNormalRampEnd(0, new Vector3(-9, 0, 0));
				tFinishPoint.position = new Vector3(16, 0f, 0);
				tStigma.position = new Vector3(-94,7.7f, 0);
				// temp is declared in case 0, but the switch sections share one scope, so later
				// cases reuse it; each case assigns it before use.
				Vector3 temp = new Vector3(-98, 8, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 1:
			ActivateRoomRampStart(0, new Vector3(-45, -9, 0));
				ActivateNormalRampEnd(0, new Vector3(-9.5f, 0, 0));
				tFinishPoint.position = new Vector3(18f, 0f, 0);
				tStigma.position = new Vector3(-94,7.7f, 0);
				temp = new Vector3(-97, 8, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 2:
			ActivateRoomRampStart(0, new Vector3(-45, -9.4f, 0));
				ActivateNormalRampEnd(0, new Vector3(20, 0, 0));
				tFinishPoint.position = new Vector3(45, 0f, 0);
				tStigma.position = new Vector3(-94,7.7f, 0);

				temp = new Vector3(-97, 8, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 3:
			ActivateRoomRampStart(0, new Vector3(-45.5f, -8.5f, 0));
				ActivateNormalRampEnd(0, new Vector3(23, 0, 0));
				tFinishPoint.position = new Vector3(48, 0f, 0);
				tStigma.position = new Vector3(-94.5f,8f, 0);

				temp = new Vector3(-98, 9, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 4:
			ActivateRoomRampStart(0, new Vector3(-40, -8, 0));
				// End ramp variant 1, which turns on Ramp_Ext, is used here and in cases 8, 9, 10,
				// 12 to 16 and 18. The other cases use variant 0.
				ActivateNormalRampEnd(1, new Vector3(20, 0, 0));
				tFinishPoint.position = new Vector3(44, 0f, 0);
				tStigma.position = new Vector3(-89,8.2f, 0);

				temp = new Vector3(-94, 9, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 5:
			ActivateRoomRampStart(0, new Vector3(-40, -8, 0));
				ActivateNormalRampEnd(0, new Vector3(21.5f, 0, 0));
				tFinishPoint.position = new Vector3(45, 0f, 0);
				tStigma.position = new Vector3(-89,8.2f, 0);

				temp = new Vector3(-94, 9, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 6:
			ActivateRoomRampStart(0, new Vector3(-38, -8, 0));
				ActivateNormalRampEnd(0, new Vector3(9.5f, 0, 0));
				tFinishPoint.position = new Vector3(37, 0f, 0);
				tStigma.position = new Vector3(-86,8.2f, 0);

				temp = new Vector3(-90, 9, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 7:
			ActivateRoomRampStart(0, new Vector3(-48, -7.5f, 0));
				ActivateNormalRampEnd(0, new Vector3(31, 0, 0));
				tFinishPoint.position = new Vector3(57, 0f, 0);
				tStigma.position = new Vector3(-96,8.2f, 0);

				temp = new Vector3(-100, 9, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
			
		case 8:
			ActivateRoomRampStart(1, new Vector3(-39, 2, 0));
				ActivateNormalRampEnd(1, new Vector3(24.5f, 0, 0));
				tFinishPoint.position = new Vector3(47.5f, 0f, 0);
				tStigma.position = new Vector3(-87,18, 0);

				temp = new Vector3(-91, 19, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 9:
			ActivateRoomRampStart(1, new Vector3(-50, 2, 0));
				ActivateNormalRampEnd(1, new Vector3(59, 0, 0));
				tFinishPoint.position = new Vector3(81, 0f, 0);
				tStigma.position = new Vector3(-98,18, 0);

				temp = new Vector3(-102, 19, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 10:
			ActivateRoomRampStart(1, new Vector3(-50, 1, 0));
				ActivateNormalRampEnd(1, new Vector3(41, 0, 0));
				tFinishPoint.position = new Vector3(68, 0f, 0);
				tStigma.position = new Vector3(-98,17, 0);

				temp = new Vector3(-102, 18, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 11:
			ActivateRoomRampStart(1, new Vector3(-50, 1, 0));
				ActivateNormalRampEnd(0, new Vector3(46, 0, 0));
				tFinishPoint.position = new Vector3(71, 0f, 0);
				tStigma.position = new Vector3(-98,17, 0);

				temp = new Vector3(-102, 18, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 12:
			ActivateRoomRampStart(1, new Vector3(-72, 0, 0));
				ActivateNormalRampEnd(1, new Vector3(38, 0, 0));
				tFinishPoint.position = new Vector3(64, 0f, 0);
				tStigma.position = new Vector3(-120,16f, 0);

				temp = new Vector3(-125, 17, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 13:
			ActivateRoomRampStart(1, new Vector3(-60, 1.25f, 0));
				ActivateNormalRampEnd(1, new Vector3(51.5f, 0, 0));
				tFinishPoint.position = new Vector3(76, 0f, 0);
				tStigma.position = new Vector3(-108,17.25f, 0);

				temp = new Vector3(-112, 18, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		
		case 14:
			ActivateRoomRampStart(2, new Vector3(-70, -3f, 0));
				ActivateNormalRampEnd(1, new Vector3(62, 0, 0));
				tFinishPoint.position = new Vector3(87, 0f, 0);
				tStigma.position = new Vector3(-118,14, 0);

				temp = new Vector3(-122, 17, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 15:
			ActivateRoomRampStart(2, new Vector3(-65, 2, 0));
				ActivateNormalRampEnd(1, new Vector3(77, 0, 0));
				tFinishPoint.position = new Vector3(100, 0f, 0);
				tStigma.position = new Vector3(-120,18, 0);

				// In cases 15, 16, 17 and 19 the camera starts ahead of the player in x, here -108
				// against -120. In the other cases it starts behind.
				temp = new Vector3(-108, 21, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 16:
			ActivateRoomRampStart(2, new Vector3(-70, 1.5f, 0));
				ActivateNormalRampEnd(1, new Vector3(73, 0, 0));
				tFinishPoint.position = new Vector3(97, 0f, 0);
				tStigma.position = new Vector3(-123,20.5f, 0);

				temp = new Vector3(-117, 22, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 17:
			ActivateRoomRampStart(2, new Vector3(-70, 3, 0));
				ActivateNormalRampEnd(0, new Vector3(59, 0, 0));
				tFinishPoint.position = new Vector3(80, 0f, 0);
				tStigma.position = new Vector3(-118,20.5f, 0);

				temp = new Vector3(-115, 23, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 18:
			ActivateRoomRampStart(2, new Vector3(-85, 6, 0));
				ActivateNormalRampEnd(1, new Vector3(66, 0, 0));
				tFinishPoint.position = new Vector3(92, 0f, 0);
				tStigma.position = new Vector3(-134,24, 0);

				temp = new Vector3(-136, 25, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		case 19:
			ActivateRoomRampStart(2, new Vector3(-96, 8, 0));
				ActivateNormalRampEnd(0, new Vector3(99, 0, 0));
				tFinishPoint.position = new Vector3(120, 0f, 0);
				tStigma.position = new Vector3(-145,26, 0);

				temp = new Vector3(-129, 27, -7);
				tMainCamera.position = temp;
				CameraTarget.v3InitialPosition = temp;
			break;
		}

		// The camera follows tCameraLust rather than the player. SetPath receives the level index
		// and the new spawn position, so it must run after the switch has moved tStigma.
		tMainCamera.GetComponent<SmoothFollow>().target = tCameraLust;
		tCameraLust.GetComponent<CameraLust>().SetPath (levelNum, tStigma.position);
	}

	/// <summary>
	/// Shows the normal start ramp at a world position. extensions 0 shows Ramp_Main with the
	/// camera collider and fire cylinders near the base. Any other value shows Ramp_Ext and moves
	/// those children further along, to x 14.5 and 15.7 instead of 5 and 7.6. Both PerfectCollider
	/// children are switched off on this ramp in either variant.
	/// </summary>
	private void ActivateNormalRampStart(int extensions, Vector3 position)
	{
		goRampNormalStart.SetActive(true);
		// Transform.FindChild looks a child up by name and returns null when it is missing, so a
		// renamed child makes these chained calls throw NullReferenceException.
		goRampNormalStart.transform.FindChild ("ColliderCam").gameObject.SetActive (true);
		goRampNormalStart.transform.position = position;
		goRampNormalStart.transform.FindChild("PerfectColliderMain").gameObject.SetActive(false);
		goRampNormalStart.transform.FindChild("PerfectColliderExt").gameObject.SetActive(false);
		
		if(extensions == 0)
		{
			goRampNormalStart.transform.FindChild("Ramp_Main").gameObject.SetActive(true);
			goRampNormalStart.transform.FindChild("Ramp_Ext").gameObject.SetActive(false);
			goRampNormalStart.transform.FindChild ("ColliderCam").transform.localPosition = new Vector3 (5f,9,0);

			goRampNormalStart.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3 (7.6f,1.3f,1.55f);
			goRampNormalStart.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3 (7.6f,1.3f,-1.55f);
		}

		else
		{
			goRampNormalStart.transform.FindChild("Ramp_Main").gameObject.SetActive(false);
			goRampNormalStart.transform.FindChild("Ramp_Ext").gameObject.SetActive(true);
			goRampNormalStart.transform.FindChild ("ColliderCam").transform.localPosition = new Vector3 (14.5f,10,0);

			goRampNormalStart.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3 (15.7f,4.2f,1.55f);
			goRampNormalStart.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3 (15.7f,4.2f,-1.55f);
		}
	}
	
	/// <summary>
	/// Same layout as the start version, but it also enables the matching PerfectCollider child.
	/// PerfectColliderMain goes with Ramp_Main for 0, and PerfectColliderExt with Ramp_Ext
	/// otherwise, so only the collider for the visible ramp piece is active.
	/// </summary>
	private void ActivateNormalRampEnd(int extensions, Vector3 position)
	{
		goRampNormalEnd.SetActive(true);
		goRampNormalEnd.transform.FindChild ("ColliderCam").gameObject.SetActive (true);
		goRampNormalEnd.transform.position = position;
		
		if(extensions == 0)
		{
			goRampNormalEnd.transform.FindChild("Ramp_Main").gameObject.SetActive(true);
			goRampNormalEnd.transform.FindChild("Ramp_Ext").gameObject.SetActive(false);
			goRampNormalEnd.transform.FindChild("PerfectColliderMain").gameObject.SetActive(true);
			goRampNormalEnd.transform.FindChild("PerfectColliderExt").gameObject.SetActive(false);
			goRampNormalEnd.transform.FindChild ("ColliderCam").transform.localPosition = new Vector3 (5f,9,0);
			
			goRampNormalEnd.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3 (7.6f,1.3f,1.55f);
			goRampNormalEnd.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3 (7.6f,1.3f,-1.55f);
		}
		
		else
		{
			goRampNormalEnd.transform.FindChild("Ramp_Main").gameObject.SetActive(false);
			goRampNormalEnd.transform.FindChild("Ramp_Ext").gameObject.SetActive(true);
			goRampNormalEnd.transform.FindChild("PerfectColliderMain").gameObject.SetActive(false);
			goRampNormalEnd.transform.FindChild("PerfectColliderExt").gameObject.SetActive(true);
			goRampNormalEnd.transform.FindChild ("ColliderCam").transform.localPosition = new Vector3 (14.5f,10,0);
			
			goRampNormalEnd.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3 (15.7f,4.2f,1.55f);
			goRampNormalEnd.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3 (15.7f,4.2f,-1.55f);
		}
	}

	/// <summary>
	/// Three variants: 0 shows Ramp_Main, 1 shows Ramp_Ext1, and any other value falls through to
	/// Ramp_Ext2. Each variant moves ColliderCam and both fire cylinders to fixed local offsets for
	/// that piece; variant 2, for example, puts ColliderCam at (31.5, 20, 0).
	/// </summary>
	private void ActivateRoomRampStart(int extensions, Vector3 position)
	{
		goRampRoomStart.SetActive(true);
		goRampRoomStart.transform.FindChild ("ColliderCam").gameObject.SetActive (true);
		goRampRoomStart.transform.position = position;
		
		if(extensions == 0)
		{
			goRampRoomStart.transform.FindChild("Ramp_Main").gameObject.SetActive(true);
			goRampRoomStart.transform.FindChild("Ramp_Ext1").gameObject.SetActive(false);
			goRampRoomStart.transform.FindChild("Ramp_Ext2").gameObject.SetActive(false);
			goRampRoomStart.transform.FindChild ("ColliderCam").transform.localPosition = new Vector3 (7.5f,15,0);
			
			goRampRoomStart.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3 (8f,12f,1.55f);
			goRampRoomStart.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3 (8f,12f,-1.55f);
		}
		
		else if(extensions == 1)
		{
			goRampRoomStart.transform.FindChild("Ramp_Main").gameObject.SetActive(false);
			goRampRoomStart.transform.FindChild("Ramp_Ext1").gameObject.SetActive(true);
			goRampRoomStart.transform.FindChild("Ramp_Ext2").gameObject.SetActive(false);
			goRampRoomStart.transform.FindChild ("ColliderCam").transform.localPosition = new Vector3 (12.7f,23,0);
			
			goRampRoomStart.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3 (13.4f,16.8f,1.55f);
			goRampRoomStart.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3 (13.4f,16.8f,-1.55f);
		}
		else
		{
			goRampRoomStart.transform.FindChild("Ramp_Main").gameObject.SetActive(false);
			goRampRoomStart.transform.FindChild("Ramp_Ext1").gameObject.SetActive(false);
			goRampRoomStart.transform.FindChild("Ramp_Ext2").gameObject.SetActive(true);
			goRampRoomStart.transform.FindChild ("ColliderCam").transform.localPosition = new Vector3 (31.5f,20,0);
			
			goRampRoomStart.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3 (23.5f,18.5f,1.55f);
			goRampRoomStart.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3 (23.5f,18.5f,-1.55f);
		}
	}
	
	/// <summary>
	/// Same three-variant scheme for the room end copy, which InstantiateGameObjects turned 180
	/// degrees from the start copy. This method also hides the Box child in every variant.
	/// </summary>
	private void ActivateRoomRampEnd(int extensions, Vector3 position)
	{
		goRampRoomEnd.SetActive(true);
		goRampRoomEnd.transform.FindChild ("ColliderCam").gameObject.SetActive (true);
		goRampRoomEnd.transform.FindChild ("Box").gameObject.SetActive (false);
		goRampRoomEnd.transform.position = position;
		
		if(extensions == 0)
		{
			goRampRoomEnd.transform.FindChild("Ramp_Main").gameObject.SetActive(true);
			goRampRoomEnd.transform.FindChild("Ramp_Ext1").gameObject.SetActive(false);
			goRampRoomEnd.transform.FindChild("Ramp_Ext2").gameObject.SetActive(false);
			goRampRoomEnd.transform.FindChild ("ColliderCam").transform.localPosition = new Vector3 (1f,15,0);
			
			goRampRoomEnd.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3 (3f,8.4f,1.55f);
			goRampRoomEnd.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3 (3f,8.4f,-1.55f);
		}
		
		else if(extensions == 1)
		{
			goRampRoomEnd.transform.FindChild("Ramp_Main").gameObject.SetActive(false);
			goRampRoomEnd.transform.FindChild("Ramp_Ext1").gameObject.SetActive(true);
			goRampRoomEnd.transform.FindChild("Ramp_Ext2").gameObject.SetActive(false);
			goRampRoomEnd.transform.FindChild ("ColliderCam").transform.localPosition = new Vector3 (7f,18,0);
			
			goRampRoomEnd.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3 (9.6f,11.8f,1.55f);
			goRampRoomEnd.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3 (9.6f,11.8f,-1.55f);
		}
		else
		{
			goRampRoomEnd.transform.FindChild("Ramp_Main").gameObject.SetActive(false);
			goRampRoomEnd.transform.FindChild("Ramp_Ext1").gameObject.SetActive(false);
			goRampRoomEnd.transform.FindChild("Ramp_Ext2").gameObject.SetActive(true);
			goRampRoomEnd.transform.FindChild ("ColliderCam").transform.localPosition = new Vector3 (15f,21,0);
			
			goRampRoomEnd.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3 (16.5f,15.5f,1.55f);
			goRampRoomEnd.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3 (16.5f,15.5f,-1.55f);
		}
	}

	/// <summary>
	/// Switches to CakeFactory.iCurrentLevel. It takes down the previously placed level, places the
	/// current one, then records it as previous so the next call tears down the right obstacles. A
	/// negative iPreviousLevel skips teardown, so nothing is deactivated when no level has been
	/// recorded.
	/// </summary>
	public void LoadLevel ()
	{	
		if(CakeFactory.iPreviousLevel >= 0)
		{
			DeactivateObstacles(CakeFactory.iPreviousLevel);
		}
		
		SetupLevel (CakeFactory.iCurrentLevel);
		// Recording the index here pairs the next call's DeactivateObstacles with this SetupLevel.
		// The reset path in Update relies instead on iCurrentLevel still naming this level.
		CakeFactory.iPreviousLevel = CakeFactory.iCurrentLevel;
		Motorcycle_Controller.crash = false;
		Motorcycle_Controller.crashed = false;

		// The display is one-based and padded to two digits: index 3 shows "04", index 8 shows
		// "09" and index 9 shows "10".
		if(CakeFactory.iCurrentLevel < 9)
			cakeFactory.currentLevelDisplay.text = "0" + (CakeFactory.iCurrentLevel + 1).ToString();
		else
			cakeFactory.currentLevelDisplay.text = (CakeFactory.iCurrentLevel + 1).ToString();
		touchZone.ResetAll();
		fireworksStarter.StopFireworks();
		
		// Instructions are shown only for level index 0, and only after input has been reset.
		if(CakeFactory.iCurrentLevel == 0)
		{
			touchZone.LevelInstructions();
		}
	}

	/// <summary>
	/// Picks the speed for later clones only. The player already on screen keeps its speed until
	/// the next SetupRamps replaces it. bikeNum must be a valid index into iBikeSpeed.
	/// </summary>
	public void SetStigmaSpeed(int bikeNum)
	{
		iCurrentBikeSpeed = iBikeSpeed[bikeNum]; 
	}

}
