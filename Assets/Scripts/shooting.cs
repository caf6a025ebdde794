/*
 * On the C key, spawns a bullet at the object named Spawn and pushes it along x, to the right or
 * left depending on the parent's rotation.
 */
using UnityEngine;

[System.Serializable]
public class shooting : MonoBehaviour 
{
	public GameObject BulletPrefab;
	public int Speed = 1000000;
	public GameObject bullet;
	
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		if (Input.GetKeyDown ("c"))
		{
			print (gameObject.transform.parent.rotation.y);
			// This reads the y component of the parent's rotation quaternion, not an angle: 1 or
			// above fires right with +1000, and anything else fires left.
			if (gameObject.transform.parent.rotation.y >= 1)
			{
				bullet = (GameObject)Instantiate(BulletPrefab, GameObject.Find("Spawn").transform.position, BulletPrefab.transform.rotation);
				bullet.rigidbody.AddForce (1000, 0, 0);
				print ("shoot right");
			}	
			else
			{
				bullet = (GameObject)Instantiate (BulletPrefab, GameObject.Find("Spawn").transform.position, BulletPrefab.transform.rotation);
				bullet.rigidbody.AddForce (-1000, 0, 0);
				print("shoot left");
			}
		}
	}

	
}
