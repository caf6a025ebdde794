/*
 * Keeps the camera at the offset from the target captured at start, optionally orbiting it around
 * world Y at 15 degrees per second.
 */
using UnityEngine;

public class cameraController: MonoBehaviour {

	public GameObject target;
	public bool orbitY;
	Vector3 positionOffset = Vector3.zero;


	void Start() {
		if (target != null) {
			positionOffset = transform.position - target.transform.position;
		}
	}


	void Update () {
		if (target != null) {

			if (orbitY) {
				//rotate the camera around the Y axis
				transform.RotateAround (target.transform.position, Vector3.up, 15f * Time.deltaTime);
				positionOffset = Quaternion.AngleAxis (15f * Time.deltaTime, Vector3.up) * positionOffset;
			}
			transform.position = target.transform.position + positionOffset;
		}
	}
}
