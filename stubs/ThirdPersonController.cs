// Stand-in for ThirdPersonController, the character controller of Unity's Standard Assets: only the jump height that the Wing Glass sets.
using UnityEngine;

public class ThirdPersonController : MonoBehaviour
{
	public float jumpHeight;
}
