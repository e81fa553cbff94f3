/*
 * Builds the game's scenes and pooled prefabs in code, as the tests below load them. Build empties
 * the shared roots list, lets one scene method fill it through Make, then activates every root in
 * the order it was made. Children are never listed, so they wake together with their parent.
 * RegisterPrefabs goes through Prefab instead, which registers objects with EngineHost by name and
 * never touches roots, so pool templates stay out of every scene's activation. Positions are
 * chosen so objects rest on each other: the ground's top is at y 0, blocks sit at y 2.5, and the
 * item and enemy on the blocks sit at y 3.5.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Holoville.HOTween.Path;
using PlatformerPro;
using Platform;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code, as the engine would load them: every root is filled in while
/// inactive, then the roots wake in the order they were made.
/// </summary>
public static class Scenes {
	public const int GroundLayer = 8, BlockLayer = 9, PlayerLayer = 10, ItemLayer = 11, EnemyLayer = 17;
	/// <summary>
	/// Shift binds tighter than |, so this is (1 &lt;&lt; 8) | (1 &lt;&lt; 9) = 256 + 512 = 768. It
	/// is the solid mask given to mushrooms, the star and the turtle.
	/// </summary>
	public const int SolidMask = 1 << GroundLayer | 1 << BlockLayer;
	/// <summary>
	/// Roots of the scene being built. Only Make adds to it, and only for objects with no parent.
	/// Build empties it and then walks it once to activate each root.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>
	/// Picks the scene method by exact name. Level1 to Level32 and Level_a1 to Level_a3 all get the
	/// same sample level. Anything else, such as Level0, Level33 or Level01, throws before any
	/// object is made.
	/// </summary>
	public static void Build(string scene) {
		// Cleared first so roots from an earlier build are not activated again.
		roots.Clear();
		if (scene == "MenuScene") Menu();
		else if (scene == "LevelScene") LevelSelect();
		else if (scene == "MapScene") Map();
		else if (Regex.IsMatch(scene, "^Level([1-9]|[12][0-9]|3[0-2]|_a[1-3])$")) Level();
		else throw new System.ArgumentException("no scene named " + scene);
		// Runs only after the whole scene exists, so a component waking here can already reach
		// every object and reference the scene method wired. LevelManager is made last in Level,
		// so it wakes last.
		foreach (GameObject root in roots) root.SetActive(true);
	}

	/// <summary>
	/// The pools' prefabs, kept for the whole run.
	/// </summary>
	public static void RegisterPrefabs() {
		Prefab("Pool_Coin").AddComponent<tk2dSprite>();
		Prefab("Pool_Pickup_coin").AddComponent<Explosion>();
		// Four fragment prefabs, Pool_Break_1 to Pool_Break_4, which the block tests count when a
		// brick breaks.
		for (int i = 1; i <= 4; i++) Prefab("Pool_Break_" + i).AddComponent<Rigidbody2D>();
		Mushroom("Pool_Mushroom_Life", I_TypeMushroom.Life);
		Mushroom("Pool_Mushroom_Poison", I_TypeMushroom.Poison);
		Pickup<Flower>(Prefab("Pool_Flower"));
		// Pickup returns the Star component, so its mask can be set in the same statement.
		Pickup<Star>(Prefab("Pool_Star")).starMask = SolidMask;
		// The constraint on Bullet<T> makes BulletRuaNemRiu a BulletCannon. The two prefabs differ
		// only in tag, and Trap is also the fire ball's tag.
		Bullet<BulletCannon>("Pool_BulletCannon", "B_Cannon");
		Bullet<BulletRuaNemRiu>("Pool_BulletRuaNemRiu", "Trap");
		GameObject hud = Prefab("Pool_HudText");
		hud.AddComponent<tk2dTextMesh>();
		hud.AddComponent<HudText>();
	}

	/// <summary>
	/// Unlike Make, this leaves the object active and out of roots, so Build never activates it and
	/// roots.Clear never drops it.
	/// </summary>
	static GameObject Prefab(string name) {
		GameObject go = new GameObject(name);
		EngineHost.Register(name, go);
		return go;
	}

	/// <summary>
	/// A pickup worth 1000. In the pickup tests its type decides between growing the player
	/// (Poison) and an extra life (Life).
	/// </summary>
	static void Mushroom(string name, I_TypeMushroom type) {
		Mushroom mushroom = Pickup<Mushroom>(Prefab(name));
		mushroom.type = type;
		mushroom.mushroomMask = SolidMask;
	}

	/// <summary>
	/// Shared setup for every collectible prefab: the I_Item tag, the item layer, a sprite, a
	/// kinematic body, a 0.8 by 0.8 box and a score of 1000. Two mushrooms taken in the pickup test
	/// give 2000.
	/// </summary>
	static T Pickup<T>(GameObject go) where T : BaseItem, new() {
		go.tag = "I_Item";
		go.layer = ItemLayer;
		go.AddComponent<tk2dSprite>();
		go.AddComponent<Rigidbody2D>().isKinematic = true;
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
		T item = go.AddComponent<T>();
		item.score = 1000;
		return item;
	}

	/// <summary>
	/// A bullet prefab with a 0.3 by 0.3 box and the given tag. No sprite or body is added.
	/// </summary>
	static void Bullet<T>(string name, string tag) where T : BulletCannon, new() {
		GameObject go = Prefab(name);
		go.tag = tag;
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
		go.AddComponent<T>();
	}

	/// <summary>
	/// A new object: a root waits inactive until the scene is built; a child follows its parent.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged", int layer = 0) {
		// Uses the defaults Untagged and layer 0 unless a caller passes a tag or layer.
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.layer = layer;
		if (parent == null) {
			// Switched off before any component is added, so nothing added later wakes until
			// Build's final loop.
			go.SetActive(false);
			roots.Add(go);
		}
		// Parenting comes before positioning, so x and y are local. For example, GunTip at x -0.5
		// under the cannon at x 50 sits at world x 49.5.
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// The box is centred on the object. For example, the ground is 300 wide at x 100 and y -0.5,
	/// so it covers x -50 to 250 with its top at y 0.
	/// </summary>
	static BoxCollider2D Box(GameObject go, float width = 1, float height = 1) {
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		return box;
	}

	/// <summary>
	/// Each button is its own root, not a child of its manager. The sprite names are the two looks
	/// the menu test expects a toggle to swap between.
	/// </summary>
	static tk2dButton Button(string name, params string[] sprites) {
		GameObject go = Make(name);
		go.AddComponent<tk2dSprite>().spriteNames.AddRange(sprites);
		return go.AddComponent<tk2dButton>();
	}

	/// <summary>
	/// A root or child object that holds only component T. It is used for labels and text meshes.
	/// </summary>
	static T Text<T>(string name, Transform parent = null) where T : Component, new() {
		return Make(name, 0, 0, parent).AddComponent<T>();
	}

	/// <summary>
	/// The manager is made before its buttons, so it is activated before them at the end of Build.
	/// </summary>
	static void Menu() {
		MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
		menu.btnPlay = Button("btnPlay");
		menu.btnMusic = Button("btnMusic", "music_enable", "music_disable");
		menu.btnSound = Button("btnSound", "sound_enable", "sound_disable");
		menu.btnFacebook = Button("btnFacebook");
		menu.btnRank = Button("btnRank");
		menu.block = Make("Block");
		GameObject title = Make("Title");
		title.AddComponent<SpriteRenderer>();
		// A Color built from three values has alpha 1, so the look test reads this back as
		// 1,0.8,0,1.
		title.AddComponent<SpriteOutline>().color = new Color(1, 0.8f, 0);
	}

	/// <summary>
	/// The door is a registered prefab, not a root, and is handed to StageScene as levelPref. The
	/// level-select test expects 32 doors, matching Level1 to Level32.
	/// </summary>
	static void LevelSelect() {
		GameObject door = Prefab("Door");
		LevelItem item = door.AddComponent<LevelItem>();
		item.DoorSprite = door.AddComponent<UISprite>();
		item.txtLevel = Text<UILabel>("Label", door.transform);
		UIGrid grid = Make("Grid").AddComponent<UIGrid>();
		// With eight per line, the level-select test expects Door#9 to start a second row at (0,
		// -200, 0).
		grid.maxPerLine = 8;
		StageScene stage = Make("StageScene").AddComponent<StageScene>();
		stage.levelPref = door;
		stage.gridMain = grid;
	}

	static void Map() {
		MapGameScene map = Make("MapGameScene").AddComponent<MapGameScene>();
		map.txtWorld1 = Text<UILabel>("TxtWorld1");
		map.txtLife = Text<UILabel>("TxtLife");
	}

	/// <summary>
	/// The sample level: ground at y 0, the character at x 0, blocks above at y 2.5, then the
	/// enemies, traps and the finish further right.
	/// </summary>
	static void Level() {
		// The four HUD labels get no text here. The level test expects them to show score, coins,
		// world and a 03:20 timer once the level runs.
		foreach (string name in new[] { "TxtScore", "TxtCoin", "TxtWorld", "TxtTimer" }) Text<tk2dTextMesh>(name);
		// The level tests still expect this label to read empty at start and THANK YOU only after
		// the boss falls.
		Text<tk2dTextMesh>("TxtTankyou").text = "THANK YOU";
		PausePopup pause = Make("PausePopup").AddComponent<PausePopup>();
		pause.btnPause = Button("btnPause");
		pause.btnPLay = Button("btnPlay");
		pause.btnMenu = Button("btnMenu");
		pause.btnReload = Button("btnReload");
		// The pause grid rests at (100, 100) under the popup. The pause test expects this spot
		// back after resuming.
		pause.grid = Make("PauseGrid", 100, 100, pause.transform).transform;

		// The character and the turtle stand on this ground's top at y 0.
		Box(Make("Ground", 100, -0.5f, null, "Untagged", GroundLayer), 300, 1);
		// The body has no collider of its own. Its HurtBox (0.8 by 1) and its Leg are children on
		// the player layer, so they move with the body and wake with it.
		GameObject body = Make("Character", 0, 0.5f);
		tk2dSpriteAnimator bodyAnim = body.AddComponent<tk2dSpriteAnimator>();
		bodyAnim.defaultClip = "IDLE";
		Character character = body.AddComponent<Character>();
		GameObject hurtBox = Make("HurtBox", 0, 0, body.transform, "Player", PlayerLayer);
		Box(hurtBox, 0.8f, 1);
		// MarioPlayer is given the body's animator, so the child can play clips on the body.
		hurtBox.AddComponent<MarioPlayer>().anim = bodyAnim;
		// The leg sits at world y 0.05, a 0.1 high box from y 0 to 0.1. The tests make stomps with
		// it.
		GameObject leg = Make("Leg", 0, -0.45f, body.transform, "MarioLeg", PlayerLayer);
		Box(leg, 0.8f, 0.1f);
		leg.AddComponent<MarioLeg>();
		Make("CharacterLoader").AddComponent<CharacterLoader>().character = character;
		// In the enemy test, the turtle only starts walking after it touches this 16 by 10 box.
		GameObject camera = Make("Camera", 0, 3);
		Box(camera, 16, 10);
		camera.AddComponent<MarioCamera>();

		// Blocks are children of one root, spaced 2 apart from x 2 to x 22 at y 2.5.
		GameObject blocks = Make("Blocks");
		Block<I_Brick>("Brick", 2, blocks);
		// CoinBlock pays 2 coins and BrickCoin pays 3, so the block test totals 2 + 3 = 5.
		Block<I_Coin>("CoinBlock", 4, blocks).numberCoin = 2;
		Block<I_BrickCoin>("BrickCoin", 6, blocks).numberCoin = 3;
		I_HiddenCoin hiddenCoin = Block<I_HiddenCoin>("HiddenCoin", 8, blocks);
		hiddenCoin.numberCoin = 1;
		// The tests expect this renderer to be switched on by the first hit.
		hiddenCoin.mesh = HiddenMesh(hiddenCoin);
		Block<I_BrickMushroom>("BrickMushroom", 10, blocks).type = I_TypeMushroom.Poison;
		Block<I_CoinMushroom>("CoinMushroom", 12, blocks).type = I_TypeMushroom.Life;
		I_HiddenMushroom hiddenMushroom = Block<I_HiddenMushroom>("HiddenMushroom", 14, blocks);
		hiddenMushroom.type = I_TypeMushroom.Poison;
		hiddenMushroom.mesh = HiddenMesh(hiddenMushroom);
		Block<I_BrickStar>("BrickStar", 16, blocks);
		Block<I_CoinStar>("CoinStar", 18, blocks);
		I_HiddenStar hiddenStar = Block<I_HiddenStar>("HiddenStar", 20, blocks);
		hiddenStar.mesh = HiddenMesh(hiddenStar);
		Block<I_BrickTree>("BrickTree", 22, blocks);
		// The coin rests on CoinBlock at x 4. Its 0.8 high box centred at 3.5 starts at 3.1, just
		// above the block's top at 3.0.
		GameObject coin = Make("Coin", 4, 3.5f, null, "I_Item", ItemLayer);
		coin.AddComponent<tk2dSprite>();
		Box(coin, 0.6f, 0.8f);
		// Worth 200, which is the score the pickup test expects after touching it.
		coin.AddComponent<Coin>().score = 200;
		// Nam rests on the Brick at x 2. Knocking it off from below scores the enemy's 100.
		Enemy<E_Nam>("Nam", 2, 3.5f, "walk");

		// The pipe stands on the ground, spanning y 0 to 2. Its exit is a separate root at (100,
		// 5), where the pipe test expects the character and camera to arrive.
		GameObject pipe = Make("Pipe", 26, 1, null, "DownPipe", BlockLayer);
		Box(pipe, 1, 2);
		PipeDown pipeDown = pipe.AddComponent<PipeDown>();
		pipeDown.point = Make("PipeExit", 100, 5).transform;
		pipeDown.type = PipeType.Down;
		pipeDown.world = 1;
		// With speed 1, the enemy test expects the turtle to cover one unit per second.
		E_Rua turtle = Enemy<E_Rua>("Turtle", 30, 0.52f, "walk");
		turtle.speed = 1;
		turtle.mushroomMask = SolidMask;
		turtle.enemyMoveType = EnemyMoveType.AI;
		E_RuaNemRiu shooter = Enemy<E_RuaNemRiu>("Shooter", 40, 0.5f, "idle");
		// Only the player layer: 1 << 10 is 1024.
		shooter.areaMask = 1 << PlayerLayer;
		E_Tree plant = Enemy<E_Tree>("Plant", 45, 1, "idle");
		plant.speed = 1;
		// The plant test expects the plant's height to stay between 1 and 2.
		plant.gameObject.AddComponent<HOPath>().Points = new[] { new Vector3(0, 1, 0) };
		GameObject plantPipe = Make("PlantPipe", 45, 0.5f);
		Box(plantPipe);
		plantPipe.AddComponent<E_TreeParent>().tree = plant;
		GameObject cannon = Make("Cannon", 50, 1);
		Box(cannon);
		cannon.AddComponent<tk2dSpriteAnimator>().defaultClip = "fire";
		// The cannon test expects bullets near x 48 after 0.5 s, and past 49.5 once the cannon is
		// flipped.
		cannon.AddComponent<T_Cannon>().gunTip = Make("GunTip", -0.5f, 0, cannon.transform).transform;
		GameObject fireBall = Make("FireBall", 55, 1, null, "Trap");
		Box(fireBall, 0.5f, 0.5f);
		fireBall.AddComponent<tk2dSpriteAnimator>();
		fireBall.AddComponent<HOPath>().Points = new[] { new Vector3(0, 3, 0) };
		fireBall.AddComponent<T_BallFire>();
		// This death area lies 5 below the ground and spans the same x -50 to 250.
		Box(Make("DeathArea", 100, -5), 300, 1).gameObject.AddComponent<AreaDeath>();

		// The pole is a 0.5 by 10 box centred at y 0, so it spans y -5 to 5.
		GameObject finish = Make("Finish", 70, 0, null, "Finish");
		Box(finish, 0.5f, 10);
		Finish flag = finish.AddComponent<Finish>();
		flag.path = finish.AddComponent<HOPath>();
		// The flag child starts at world y 5. The finish test expects it at y 1 after lowering,
		// which is 5 - 4 and level with FinishPoint.
		flag.path.Points = new[] { new Vector3(0, -4, 0) };
		flag.flagItem = Make("Flag", 0, 5, finish.transform).transform;
		flag.finishPoint = Make("FinishPoint", 0, 1, finish.transform).transform;
		flag.effList = new List<GameObject>();
		for (int i = 0; i < 3; i++) {
			GameObject firework = Make("Firework", i, 6, finish.transform);
			// Switched off on their own, so they stay hidden when Finish wakes. The finish test
			// expects all three to be shown later.
			firework.SetActive(false);
			flag.effList.Add(firework);
		}
		GameObject cameraPoint = Make("CameraPoint", 75, 0.5f, null, "I_CameraPoint");
		Box(cameraPoint);
		// The target child at local (10, 4) is world (85, 4.5), which is where the camera test
		// expects the camera.
		cameraPoint.AddComponent<CameraPoint>().point = Make("CameraTarget", 10, 4, cameraPoint.transform).transform;
		GameObject jumpPop = Make("JumpPop", 80, 0.5f, null, "I_JumpPop", BlockLayer);
		Box(jumpPop);
		jumpPop.AddComponent<tk2dSprite>();
		jumpPop.AddComponent<tk2dSpriteAnimator>().defaultClip = "pop";
		// The springboard test expects the character's jump height to be set to 4.
		jumpPop.AddComponent<JumpPop>().jump = 4;
		Box(Make("Lever", 85, 1, null, "I_Lever"));
		for (int i = 0; i < 3; i++) {
			// Stones at x 87, 88 and 89, kinematic until the lever releases them. The tests
			// address them as Stone#1 to Stone#3.
			GameObject stone = Make("Stone", 87 + i, 0.5f, null, "StoneBoss", BlockLayer);
			Box(stone);
			stone.AddComponent<Rigidbody2D>().isKinematic = true;
		}
		Enemy<E_Boss>("Boss", 90, 1, "walk");

		// An empty root handed to LevelManager. The pipe and vine tests expect it to be hidden and
		// shown.
		GameObject bg = Make("Bg");
		GameObject vine = Make("Vine", 22, 3.5f, null, "I_Vine");
		Box(vine);
		Vine climb = vine.AddComponent<Vine>();
		// VineTop at local y 10 is world (22, 13.5), where the vine test expects the character and
		// camera.
		climb.point = Make("VineTop", 0, 10, vine.transform).transform;
		climb.type = PipeType.Up;
		// Removed from roots so Build never activates it. The vine stays hidden until the
		// BrickTree block at x 22 is hit, as the block test expects.
		roots.Remove(vine);
		// Made last, so it is activated after everything it refers to.
		LevelManager level = Make("LevelManager").AddComponent<LevelManager>();
		// Up is the music the level tests expect at start.
		level.musicType = MusicType.Up;
		level.bg = bg;
		level.vine = vine;
	}

	/// <summary>
	/// Every block gets the block layer, a 1 by 1 box at y 2.5 and a score of 200. The tests expect
	/// sprite atlas/1 while a block is usable and atlas/7 once it is used.
	/// </summary>
	static T Block<T>(string name, float x, GameObject parent) where T : BaseItem, new() {
		GameObject go = Make(name, x, 2.5f, parent.transform, "Untagged", BlockLayer);
		go.AddComponent<tk2dSprite>().spriteNames.AddRange(new[] { "atlas/1", "atlas/7" });
		go.AddComponent<tk2dSpriteAnimator>();
		Box(go);
		T block = go.AddComponent<T>();
		block.score = 200;
		return block;
	}

	// A hidden block starts with its mesh off.
	static MeshRenderer HiddenMesh(Component block) {
		// Added to the block's own object, so tests can read it by the block's name.
		MeshRenderer mesh = block.gameObject.AddComponent<MeshRenderer>();
		mesh.enabled = false;
		return mesh;
	}

	/// <summary>
	/// Every enemy is a root tagged E_Enemy on layer 17, with a 0.8 by 1 box, a kinematic body, a
	/// score of 100 and the same clip names. clip sets the animator's starting clip.
	/// </summary>
	static T Enemy<T>(string name, float x, float y, string clip) where T : BaseEnemy, new() {
		GameObject go = Make(name, x, y, null, "E_Enemy", EnemyLayer);
		go.AddComponent<tk2dSpriteAnimator>().defaultClip = clip;
		Box(go, 0.8f, 1);
		go.AddComponent<Rigidbody2D>().isKinematic = true;
		T enemy = go.AddComponent<T>();
		enemy.score = 100;
		enemy.enemyAnim = new EnemyAnim { idle = "idle", attack = "attack", walk = "walk", death = "death", defense = "defense" };
		return enemy;
	}
}
