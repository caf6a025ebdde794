/*
 * Raises the target by two units when topPlayer or a block enters the trigger, and lowers it by
 * two when one of them leaves.
 */
using UnityEngine;

[System.Serializable]
public class pressurePlate : MonoBehaviour 
{
	public Transform target;

	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		
	}

	public void OnTriggerEnter (Collider other) 
	{
		// Each qualifying entry adds its own 2, so two objects on the plate lift the target 4
		// until both leave.
		if (other.gameObject.name == "topPlayer" || other.gameObject.name == "block")
		{
			Vector3 position = target.transform.position;
			position.y = target.transform.position.y + 2;
			target.transform.position = position;
		}
	}
	
	public void OnTriggerExit (Collider other)
	{
		if (other.gameObject.name == "topPlayer" || other.gameObject.name == "block")
		{
			Vector3 position = target.transform.position;
			position.y = target.transform.position.y - 2;
			target.transform.position = position;
		}
	}
	

}
