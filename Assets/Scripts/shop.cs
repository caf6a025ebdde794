/*
 * Opens worldGenerator's shop window through its shared flag while botPlayer or a block is in the
 * trigger, and clears the flag when one of them leaves.
 */
using UnityEngine;

[System.Serializable]
public class shop : MonoBehaviour 
{
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		
	}

	public void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject.name == "botPlayer" || other.gameObject.name == "block")
		{		
		worldGenerator.doWindow0 = 1;
		}
	}

	public void OnTriggerExit (Collider other)
	{
		if (other.gameObject.name == "botPlayer" || other.gameObject.name == "block")
		{
		worldGenerator.doWindow0 = 0;
		}
	}
	
}
