/*
 * When topPlayer picks it up, type 1 sets worldGenerator's magnifying glass flag and type 2 the
 * wing glass flag; any type then removes the key.
 */
using UnityEngine;

[System.Serializable]
public class key : MonoBehaviour 
{	
	public int keyType = 1;
	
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
			if (keyType == 1)	
				worldGenerator.magnifyingGlass = 1;
			if (keyType == 2)
				worldGenerator.wingGlass = 1;
			print (worldGenerator.magnifyingGlass);
			Destroy(this.gameObject);
		}
	}

}
