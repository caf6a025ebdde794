/*
 * When topPlayer touches it, removes itself and adds one to the coin total shared through
 * worldGenerator.
 */
using UnityEngine;

[System.Serializable]
public class coins : MonoBehaviour 
{
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		
	}
	
	public void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.name == "topPlayer")
			{
				Destroy(gameObject);
				worldGenerator.coin ++;
			}
	}	
}
