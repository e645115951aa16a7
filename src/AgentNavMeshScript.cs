using UnityEngine;

/// <summary>
/// The navigation agent of a character; TeleportScript switches it off and on.
/// </summary>
public class AgentNavMeshScript : MonoBehaviour 
{
	/// <summary>
	/// The level of the last noise heard from a marker: 1 near, 2 loud; 0 before any.
	/// </summary>
	public int soundSenseLevel;
	
	void SoundSenseMsg(int level)
	{
		soundSenseLevel = level;
	}
}
