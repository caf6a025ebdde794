// The host's part, Unity's, for the scripts: builds the scene in code, then runs the frame loop, one frame for
// each line of standard input. A line holds the keys pressed in that frame (p, z, q, c, escape) and may hold
// "wait S", "click X Y", "walk DX" and, last, "send OBJECT MESSAGE [OTHER]".
using System.Globalization;
using UnityEngine;

class Program
{
	static GameObject Make(string name, GameObject parent)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent == null ? null : parent.transform;
		return obj;
	}

	// an object kept out of the scene, to be copied
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		// Destroy drops it from the scene list, so Find and Broadcast skip it while Instantiate
		// can still copy it.
		Object.Destroy(prefab);
		return prefab;
	}

	// calls message on every script in the scene, as Unity's loop does
	static void Broadcast(string message)
	{
		// ToArray, because scripts create and destroy objects while the messages run.
		foreach (GameObject obj in GameObject.scene.ToArray())
			obj.SendMessage(message);
	}

	static float Number(string word)
	{
		// Invariant culture, so 0.5 parses the same under any locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Main()
	{
		// The screen size fixes where OnGUI draws, so click coordinates depend on it.
		Screen.width = 800;
		Screen.height = 600;
		GameObject player = Make("Player", null);
		worldGenerator world = player.AddComponent<worldGenerator>();
		world.prefab1 = Prefab("floor").transform;
		world.prefab2 = Prefab("ceiling").transform;
		world.prefab3 = Prefab("step").transform;
		world.prefab4 = Prefab("pillar").transform;
		world.prefab5 = Prefab("portal").transform;
		world.prefab6 = Prefab("top").transform;
		world.prefab7 = Prefab("drop").transform;
		ThirdPersonController controller = player.AddComponent<ThirdPersonController>();
		GameObject topPlayer = Make("topPlayer", player);
		topPlayer.AddComponent<followBottom>();
		topPlayer.AddComponent<Collider>();
		Make("botPlayer", player).AddComponent<Collider>();
		// Local (1, 16, 0) keeps Spawn beside the player as it walks.
		Make("Spawn", player).transform.localPosition = new Vector3(1, 16, 0);
		GameObject bulletPrefab = Prefab("bullet");
		bulletPrefab.AddComponent<bullet>();
		bulletPrefab.AddComponent<Rigidbody>();
		bulletPrefab.AddComponent<Collider>();
		// gun is a child of Player, since shooting reads its parent's rotation for the direction.
		Make("gun", player).AddComponent<shooting>().BulletPrefab = bulletPrefab;
		cameraFollow follow = Make("followCamera", null).AddComponent<cameraFollow>();
		follow.target = player.transform;
		cameraController orbit = Make("orbitCamera", null).AddComponent<cameraController>();
		orbit.transform.position = new Vector3(0, 5, -10);
		orbit.target = player;
		orbit.orbitY = true;
		GameObject button = Make("playButton", null);
		Material material = button.AddComponent<Renderer>().material;
		hoverScript hover = button.AddComponent<hoverScript>();
		hover.originalTexture = new Texture2D { name = "original" };
		hover.hoverTexture = new Texture2D { name = "hover" };
		hover.levelToLoad = "level1";
		material.mainTexture = hover.originalTexture;
		Make("coin", null).AddComponent<coins>();
		Make("growBigger", null).AddComponent<growBigger>();
		Make("key1", null).AddComponent<key>();
		Make("key2", null).AddComponent<key>().keyType = 2;
		Transform door = Make("door", null).transform;
		Make("plate", null).AddComponent<pressurePlate>().target = door;
		Make("block", null).AddComponent<Collider>();
		Make("shop", null).AddComponent<shop>();
		Make("teleport", null).AddComponent<teleport>();
		Make("Cube", null).AddComponent<Collider>();

		// Start runs once on everything before the first frame.
		Broadcast("Start");
		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			// Each frame starts fresh: 0.02 s, no keys, no click, nothing drawn.
			Time.deltaTime = 0.02f;
			Input.keysDown.Clear();
			GUI.click = null;
			GUI.drawn.Clear();
			for (int i = 0; i < words.Length; i++)
			{
				if (words[i] == "wait")
					Time.deltaTime = Number(words[++i]);
				else if (words[i] == "click")
					GUI.click = new Vector3(Number(words[++i]), Number(words[++i]), 0);
				else if (words[i] == "walk")
				{
					// stands in for ThirdPersonController's own moves, which also turn the player the way it walks
					float dx = Number(words[++i]);
					player.transform.position += new Vector3(dx, 0, 0);
					// (0, 1, 0, 0) is a half turn about Y, the only facing in which shooting fires
					// right.
					player.transform.rotation = dx > 0 ? new Quaternion(0, 1, 0, 0) : Quaternion.identity;
				}
				else if (words[i] == "send")
				{
					// OTHER is optional; without it the message gets null.
					GameObject other = words.Length > i + 3 ? GameObject.Find(words[i + 3]) : null;
					GameObject.Find(words[i + 1]).SendMessage(words[i + 2], other == null ? null : other.GetComponent(typeof(Collider)));
					// send takes the rest of the line, so it must come last.
					break;
				}
				else
					Input.keysDown.Add(words[i]);
			}
			// Update before OnGUI, as in Unity's frame.
			Broadcast("Update");
			Broadcast("OnGUI");
			System.Console.WriteLine("gui: " + string.Join(" | ", GUI.drawn));
			System.Console.WriteLine("Player " + player.transform.position + " scale " + player.transform.localScale + ", topPlayer " + topPlayer.transform.position + " scale " + topPlayer.transform.localScale
				+ ", jumpHeight " + controller.jumpHeight + ", door " + door.position
				+ ", cameras " + follow.transform.position + " " + orbit.transform.position + ", button shows " + material.mainTexture.name + ", objects in scene: " + GameObject.scene.Count);
		}
	}
}
