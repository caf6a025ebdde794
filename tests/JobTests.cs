/*
 * Runs each scene script through the messages and triggers a scene would send it, then checks the
 * positions, counts and flags its state should show. The scene list, the keys, the click, the
 * level asked for and worldGenerator's counters are all static, so they must be reset before every
 * test, and parallel runs are turned off. Helpers build a player with a topPlayer child, and a
 * worldGenerator whose prefabs are kept out of the scene. Press and Click feed one frame of input
 * to that worldGenerator.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each script's job, through the scripts as a scene joins them, then the rules they rest on.
public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every one; wingGlass
	/// starts unlocked at 1 while the other counters start at 0.
	/// </summary>
	public JobTests()
	{
		GameObject.scene.Clear();
		worldGenerator.coin = 0;
		worldGenerator.doWindow0 = 0;
		worldGenerator.magnifyingGlass = 0;
		worldGenerator.wingGlass = 1;
		Input.keysDown.Clear();
		GUI.click = null;
		Application.loadedLevel = -1;
		Time.deltaTime = 0.02f;
		Screen.width = 800;
		Screen.height = 600;
		// A fixed seed makes every Random.Range call give the same sequence in each test.
		Random.random = new System.Random(1);
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Destroy takes the object out of the scene list but leaves it whole, so Instantiate can still
	/// copy it while Find and Count see only the "(Clone)" copies.
	/// </summary>
	static Transform Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		Object.Destroy(prefab);
		return prefab.transform;
	}

	/// <summary>
	/// topPlayer is a child with a Collider, so its position follows the player's.
	/// </summary>
	static GameObject Player(out GameObject topPlayer)
	{
		GameObject player = new GameObject("Player");
		topPlayer = new GameObject("topPlayer");
		topPlayer.transform.parent = player.transform;
		topPlayer.AddComponent<Collider>();
		return player;
	}

	/// <summary>
	/// Start is called directly rather than by message, so the first chunks exist before a test
	/// moves the player.
	/// </summary>
	static worldGenerator World()
	{
		GameObject topPlayer;
		worldGenerator world = Player(out topPlayer).AddComponent<worldGenerator>();
		world.gameObject.AddComponent<ThirdPersonController>();
		world.prefab1 = Prefab("floor");
		world.prefab2 = Prefab("ceiling");
		world.prefab3 = Prefab("step");
		world.prefab4 = Prefab("pillar");
		world.prefab5 = Prefab("portal");
		world.prefab6 = Prefab("top");
		world.prefab7 = Prefab("drop");
		world.Start();
		return world;
	}

	static int Count(string name)
	{
		return GameObject.scene.FindAll(obj => obj.name == name).Count;
	}

	/// <summary>
	/// GetKeyDown reads keysDown, so clearing it after the one Update keeps the key from staying
	/// held into later calls.
	/// </summary>
	static void Press(worldGenerator world, string key)
	{
		Input.keysDown.Add(key);
		world.Update();
		Input.keysDown.Clear();
	}

	/// <summary>
	/// The click lasts only for this OnGUI call; GUI.Button tests it against each rectangle shifted
	/// by its window's origin.
	/// </summary>
	static void Click(worldGenerator world, float x, float y)
	{
		GUI.click = new Vector3(x, y, 0);
		world.OnGUI();
		GUI.click = null;
	}

	[Fact]
	public void CameraControllerKeepsItsOffsetAndOrbits()
	{
		GameObject target = new GameObject("target");
		cameraController camera = Add<cameraController>("camera");
		camera.transform.position = new Vector3(0, 5, -10);
		camera.target = target;
		camera.orbitY = true;
		camera.gameObject.SendMessage("Start");
		target.transform.position = new Vector3(3, 0, 0);
		Time.deltaTime = 1;
		camera.gameObject.SendMessage("Update");
		// With the target moved to (3,0,0) and one second of time, the (0,5,-10) offset comes out
		// turned 15 degrees about y: x = 3 - 10·sin 15°, z = -10·cos 15°, and the rotation's y
		// part is sin 7.5°, half that angle.
		Assert.Equal(3 - 10 * System.Math.Sin(System.Math.PI / 12), camera.transform.position.x, 4);
		Assert.Equal(-10 * System.Math.Cos(System.Math.PI / 12), camera.transform.position.z, 4);
		Assert.Equal(System.Math.Sin(7.5 * System.Math.PI / 180), camera.transform.rotation.y, 5);
	}

	[Fact]
	public void CameraFollowEasesTowardTheTargetAndEndsHalfAUnitAbove()
	{
		cameraFollow camera = Add<cameraFollow>("camera");
		camera.target = new GameObject("Player").transform;
		camera.target.position = new Vector3(10, 4, 0);
		Time.deltaTime = 0.05f;
		camera.Update();
		// The camera starts at (0,0,0) and aims for the target's (10,4) plus half a unit up; one
		// 0.05-second frame covers half the way: x 5, y 2.25.
		Assert.Equal(5, camera.transform.position.x, 4);
		Assert.Equal(2.25f, camera.transform.position.y, 4);
		for (int i = 0; i < 100; i++)
			camera.Update();
		// After a hundred more frames the remaining gap is gone to four places, leaving the camera
		// at (10, 4.5).
		Assert.Equal(10, camera.transform.position.x, 4);
		Assert.Equal(4.5f, camera.transform.position.y, 4);
	}

	[Fact]
	public void BulletDestroysWhatItHitsButACube()
	{
		bullet shot = Add<bullet>("bullet");
		Collider cube = Add<Collider>("Cube");
		Collider enemy = Add<Collider>("enemy");
		shot.OnTriggerEnter(cube);
		// Hitting the Cube leaves all three objects in the scene.
		Assert.Equal(3, GameObject.scene.Count);
		shot.OnTriggerEnter(enemy);
		// Hitting anything else removes both that object and the bullet.
		Assert.Equal(new[] { cube.gameObject }, GameObject.scene);
	}

	[Fact]
	public void CoinIsTakenByTopPlayerOnly()
	{
		coins coin = Add<coins>("coin");
		coin.OnTriggerEnter(Add<Collider>("botPlayer"));
		// A botPlayer touch leaves the coin in place; only topPlayer takes it and adds one to the
		// shared count.
		Assert.NotNull(GameObject.Find("coin"));
		coin.OnTriggerEnter(Add<Collider>("topPlayer"));
		Assert.Null(GameObject.Find("coin"));
		Assert.Equal(1, worldGenerator.coin);
	}

	[Fact]
	public void FollowBottomPlacesTopPlayerByScaleAndShrinksItAfterTenSeconds()
	{
		GameObject topPlayer;
		Player(out topPlayer).transform.position = new Vector3(4, 1, 0);
		followBottom follow = topPlayer.AddComponent<followBottom>();
		topPlayer.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		follow.Update();
		// With the player at (4,1,0) and topPlayer at half scale, topPlayer ends 9.3 above the
		// player, at 10.3.
		Assert.Equal("(4, 10.3, 0)", topPlayer.transform.position.ToString());
		topPlayer.transform.localScale = new Vector3(2, 2, 2);
		Time.deltaTime = 6;
		follow.Update();
		// At double scale the local height is 17, and after a 6-second frame the timer reads 4.
		Assert.Equal(17, topPlayer.transform.localPosition.y);
		Assert.Equal(4, follow.timer);
		follow.Update();
		// The next 6-second frame runs the timer past zero, and scale, local height and timer go
		// back to 1, 16 and 10.
		Assert.Equal("(1, 1, 1)", topPlayer.transform.localScale.ToString());
		Assert.Equal(16, topPlayer.transform.localPosition.y);
		Assert.Equal(10, follow.timer);
	}

	[Fact]
	public void GrowBiggerGrowsTopPlayer()
	{
		Collider topPlayer = Add<Collider>("topPlayer");
		Add<growBigger>("growBigger").OnTriggerEnter(topPlayer);
		Assert.Equal("(2, 2, 2)", topPlayer.transform.localScale.ToString());
	}

	[Fact]
	public void HoverScriptSwapsTexturesAndLoadsItsLevel()
	{
		hoverScript button = Add<hoverScript>("play");
		button.gameObject.AddComponent<Renderer>();
		button.originalTexture = new Texture2D();
		button.hoverTexture = new Texture2D();
		button.levelToLoad = "level1";
		// Entering and leaving swap the renderer's texture; a press asks for the level by name.
		button.OnMouseEnter();
		Assert.Same(button.hoverTexture, button.renderer.material.mainTexture);
		button.OnMouseExit();
		Assert.Same(button.originalTexture, button.renderer.material.mainTexture);
		button.OnMouseDown();
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void KeysUnlockTheirGlassForTopPlayerOnly()
	{
		// Locked first, so the check below shows that key1 leaves it alone.
		worldGenerator.wingGlass = 0;
		Collider topPlayer = Add<Collider>("topPlayer");
		key magnifying = Add<key>("key1");
		magnifying.OnTriggerEnter(Add<Collider>("botPlayer"));
		Assert.Equal(0, worldGenerator.magnifyingGlass);
		// Only topPlayer's touch sets magnifyingGlass to 1 and removes the key.
		magnifying.OnTriggerEnter(topPlayer);
		Assert.Equal(1, worldGenerator.magnifyingGlass);
		Assert.Equal(0, worldGenerator.wingGlass);
		Assert.Null(GameObject.Find("key1"));
		key wing = Add<key>("key2");
		wing.keyType = 2;
		// keyType 2 unlocks wingGlass instead.
		wing.OnTriggerEnter(topPlayer);
		Assert.Equal(1, worldGenerator.wingGlass);
		Assert.Null(GameObject.Find("key2"));
	}

	[Fact]
	public void PressurePlateRaisesItsTargetWhileTopPlayerOrABlockIsOn()
	{
		pressurePlate plate = Add<pressurePlate>("plate");
		plate.target = new GameObject("door").transform;
		// topPlayer stepping on lifts the door to height 2, a coin changes nothing, and a block
		// leaving brings it back to 0.
		plate.OnTriggerEnter(Add<Collider>("topPlayer"));
		Assert.Equal(2, plate.target.position.y);
		plate.OnTriggerEnter(Add<Collider>("coin"));
		Assert.Equal(2, plate.target.position.y);
		plate.OnTriggerExit(Add<Collider>("block"));
		Assert.Equal(0, plate.target.position.y);
	}

	[Fact]
	public void ShootingFiresABulletFromSpawnTheWayThePlayerFaces()
	{
		GameObject topPlayer;
		GameObject player = Player(out topPlayer);
		GameObject gun = new GameObject("gun");
		gun.transform.parent = player.transform;
		// Spawn is not parented to the gun, yet the bullet starts at its (3, 16, 0).
		new GameObject("Spawn").transform.position = new Vector3(3, 16, 0);
		shooting shoot = gun.AddComponent<shooting>();
		shoot.BulletPrefab = new GameObject("bullet");
		shoot.BulletPrefab.AddComponent<Rigidbody>();
		// Destroying the prefab keeps it out of Count, so only clones are counted.
		Object.Destroy(shoot.BulletPrefab);
		shoot.Update();
		Assert.Equal(0, Count("bullet(Clone)"));
		Input.keysDown.Add("c");
		// A half turn about y, the facing the host gives when walking right, sends the bullet
		// toward +x at 1000; the identity facing sends it at -1000.
		player.transform.rotation = new Quaternion(0, 1, 0, 0);
		shoot.Update();
		Assert.Equal("(3, 16, 0)", shoot.bullet.transform.position.ToString());
		Assert.Equal(1000, shoot.bullet.rigidbody.velocity.x);
		player.transform.rotation = Quaternion.identity;
		shoot.Update();
		Assert.Equal(-1000, shoot.bullet.rigidbody.velocity.x);
		// Each press with c makes a new clone, so two exist after the two shots.
		Assert.Equal(2, Count("bullet(Clone)"));
	}

	[Fact]
	public void ShopOpensForBotPlayerOrABlock()
	{
		shop stall = Add<shop>("shop");
		stall.OnTriggerEnter(Add<Collider>("topPlayer"));
		// topPlayer doesn't open the shop; botPlayer sets doWindow0 to 1 and a block leaving sets
		// it back to 0.
		Assert.Equal(0, worldGenerator.doWindow0);
		stall.OnTriggerEnter(Add<Collider>("botPlayer"));
		Assert.Equal(1, worldGenerator.doWindow0);
		stall.OnTriggerExit(Add<Collider>("block"));
		Assert.Equal(0, worldGenerator.doWindow0);
	}

	[Fact]
	public void TeleportMovesTopPlayersParentRight()
	{
		GameObject topPlayer;
		GameObject player = Player(out topPlayer);
		Add<teleport>("teleport").OnTriggerEnter((Collider)topPlayer.GetComponent(typeof(Collider)));
		// The player starts at x 0, so x 5 shows topPlayer's parent was moved five units right.
		Assert.Equal(5, player.transform.position.x);
	}

	[Fact]
	public void WorldGeneratorBuildsEachNewChunkOnce()
	{
		worldGenerator world = World();
		// Start has built the chunks at 0 and 30.
		Assert.Equal("0,30", world.chunk.ToString());
		world.transform.position = new Vector3(50, 0, 0);
		world.Update();
		// At x 50 an Update adds the chunk at 60, whose floor sits at 75, 15 past its start, with
		// the ceiling 8 above it.
		Assert.Equal("0,30,60", world.chunk.ToString());
		Assert.Equal("(75, 0, 0)", GameObject.Find("floor(Clone)").transform.position.ToString());
		Assert.Equal("(75, 8, 0)", GameObject.Find("ceiling(Clone)").transform.position.ToString());
		Assert.True(Count("step(Clone)") + Count("pillar(Clone)") > 0);
		Assert.True(Count("top(Clone)") > 0);
		int built = GameObject.scene.Count;
		// A second Update at the same place adds nothing, so each chunk is built once.
		world.Update();
		Assert.Equal(built, GameObject.scene.Count);
		world.transform.position = new Vector3(51, 0, 0);
		// p at x 51 adds the chunk at 90, with its floor at 105.
		Press(world, "p");
		Assert.Equal("0,30,60,90", world.chunk.ToString());
		Assert.Contains(GameObject.scene, obj => obj.name == "floor(Clone)" && obj.transform.position.x == 105);
		// Presses until a pillar has appeared, then checks that no two objects share both a name
		// and a position.
		while (Count("pillar(Clone)") == 0)
			Press(world, "p");
		Assert.Equal(GameObject.scene.Count, GameObject.scene.Select(obj => obj.name + obj.transform.position).Distinct().Count());
	}

	[Fact]
	public void WorldGeneratorPlacesBlocksWhileAnyAreLeft()
	{
		worldGenerator world = World();
		world.transform.position = new Vector3(1, 1, 0);
		world.currentGlass = 4;
		Press(world, "z");
		// From the player at (1,1,0) with glass 4, z puts a portal at (3,9,0) and leaves 4
		// teleport blocks.
		Assert.Equal("(3, 9, 0)", GameObject.Find("portal(Clone)").transform.position.ToString());
		Assert.Equal(4, world.teleportBlock);
		world.currentGlass = 3;
		world.stepBlock = 0;
		// With glass 3 and no step blocks z builds nothing; with one it places a step at (3,1,0)
		// and uses it up.
		Press(world, "z");
		Assert.Equal(0, Count("step(Clone)"));
		world.stepBlock = 1;
		Press(world, "z");
		Assert.Equal("(3, 1, 0)", GameObject.Find("step(Clone)").transform.position.ToString());
		Assert.Equal(0, world.stepBlock);
		Press(world, "q");
		// q drops a block at (6,3,0), and escape asks for level 1.
		Assert.Equal("(6, 3, 0)", GameObject.Find("drop(Clone)").transform.position.ToString());
		Press(world, "escape");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void HudButtonsAddAndChooseUnlockedGlasses()
	{
		worldGenerator world = World();
		// The HUD buttons at x 20, heights 15, 45 and 75, leave 15 teleport blocks, 15 step blocks
		// and 10 coins.
		Click(world, 20, 15);
		Click(world, 20, 45);
		Click(world, 20, 75);
		Assert.Equal(new[] { 15, 15, 10 }, new[] { world.teleportBlock, world.stepBlock, worldGenerator.coin });
		GUI.drawn.Clear();
		world.OnGUI();
		Assert.Contains("Coins: 10 (10, 70, 150, 20)", GUI.drawn);
		Click(world, 300, 15);
		// The (300,15) glass button does nothing while magnifyingGlass is locked.
		Assert.Equal(0, world.currentGlass);
		worldGenerator.magnifyingGlass = 1;
		Click(world, 300, 15);
		// Glass 1 doubles topPlayer's height scale; glass 2 at (420,15) sets jumpHeight to 2;
		// (300,40) and (420,40) choose 3 and 4.
		Assert.Equal(1, world.currentGlass);
		Assert.Equal(2, GameObject.Find("topPlayer").transform.localScale.y);
		Click(world, 420, 15);
		Assert.Equal(2, world.currentGlass);
		Assert.Equal(2, ((ThirdPersonController)world.gameObject.GetComponent(typeof(ThirdPersonController))).jumpHeight);
		Click(world, 300, 40);
		Assert.Equal(3, world.currentGlass);
		Click(world, 420, 40);
		Assert.Equal(4, world.currentGlass);
		worldGenerator.wingGlass = 0;
		Click(world, 420, 15);
		// With wingGlass locked again, the (420,15) click leaves glass 4; (530,15) goes back to 0.
		Assert.Equal(4, world.currentGlass);
		Click(world, 530, 15);
		Assert.Equal(0, world.currentGlass);
	}

	[Fact]
	public void ShopWindowSellsBlocksWhileOpen()
	{
		worldGenerator world = World();
		Click(world, 420, 325);
		// The shop buttons are ignored while the window is closed, so teleportBlock stays at 5.
		Assert.Equal(5, world.teleportBlock);
		worldGenerator.doWindow0 = 1;
		// Once open, the teleport button buys nothing with no coins; one coin buys a step at
		// (420,355), leaving none for the last teleport click.
		Click(world, 420, 325);
		worldGenerator.coin = 1;
		Click(world, 420, 355);
		Click(world, 420, 325);
		Assert.Equal(new[] { 5, 6, 0 }, new[] { world.teleportBlock, world.stepBlock, worldGenerator.coin });
	}
}
