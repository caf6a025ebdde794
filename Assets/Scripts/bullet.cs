/*
 * On any trigger contact except with an object named Cube, destroys both this bullet and the
 * object it hit.
 */
using UnityEngine;

[System.Serializable]
public class bullet : MonoBehaviour 
{
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		
	}

	public void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject.name != "Cube")
		{
			Destroy(this.gameObject);
			Destroy(other.gameObject);
		}
	}

}
