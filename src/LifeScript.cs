using UnityEngine;

/// <summary>
/// An enemy's hearing and state, read by the noise markers.
/// </summary>
public class LifeScript : MonoBehaviour 
{
	public float hearingSensitivity = 0.0f;
	public bool isSleeping = false;
	public bool isDead = false;
}
