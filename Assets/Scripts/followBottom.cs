/*
 * Sets this object's local position from its scale: scales 0.5 and 1 get fixed heights, and scale
 * 2 runs a ten-second countdown that then resets the scale to 1.
 */
using UnityEngine;

[System.Serializable]
public class followBottom : MonoBehaviour 
{
	public float timer = 10;

	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		// Comparisons are exact, so only scales of exactly 0.5, 1 or 2 move the object.
		if (transform.localScale.y == 0.5f)
			transform.localPosition = new Vector3 (0, 9.3f, 0);
			
		if (transform.localScale.y == 2)
		{
			transform.localPosition = new Vector3(0, 17, 0);
			timer -= Time.deltaTime;
			print(timer);
			if (timer < 0)
			{
				Vector3 scale = gameObject.transform.localScale;
				scale.x = 1;
				scale.y = 1;
				scale.z = 1;
				gameObject.transform.localScale = scale;
				timer = 10;
			}
		}
		if (transform.localScale.y == 1)
			transform.localPosition = new Vector3 (0, 16, 0);
	}
}
