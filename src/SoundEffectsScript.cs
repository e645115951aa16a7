/*
 * While the game is not paused, starts or stops this object's AudioSource each frame to match
 * GameDataScript.isSoundOn. During a pause it leaves playback unchanged.
 */
using UnityEngine;

public class SoundEffectsScript : MonoBehaviour 
{	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if(GameDataScript.isGamePaused == false)
		{			
			if (audio.isPlaying) 
			{
				if(GameDataScript.isSoundOn == false)
					audio.Stop();
			}
			else if (!audio.isPlaying && GameDataScript.isSoundOn == true)
				audio.Play();
		}
	}
}
