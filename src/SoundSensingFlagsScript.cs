/*
 * Holds one prefab per kind of sound and offers a public method for each kind. Each method
 * instantiates that prefab at the given world position with no rotation. Every call creates a new
 * instance, whose name gains Unity's '(Clone)' suffix.
 */
using UnityEngine;

public class SoundSensingFlagsScript : MonoBehaviour 
{
	public Transform soundFlagFootstep;
	public Transform soundTagHGun1;
	public Transform soundTagHGun2;
	public Transform soundTagShotGun;
	public Transform soundTagObjects;
	public Transform soundTagSmallObjects;
	public Transform soundtagSleeping;
	public Transform soundtagObjectHit;
	
	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
	
	/// <summary>
	/// Instantiate throws when the prefab field is null, so every slot that callers use must be
	/// assigned in the Inspector.
	/// </summary>
	public void placetagFootstep(Vector3 position)
	{
		Instantiate(soundFlagFootstep, position, Quaternion.identity);
	}	
	
	public void placetagSmallObjects(Vector3 position)
	{		
		Instantiate(soundTagSmallObjects, position, Quaternion.identity);
	}
	
	public void placetagObjects(Vector3 position)
	{
		Instantiate(soundTagObjects, position, Quaternion.identity);
	}
	
	public void placetagHGun1(Vector3 position)
	{
		Instantiate(soundTagHGun1, position, Quaternion.identity);
	}
	
	public void placetagHGun2(Vector3 position)
	{
		Instantiate(soundTagHGun2, position, Quaternion.identity);
	}
	
	public void placetagShotGun(Vector3 position)
	{
		Instantiate(soundTagShotGun, position, Quaternion.identity);
	}
	public void placetagSleeping(Vector3 position)
	{
		Instantiate(soundtagSleeping, position, Quaternion.identity);
	}
	public void placetagObjectHit(Vector3 position)
	{
		Instantiate(soundtagObjectHit, position, Quaternion.identity);
	}
}
