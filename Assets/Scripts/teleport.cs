/*
 * When topPlayer enters, shifts topPlayer's parent along x by teleportDistance, so with the
 * default 5 a parent at x 12 moves to 17.
 */
using UnityEngine;

[System.Serializable]
public class teleport : MonoBehaviour 
{
	public int teleportDistance = 5;
	
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		
	}
	
	public void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject.name == "topPlayer")
		{
			Vector3 position = other.gameObject.transform.parent.position;
			position.x = other.gameObject.transform.parent.position.x + teleportDistance;
			other.gameObject.transform.parent.position = position;
		}
			
	}

}
