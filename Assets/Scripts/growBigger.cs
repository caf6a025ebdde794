/*
 * On trigger contact with topPlayer, sets its local scale to 2 on every axis; other objects are
 * ignored and this pickup stays.
 */
using UnityEngine;

[System.Serializable]
public class growBigger : MonoBehaviour 
{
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
			Vector3 scale = other.gameObject.transform.localScale;
			scale.x = 2;
			scale.y = 2;
			scale.z = 2;
			other.gameObject.transform.localScale = scale;
		}
	}

}
