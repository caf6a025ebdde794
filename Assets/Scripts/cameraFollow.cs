/*
 * Each frame eases this object's x and y toward the target, aiming half a unit above it, and
 * leaves z unchanged.
 */
using UnityEngine;

[System.Serializable]
public class cameraFollow : MonoBehaviour 
{
	public Transform target;
	public float smooth = 10.0f;
	
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
        Vector3 position = transform.position;
        // With smooth at 10 and 60 fps, t is about 0.17, so each frame closes about a sixth of the
        // gap.
        position.x = Mathf.Lerp(transform.position.x, target.position.x, Time.deltaTime * smooth);
        position.y = Mathf.Lerp(transform.position.y, target.position.y + 0.5f, Time.deltaTime * smooth);
        transform.position = position;
	}
}
