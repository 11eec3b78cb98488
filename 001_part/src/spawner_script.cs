/*
 * Builds an endless, turning hallway run from pooled objects. Hallway segments, a corner piece,
 * obstacle sets, canisters, drinks, paintings, bosses, a box and a power-up canister are each
 * instantiated once in Awake and kept inactive, then moved into place and reactivated as needed.
 * Each frame Update checks whether this object has passed the checkpoint on the current heading;
 * if it has, Update retires hallway segments far behind and calls main, which lays the next
 * segment (turning the corridor when the random counter comes due) and fills it with paintings,
 * obstacles, pickups and perhaps a boss. The heading is kept in turnRandTotal as 0, 90, 180 or 270
 * degrees, with turnAxis picking z or x and turnDirection the sign, and nearly every placement
 * branches on these four cases. Objects that have fallen behind the camera are returned to their
 * available lists before new picks are made.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// Public GameObject fields hold prefabs or scene objects set outside this code. The private arrays
/// and lists hold the instances made from those prefabs.
/// </summary>
public class spawner_script : MonoBehaviour {

	/// <summary>
	/// Prefab for one straight hallway segment. Straight segments are laid 120 units apart along
	/// the heading.
	/// </summary>
	public GameObject hallwayOriginal;
	/// <summary>
	/// Six segment instances. Two are shown at start, spawnHallwayOriginal places the others, and
	/// Update hides them again once they fall far behind.
	/// </summary>
	private GameObject[] hallwayOriginalPool;
	public GameObject hallwayCorner;
	/// <summary>
	/// The single corner instance. It is reused at every turn and mirrored through its x scale for
	/// the turn direction.
	/// </summary>
	private GameObject hallwayCorner_hold;
	public GameObject[] obstacleSets;
	/// <summary>
	/// One instance per obstacle prefab, all created inactive by instantiateObstacleSets.
	/// </summary>
	private GameObject[] obstacleSetsPool;
	/// <summary>
	/// Inactive obstacle instances ready to be placed. Placement removes an entry, and
	/// checkObstacleSets appends recycled ones to the end, so the front of the list holds the
	/// instances that have waited longest.
	/// </summary>
	private List<GameObject> obstacleSetsAvailable;

	/// <summary>
	/// Index of the latest pick in obstacleSetsAvailable, reused by every slot in
	/// spawnObstacleSets.
	/// </summary>
	private int obstacleSetsRandInt;
	/// <summary>
	/// Set placed in the first slot of the latest batch. Its tag decides where canisterSpawn_01
	/// puts canisters.
	/// </summary>
	private GameObject obstacleSetRand_01;
	/// <summary>
	/// Set placed in the second slot. Its tag decides where spawnDrinks puts a drink.
	/// </summary>
	private GameObject obstacleSetRand_02;
	/// <summary>
	/// Set placed in the third slot. Its tag is read by canisterSpawn_03.
	/// </summary>
	private GameObject obstacleSetRand_03;
	private GameObject obstacleSetRand_04;
	private GameObject obstacleSetRand_05;

	/// <summary>
	/// Position along z where the next straight segment goes while the run heads along z. Update
	/// moves it 120 per segment, and a turn from x back to z derives it from the turning segment.
	/// </summary>
	public int hallwayZ;
	/// <summary>
	/// Same as hallwayZ, but along x for the x headings.
	/// </summary>
	public int hallwayX;
	/// <summary>
	/// Cross-axis coordinate of a corridor running along x: everything on an x heading is placed at
	/// z = hallwayZfixed. The x-to-z turn sets it from the turning segment.
	/// </summary>
	public int hallwayZfixed;
	/// <summary>
	/// Cross-axis coordinate of a corridor running along z: everything on a z heading is placed at
	/// x = hallwayXfixed. A turn from z sets hallwayZfixed, and a turn from x sets hallwayXfixed.
	/// </summary>
	public int hallwayXfixed;

	/// <summary>
	/// Cursor on the z headings: each spawnObstacleSets call lays up to four sets past it, then
	/// moves it by the gaps actually used.
	/// </summary>
	private double furnitureZ;
	/// <summary>
	/// Cursor for obstacle placement on the x headings, reset from hallwayXfixed at each turn onto
	/// x.
	/// </summary>
	private double furnitureX;

	/// <summary>
	/// Gaps between consecutive obstacle slots, drawn fresh for each batch by calcFurniture. Slot n
	/// sits at the cursor plus the sum of the first n gaps.
	/// </summary>
	private float randRange_01;
	private float randRange_02;
	private float randRange_03;
	private float randRange_04;
	private float randRange_05;

	private Alfred_Control_Script alfredScript;
	/// <summary>
	/// Bounds for the gap draws. main widens them as speedFactor rises.
	/// </summary>
	private float randRangeStart;
	private float randRangeEnd;
	private float speedFactor;

	public GameObject canisters;
	/// <summary>
	/// Canister instance chosen by the latest spawnCanisters call.
	/// </summary>
	private GameObject canisters_hold;
	public GameObject canistersArc;
	/// <summary>
	/// Arc-canister instance chosen by the latest spawnCanistersArc call.
	/// </summary>
	private GameObject canistersArc_hold;
	public GameObject canistersField;
	/// <summary>
	/// Seven canister instances. Free ones are found by scanning for the first inactive entry.
	/// </summary>
	private GameObject[] canistersPool;
	private GameObject[] canistersArcPool;
	/// <summary>
	/// The single canister-field instance, placed in front of each spawned boss.
	/// </summary>
	private GameObject canistersFieldPool;

	public GameObject[] paintingSets_four;
	public GameObject[] paintingSets_left;
	public GameObject[] paintingSets_right;
	/// <summary>
	/// Instance pools for the three painting kinds, each paired with an available list that works
	/// like obstacleSetsAvailable.
	/// </summary>
	private GameObject[] paintingSets_fourPool;
	private GameObject[] paintingSets_leftPool;
	private GameObject[] paintingSets_rightPool;
	private List<GameObject> paintingSets_fourAvailable;
	private List<GameObject> paintingSets_leftAvailable;
	private List<GameObject> paintingSets_rightAvailable;

	/// <summary>
	/// Most recent picks. The right-side pick is hidden again at a turn.
	/// </summary>
	private GameObject paintingSets_four_hold;
	private GameObject paintingSets_left_hold;
	private GameObject paintingSets_right_hold;

	private int paintingSets_fourRandInt;
	private int paintingSets_leftRandInt;
	private int paintingSets_rightRandInt;

	/// <summary>
	/// Base coordinate of the next block of paintings on z headings. Each spawnPaintings call moves
	/// it by 120 in the heading's direction.
	/// </summary>
	private int paintingsZ;
	private int paintingsX;

	/// <summary>
	/// Position along the heading for the next boss. The value 9999999999 means no boss is planned,
	/// which keeps both the spawnBosses distance test and the obstacle exclusion zone from ever
	/// matching.
	/// </summary>
	private float bossesZ;
	private float bossesX;
	private int bossesRandInt;
	/// <summary>
	/// Together with turnRandInt &gt; 4, this lets spawnBosses place a boss. Nothing in this class
	/// sets it to true; spawnBosses only clears it.
	/// </summary>
	public bool bossesCheck;
	/// <summary>
	/// Set in Awake when a boss is planned on the starting corridor, and cleared when that boss is
	/// placed.
	/// </summary>
	private bool bossesCheckStart;
	public GameObject[] bosses;
	/// <summary>
	/// Six slots, but after instantiateBosses they refer to only two distinct instances.
	/// </summary>
	public GameObject[] bossesPool;

	/// <summary>
	/// Coordinate this object must pass to trigger the next main call. At start it is 220, while
	/// hallwayZ is 290.
	/// </summary>
	private int checkpointZ;
	private int checkpointX;
	private float boxZ;
	/// <summary>
	/// Position of the next box on the x headings. It moves by 1000 each time a box is placed, so
	/// at most one box appears per 1000 units.
	/// </summary>
	private float boxX;
	public GameObject box;
	private GameObject box_hold;
	public GameObject canistersPowerUp_01;
	/// <summary>
	/// Power-up instance moved together with the box. While it is active, obstacle placement keeps
	/// a stretch near the landing spot clear.
	/// </summary>
	public GameObject canistersPowerUp_01_hold;
	/// <summary>
	/// Offsets from the corridor's center line to the two side lanes.
	/// </summary>
	private int[] laneX;
	/// <summary>
	/// A point the obstacle slots must not fall just short of. It is pushed to a far value when no
	/// power-up is active.
	/// </summary>
	private float landingSpotZ;
	private float landingSpotX;

	public GameObject[] drinks;
	private GameObject[] drinksPool;
	private List<GameObject> drinksAvailable;
	private GameObject drinks_hold;
	/// <summary>
	/// Height of each drink prefab. It is restored when a drink is recycled, because spawnDrinks
	/// can lift a drink to 2.3.
	/// </summary>
	private float[] drinksPoolPY;
	private int drinksRandInt;

	public GameObject gameCam;
	/// <summary>
	/// Counts placements in the second slot. Every third one also spawns a drink.
	/// </summary>
	private int drinksCount;
	/// <summary>
	/// Number of main calls since the last turn. A turn happens in the main call that finds it
	/// equal to turnRandInt.
	/// </summary>
	private int turnCounter;
	private int turnRandInt;
	/// <summary>
	/// The two possible turns, in degrees: +90 or −90.
	/// </summary>
	private float[] turnRandArray;
	/// <summary>
	/// The turn chosen for the current turn, read when the turn is built.
	/// </summary>
	public float turnRand;
	/// <summary>
	/// Current heading as a yaw in degrees: 0 is +z, 90 is +x, 180 is −z and 270 is −x. It is
	/// compared with a ±0.001 window because it is a float read back from a transform.
	/// </summary>
	private float turnRandTotal;
	/// <summary>
	/// True only during the main call that performs a turn.
	/// </summary>
	private bool turnCheck;
	/// <summary>
	/// 1 while the corridor runs along z and −1 while it runs along x. It flips at every turn.
	/// </summary>
	public int turnAxis;
	/// <summary>
	/// +1 or −1: the sign of travel along the current axis. Spacing offsets are multiplied by it.
	/// </summary>
	public int turnDirection;

	/// <summary>
	/// Counters kept by bossesCountCheck. One counts picks of pool indices 0, 2, 3 and 5, the other
	/// counts picks of 1 and 4.
	/// </summary>
	private int nurseCount;
	private int docCount;

	/// <summary>
	/// Character prefabs. charSelect uses indices 0 to 30, with each base character followed by its
	/// variants, so the array needs at least 31 entries.
	/// </summary>
	public GameObject[] characters;

	/// <summary>
	/// transform.position returns a copy of the Vector3. The value is read, one component is
	/// changed, and the copy is written back, because assigning transform.position.x directly does
	/// not compile. The double argument is narrowed to float.
	/// </summary>
	void setPositionX(GameObject target, double value){
		Vector3 position = target.transform.position;
		position.x = (float)value;
		target.transform.position = position;
	}

	void setPositionY(GameObject target, double value){
		Vector3 position = target.transform.position;
		position.y = (float)value;
		target.transform.position = position;
	}

	void setPositionZ(GameObject target, double value){
		Vector3 position = target.transform.position;
		position.z = (float)value;
		target.transform.position = position;
	}

	/// <summary>
	/// Unity reads eulerAngles back in the range 0 to 360. That is why headings are only ever
	/// compared with 0, 90, 180 and 270, never with negative angles.
	/// </summary>
	void setEulerY(GameObject target, double value){
		Vector3 angles = target.transform.eulerAngles;
		angles.y = (float)value;
		target.transform.eulerAngles = angles;
	}

	/// <summary>
	/// A negative x scale mirrors the corner piece, so one prefab serves both turn directions.
	/// </summary>
	void setScaleX(GameObject target, double value){
		Vector3 scale = target.transform.localScale;
		scale.x = (float)value;
		target.transform.localScale = scale;
	}

	void setScaleZ(GameObject target, double value){
		Vector3 scale = target.transform.localScale;
		scale.z = (float)value;
		target.transform.localScale = scale;
	}

	//start
	public void Awake () {
		// Runs before the Player tag lookup, so a character instantiated here can already be found
		// by that lookup.
		charSelect();
		
		// The player script supplies speedFactor and receives the turn flag from
		// spawnHallwayOriginal.
		alfredScript = GameObject.FindGameObjectWithTag("Player").GetComponent<Alfred_Control_Script>();
		// Starting gap range of 29 to 31 units between obstacle slots. main widens it with speed.
		randRangeStart = 29;
		randRangeEnd = 31;
		// With gaps near 30, the first obstacle set lands around z 44 to 46.
		furnitureZ = 15;
		landingSpotZ = 0;
		landingSpotX = 0;
		// The two opening paintings calls place blocks at 16, 46, 76 and 106, then at 136, 166,
		// 196 and 226.
		paintingsZ = -20;
		checkpointZ = 220;
		checkpointX = 0;
		boxZ = Random.Range(300f, 500f);
		laneX = new int[]{-2, 2};
		turnAxis = 1;
		turnDirection = 1;
		
		// All pools are built before spawnObstacleSetsStart, because obstacle placement reads the
		// power-up instance, the box, the canisters and the drinks.
		hallwayOriginalPool = new GameObject[6];
		instantiateHallwayOriginal();
		instantiateHallwayCorner();
		instantiateBox();
		
		bossesPool = new GameObject[6];
		instantiateBosses();

		canistersPool = new GameObject[7];
		canistersArcPool = new GameObject[7];
		instantiateCanistersField();
		instantiateCanisters();
		instantiateCanistersArc();
		
		// One instance per drink prefab, plus each prefab's height for later restoring.
		drinksPool = new GameObject[drinks.Length];
		drinksPoolPY = new float[drinks.Length];
		instantiateDrinks();
		
		paintingSets_fourPool = new GameObject[paintingSets_four.Length];
		paintingSets_leftPool = new GameObject[paintingSets_left.Length];
		paintingSets_rightPool = new GameObject[paintingSets_right.Length];
		instantiatePaintingsFour();
		instantiatePaintingsLeft();
		instantiatePaintingsRight();
		spawnPaintingsStart();
		
		drinksCount = 0;
		
		// When the opening batches run, turnCounter and turnRandInt are still 0 and bossesZ is
		// still 0. The first slot therefore avoids only positions from −65 to 15, which furnitureZ
		// 15 plus a 29-or-more gap never reaches.
		obstacleSetsPool = new GameObject[obstacleSets.Length];
		instantiateObstacleSets();
		spawnObstacleSetsStart();
		
		// Third segment slot after the two at 50 and 170. This object crossing z 220 is what
		// spawns it.
		hallwayZ = 290;
		hallwayX = 0;
		turnCounter = 0;
		// Random.Range with ints excludes the upper bound, so the value is 2 to 5. The turn
		// happens in the main call whose counter equals it. With 2, the third main call turns.
		turnRandInt = Random.Range(2, 6);
		turnRandArray = new float[]{90.0f, -90.0f};
		turnRand = 0;
		turnCheck = false;
		
		// A boss is planned on the starting corridor only when the first turn is 4 or 5 calls
		// away. With 4, bossesZ is 480 − 10 − (0 to 160), giving 310 to 470, so the boss sits
		// before the turn.
		if(turnRandInt > 3){
			bossesZ = (turnRandInt*120) - 10 - Random.Range(0f, 160f);
			bossesCheckStart = true;
		}
	}

	public void Start(){
		// Removes the object named menuMusic when this scene starts.
		Destroy(GameObject.Find("menuMusic"));
	}

	//update
	public void Update () {
		// Bosses are hidden every frame, not only when a segment spawns.
		bossesOff();
		
		// z axis
		if(turnAxis == 1) {
			// z axis positive
			if(turnRandTotal > -0.001f && turnRandTotal < 0.001f) { //turnRandTotal == 0
				// On the z axis, the sign comes from the heading: 0 degrees travels +z.
				turnDirection = 1;
				// The checkpoint trails hallwayZ by 70, so the next segment is laid while this
				// object is still 70 units short of it.
				if(transform.position.z > checkpointZ) {
					for (int x = 0; x < hallwayOriginalPool.Length; x++) {
						// Hides segments more than 359 behind hallwayZ. With hallwayZ 650,
						// segments below z 291 go, keeping three behind. This runs before main so
						// the freed segments can be reused at once.
						if(hallwayOriginalPool[x].transform.position.z + 359 < hallwayZ) {
							hallwayOriginalPool[x].SetActive(false);
						}
					}
					// main runs before the advance below. If main turns the corridor, turnAxis has
					// already flipped, so these z updates no longer matter and the next frame
					// takes the x branch.
					main();
					hallwayZ += 120;
					checkpointZ += 120;
				}
				
			// z axis negative
			} else if(turnRandTotal > 179.999f && turnRandTotal < 180.001f) { //turnRandTotal == 180
				// At 180 degrees travel is −z, so every comparison and step is mirrored.
				turnDirection = -1;
				if(transform.position.z < checkpointZ) {
					for (int x = 0; x < hallwayOriginalPool.Length; x++) {
						// Mirror of the retire rule: a segment goes once it is more than 359
						// beyond hallwayZ on the +z side.
						if(hallwayOriginalPool[x].transform.position.z - 359 > hallwayZ) {
							hallwayOriginalPool[x].SetActive(false);
						}
					}
					main();
					hallwayZ -= 120;
					checkpointZ -= 120;
				}
			}
			
		// x axis
		} else if(turnAxis == -1) {
			// x axis positive
			if(turnRandTotal > 89.999f && turnRandTotal < 90.001f) { //turnRandTotal == 90
				// At 90 degrees travel is +x. The x branch uses hallwayX and checkpointX, which
				// the turn itself set up.
				turnDirection = 1;
				if(transform.position.x > checkpointX) {
					for (int x = 0; x < hallwayOriginalPool.Length; x++) {
						if(hallwayOriginalPool[x].transform.position.x + 359 < hallwayX) {
							hallwayOriginalPool[x].SetActive(false);
						}
					}
					main();
					hallwayX += 120;
					checkpointX += 120;
				}
				
			// x axis negative
			} else if(turnRandTotal > 269.999f && turnRandTotal < 270.001f) { //turnRandTotal == 270
				// At 270 degrees travel is −x, so the comparisons and steps are mirrored.
				turnDirection = -1;
				if(transform.position.x < checkpointX) {
					for (int x = 0; x < hallwayOriginalPool.Length; x++) {
						if(hallwayOriginalPool[x].transform.position.x - 359 > hallwayX) {
							hallwayOriginalPool[x].SetActive(false);
						}
					}
					main();
					hallwayX -= 120;
					checkpointX -= 120;
				}
			}
		}
	}

	/// <summary>
	/// When allowRandomLockedChar is 1, it is reset to 0 and randomCharOver is set to 1 before
	/// anything else, so the random pick lasts for one load only. The character then comes from the
	/// randomLockedChar string, and an unmatched string creates nothing. Otherwise the first
	/// equipped virtual good in the order below picks the prefab, and if none is equipped no
	/// character is created.
	/// </summary>
	public void charSelect(){
		//Random.5 select that user can use
		if(PlayerPrefs.GetInt("allowRandomLockedChar") == 1){
			PlayerPrefs.SetInt("allowRandomLockedChar", 0);
			PlayerPrefs.SetInt("randomCharOver", 1);
			
			//lulu
			if(PlayerPrefs.GetString("randomLockedChar") == "lulu"){
				// The random branch only reaches the base entries 5, 10, 15, 20 and 26, never a
				// variant.
				Instantiate(characters[5]);
			//dash
			} else if(PlayerPrefs.GetString("randomLockedChar") == "dash"){
				Instantiate(characters[10]);
			//vs
			} else if(PlayerPrefs.GetString("randomLockedChar") == "vs"){
				Instantiate(characters[15]);
			//igor
			} else if(PlayerPrefs.GetString("randomLockedChar") == "igor"){
				Instantiate(characters[20]);
			//bolts
			} else if(PlayerPrefs.GetString("randomLockedChar") == "bolts"){
				Instantiate(characters[26]);
			}

		//default users preference
		} else if(StoreInventory.IsVirtualGoodEquipped("alfred")){
			Instantiate(characters[0]);
		} else if(StoreInventory.IsVirtualGoodEquipped("alfredVillager")){
			Instantiate(characters[1]);
		} else if(StoreInventory.IsVirtualGoodEquipped("alfredFisherman")){
			Instantiate(characters[2]);
		} else if(StoreInventory.IsVirtualGoodEquipped("alfredGolfer")){
			Instantiate(characters[3]);
		} else if(StoreInventory.IsVirtualGoodEquipped("alfredHawaiian")){
			Instantiate(characters[4]);
		} else if(StoreInventory.IsVirtualGoodEquipped("lulu")){
			Instantiate(characters[5]);
		} else if(StoreInventory.IsVirtualGoodEquipped("luluGreen")){
			Instantiate(characters[6]);
		} else if(StoreInventory.IsVirtualGoodEquipped("luluBlue")){
			Instantiate(characters[7]);
		} else if(StoreInventory.IsVirtualGoodEquipped("luluOrange")){
			Instantiate(characters[8]);
		} else if(StoreInventory.IsVirtualGoodEquipped("luluPink")){
			Instantiate(characters[9]);
		} else if(StoreInventory.IsVirtualGoodEquipped("dash")){
			Instantiate(characters[10]);
		} else if(StoreInventory.IsVirtualGoodEquipped("dashBlack")){
			Instantiate(characters[11]);
		} else if(StoreInventory.IsVirtualGoodEquipped("dashBlue")){
			Instantiate(characters[12]);
		} else if(StoreInventory.IsVirtualGoodEquipped("dashRed")){
			Instantiate(characters[13]);
		} else if(StoreInventory.IsVirtualGoodEquipped("dashGreen")){
			Instantiate(characters[14]);
		} else if(StoreInventory.IsVirtualGoodEquipped("vs")){
			Instantiate(characters[15]);
		} else if(StoreInventory.IsVirtualGoodEquipped("vsBlue")){
			Instantiate(characters[16]);
		} else if(StoreInventory.IsVirtualGoodEquipped("vsGreen")){
			Instantiate(characters[17]);
		} else if(StoreInventory.IsVirtualGoodEquipped("vsPink")){
			Instantiate(characters[18]);
		} else if(StoreInventory.IsVirtualGoodEquipped("vsYellow")){
			Instantiate(characters[19]);
		} else if(StoreInventory.IsVirtualGoodEquipped("igor")){
			Instantiate(characters[20]);
		} else if(StoreInventory.IsVirtualGoodEquipped("igorProm")){
			Instantiate(characters[21]);
		} else if(StoreInventory.IsVirtualGoodEquipped("igorSailor")){
			Instantiate(characters[22]);
		} else if(StoreInventory.IsVirtualGoodEquipped("igorBaseball")){
			Instantiate(characters[23]);
		} else if(StoreInventory.IsVirtualGoodEquipped("igorClownBlue")){
			Instantiate(characters[24]);
		} else if(StoreInventory.IsVirtualGoodEquipped("igorClownBrown")){
			Instantiate(characters[25]);
		} else if(StoreInventory.IsVirtualGoodEquipped("bolts")){
			Instantiate(characters[26]);
		} else if(StoreInventory.IsVirtualGoodEquipped("boltsBlue")){
			Instantiate(characters[27]);
		} else if(StoreInventory.IsVirtualGoodEquipped("boltsRed")){
			Instantiate(characters[28]);
		} else if(StoreInventory.IsVirtualGoodEquipped("boltsMohawk")){
			Instantiate(characters[29]);
		} else if(StoreInventory.IsVirtualGoodEquipped("boltsNinja")){
			Instantiate(characters[30]);
		}
	}

	public void calcFurniture(){
		// Random.Range with floats includes both ends, so each gap lies in [randRangeStart,
		// randRangeEnd]. randRange_05 is drawn but not read by the placement below.
		randRange_01 = Random.Range(randRangeStart, randRangeEnd);
		randRange_02 = Random.Range(randRangeStart, randRangeEnd);
		randRange_03 = Random.Range(randRangeStart, randRangeEnd);
		randRange_04 = Random.Range(randRangeStart, randRangeEnd);
		randRange_05 = Random.Range(randRangeStart, randRangeEnd);
	}

	public void spawnObstacleSetsStart(){
		// Sets 170 as the placement limit for the two opening batches. With 30-unit gaps, the
		// first batch fills z 45, 75, 105 and 135, because 135 < 224. The second places 165, 195
		// and 225 but not 255, so the cursor ends at 225. Awake then moves hallwayZ to 290.
		hallwayZ = 170;
		spawnObstacleSets();
		spawnObstacleSets();
	}

	/// <summary>
	/// Lays one batch of up to four obstacle sets past the cursor on the current heading, skipping
	/// slots inside a boss zone or just short of the landing spot. Each of the four slots must find
	/// a nonempty available list. It hangs canisters on the first and third sets and, on every
	/// third second-slot placement, a drink, then places the box and moves the cursor.
	/// </summary>
	public void spawnObstacleSets(){
		// Gaps are drawn, and drinks and obstacles recycled, before any pick, so sets the camera
		// has passed can be reused in this same batch.
		calcFurniture();
		checkDrinks();
		checkObstacleSets();
		
		// On the x headings, an active power-up puts the landing spot 300 units past it along the
		// heading. In every other case the X coordinate is pushed far away. On a z heading with an
		// active power-up, landingSpotZ keeps its previous value.
		if(canistersPowerUp_01_hold.activeSelf){
			// x axis
			if(turnRandTotal > 89.999f && turnRandTotal < 90.001f) { //turnRandTotal == 90
				landingSpotX = canistersPowerUp_01_hold.transform.position.x + 300;
				
			// -x axis
			} else if(turnRandTotal > 269.999f && turnRandTotal < 270.001f) { //turnRandTotal == 270
				landingSpotX = canistersPowerUp_01_hold.transform.position.x - 300;
			} else {
				// The long literal converts to float. It sits far beyond any slot, so the landing
				// test cannot match.
				landingSpotX = 999999999999999999L;
			}
		} else {
			landingSpotZ = 999999999999999999L;
			landingSpotX = 999999999999999999L;
		}
		
		// z axis positive
		if(turnRandTotal > -0.001f && turnRandTotal < 0.001f) { //turnRandTotal == 0
			// Skips a slot whose position falls from 65 before to 15 after the boss. With bossesZ
			// 400, positions 335 to 415 get no set.
			if(!(bossesZ - 65 <= furnitureZ + randRange_01 && bossesZ + 15 >= furnitureZ + randRange_01)) {
				// Skips a slot when the landing spot lies from 20 units before the slot up to the
				// slot itself.
				if(!(furnitureZ + randRange_01 - 20 <= landingSpotZ && landingSpotZ <= furnitureZ + randRange_01)){
					// The draw covers index 0 through Count/2. With 10 free sets that is 0 to 5,
					// the front of the list where the longest-unused sets wait.
					obstacleSetsRandInt = Random.Range(0, (obstacleSetsAvailable.Count/2) + 1);
					obstacleSetRand_01 = obstacleSetsAvailable[obstacleSetsRandInt];
					setPositionZ(obstacleSetRand_01, furnitureZ + randRange_01);
					setPositionX(obstacleSetRand_01, hallwayXfixed);
					setEulerY(obstacleSetRand_01, turnRandTotal);
					obstacleSetRand_01.SetActive(true);
					// Removing after reading keeps the index valid and stops the same instance
					// being picked twice in this batch.
					obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
					
					// Canisters for the first set are placed while the cursor is unchanged.
					// canisterSpawn_01 recomputes the slot from furnitureZ + randRange_01.
					canisterSpawn_01();
				}
			}
			if(!(bossesZ - 65 <= furnitureZ + randRange_01 + randRange_02 && bossesZ + 15 >= furnitureZ + randRange_01 + randRange_02)) {
				if(!(furnitureZ + randRange_01 + randRange_02 - 20 <= landingSpotZ && landingSpotZ <= furnitureZ + randRange_01 + randRange_02)){
					// The second and fourth slots draw from the whole list.
					obstacleSetsRandInt = Random.Range(0, obstacleSetsAvailable.Count);
					obstacleSetRand_02 = obstacleSetsAvailable[obstacleSetsRandInt];
					setPositionZ(obstacleSetRand_02, furnitureZ + randRange_01 + randRange_02);
					setPositionX(obstacleSetRand_02, hallwayXfixed);
					setEulerY(obstacleSetRand_02, turnRandTotal);
					obstacleSetRand_02.SetActive(true);
					obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
					// Counts only when a second-slot set was actually placed. spawnDrinks reads
					// that set's tag, so it must run right after the placement.
					drinksCount++;
					if(drinksCount == 3){
						spawnDrinks();
						drinksCount = 0;
					}
				}
			}
			// turnCounter + 1 == turnRandInt means the next main call turns. On that last straight
			// batch, the third and fourth slots are allowed only while slot three stays within 54
			// of hallwayZ, which keeps sets off the corner.
			if(furnitureZ + randRange_01 + randRange_02 + randRange_03 < (hallwayZ + 54) || turnCounter + 1 != turnRandInt) {
				if(!(bossesZ - 65 <= furnitureZ + randRange_01 + randRange_02 + randRange_03 && bossesZ + 15 >= furnitureZ + randRange_01 + randRange_02 + randRange_03)) {
					if(!(furnitureZ + randRange_01 + randRange_02 + randRange_03 - 20 <= landingSpotZ && landingSpotZ <= furnitureZ + randRange_01 + randRange_02 + randRange_03)){
						// The third slot draws from index Count/2 up to Count − 1, the back half
						// where recently recycled sets sit.
						obstacleSetsRandInt = Random.Range(obstacleSetsAvailable.Count/2, obstacleSetsAvailable.Count);
						obstacleSetRand_03 = obstacleSetsAvailable[obstacleSetsRandInt];
						setPositionZ(obstacleSetRand_03, furnitureZ + randRange_01 + randRange_02 + randRange_03);
						setPositionX(obstacleSetRand_03, hallwayXfixed);
						setEulerY(obstacleSetRand_03, turnRandTotal);
						obstacleSetRand_03.SetActive(true);
						obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
						
						// Canisters on the third set appear only when the next slot position is
						// within 51 of hallwayZ. In the opening trace, 255 is not under 221, so
						// none appear there.
						if(furnitureZ + randRange_01 + randRange_02 + randRange_03 + randRange_04 < (hallwayZ + 51)) {
							canisterSpawn_03();
						}
					}
				}
				// The fourth slot is used only inside the segment limit. If it fails, the cursor
				// moves by three gaps instead of four.
				if(furnitureZ + randRange_01 + randRange_02 + randRange_03 + randRange_04 < (hallwayZ + 54)) {
					if(!(bossesZ - 65 <= furnitureZ + randRange_01 + randRange_02 + randRange_03 + randRange_04 && bossesZ + 15 >= furnitureZ + randRange_01 + randRange_02 + randRange_03 + randRange_04)) {
						if(!(furnitureZ + randRange_01 + randRange_02 + randRange_03 + randRange_04 - 20 <= landingSpotZ && landingSpotZ <= furnitureZ + randRange_01 + randRange_02 + randRange_03 + randRange_04)){
							obstacleSetsRandInt = Random.Range(0, obstacleSetsAvailable.Count);
							obstacleSetRand_04 = obstacleSetsAvailable[obstacleSetsRandInt];
							setPositionZ(obstacleSetRand_04, furnitureZ + randRange_01 + randRange_02 + randRange_03 + randRange_04);
							setPositionX(obstacleSetRand_04, hallwayXfixed);
							setEulerY(obstacleSetRand_04, turnRandTotal);
							obstacleSetRand_04.SetActive(true);
							obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
						}
					}
				
					// spawnBox runs before the cursor moves, because it reads furniture plus the
					// gaps as this batch's slot positions.
					spawnBox();
					furnitureZ += randRange_01 + randRange_02 + randRange_03 + randRange_04;
					
				} else {
					spawnBox();
					furnitureZ += randRange_01 + randRange_02 + randRange_03;
				}
			} else {
				spawnBox();
				// Reached only on the batch before a turn when slot three falls beyond hallwayZ +
				// 54. Only two gaps are consumed.
				furnitureZ += randRange_01 + randRange_02;
			}

		// x axis
		} else if(turnRandTotal > 89.999f && turnRandTotal < 90.001f) { //turnRandTotal == 90
			// Same three-tier layout as the +z case, using furnitureX, hallwayX, bossesX and
			// landingSpotX, with hallwayZfixed as the cross coordinate.
			if(!(bossesX - 65 <= furnitureX + randRange_01 && bossesX + 15 >= furnitureX + randRange_01)) {
				if(!(furnitureX + randRange_01 - 20 <= landingSpotX && landingSpotX <= furnitureX + randRange_01)){
					obstacleSetsRandInt = Random.Range(0, (obstacleSetsAvailable.Count/2) + 1);
					obstacleSetRand_01 = obstacleSetsAvailable[obstacleSetsRandInt];
					setPositionX(obstacleSetRand_01, furnitureX + randRange_01);
					setPositionZ(obstacleSetRand_01, hallwayZfixed);
					setEulerY(obstacleSetRand_01, turnRandTotal);
					obstacleSetRand_01.SetActive(true);
					obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
					
					canisterSpawn_01();
				}
			}
			if(!(bossesX - 65 <= furnitureX + randRange_01 + randRange_02 && bossesX + 15 >= furnitureX + randRange_01 + randRange_02)){
				if(!(furnitureX + randRange_01 + randRange_02 - 20 <= landingSpotX && landingSpotX <= furnitureX + randRange_01 + randRange_02)){
					obstacleSetsRandInt = Random.Range(0, obstacleSetsAvailable.Count);
					obstacleSetRand_02 = obstacleSetsAvailable[obstacleSetsRandInt];
					setPositionX(obstacleSetRand_02, furnitureX + randRange_01 + randRange_02);
					setPositionZ(obstacleSetRand_02, hallwayZfixed);
					setEulerY(obstacleSetRand_02, turnRandTotal);
					obstacleSetRand_02.SetActive(true);
					obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
					drinksCount++;
					if(drinksCount == 3){
						spawnDrinks();
						drinksCount = 0;
					}
				}
			}
			if(furnitureX + randRange_01 + randRange_02 + randRange_03 < (hallwayX + 54) || turnCounter + 1 != turnRandInt) {
				if(!(bossesX - 65 <= furnitureX + randRange_01 + randRange_02 + randRange_03 && bossesX + 15 >= furnitureX + randRange_01 + randRange_02 + randRange_03)){
					if(!(furnitureX + randRange_01 + randRange_02 + randRange_03 - 20 <= landingSpotX && landingSpotX <= furnitureX + randRange_01 + randRange_02 + randRange_03)){
						obstacleSetsRandInt = Random.Range(obstacleSetsAvailable.Count/2, obstacleSetsAvailable.Count);
						obstacleSetRand_03 = obstacleSetsAvailable[obstacleSetsRandInt];
						setPositionX(obstacleSetRand_03, furnitureX + randRange_01 + randRange_02 + randRange_03);
						setPositionZ(obstacleSetRand_03, hallwayZfixed);
						setEulerY(obstacleSetRand_03, turnRandTotal);
						obstacleSetRand_03.SetActive(true);
						obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
						
						if(furnitureX + randRange_01 + randRange_02 + randRange_03 + randRange_04 < (hallwayX + 51)) {
							canisterSpawn_03();
						}
					}
				}
				if(furnitureX + randRange_01 + randRange_02 + randRange_03 + randRange_04 < (hallwayX + 54)) {
					if(!(bossesX - 65 <= furnitureX + randRange_01 + randRange_02 + randRange_03 + randRange_04 && bossesX + 15 >= furnitureX + randRange_01 + randRange_02 + randRange_03 + randRange_04)) {
						if(!(furnitureX + randRange_01 + randRange_02 + randRange_03 + randRange_04 - 20 <= landingSpotX && landingSpotX <= furnitureX + randRange_01 + randRange_02 + randRange_03 + randRange_04)) {
							obstacleSetsRandInt = Random.Range(0, obstacleSetsAvailable.Count);
							obstacleSetRand_04 = obstacleSetsAvailable[obstacleSetsRandInt];
							setPositionX(obstacleSetRand_04, furnitureX + randRange_01 + randRange_02 + randRange_03 + randRange_04);
							setPositionZ(obstacleSetRand_04, hallwayZfixed);
							setEulerY(obstacleSetRand_04, turnRandTotal);
							obstacleSetRand_04.SetActive(true);
							obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
						}
					}
				
					spawnBox();
					furnitureX += randRange_01 + randRange_02 + randRange_03 + randRange_04;
					
				} else {
					spawnBox();
					furnitureX += randRange_01 + randRange_02 + randRange_03;
				}
			} else {
				spawnBox();
				furnitureX += randRange_01 + randRange_02;
			}
		
		// z axis negative
		} else if(turnRandTotal > 179.999f && turnRandTotal < 180.001f) { //turnRandTotal == 180
			// Mirror for −z: positions subtract the gaps, the boss zone runs from 15 before to 65
			// after bossesZ in the −z sense, and the landing test covers the slot up to 20 units
			// above it.
			if(!(bossesZ + 65 >= furnitureZ - randRange_01 && bossesZ - 15 <= furnitureZ - randRange_01)){
				if(!(furnitureZ - randRange_01 + 20 >= landingSpotZ && landingSpotZ >= furnitureZ - randRange_01)){
					obstacleSetsRandInt = Random.Range(0, (obstacleSetsAvailable.Count/2) + 1);
					obstacleSetRand_01 = obstacleSetsAvailable[obstacleSetsRandInt];
					setPositionZ(obstacleSetRand_01, furnitureZ - randRange_01);
					setPositionX(obstacleSetRand_01, hallwayXfixed);
					setEulerY(obstacleSetRand_01, turnRandTotal);
					obstacleSetRand_01.SetActive(true);
					obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
					
					canisterSpawn_01();
				}
			}
			if(!(bossesZ + 65 >= furnitureZ - randRange_01 - randRange_02 && bossesZ - 15 <= furnitureZ - randRange_01 - randRange_02)){
				if(!(furnitureZ - randRange_01 - randRange_02 + 20 >= landingSpotZ && landingSpotZ >= furnitureZ - randRange_01 - randRange_02)){
					obstacleSetsRandInt = Random.Range(0, obstacleSetsAvailable.Count);
					obstacleSetRand_02 = obstacleSetsAvailable[obstacleSetsRandInt];
					setPositionZ(obstacleSetRand_02, furnitureZ - randRange_01 - randRange_02);
					setPositionX(obstacleSetRand_02, hallwayXfixed);
					setEulerY(obstacleSetRand_02, turnRandTotal);
					obstacleSetRand_02.SetActive(true);
					obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
					drinksCount++;
					if(drinksCount == 3){
						spawnDrinks();
						drinksCount = 0;
					}
				}
			}
			// On −z the segment limit is hallwayZ − 54, so the tests flip to "greater than".
			if(furnitureZ - randRange_01 - randRange_02 - randRange_03 > (hallwayZ - 54) || turnCounter + 1 != turnRandInt) {
				if(!(bossesZ + 65 >= furnitureZ - randRange_01 - randRange_02 - randRange_03 && bossesZ - 15 <= furnitureZ - randRange_01 - randRange_02 - randRange_03)) {
					if(!(furnitureZ - randRange_01 - randRange_02 - randRange_03 + 20 >= landingSpotZ && landingSpotZ >= furnitureZ - randRange_01 - randRange_02 - randRange_03)){
						obstacleSetsRandInt = Random.Range(obstacleSetsAvailable.Count/2, obstacleSetsAvailable.Count);
						obstacleSetRand_03 = obstacleSetsAvailable[obstacleSetsRandInt];
						setPositionZ(obstacleSetRand_03, furnitureZ - randRange_01 - randRange_02 - randRange_03);
						setPositionX(obstacleSetRand_03, hallwayXfixed);
						setEulerY(obstacleSetRand_03, turnRandTotal);
						obstacleSetRand_03.SetActive(true);
						obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
						
						if(furnitureZ - randRange_01 - randRange_02 - randRange_03 - randRange_04 > (hallwayZ - 51)) {
							canisterSpawn_03();
						}
					}
				}
				if(furnitureZ - randRange_01 - randRange_02 - randRange_03 - randRange_04 > (hallwayZ - 54)) {
					if(!(bossesZ + 65 >= furnitureZ - randRange_01 - randRange_02 - randRange_03 - randRange_04 && bossesZ - 15 <= furnitureZ - randRange_01 - randRange_02 - randRange_03 - randRange_04)) {
						if(!(furnitureZ - randRange_01 - randRange_02 - randRange_03 - randRange_04 + 20 >= landingSpotZ && landingSpotZ >= furnitureZ - randRange_01 - randRange_02 - randRange_03 - randRange_04)){
							obstacleSetsRandInt = Random.Range(0, obstacleSetsAvailable.Count);
							obstacleSetRand_04 = obstacleSetsAvailable[obstacleSetsRandInt];
							setPositionZ(obstacleSetRand_04, furnitureZ - randRange_01 - randRange_02 - randRange_03 - randRange_04);
							setPositionX(obstacleSetRand_04, hallwayXfixed);
							setEulerY(obstacleSetRand_04, turnRandTotal);
							obstacleSetRand_04.SetActive(true);
							obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
						}
					}
				
					spawnBox();
					furnitureZ -= randRange_01 + randRange_02 + randRange_03 + randRange_04;
					
				} else {
					spawnBox();
					furnitureZ -= randRange_01 + randRange_02 + randRange_03;
				}
			} else {
				spawnBox();
				furnitureZ -= randRange_01 + randRange_02;
			}

		// -x axis
		} else if(turnRandTotal > 269.999f && turnRandTotal < 270.001f) { //turnRandTotal == 270
			// Mirror of the −z logic along x, with hallwayZfixed as the cross coordinate.
			if(!(bossesX + 65 >= furnitureX - randRange_01 && bossesX - 15 <= furnitureX - randRange_01)){
				if(!(furnitureX - randRange_01 + 20 >= landingSpotX && landingSpotX >= furnitureX - randRange_01)){
					obstacleSetsRandInt = Random.Range(0, (obstacleSetsAvailable.Count/2) + 1);
					obstacleSetRand_01 = obstacleSetsAvailable[obstacleSetsRandInt];
					setPositionX(obstacleSetRand_01, furnitureX - randRange_01);
					setPositionZ(obstacleSetRand_01, hallwayZfixed);
					setEulerY(obstacleSetRand_01, turnRandTotal);
					obstacleSetRand_01.SetActive(true);
					obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
					
					canisterSpawn_01();
				}
			}
			if(!(bossesX + 65 >= furnitureX - randRange_01 - randRange_02 && bossesX - 15 <= furnitureX - randRange_01 - randRange_02)){
				if(!(furnitureX - randRange_01 - randRange_02 + 20 >= landingSpotX && landingSpotX >= furnitureX - randRange_01 - randRange_02)){
					obstacleSetsRandInt = Random.Range(0, obstacleSetsAvailable.Count);
					obstacleSetRand_02 = obstacleSetsAvailable[obstacleSetsRandInt];
					setPositionX(obstacleSetRand_02, furnitureX - randRange_01 - randRange_02);
					setPositionZ(obstacleSetRand_02, hallwayZfixed);
					setEulerY(obstacleSetRand_02, turnRandTotal);
					obstacleSetRand_02.SetActive(true);
					obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
					drinksCount++;
					if(drinksCount == 3){
						spawnDrinks();
						drinksCount = 0;
					}
				}
			}
			if(furnitureX - randRange_01 - randRange_02 - randRange_03 > (hallwayX - 54) || turnCounter + 1 != turnRandInt) {
				if(!(bossesX + 65 >= furnitureX - randRange_01 - randRange_02 - randRange_03 && bossesX - 15 <= furnitureX - randRange_01 - randRange_02 - randRange_03)) {
					if(!(furnitureX - randRange_01 - randRange_02 - randRange_03 + 20 >= landingSpotX && landingSpotX >= furnitureX - randRange_01 - randRange_02 - randRange_03)){
						obstacleSetsRandInt = Random.Range(obstacleSetsAvailable.Count/2, obstacleSetsAvailable.Count);
						obstacleSetRand_03 = obstacleSetsAvailable[obstacleSetsRandInt];
						setPositionX(obstacleSetRand_03, furnitureX - randRange_01 - randRange_02 - randRange_03);
						setPositionZ(obstacleSetRand_03, hallwayZfixed);
						setEulerY(obstacleSetRand_03, turnRandTotal);
						obstacleSetRand_03.SetActive(true);
						obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
						
						if(furnitureX - randRange_01 - randRange_02 - randRange_03 - randRange_04 > (hallwayX - 51)) {
							canisterSpawn_03();
						}
					}
				}
				if(furnitureX - randRange_01 - randRange_02 - randRange_03 - randRange_04 > (hallwayX - 54)) {
					if(!(bossesX + 65 >= furnitureX - randRange_01 - randRange_02 - randRange_03 - randRange_04 && bossesX - 15 <= furnitureX - randRange_01 - randRange_02 - randRange_03 - randRange_04)) {
						if(!(furnitureX - randRange_01 - randRange_02 - randRange_03 - randRange_04 + 20 >= landingSpotX && landingSpotX >= furnitureX - randRange_01 - randRange_02 - randRange_03 - randRange_04)){
							obstacleSetsRandInt = Random.Range(0, obstacleSetsAvailable.Count);
							obstacleSetRand_04 = obstacleSetsAvailable[obstacleSetsRandInt];
							setPositionX(obstacleSetRand_04, furnitureX - randRange_01 - randRange_02 - randRange_03 - randRange_04);
							setPositionZ(obstacleSetRand_04, hallwayZfixed);
							setEulerY(obstacleSetRand_04, turnRandTotal);
							obstacleSetRand_04.SetActive(true);
							obstacleSetsAvailable.RemoveAt(obstacleSetsRandInt);
						}
					}
				
					spawnBox();
					furnitureX -= randRange_01 + randRange_02 + randRange_03 + randRange_04;
					
				} else {
					spawnBox();
					furnitureX -= randRange_01 + randRange_02 + randRange_03;
				}
			} else {
				spawnBox();
				furnitureX -= randRange_01 + randRange_02;
			}
		}
	}

	/// <summary>
	/// Takes a free plain canister instance and a free arc instance, then places one of them at the
	/// first slot according to obstacleSetRand_01's tag. A set that is right-, left- or middle-open
	/// gets plain canisters in that lane, and any other tag gets the arc in the middle. Each _drink
	/// tag shares its lane with its plain tag.
	/// </summary>
	public void canisterSpawn_01(){
		spawnCanisters();
		spawnCanistersArc();

		// z axis positive
		if(turnRandTotal > -0.001f && turnRandTotal < 0.001f) { //turnRandTotal == 0
			// At heading 0, right is +x, so right-open puts canisters at +2 and left-open at −2.
			if(obstacleSetRand_01.tag == "rightOpen" || obstacleSetRand_01.tag == "rightOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed + 2);
				setPositionZ(canisters_hold, furnitureZ + randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_01.tag == "leftOpen" || obstacleSetRand_01.tag == "leftOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed - 2);
				setPositionZ(canisters_hold, furnitureZ + randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_01.tag == "midOpen" || obstacleSetRand_01.tag == "midOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed);
				setPositionZ(canisters_hold, furnitureZ + randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else {
				setPositionX(canistersArc_hold, hallwayXfixed);
				setPositionZ(canistersArc_hold, furnitureZ + randRange_01);
				setEulerY(canistersArc_hold, turnRandTotal);
				canistersArc_hold.SetActive(true);
			}
		
		// x axis
		} else if(turnRandTotal > 89.999f && turnRandTotal < 90.001f) { //turnRandTotal == 90
			// At 90 degrees the runner's right is −z, so right-open uses hallwayZfixed − 2.
			if(obstacleSetRand_01.tag == "rightOpen" || obstacleSetRand_01.tag == "rightOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed - 2);
				setPositionX(canisters_hold, furnitureX + randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_01.tag == "leftOpen" || obstacleSetRand_01.tag == "leftOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed + 2);
				setPositionX(canisters_hold, furnitureX + randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_01.tag == "midOpen" || obstacleSetRand_01.tag == "midOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed);
				setPositionX(canisters_hold, furnitureX + randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else {
				setPositionZ(canistersArc_hold, hallwayZfixed);
				setPositionX(canistersArc_hold, furnitureX + randRange_01);
				setEulerY(canistersArc_hold, turnRandTotal);
				canistersArc_hold.SetActive(true);
			}
		
		// z axis negative
		} else if(turnRandTotal > 179.999f && turnRandTotal < 180.001f) { //turnRandTotal == 180
			// At 180 degrees right is −x, so the x offsets swap.
			if(obstacleSetRand_01.tag == "rightOpen" || obstacleSetRand_01.tag == "rightOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed - 2);
				setPositionZ(canisters_hold, furnitureZ - randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_01.tag == "leftOpen" || obstacleSetRand_01.tag == "leftOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed + 2);
				setPositionZ(canisters_hold, furnitureZ - randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_01.tag == "midOpen" || obstacleSetRand_01.tag == "midOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed);
				setPositionZ(canisters_hold, furnitureZ - randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else {
				setPositionX(canistersArc_hold, hallwayXfixed);
				setPositionZ(canistersArc_hold, furnitureZ - randRange_01);
				setEulerY(canistersArc_hold, turnRandTotal);
				canistersArc_hold.SetActive(true);
			}

		// -x axis
		} else if(turnRandTotal > 269.999f && turnRandTotal < 270.001f) { //turnRandTotal == 270
			// At 270 degrees right is +z.
			if(obstacleSetRand_01.tag == "rightOpen" || obstacleSetRand_01.tag == "rightOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed + 2);
				setPositionX(canisters_hold, furnitureX - randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_01.tag == "leftOpen" || obstacleSetRand_01.tag == "leftOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed - 2);
				setPositionX(canisters_hold, furnitureX - randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_01.tag == "midOpen" || obstacleSetRand_01.tag == "midOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed);
				setPositionX(canisters_hold, furnitureX - randRange_01);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else {
				setPositionZ(canistersArc_hold, hallwayZfixed);
				setPositionX(canistersArc_hold, furnitureX - randRange_01);
				setEulerY(canistersArc_hold, turnRandTotal);
				canistersArc_hold.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Same as canisterSpawn_01, but for the third set, at the cursor plus three gaps. It depends
	/// on being called before spawnObstacleSets moves the cursor.
	/// </summary>
	public void canisterSpawn_03(){
		spawnCanisters();
		spawnCanistersArc();
		
		// z axis positive
		if(turnRandTotal > -0.001f && turnRandTotal < 0.001f) { //turnRandTotal == 0
			if(obstacleSetRand_03.tag == "rightOpen" || obstacleSetRand_03.tag == "rightOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed + 2);
				setPositionZ(canisters_hold, furnitureZ + randRange_01 + randRange_02 + randRange_03);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_03.tag == "leftOpen" || obstacleSetRand_03.tag == "leftOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed - 2);
				setPositionZ(canisters_hold, furnitureZ + randRange_01 + randRange_02 + randRange_03);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_03.tag == "midOpen" || obstacleSetRand_03.tag == "midOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed);
				setPositionZ(canisters_hold, furnitureZ + randRange_01 + randRange_02 + randRange_03);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else {
				setPositionX(canistersArc_hold, hallwayXfixed);
				setPositionZ(canistersArc_hold, furnitureZ + randRange_01 + randRange_02 + randRange_03);
				setEulerY(canistersArc_hold, turnRandTotal);
				canistersArc_hold.SetActive(true);
			}
		
		// x axis
		} else if(turnRandTotal > 89.999f && turnRandTotal < 90.001f) { //turnRandTotal == 90
			if(obstacleSetRand_03.tag == "rightOpen" || obstacleSetRand_03.tag == "rightOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed - 2);
				setPositionX(canisters_hold, furnitureX + randRange_01 + randRange_02 + randRange_03);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_03.tag == "leftOpen" || obstacleSetRand_03.tag == "leftOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed + 2);
				setPositionX(canisters_hold, furnitureX + randRange_01 + randRange_02 + randRange_03);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_03.tag == "midOpen" || obstacleSetRand_03.tag == "midOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed);
				setPositionX(canisters_hold, furnitureX + randRange_01 + randRange_02 + randRange_03);
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else {
				setPositionZ(canistersArc_hold, hallwayZfixed);
				setPositionX(canistersArc_hold, furnitureX + randRange_01 + randRange_02 + randRange_03);
				setEulerY(canistersArc_hold, turnRandTotal);
				canistersArc_hold.SetActive(true);
			}
		
		// z axis negative
		} else if(turnRandTotal > 179.999f && turnRandTotal < 180.001f) { //turnRandTotal == 180
			if(obstacleSetRand_03.tag == "rightOpen" || obstacleSetRand_03.tag == "rightOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed - 2);
				// On −z the slot is the cursor minus the three gaps, matching where the third set
				// was placed.
				setPositionZ(canisters_hold, furnitureZ - (randRange_01 + randRange_02 + randRange_03));
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_03.tag == "leftOpen" || obstacleSetRand_03.tag == "leftOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed + 2);
				setPositionZ(canisters_hold, furnitureZ - (randRange_01 + randRange_02 + randRange_03));
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_03.tag == "midOpen" || obstacleSetRand_03.tag == "midOpen_drink"){
				setPositionX(canisters_hold, hallwayXfixed);
				setPositionZ(canisters_hold, furnitureZ - (randRange_01 + randRange_02 + randRange_03));
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else {
				setPositionX(canistersArc_hold, hallwayXfixed);
				setPositionZ(canistersArc_hold, furnitureZ - (randRange_01 + randRange_02 + randRange_03));
				setEulerY(canistersArc_hold, turnRandTotal);
				canistersArc_hold.SetActive(true);
			}

		// -x axis
		} else if(turnRandTotal > 269.999f && turnRandTotal < 270.001f) { //turnRandTotal == 270
			if(obstacleSetRand_03.tag == "rightOpen" || obstacleSetRand_03.tag == "rightOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed + 2);
				setPositionX(canisters_hold, furnitureX - (randRange_01 + randRange_02 + randRange_03));
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_03.tag == "leftOpen" || obstacleSetRand_03.tag == "leftOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed - 2);
				setPositionX(canisters_hold, furnitureX - (randRange_01 + randRange_02 + randRange_03));
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else if(obstacleSetRand_03.tag == "midOpen" || obstacleSetRand_03.tag == "midOpen_drink"){
				setPositionZ(canisters_hold, hallwayZfixed);
				setPositionX(canisters_hold, furnitureX - (randRange_01 + randRange_02 + randRange_03));
				setEulerY(canisters_hold, turnRandTotal);
				canisters_hold.SetActive(true);
			} else {
				setPositionZ(canistersArc_hold, hallwayZfixed);
				setPositionX(canistersArc_hold, furnitureX - (randRange_01 + randRange_02 + randRange_03));
				setEulerY(canistersArc_hold, turnRandTotal);
				canistersArc_hold.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Two blocks at start cover 16 to 226 on z, ahead of the first two segments.
	/// </summary>
	public void spawnPaintingsStart(){
		spawnPaintings();
		spawnPaintings();
	}

	/// <summary>
	/// Places one block of four paintings along the current axis: a four-set, a left set, a second
	/// four-set and a right set. The four-set list must hold at least two free entries per call,
	/// and the left and right lists one each.
	/// </summary>
	public void spawnPaintings(){
		checkPaintingsFour();
		checkPaintingsLeft();
		checkPaintingsRight();

		// All three picks are made before placement, so the right set is chosen from the list as
		// it stood after recycling.
		paintingSets_fourRandInt = Random.Range(0, paintingSets_fourAvailable.Count);
		paintingSets_four_hold = paintingSets_fourAvailable[paintingSets_fourRandInt];
		paintingSets_leftRandInt = Random.Range(0, paintingSets_leftAvailable.Count);
		paintingSets_left_hold = paintingSets_leftAvailable[paintingSets_leftRandInt];
		paintingSets_rightRandInt = Random.Range(0, paintingSets_rightAvailable.Count);
		paintingSets_right_hold = paintingSets_rightAvailable[paintingSets_rightRandInt];
		
		//z axis
		if(turnAxis == 1) {
			// Offsets 36, 66, 96 and 126 from paintingsZ, times turnDirection. From −20 on +z this
			// gives 16, 46, 76 and 106.
			setPositionZ(paintingSets_four_hold, paintingsZ + (36 * turnDirection));
			setPositionX(paintingSets_four_hold, hallwayXfixed);
			setEulerY(paintingSets_four_hold, turnRandTotal);
			paintingSets_four_hold.SetActive(true);
			paintingSets_fourAvailable.RemoveAt(paintingSets_fourRandInt);

			setPositionZ(paintingSets_left_hold, paintingsZ + (66 * turnDirection));
			setPositionX(paintingSets_left_hold, hallwayXfixed);
			setEulerY(paintingSets_left_hold, turnRandTotal);
			paintingSets_left_hold.SetActive(true);
			paintingSets_leftAvailable.RemoveAt(paintingSets_leftRandInt);

			// The first four-set was already removed from the list, so the second pick is a
			// different instance.
			checkPaintingsFour();
			paintingSets_fourRandInt = Random.Range(0, paintingSets_fourAvailable.Count);
			paintingSets_four_hold = paintingSets_fourAvailable[paintingSets_fourRandInt];
			setPositionZ(paintingSets_four_hold, paintingsZ + (96 * turnDirection));
			setPositionX(paintingSets_four_hold, hallwayXfixed);
			setEulerY(paintingSets_four_hold, turnRandTotal);
			paintingSets_four_hold.SetActive(true);
			paintingSets_fourAvailable.RemoveAt(paintingSets_fourRandInt);

			setPositionZ(paintingSets_right_hold, paintingsZ + (126 * turnDirection));
			setPositionX(paintingSets_right_hold, hallwayXfixed);
			setEulerY(paintingSets_right_hold, turnRandTotal);
			paintingSets_right_hold.SetActive(true);
			paintingSets_rightAvailable.RemoveAt(paintingSets_rightRandInt);

			// Moves the base 120 along the heading, one segment's length, so the next block
			// follows on.
			paintingsZ += (120 * turnDirection);
			
		//x axis
		} else if (turnAxis == -1) {
			// On x the base is paintingsX, which the turn set to the old corridor's x.
			setPositionX(paintingSets_four_hold, paintingsX + (36 * turnDirection));
			setPositionZ(paintingSets_four_hold, hallwayZfixed);
			setEulerY(paintingSets_four_hold, turnRandTotal);
			paintingSets_four_hold.SetActive(true);
			paintingSets_fourAvailable.RemoveAt(paintingSets_fourRandInt);

			setPositionX(paintingSets_left_hold, paintingsX + (66 * turnDirection));
			setPositionZ(paintingSets_left_hold, hallwayZfixed);
			setEulerY(paintingSets_left_hold, turnRandTotal);
			paintingSets_left_hold.SetActive(true);
			paintingSets_leftAvailable.RemoveAt(paintingSets_leftRandInt);

			checkPaintingsFour();
			paintingSets_fourRandInt = Random.Range(0, paintingSets_fourAvailable.Count);
			paintingSets_four_hold = paintingSets_fourAvailable[paintingSets_fourRandInt];
			setPositionX(paintingSets_four_hold, paintingsX + (96 * turnDirection));
			setPositionZ(paintingSets_four_hold, hallwayZfixed);
			setEulerY(paintingSets_four_hold, turnRandTotal);
			paintingSets_four_hold.SetActive(true);
			paintingSets_fourAvailable.RemoveAt(paintingSets_fourRandInt);

			setPositionX(paintingSets_right_hold, paintingsX + (126 * turnDirection));
			setPositionZ(paintingSets_right_hold, hallwayZfixed);
			setEulerY(paintingSets_right_hold, turnRandTotal);
			paintingSets_right_hold.SetActive(true);
			paintingSets_rightAvailable.RemoveAt(paintingSets_rightRandInt);

			paintingsX += (120 * turnDirection);
		}
	}

	/// <summary>
	/// First hides the box and power-up once the camera has passed them, then, on x headings only,
	/// places a new box when boxX comes within 60 of hallwayX. The box is nudged 10 units away from
	/// any obstacle slot of the current batch within 10 units of it.
	/// </summary>
	public void spawnBox(){
		// Reads the camera's yaw, not turnRandTotal. While the camera is between the four exact
		// headings, none of these branches hide anything.
		if(gameCam.transform.eulerAngles.y > 89.999f && gameCam.transform.eulerAngles.y < 90.001f){
			if(gameCam.transform.position.x > box_hold.transform.position.x){
				box_hold.SetActive(false);
			}
			// The power-up stays until the camera is 300 past it, the same distance the landing
			// spot sits beyond it.
			if(gameCam.transform.position.x > canistersPowerUp_01_hold.transform.position.x + 300){
				canistersPowerUp_01_hold.SetActive(false);
			}
		} else if(gameCam.transform.eulerAngles.y > 269.999f && gameCam.transform.eulerAngles.y < 270.001f){
			if(gameCam.transform.position.x < box_hold.transform.position.x){
				box_hold.SetActive(false);
			}
			if(gameCam.transform.position.x < canistersPowerUp_01_hold.transform.position.x - 300){
				canistersPowerUp_01_hold.SetActive(false);
			}
		} else if(gameCam.transform.eulerAngles.y > 179.999f && gameCam.transform.eulerAngles.y < 180.001f){
			// On z headings the power-up is hidden whenever a batch is laid.
			canistersPowerUp_01_hold.SetActive(false);
		} else if(gameCam.transform.eulerAngles.y > -0.001f && gameCam.transform.eulerAngles.y < 0.001f){
			canistersPowerUp_01_hold.SetActive(false);
		}

		// x axis
		if(turnRandTotal > 89.999f && turnRandTotal < 90.001f) { //turnRandTotal == 90
			// When the boss sits less than 30 past boxX + 300, the box is pulled back 50. With
			// boxX 100 and bossesX 410, 400 < 410 < 430 holds, so boxX becomes 50.
			if(boxX + 300 < bossesX && bossesX - 30 < boxX + 300)
				boxX -= 50;
			// Right after a turn onto +x from hallwayXfixed 0, hallwayX is 190 and boxX is 60 to
			// 100. That is below 250, so the box is placed in the same main call.
			if(boxX < hallwayX + 60) {
				// If any slot of this batch lies 0 to 10 ahead of boxX, the box goes 10 units
				// back. The next test handles a slot 0 to 10 behind by moving it 10 forward.
				if((0 < furnitureX + randRange_01 - boxX && furnitureX + randRange_01 - boxX < 10) || 
				(0 < furnitureX + randRange_01 + randRange_02 - boxX && furnitureX + randRange_01 + randRange_02 - boxX < 10) || 
				(0 < furnitureX + randRange_01 + randRange_02 + randRange_03 - boxX && furnitureX + randRange_01 + randRange_02 + randRange_03 - boxX < 10) || 
				(0 < furnitureX + randRange_01 + randRange_02 + randRange_03 + randRange_04 - boxX && furnitureX + randRange_01 + randRange_02 + randRange_03 + randRange_04 - boxX < 10)) {
					setPositionX(box_hold, boxX - 10);
					// The box takes a random side lane, while the power-up stays on the center
					// line.
					setPositionZ(box_hold, hallwayZfixed + laneX[Random.Range(0, laneX.Length)]);
					// 285 plus the heading keeps the box's angle relative to the corridor the same
					// on both x headings.
					setEulerY(box_hold, 285 + turnRandTotal);
					box_hold.SetActive(true);
					
					// The power-up is moved with the box but not activated here.
					setPositionX(canistersPowerUp_01_hold, boxX - 10);
					setPositionZ(canistersPowerUp_01_hold, hallwayZfixed);
					setEulerY(canistersPowerUp_01_hold, turnRandTotal);
				} else if((0 < boxX - (furnitureX + randRange_01) && boxX - (furnitureX + randRange_01) < 10) || 
				(0 < boxX - (furnitureX + randRange_01 + randRange_02) && boxX - (furnitureX + randRange_01 + randRange_02) < 10) || 
				(0 < boxX - (furnitureX + randRange_01 + randRange_02 + randRange_03) && boxX - (furnitureX + randRange_01 + randRange_02 + randRange_03) < 10) || 
				(0 < boxX - (furnitureX + randRange_01 + randRange_02 + randRange_03 + randRange_04) && boxX - (furnitureX + randRange_01 + randRange_02 + randRange_03 + randRange_04) < 10)) {
					setPositionX(box_hold, boxX + 10);
					setPositionZ(box_hold, hallwayZfixed + laneX[Random.Range(0, laneX.Length)]);
					setEulerY(box_hold, 285 + turnRandTotal);
					box_hold.SetActive(true);
					
					setPositionX(canistersPowerUp_01_hold, boxX + 10);
					setPositionZ(canistersPowerUp_01_hold, hallwayZfixed);
					setEulerY(canistersPowerUp_01_hold, turnRandTotal);
				} else {
					setPositionX(box_hold, boxX);
					setPositionZ(box_hold, hallwayZfixed + laneX[Random.Range(0, laneX.Length)]);
					setEulerY(box_hold, 285 + turnRandTotal);
					box_hold.SetActive(true);
					
					setPositionX(canistersPowerUp_01_hold, boxX);
					setPositionZ(canistersPowerUp_01_hold, hallwayZfixed);
					setEulerY(canistersPowerUp_01_hold, turnRandTotal);
				}
				// The next box comes at least 1000 further along, and only once hallwayX
				// approaches it.
				boxX += 1000;
			}
		
		// -x axis
		} else if(turnRandTotal > 269.999f && turnRandTotal < 270.001f) { //turnRandTotal == 270
			// Mirror for −x: the boss test looks 300 behind boxX, and the nudge pushes the box
			// +50.
			if(boxX - 300 > bossesX && bossesX + 30 > boxX - 300)
				boxX += 50;
			// On −x the box is placed once boxX exceeds hallwayX − 60.
			if(boxX > hallwayX - 60) {
				if((0 > furnitureX - randRange_01 - boxX && furnitureX - randRange_01 - boxX > -10) || 
				(0 > furnitureX - randRange_01 - randRange_02 - boxX && furnitureX - randRange_01 - randRange_02 - boxX > -10) || 
				(0 > furnitureX - randRange_01 - randRange_02 - randRange_03 - boxX && furnitureX - randRange_01 - randRange_02 - randRange_03 - boxX > -10) || 
				(0 > furnitureX - randRange_01 - randRange_02 - randRange_03 - randRange_04 - boxX && furnitureX - randRange_01 - randRange_02 - randRange_03 - randRange_04 - boxX > -10)) {
					setPositionX(box_hold, boxX + 10);
					setPositionZ(box_hold, hallwayZfixed + laneX[Random.Range(0, laneX.Length)]);
					setEulerY(box_hold, 285 + turnRandTotal);
					box_hold.SetActive(true);
					
					setPositionX(canistersPowerUp_01_hold, boxX + 10);
					setPositionZ(canistersPowerUp_01_hold, hallwayZfixed);
					setEulerY(canistersPowerUp_01_hold, turnRandTotal);
				} else if((0 > boxX - (furnitureX - randRange_01) && boxX - (furnitureX - randRange_01) > -10) || 
				(0 > boxX - (furnitureX - randRange_01 - randRange_02) && boxX - (furnitureX - randRange_01 - randRange_02) > -10) || 
				(0 > boxX - (furnitureX - randRange_01 - randRange_02 - randRange_03) && boxX - (furnitureX - randRange_01 - randRange_02 - randRange_03) > -10) || 
				(0 > boxX - (furnitureX - randRange_01 - randRange_02 - randRange_03 - randRange_04) && boxX - (furnitureX - randRange_01 - randRange_02 - randRange_03 - randRange_04) > -10)) {
					setPositionX(box_hold, boxX - 10);
					setPositionZ(box_hold, hallwayZfixed + laneX[Random.Range(0, laneX.Length)]);
					setEulerY(box_hold, 285 + turnRandTotal);
					box_hold.SetActive(true);
					
					setPositionX(canistersPowerUp_01_hold, boxX - 10);
					setPositionZ(canistersPowerUp_01_hold, hallwayZfixed);
					setEulerY(canistersPowerUp_01_hold, turnRandTotal);
				} else {
					setPositionX(box_hold, boxX);
					setPositionZ(box_hold, hallwayZfixed + laneX[Random.Range(0, laneX.Length)]);
					setEulerY(box_hold, 285 + turnRandTotal);
					box_hold.SetActive(true);
					
					setPositionX(canistersPowerUp_01_hold, boxX);
					setPositionZ(canistersPowerUp_01_hold, hallwayZfixed);
					setEulerY(canistersPowerUp_01_hold, turnRandTotal);
				}
				boxX -= 1000;
			}
		}
	}

	/// <summary>
	/// Takes a random free drink and places it according to the second-slot set's tag.
	/// drinksAvailable must not be empty, because the index is read before any check.
	/// </summary>
	public void spawnDrinks(){
		drinksRandInt = Random.Range(0, drinksAvailable.Count);
		drinks_hold = drinksAvailable[drinksRandInt];
		
		// z axis positive
		if(turnRandTotal > -0.001f && turnRandTotal < 0.001f) { //turnRandTotal == 0
			// A right-open set puts the drink in the opposite lane (−2 at heading 0), 17 units
			// short of the set, at the drink's current height, which checkDrinks restores.
			if(obstacleSetRand_02.tag == "rightOpen"){
				drinks_hold.transform.position = new Vector3(hallwayXfixed - 2, drinks_hold.transform.position.y, (float)(furnitureZ + randRange_01 + randRange_02 - 17));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "leftOpen"){
				drinks_hold.transform.position = new Vector3(hallwayXfixed + 2, drinks_hold.transform.position.y, (float)(furnitureZ + randRange_01 + randRange_02 - 17));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "rightOpen_drink"){
				// Sets ending in _drink hold the drink at the set's own position, raised to 2.3,
				// in the same lane as the plain tag.
				drinks_hold.transform.position = new Vector3(hallwayXfixed - 2, 2.3f, (float)(furnitureZ + randRange_01 + randRange_02));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "leftOpen_drink"){
				drinks_hold.transform.position = new Vector3(hallwayXfixed + 2, 2.3f, (float)(furnitureZ + randRange_01 + randRange_02));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "midOpen" || obstacleSetRand_02.tag == "noneOpen"){
				drinks_hold.transform.position = new Vector3(hallwayXfixed + laneX[Random.Range(0, laneX.Length)], drinks_hold.transform.position.y, (float)(furnitureZ + randRange_01 + randRange_02 - 14));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else {
				drinks_hold.transform.position = new Vector3(hallwayXfixed + laneX[Random.Range(0, laneX.Length)], 2.3f, (float)(furnitureZ + randRange_01 + randRange_02));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			}
		
		// x axis
		} else if(turnRandTotal > 89.999f && turnRandTotal < 90.001f) { //turnRandTotal == 90
			if(obstacleSetRand_02.tag == "rightOpen"){
				// On +x the forward coordinate is x, and right-open puts the drink at +2 in z, the
				// runner's left at this heading.
				drinks_hold.transform.position = new Vector3((float)(furnitureX + randRange_01 + randRange_02 - 17), drinks_hold.transform.position.y, hallwayZfixed + 2);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "leftOpen"){
				drinks_hold.transform.position = new Vector3((float)(furnitureX + randRange_01 + randRange_02 - 17), drinks_hold.transform.position.y, hallwayZfixed - 2);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "rightOpen_drink"){
				drinks_hold.transform.position = new Vector3((float)(furnitureX + randRange_01 + randRange_02), 2.3f, hallwayZfixed + 2);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "leftOpen_drink"){
				drinks_hold.transform.position = new Vector3((float)(furnitureX + randRange_01 + randRange_02), 2.3f, hallwayZfixed - 2);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "midOpen" || obstacleSetRand_02.tag == "noneOpen"){
				drinks_hold.transform.position = new Vector3((float)(furnitureX + randRange_01 + randRange_02 - 14), drinks_hold.transform.position.y, hallwayZfixed + laneX[Random.Range(0, laneX.Length)]);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else {
				drinks_hold.transform.position = new Vector3((float)(furnitureX + randRange_01 + randRange_02), 2.3f, hallwayZfixed + laneX[Random.Range(0, laneX.Length)]);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			}
		
		// z axis negative
		} else if(turnRandTotal > 179.999f && turnRandTotal < 180.001f) { //turnRandTotal == 180
			if(obstacleSetRand_02.tag == "rightOpen"){
				// On −z, "short of the set" means +17, and the lane offsets swap.
				drinks_hold.transform.position = new Vector3(hallwayXfixed + 2, drinks_hold.transform.position.y, (float)(furnitureZ - randRange_01 - randRange_02 + 17));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "leftOpen"){
				drinks_hold.transform.position = new Vector3(hallwayXfixed - 2, drinks_hold.transform.position.y, (float)(furnitureZ - randRange_01 - randRange_02 + 17));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "rightOpen_drink"){
				drinks_hold.transform.position = new Vector3(hallwayXfixed + 2, 2.3f, (float)(furnitureZ - randRange_01 - randRange_02));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "leftOpen_drink"){
				drinks_hold.transform.position = new Vector3(hallwayXfixed - 2, 2.3f, (float)(furnitureZ - randRange_01 - randRange_02));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "midOpen" || obstacleSetRand_02.tag == "noneOpen"){
				drinks_hold.transform.position = new Vector3(hallwayXfixed + laneX[Random.Range(0, laneX.Length)], drinks_hold.transform.position.y, (float)(furnitureZ - randRange_01 - randRange_02 + 14));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else {
				drinks_hold.transform.position = new Vector3(hallwayXfixed + laneX[Random.Range(0, laneX.Length)], 2.3f, (float)(furnitureZ - randRange_01 - randRange_02));
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			}

		// -x axis
		} else if(turnRandTotal > 269.999f && turnRandTotal < 270.001f) { //turnRandTotal == 270
			if(obstacleSetRand_02.tag == "rightOpen"){
				// On −x the drink goes 17 units toward +x, with the lane offsets mirrored again.
				drinks_hold.transform.position = new Vector3((float)(furnitureX - randRange_01 - randRange_02 + 17), drinks_hold.transform.position.y, hallwayZfixed - 2);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "leftOpen"){
				drinks_hold.transform.position = new Vector3((float)(furnitureX - randRange_01 - randRange_02 + 17), drinks_hold.transform.position.y, hallwayZfixed + 2);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "rightOpen_drink"){
				drinks_hold.transform.position = new Vector3((float)(furnitureX - randRange_01 - randRange_02), 2.3f, hallwayZfixed - 2);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "leftOpen_drink"){
				drinks_hold.transform.position = new Vector3((float)(furnitureX - randRange_01 - randRange_02), 2.3f, hallwayZfixed + 2);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else if(obstacleSetRand_02.tag == "midOpen" || obstacleSetRand_02.tag == "noneOpen"){
				drinks_hold.transform.position = new Vector3((float)(furnitureX - randRange_01 - randRange_02 + 14), drinks_hold.transform.position.y, hallwayZfixed + laneX[Random.Range(0, laneX.Length)]);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			} else {
				drinks_hold.transform.position = new Vector3((float)(furnitureX - randRange_01 - randRange_02), 2.3f, hallwayZfixed + laneX[Random.Range(0, laneX.Length)]);
				drinks_hold.SetActive(true);
				drinksAvailable.RemoveAt(drinksRandInt);
			}
		}
	}

	//stable
	public void instantiateObstacleSets(){
		// One inactive instance per prefab, keeping the prefab's x, y and rotation but starting at
		// z 0.
		for (int x = 0; x < obstacleSets.Length; x++) {
			obstacleSetsPool[x] = (GameObject)Instantiate(obstacleSets[x], new Vector3(obstacleSets[x].transform.position.x, obstacleSets[x].transform.position.y, 0), obstacleSets[x].transform.rotation);
			obstacleSetsPool[x].SetActive(false);
		}
		// Every instance starts as available, in prefab order.
		obstacleSetsAvailable = new List<GameObject>(obstacleSetsPool);
	}

	public void checkObstacleSets(){
		// Only active sets are checked, so a set is never appended to the list twice.
		for (int x = 0; x < obstacleSetsPool.Length; x++) {
			if(obstacleSetsPool[x].activeSelf){
				// z axis positive
				if(gameCam.transform.eulerAngles.y > -0.001f && gameCam.transform.eulerAngles.y < 0.001f) { //turnRandTotal == 0
					// A set is recycled once the camera is 10 units past it.
					if(gameCam.transform.position.z - 10 > obstacleSetsPool[x].transform.position.z){
						obstacleSetsPool[x].SetActive(false);
						obstacleSetsAvailable.Add(obstacleSetsPool[x]);
					}
				
				// x axis
				} else if(gameCam.transform.eulerAngles.y > 89.999f && gameCam.transform.eulerAngles.y < 90.001f) { //turnRandTotal == 90
					if(gameCam.transform.position.x - 10 > obstacleSetsPool[x].transform.position.x){
						obstacleSetsPool[x].SetActive(false);
						obstacleSetsAvailable.Add(obstacleSetsPool[x]);
					}
				
				// z axis negative
				} else if(gameCam.transform.eulerAngles.y > 179.999f && gameCam.transform.eulerAngles.y < 180.001f) { //turnRandTotal == 180
					if(gameCam.transform.position.z + 10 < obstacleSetsPool[x].transform.position.z){
						obstacleSetsPool[x].SetActive(false);
						obstacleSetsAvailable.Add(obstacleSetsPool[x]);
					}

				// -x axis
				} else if(gameCam.transform.eulerAngles.y > 269.999f && gameCam.transform.eulerAngles.y < 270.001f) { //turnRandTotal == 270
					if(gameCam.transform.position.x + 10 < obstacleSetsPool[x].transform.position.x){
						obstacleSetsPool[x].SetActive(false);
						obstacleSetsAvailable.Add(obstacleSetsPool[x]);
					}
				}
			}
		}
	}

	public void instantiateHallwayOriginal(){
		// Each segment is created at height 4 and starts hidden.
		for (int x = 0; x < hallwayOriginalPool.Length; x++) {	
			hallwayOriginalPool[x] = (GameObject)Instantiate(hallwayOriginal, new Vector3(0, 4, 0), Quaternion.identity);
			hallwayOriginalPool[x].SetActive(false);
		}
		
		// The first two segments sit at z 50 and 170, 120 apart. The third comes from main at
		// hallwayZ 290.
		int hallwayOriginalFirstZ = 50;
		setPositionZ(hallwayOriginalPool[0], hallwayOriginalFirstZ);
		int hallwayOriginalSecondZ = 170;
		setPositionZ(hallwayOriginalPool[1], hallwayOriginalSecondZ);
		hallwayOriginalPool[0].SetActive(true);
		hallwayOriginalPool[1].SetActive(true);
	}

	public void instantiateHallwayCorner(){
		// The corner keeps the prefab's height and rotation and stays hidden until the first turn.
		hallwayCorner_hold = (GameObject)Instantiate(hallwayCorner, new Vector3(0, hallwayCorner.transform.position.y, 0), hallwayCorner.transform.rotation);
		hallwayCorner_hold.SetActive(false);
	}

	/// <summary>
	/// Places the first inactive segment at the next position on the current axis. In the main call
	/// that sets turnCheck, it instead turns that segment and rebuilds all per-axis state. If every
	/// segment is active, nothing is placed and the turn work for this call is skipped.
	/// </summary>
	public void spawnHallwayOriginal(){
		for (int x = 0; x < hallwayOriginalPool.Length; x++) {
			if(!hallwayOriginalPool[x].activeSelf){
				// z axis
				if(turnAxis == 1) {
					// Straight case: the segment sits at hallwayZ on the current corridor's x,
					// facing the heading.
					setPositionZ(hallwayOriginalPool[x], hallwayZ);
					setPositionX(hallwayOriginalPool[x], hallwayXfixed);
					setEulerY(hallwayOriginalPool[x], turnRandTotal);
					hallwayOriginalPool[x].SetActive(true);
					// turnCheck is true only inside the main call that chose turnRand.
					if(turnCheck){
						// z axis positive
						if(turnRandTotal > -0.001f && turnRandTotal < 0.001f) { //turnRandTotal == 0
							// Turning from +z: with hallwayZ 890, hallwayXfixed 0 and turnRand 90,
							// the segment moves to z 840 and x 70. hallwayX becomes 190,
							// checkpointX 110 and hallwayZfixed 840.
							setPositionZ(hallwayOriginalPool[x], hallwayZ - 50);
							setPositionX(hallwayOriginalPool[x], hallwayXfixed + (70*(turnRand/90)));
							hallwayX = (int)(hallwayOriginalPool[x].transform.position.x + (120*(turnRand/90)));
							checkpointX = (int)(hallwayOriginalPool[x].transform.position.x + (40*(turnRand/90)));
							hallwayZfixed = (int)hallwayOriginalPool[x].transform.position.z;
							// The segment is rotated by the turn, so it now lies along x.
							setEulerY(hallwayOriginalPool[x], hallwayOriginalPool[x].transform.eulerAngles.y + turnRand);
							
							// The corner goes 60 back from hallwayZ on the old center line,
							// mirrored by the sign of the turn.
							setPositionZ(hallwayCorner_hold, hallwayZ - 60);
							setPositionX(hallwayCorner_hold, hallwayXfixed);
							setScaleX(hallwayCorner_hold, 1 * (turnRand/90));
							setScaleZ(hallwayCorner_hold, 1);
							setEulerY(hallwayCorner_hold, 0);
							// A +90 turn from heading 0 travels +x, and −90 travels −x.
							turnDirection = (int)(turnRand/90);
							
						// z axis negative
						} else if(turnRandTotal > 179.999f && turnRandTotal < 180.001f) { //turnRandTotal == 180
							// Turning from −z mirrors the offsets: the segment moves +50 in z and
							// −70 times the turn sign in x.
							setPositionZ(hallwayOriginalPool[x], hallwayZ + 50);
							setPositionX(hallwayOriginalPool[x], hallwayXfixed - (70*(turnRand/90)));
							hallwayX = (int)(hallwayOriginalPool[x].transform.position.x - (120*(turnRand/90)));
							checkpointX = (int)(hallwayOriginalPool[x].transform.position.x - (40*(turnRand/90)));
							hallwayZfixed = (int)hallwayOriginalPool[x].transform.position.z;
							setEulerY(hallwayOriginalPool[x], hallwayOriginalPool[x].transform.eulerAngles.y + turnRand);
							
							setPositionZ(hallwayCorner_hold, hallwayZ + 60);
							setPositionX(hallwayCorner_hold, hallwayXfixed);
							// Both scale signs flip, so the corner mirrors correctly when
							// approached from −z.
							setScaleX(hallwayCorner_hold, -1 * (turnRand/90));
							setScaleZ(hallwayCorner_hold, -1);
							setEulerY(hallwayCorner_hold, 0);
							// From 180 degrees, a +90 turn gives 270, travel −x, so the sign is
							// negated.
							turnDirection = (int)((-1 * turnRand)/90);
						}
						// Reading back eulerAngles maps −90 to 270, which keeps the heading within
						// the four values tested everywhere else.
						turnRandTotal = hallwayOriginalPool[x].transform.eulerAngles.y;
						// Switches Update and the spawners to the other axis. Update's pending
						// advance on the old axis becomes harmless.
						turnAxis *= -1;
						// Sets the player script's turnCheck flag at the moment the turn is built.
						alfredScript.turnCheck = true;
						hallwayCorner_hold.SetActive(true);
						
						// The right painting from the previous block is hidden and returned,
						// because spawnPaintings for the new axis runs next in main.
						paintingSets_right_hold.SetActive(false);
						paintingSets_rightAvailable.Add(paintingSets_right_hold);
						paintingsX = hallwayXfixed;
						// The obstacle cursor starts at the old center line plus up to 5 units
						// with speed, since Mathf.Lerp clamps speedFactor to 0 to 1.
						furnitureX = hallwayXfixed + (turnDirection * Mathf.Lerp(0f, 5f, alfredScript.speedFactor));
						// The first box on the new x corridor is 60 to 100 units along it.
						boxX = hallwayXfixed + (Random.Range(60f, 100f) * turnDirection);
						// turnRandInt already holds the new 4-to-7 count set by main, so only 5 to
						// 7 plan a boss. With 6, the boss goes 720 − 15 − (0 to 220), so 485 to
						// 705 along the new corridor.
						if(turnRandInt > 4){
							bossesX = hallwayXfixed + ((turnRandInt*120) - 15 - Random.Range(0f, 220f))*turnDirection;
						} else {
							bossesX = 9999999999L;
						}
						// The old axis's boss coordinate is cleared so that no stale boss or
						// exclusion zone remains.
						bossesZ = 9999999999L;
					}
					
				// x axis
				} else if (turnAxis == -1) {
					// Straight case on x: the segment sits at hallwayX on the corridor's z.
					setPositionX(hallwayOriginalPool[x], hallwayX);
					setPositionZ(hallwayOriginalPool[x], hallwayZfixed);
					setEulerY(hallwayOriginalPool[x], turnRandTotal);
					hallwayOriginalPool[x].SetActive(true);
					if(turnCheck){
						// x axis positive
						if(turnRandTotal > 89.999f && turnRandTotal < 90.001f) { //turnRandTotal == 90
							// Turning from +x: the segment moves 50 back in x and 70 in z against
							// the turn sign. hallwayZ and checkpointZ are placed 120 and 40 beyond
							// it on the new z axis.
							setPositionX(hallwayOriginalPool[x], hallwayX - 50);
							setPositionZ(hallwayOriginalPool[x], hallwayZfixed - (70*(turnRand/90)));
							hallwayZ = (int)(hallwayOriginalPool[x].transform.position.z - (120*(turnRand/90)));
							checkpointZ = (int)(hallwayOriginalPool[x].transform.position.z - (40*(turnRand/90)));
							hallwayXfixed = (int)hallwayOriginalPool[x].transform.position.x;
							setEulerY(hallwayOriginalPool[x], hallwayOriginalPool[x].transform.eulerAngles.y + turnRand);
							
							setPositionX(hallwayCorner_hold, hallwayX - 60);
							setPositionZ(hallwayCorner_hold, hallwayZfixed);
							setScaleX(hallwayCorner_hold, 1 * (turnRand/90));
							setScaleZ(hallwayCorner_hold, 1);
							setEulerY(hallwayCorner_hold, 90);
							// From 90 degrees, a +90 turn gives 180, travel −z, so the sign is
							// negated.
							turnDirection = (int)((-1 * turnRand)/90);
							
						// x axis negative
						} else if(turnRandTotal > 269.999f && turnRandTotal < 270.001f) { //turnRandTotal == 270
							setPositionX(hallwayOriginalPool[x], hallwayX + 50);
							// Turning from −x mirrors the z offsets, and the corner is yawed 270
							// instead of 90.
							setPositionZ(hallwayOriginalPool[x], hallwayZfixed + (70*(turnRand/90)));
							hallwayZ = (int)(hallwayOriginalPool[x].transform.position.z + (120*(turnRand/90)));
							checkpointZ = (int)(hallwayOriginalPool[x].transform.position.z + (40*(turnRand/90)));
							hallwayXfixed = (int)hallwayOriginalPool[x].transform.position.x;
							setEulerY(hallwayOriginalPool[x], hallwayOriginalPool[x].transform.eulerAngles.y + turnRand);
							
							setPositionX(hallwayCorner_hold, hallwayX + 60);
							setPositionZ(hallwayCorner_hold, hallwayZfixed);
							setScaleX(hallwayCorner_hold, 1 * (turnRand/90));
							setScaleZ(hallwayCorner_hold, 1);
							setEulerY(hallwayCorner_hold, 270);
							turnDirection = (int)(turnRand/90);
						}
						turnRandTotal = hallwayOriginalPool[x].transform.eulerAngles.y;
						turnAxis *= -1;
						alfredScript.turnCheck = true;
						hallwayCorner_hold.SetActive(true);
						
						paintingSets_right_hold.SetActive(false);
						paintingSets_rightAvailable.Add(paintingSets_right_hold);
						// The z-axis painting base restarts at the old x corridor's z.
						paintingsZ = hallwayZfixed;
						// Boxes are not reset here, because spawnBox only places boxes on x
						// headings.
						furnitureZ = hallwayZfixed + (turnDirection * Mathf.Lerp(0f, 5f, alfredScript.speedFactor));
						if(turnRandInt > 4){
							bossesZ = hallwayZfixed + ((turnRandInt*120) - 15 - Random.Range(0f, 220f))*turnDirection;
						} else {
							bossesZ = 9999999999L;
						}
						bossesX = 9999999999L;
					}
				}
				
				// The segment gets one more turnRand rotation only when its yaw does not already
				// match turnRandTotal.
				if(!Mathf.Approximately(hallwayOriginalPool[x].transform.eulerAngles.y, turnRandTotal)){
					setEulerY(hallwayOriginalPool[x], hallwayOriginalPool[x].transform.eulerAngles.y + turnRand);
				}
				// Only one segment is placed per call.
				break;
			}
		}
	}

	public void instantiateBox(){
		// The box starts hidden at the prefab's height. The power-up instance is left in whatever
		// active state its prefab has, and spawnObstacleSets reads that state.
		box_hold = (GameObject)Instantiate(box, new Vector3(0, box.transform.position.y, 0), box.transform.rotation);
		canistersPowerUp_01_hold = (GameObject)Instantiate(canistersPowerUp_01, new Vector3(0, 0, 0), Quaternion.identity);
		box_hold.SetActive(false);
	}

	/// <summary>
	/// Picks the pool index for the next boss. After three picks of the first instance's slots,
	/// index 1 is forced; after two picks of the second's, index 0 is forced. Otherwise the pick is
	/// random over six slots, four of which hold instance 0.
	/// </summary>
	public void bossesCountCheck(){
		if(nurseCount == 3){
			nurseCount = 0;
			bossesRandInt = 1;
		} else if(docCount == 2){
			docCount = 0;
			bossesRandInt = 0;
		} else {
			// The int overload excludes the upper bound, so the pick is 0 to 5.
			bossesRandInt = Random.Range(0, bossesPool.Length);
		}
		// Slots 0, 2, 3 and 5 all hold instance 0 after instantiateBosses, and 1 and 4 hold
		// instance 1, so the counters track the two instances.
		if(bossesRandInt == 0 || bossesRandInt == 2 || bossesRandInt == 3 || bossesRandInt == 5){
			nurseCount++;
		} else {
			docCount++;
		}
	}

	/// <summary>
	/// Instantiates every prefab in bosses, which must hold 2 to 6 entries, then overwrites slots
	/// 2, 3, 4 and 5 so that only two instances are reachable. Spawning a boss may move an instance
	/// that is still shown.
	/// </summary>
	public void instantiateBosses(){
		for (int x = 0; x < bosses.Length; x++) {
			bossesPool[x] = (GameObject)Instantiate(bosses[x], Vector3.zero, bosses[x].transform.rotation);
			bossesPool[x].SetActive(false);
		}
		bossesPool[2] = bossesPool[0];
		bossesPool[3] = bossesPool[0];
		bossesPool[4] = bossesPool[1];
		bossesPool[5] = bossesPool[0];
	}

	/// <summary>
	/// Hides the canister field if it has been passed. When a boss is allowed and its planned
	/// position is within 200 of the newest segment, it places the boss and a canister field in
	/// front of it.
	/// </summary>
	public void spawnBosses(){
		canistersFieldOff();
		// bossesCheckStart is set only in Awake, while the heading is still 0, so only the
		// 0-degree branch clears it.
		if((bossesCheck && turnRandInt > 4) || bossesCheckStart){
			if(gameCam.transform.eulerAngles.y > -0.001f && gameCam.transform.eulerAngles.y < 0.001f) { //turnRandTotal == 0
				// For the starting boss at z 310 to 470, the first main call has hallwayZ 290, and
				// 490 exceeds it, so the boss is placed at once.
				if(hallwayZ + 200 > bossesZ){
					bossesCountCheck();
					setPositionZ(bossesPool[bossesRandInt], bossesZ);
					setPositionX(bossesPool[bossesRandInt], hallwayXfixed);
					// Adding 180 to the heading turns the boss to face back along the corridor.
					setEulerY(bossesPool[bossesRandInt], 180 + turnRandTotal);
					bossesPool[bossesRandInt].SetActive(true);
					
					// The field sits 45 units before the boss, on the side travel comes from.
					setPositionZ(canistersFieldPool, bossesZ - 45);
					setPositionX(canistersFieldPool, hallwayXfixed);
					setEulerY(canistersFieldPool, turnRandTotal);
					canistersFieldPool.SetActive(true);
					
					bossesCheck = false;
					bossesCheckStart = false;
				}
			} else if(gameCam.transform.eulerAngles.y > 89.999f && gameCam.transform.eulerAngles.y < 90.001f) { //turnRandTotal == 90
				// The sentinel 9999999999 never passes this test, so no boss appears without a
				// real plan.
				if(hallwayX + 200 > bossesX){
					bossesCountCheck();
					setPositionX(bossesPool[bossesRandInt], bossesX);
					setPositionZ(bossesPool[bossesRandInt], hallwayZfixed);
					setEulerY(bossesPool[bossesRandInt], 180 + turnRandTotal);
					bossesPool[bossesRandInt].SetActive(true);
					
					setPositionX(canistersFieldPool, bossesX - 45);
					setPositionZ(canistersFieldPool, hallwayZfixed);
					setEulerY(canistersFieldPool, turnRandTotal);
					canistersFieldPool.SetActive(true);
					
					bossesCheck = false;
				}
			} else if(gameCam.transform.eulerAngles.y > 179.999f && gameCam.transform.eulerAngles.y < 180.001f) { //turnRandTotal == 180
				// On −z the test is mirrored: the boss must be within 200 below hallwayZ.
				if(hallwayZ - 200 < bossesZ){
					bossesCountCheck();
					setPositionZ(bossesPool[bossesRandInt], bossesZ);
					setPositionX(bossesPool[bossesRandInt], hallwayXfixed);
					setEulerY(bossesPool[bossesRandInt], 180 + turnRandTotal);
					bossesPool[bossesRandInt].SetActive(true);
					
					setPositionZ(canistersFieldPool, bossesZ + 45);
					setPositionX(canistersFieldPool, hallwayXfixed);
					setEulerY(canistersFieldPool, turnRandTotal);
					canistersFieldPool.SetActive(true);
					
					bossesCheck = false;
				}
			} else if(gameCam.transform.eulerAngles.y > 269.999f && gameCam.transform.eulerAngles.y < 270.001f) { //turnRandTotal == 270
				if(hallwayX - 200 < bossesX){
					bossesCountCheck();
					setPositionX(bossesPool[bossesRandInt], bossesX);
					setPositionZ(bossesPool[bossesRandInt], hallwayZfixed);
					setEulerY(bossesPool[bossesRandInt], 180 + turnRandTotal);
					bossesPool[bossesRandInt].SetActive(true);
					
					setPositionX(canistersFieldPool, bossesX + 45);
					setPositionZ(canistersFieldPool, hallwayZfixed);
					setEulerY(canistersFieldPool, turnRandTotal);
					canistersFieldPool.SetActive(true);
					
					bossesCheck = false;
				}
			}
		}
	}

	/// <summary>
	/// Hides each boss slot once the camera passes its position. Aliased slots simply test the same
	/// instance again.
	/// </summary>
	public void bossesOff(){
		for (int x = 0; x < bossesPool.Length; x++) {
			if(bossesPool[x].activeSelf){
				// z axis positive
				if(gameCam.transform.eulerAngles.y > -0.001f && gameCam.transform.eulerAngles.y < 0.001f) { //turnRandTotal == 0
					if(gameCam.transform.position.z > bossesPool[x].transform.position.z){
						bossesPool[x].SetActive(false);
					}
				
				// x axis
				} else if(gameCam.transform.eulerAngles.y > 89.999f && gameCam.transform.eulerAngles.y < 90.001f) { //turnRandTotal == 90
					if(gameCam.transform.position.x > bossesPool[x].transform.position.x){
						bossesPool[x].SetActive(false);
					}
				
				// z axis negative
				} else if(gameCam.transform.eulerAngles.y > 179.999f && gameCam.transform.eulerAngles.y < 180.001f) { //turnRandTotal == 180
					if(gameCam.transform.position.z < bossesPool[x].transform.position.z){
						bossesPool[x].SetActive(false);
					}

				// -x axis
				} else if(gameCam.transform.eulerAngles.y > 269.999f && gameCam.transform.eulerAngles.y < 270.001f) { //turnRandTotal == 270
					if(gameCam.transform.position.x < bossesPool[x].transform.position.x){
						bossesPool[x].SetActive(false);
					}
				}
			}
		}
	}

	public void instantiateCanistersField(){
		// One field instance, hidden until a boss is placed.
		canistersFieldPool = (GameObject)Instantiate(canistersField, new Vector3(0, canistersField.transform.position.y, 0), canistersField.transform.rotation);
		canistersFieldPool.SetActive(false);
	}

	public void instantiateCanisters(){
		// Seven plain canister groups, hidden at start. They can be reused because spawnCanisters
		// hides groups the camera has passed.
		for (int x = 0; x < canistersPool.Length; x++) {	
			canistersPool[x] = (GameObject)Instantiate(canisters, new Vector3(0, canisters.transform.position.y, 0), canisters.transform.rotation);
			canistersPool[x].SetActive(false);
		}
	}

	public void instantiateCanistersArc(){
		for (int x = 0; x < canistersArcPool.Length; x++) {	
			canistersArcPool[x] = (GameObject)Instantiate(canistersArc, new Vector3(0, canistersArc.transform.position.y, 0), canistersArc.transform.rotation);
			canistersArcPool[x].SetActive(false);
		}
	}

	/// <summary>
	/// Hides the field once the camera is 12 units past it.
	/// </summary>
	public void canistersFieldOff(){
		if(gameCam.transform.eulerAngles.y > -0.001f && gameCam.transform.eulerAngles.y < 0.001f) { //turnRandTotal == 0
			if(gameCam.transform.position.z - 12 > canistersFieldPool.transform.position.z){
				canistersFieldPool.SetActive(false);
			}
		
		// x axis
		} else if(gameCam.transform.eulerAngles.y > 89.999f && gameCam.transform.eulerAngles.y < 90.001f) { //turnRandTotal == 90
			if(gameCam.transform.position.x - 12 > canistersFieldPool.transform.position.x){
				canistersFieldPool.SetActive(false);
			}
		
		// z axis negative
		} else if(gameCam.transform.eulerAngles.y > 179.999f && gameCam.transform.eulerAngles.y < 180.001f) { //turnRandTotal == 180
			if(gameCam.transform.position.z + 12 < canistersFieldPool.transform.position.z){
				canistersFieldPool.SetActive(false);
			}

		// -x axis
		} else if(gameCam.transform.eulerAngles.y > 269.999f && gameCam.transform.eulerAngles.y < 270.001f) { //turnRandTotal == 270
			if(gameCam.transform.position.x + 12 < canistersFieldPool.transform.position.x){
				canistersFieldPool.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Hides canister groups 10 units behind the camera, then picks the first inactive one. If none
	/// is inactive, canisters_hold keeps its earlier pick, and that group is moved.
	/// </summary>
	public void spawnCanisters(){
		for (int x = 0; x < canistersPool.Length; x++) {
			if(gameCam.transform.eulerAngles.y > -0.001f && gameCam.transform.eulerAngles.y < 0.001f) { //turnRandTotal == 0
				if(gameCam.transform.position.z - 10 > canistersPool[x].transform.position.z){
					canistersPool[x].SetActive(false);
				}
			
			// x axis
			} else if(gameCam.transform.eulerAngles.y > 89.999f && gameCam.transform.eulerAngles.y < 90.001f) { //turnRandTotal == 90
				if(gameCam.transform.position.x - 10 > canistersPool[x].transform.position.x){
					canistersPool[x].SetActive(false);
				}
			
			// z axis negative
			} else if(gameCam.transform.eulerAngles.y > 179.999f && gameCam.transform.eulerAngles.y < 180.001f) { //turnRandTotal == 180
				if(gameCam.transform.position.z + 10 < canistersPool[x].transform.position.z){
					canistersPool[x].SetActive(false);
				}

			// -x axis
			} else if(gameCam.transform.eulerAngles.y > 269.999f && gameCam.transform.eulerAngles.y < 270.001f) { //turnRandTotal == 270
				if(gameCam.transform.position.x + 10 < canistersPool[x].transform.position.x){
					canistersPool[x].SetActive(false);
				}
			}
		}
		// The search runs after the hiding pass, so a group passed this frame can be chosen right
		// away.
		for (int y = 0; y < canistersPool.Length; y++) {
			if(!canistersPool[y].activeSelf){
				canisters_hold = canistersPool[y];
				break;
			}
		}
	}

	/// <summary>
	/// Same rule for the arc groups, with the result in canistersArc_hold.
	/// </summary>
	public void spawnCanistersArc(){
		for (int x = 0; x < canistersArcPool.Length; x++) {
			if(gameCam.transform.eulerAngles.y > -0.001f && gameCam.transform.eulerAngles.y < 0.001f) { //turnRandTotal == 0
				if(gameCam.transform.position.z - 10 > canistersArcPool[x].transform.position.z){
					canistersArcPool[x].SetActive(false);
				}
			
			// x axis
			} else if(gameCam.transform.eulerAngles.y > 89.999f && gameCam.transform.eulerAngles.y < 90.001f) { //turnRandTotal == 90
				if(gameCam.transform.position.x - 10 > canistersArcPool[x].transform.position.x){
					canistersArcPool[x].SetActive(false);
				}
			
			// z axis negative
			} else if(gameCam.transform.eulerAngles.y > 179.999f && gameCam.transform.eulerAngles.y < 180.001f) { //turnRandTotal == 180
				if(gameCam.transform.position.z + 10 < canistersArcPool[x].transform.position.z){
					canistersArcPool[x].SetActive(false);
				}

			// -x axis
			} else if(gameCam.transform.eulerAngles.y > 269.999f && gameCam.transform.eulerAngles.y < 270.001f) { //turnRandTotal == 270
				if(gameCam.transform.position.x + 10 < canistersArcPool[x].transform.position.x){
					canistersArcPool[x].SetActive(false);
				}
			}
		}
		for (int y = 0; y < canistersArcPool.Length; y++) {
			if(!canistersArcPool[y].activeSelf){
				canistersArc_hold = canistersArcPool[y];
				break;
			}
		}
	}

	public void instantiateDrinks(){
		for (int x = 0; x < drinks.Length; x++) {
			// Each drink keeps its prefab's height and rotation, starting at x 0 and z 0.
			drinksPool[x] = (GameObject)Instantiate(drinks[x], new Vector3(0, drinks[x].transform.position.y, 0), drinks[x].transform.rotation);
			drinksPool[x].SetActive(false);
			// Stored so that checkDrinks can undo the 2.3 lift that spawnDrinks applies.
			drinksPoolPY[x] = drinks[x].transform.position.y;
		}
		drinksAvailable = new List<GameObject>(drinksPool);
	}

	/// <summary>
	/// Returns drinks to the available list when the camera has passed them or when they are
	/// already inactive, for example after being hidden elsewhere. Each returned drink gets its
	/// height restored first.
	/// </summary>
	public void checkDrinks(){
		for (int x = 0; x < drinksPool.Length; x++) {
			// z axis positive
			if(gameCam.transform.eulerAngles.y > -0.001f && gameCam.transform.eulerAngles.y < 0.001f) { //turnRandTotal == 0
				if(gameCam.transform.position.z > drinksPool[x].transform.position.z || !drinksPool[x].activeSelf){
					drinksPool[x].SetActive(false);
					setPositionY(drinksPool[x], drinksPoolPY[x]);
					// Inactive drinks are visited on every call, so the Contains check stops them
					// being added again.
					if(!drinksAvailable.Contains(drinksPool[x])){
						drinksAvailable.Add(drinksPool[x]);
					}
				}
			
			// x axis
			} else if(gameCam.transform.eulerAngles.y > 89.999f && gameCam.transform.eulerAngles.y < 90.001f) { //turnRandTotal == 90
				if(gameCam.transform.position.x > drinksPool[x].transform.position.x || !drinksPool[x].activeSelf){
					drinksPool[x].SetActive(false);
					setPositionY(drinksPool[x], drinksPoolPY[x]);
					if(!drinksAvailable.Contains(drinksPool[x])){
						drinksAvailable.Add(drinksPool[x]);
					}
				}
			
			// z axis negative
			} else if(gameCam.transform.eulerAngles.y > 179.999f && gameCam.transform.eulerAngles.y < 180.001f) { //turnRandTotal == 180
				if(gameCam.transform.position.z < drinksPool[x].transform.position.z || !drinksPool[x].activeSelf){
					drinksPool[x].SetActive(false);
					setPositionY(drinksPool[x], drinksPoolPY[x]);
					if(!drinksAvailable.Contains(drinksPool[x])){
						drinksAvailable.Add(drinksPool[x]);
					}
				}

			// -x axis
			} else if(gameCam.transform.eulerAngles.y > 269.999f && gameCam.transform.eulerAngles.y < 270.001f) { //turnRandTotal == 270
				if(gameCam.transform.position.x < drinksPool[x].transform.position.x || !drinksPool[x].activeSelf){
					drinksPool[x].SetActive(false);
					setPositionY(drinksPool[x], drinksPoolPY[x]);
					if(!drinksAvailable.Contains(drinksPool[x])){
						drinksAvailable.Add(drinksPool[x]);
					}
				}
			}
		}
	}

	public void instantiatePaintingsFour(){
		for (int x = 0; x < paintingSets_four.Length; x++) {
			// Paintings are created at the origin with no rotation. spawnPaintings sets position
			// and yaw.
			paintingSets_fourPool[x] = (GameObject)Instantiate(paintingSets_four[x], Vector3.zero, Quaternion.identity);
			paintingSets_fourPool[x].SetActive(false);
		}
		paintingSets_fourAvailable = new List<GameObject>(paintingSets_fourPool);
	}

	public void instantiatePaintingsLeft(){
		for (int x = 0; x < paintingSets_left.Length; x++) {
			paintingSets_leftPool[x] = (GameObject)Instantiate(paintingSets_left[x], Vector3.zero, Quaternion.identity);
			paintingSets_leftPool[x].SetActive(false);
		}
		paintingSets_leftAvailable = new List<GameObject>(paintingSets_leftPool);
	}

	public void instantiatePaintingsRight(){
		for (int x = 0; x < paintingSets_right.Length; x++) {
			paintingSets_rightPool[x] = (GameObject)Instantiate(paintingSets_right[x], Vector3.zero, Quaternion.identity);
			paintingSets_rightPool[x].SetActive(false);
		}
		paintingSets_rightAvailable = new List<GameObject>(paintingSets_rightPool);
	}

	/// <summary>
	/// Returns four-set paintings 12 units behind the camera to the available list. spawnPaintings
	/// calls it twice per block so the second pick can use sets freed since the first.
	/// </summary>
	public void checkPaintingsFour(){
		for (int x = 0; x < paintingSets_fourPool.Length; x++) {
			if(paintingSets_fourPool[x].activeSelf){
				// z axis positive
				if(gameCam.transform.eulerAngles.y > -0.001f && gameCam.transform.eulerAngles.y < 0.001f) { //turnRandTotal == 0
					if(gameCam.transform.position.z - 12 > paintingSets_fourPool[x].transform.position.z){
						paintingSets_fourPool[x].SetActive(false);
						paintingSets_fourAvailable.Add(paintingSets_fourPool[x]);
					}
				
				// x axis
				} else if(gameCam.transform.eulerAngles.y > 89.999f && gameCam.transform.eulerAngles.y < 90.001f) { //turnRandTotal == 90
					if(gameCam.transform.position.x - 12 > paintingSets_fourPool[x].transform.position.x){
						paintingSets_fourPool[x].SetActive(false);
						paintingSets_fourAvailable.Add(paintingSets_fourPool[x]);
					}
				
				// z axis negative
				} else if(gameCam.transform.eulerAngles.y > 179.999f && gameCam.transform.eulerAngles.y < 180.001f) { //turnRandTotal == 180
					if(gameCam.transform.position.z + 12 < paintingSets_fourPool[x].transform.position.z){
						paintingSets_fourPool[x].SetActive(false);
						paintingSets_fourAvailable.Add(paintingSets_fourPool[x]);
					}

				// -x axis
				} else if(gameCam.transform.eulerAngles.y > 269.999f && gameCam.transform.eulerAngles.y < 270.001f) { //turnRandTotal == 270
					if(gameCam.transform.position.x + 12 < paintingSets_fourPool[x].transform.position.x){
						paintingSets_fourPool[x].SetActive(false);
						paintingSets_fourAvailable.Add(paintingSets_fourPool[x]);
					}
				}
			}
		}
	}

	public void checkPaintingsLeft(){
		for (int x = 0; x < paintingSets_leftPool.Length; x++) {
			if(paintingSets_leftPool[x].activeSelf){
				// z axis positive
				if(turnRandTotal > -0.001f && turnRandTotal < 0.001f) { //turnRandTotal == 0
					if(gameCam.transform.position.z - 12 > paintingSets_leftPool[x].transform.position.z){
						paintingSets_leftPool[x].SetActive(false);
						paintingSets_leftAvailable.Add(paintingSets_leftPool[x]);
					}
				
				// x axis
				} else if(turnRandTotal > 89.999f && turnRandTotal < 90.001f) { //turnRandTotal == 90
					if(gameCam.transform.position.x - 12 > paintingSets_leftPool[x].transform.position.x){
						paintingSets_leftPool[x].SetActive(false);
						paintingSets_leftAvailable.Add(paintingSets_leftPool[x]);
					}
				
				// z axis negative
				} else if(turnRandTotal > 179.999f && turnRandTotal < 180.001f) { //turnRandTotal == 180
					if(gameCam.transform.position.z + 12 < paintingSets_leftPool[x].transform.position.z){
						paintingSets_leftPool[x].SetActive(false);
						paintingSets_leftAvailable.Add(paintingSets_leftPool[x]);
					}

				// -x axis
				} else if(turnRandTotal > 269.999f && turnRandTotal < 270.001f) { //turnRandTotal == 270
					if(gameCam.transform.position.x + 12 < paintingSets_leftPool[x].transform.position.x){
						paintingSets_leftPool[x].SetActive(false);
						paintingSets_leftAvailable.Add(paintingSets_leftPool[x]);
					}
				}
			}
		}
	}

	public void checkPaintingsRight(){
		for (int x = 0; x < paintingSets_rightPool.Length; x++) {
			if(paintingSets_rightPool[x].activeSelf){
				// z axis positive
				if(turnRandTotal > -0.001f && turnRandTotal < 0.001f) { //turnRandTotal == 0
					if(gameCam.transform.position.z - 12 > paintingSets_rightPool[x].transform.position.z){
						paintingSets_rightPool[x].SetActive(false);
						paintingSets_rightAvailable.Add(paintingSets_rightPool[x]);
					}
				
				// x axis
				} else if(turnRandTotal > 89.999f && turnRandTotal < 90.001f) { //turnRandTotal == 90
					if(gameCam.transform.position.x - 12 > paintingSets_rightPool[x].transform.position.x){
						paintingSets_rightPool[x].SetActive(false);
						paintingSets_rightAvailable.Add(paintingSets_rightPool[x]);
					}
				
				// z axis negative
				} else if(turnRandTotal > 179.999f && turnRandTotal < 180.001f) { //turnRandTotal == 180
					if(gameCam.transform.position.z + 12 < paintingSets_rightPool[x].transform.position.z){
						paintingSets_rightPool[x].SetActive(false);
						paintingSets_rightAvailable.Add(paintingSets_rightPool[x]);
					}

				// -x axis
				} else if(turnRandTotal > 269.999f && turnRandTotal < 270.001f) { //turnRandTotal == 270
					if(gameCam.transform.position.x + 12 < paintingSets_rightPool[x].transform.position.x){
						paintingSets_rightPool[x].SetActive(false);
						paintingSets_rightAvailable.Add(paintingSets_rightPool[x]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Advances the world by one segment. It widens the gap range with speed, decides whether this
	/// call turns, and then lays the hallway, paintings, obstacles and boss, in that order.
	/// </summary>
	public void main(){
		// With speedFactor 0.5, gaps are drawn from 32 to 35.5; at 1 they come from 35 to 40.
		randRangeStart = Mathf.Lerp(29f, 35f, alfredScript.speedFactor);
		randRangeEnd = Mathf.Lerp(31f, 40f, alfredScript.speedFactor);
		
		// When the counter reaches the planned count, this call turns. The next turn comes after 4
		// to 7 more calls, and the direction is left or right at random.
		if(turnRandInt == turnCounter){
			turnCounter = 0;
			turnRandInt = Random.Range(4, 8);
			turnRand = turnRandArray[Random.Range(0, turnRandArray.Length)];
			turnCheck = true;
		}
		// The hallway goes first, because a turn there resets the heading, the cursors and the
		// boss position that the later spawners read.
		spawnHallwayOriginal();
		spawnPaintings();
		spawnObstacleSets();
		spawnBosses();
		turnCounter++;
		// The flag is cleared here, so only this one spawnHallwayOriginal call sees the turn.
		turnCheck = false;
	}
}
