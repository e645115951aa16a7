/*
 * A short-lived sound marker placed in the world that alerts nearby enemies. On Start it converts
 * its lifetime to fixed steps, destroys nearby SoundFlag markers of the kinds this one overrides,
 * and notifies every enemy in hearing range. FixedUpdate counts the lifetime down and destroys the
 * marker at zero. While isActiveNotify is set, it also repeats the notification at intervals. The
 * marker's kind is read from its instance name, so behaviour depends on the prefab name plus
 * Unity's '(Clone)' suffix.
 */
using UnityEngine;
using System.Collections;

public class SoundFlagExpireScript : MonoBehaviour 
{
	public float expiration = 10.0f;
	public float audibleRange = 10.0f;
	
	[HideInInspector]
	public bool isActiveNotify;
	
	
	int expireCount;
	/// <summary>
	/// Counts down from 350 and notifies on the step it reads 0, so repeat notifications come every
	/// 351 fixed steps, about 7 seconds at 50 steps per second.
	/// </summary>
	int notifyCount = 350;
	
	void Start () 
	{
		// Converts seconds to FixedUpdate steps at Unity's default 50 steps per second. An
		// expiration of 10 gives 500 steps, and the object is destroyed on the step after the
		// count reaches 0.
		expireCount = (int)(expiration*50);
		
		RemoveUsedTags();
		NotifyNearEnemies();
	}
	
	void FixedUpdate () 
	{
		if(expireCount <= 0)
		{
			Destroy(this.gameObject);
		}else{
			expireCount--;
		}		
		
		if(isActiveNotify)
		{
			if(notifyCount == 0)
			{
				NotifyNearEnemies();
				notifyCount = 350;
			}else{
				notifyCount--;
			}
		}
	}
	
	public void NotifyNearEnemies()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Body");
		
		foreach(GameObject enemy in enemies)
		{			
			float _dist = Vector3.Distance(enemy.transform.position,transform.position);
			float _audibleRange = audibleRange;
			
			// Enemies whose name contains AI_Panzer hear 1 unit further and are not checked for
			// sleep or death. All other enemies must carry a LifeScript, whose hearingSensitivity
			// extends the range: audibleRange 10 with sensitivity 2 gives 12.
			if(enemy.name.Contains("AI_Panzer"))
			{
				_audibleRange = audibleRange+1.0f;

				if(_dist <= _audibleRange)
				{					
					NotifyMessages(enemy);
				}
			}else{
				LifeScript lifeScript = enemy.GetComponent<LifeScript>();
				_audibleRange = audibleRange + lifeScript.hearingSensitivity;
				
				// Sleeping or dead enemies with a LifeScript are not notified, however close they
				// are.
				if(_dist <= _audibleRange && lifeScript.isSleeping == false && lifeScript.isDead == false)
				{					
					NotifyMessages(enemy);
				}
			}
		}
	}
	
	IEnumerator DelayNotify(float sec, GameObject go)
	{
		yield return new WaitForSeconds(sec);
		NotifyMessages(go);		
	}
	
	/// <summary>
	/// Destroys other SoundFlag-tagged objects within this marker's audibleRange whose kind this
	/// one supersedes. Gunshots and bombs clear bomb, sleeping, footstep, object-hit and
	/// small-object markers. Small-object, object-hit and melee sounds clear footstep, small-object
	/// and object-hit markers. Footsteps clear small-object and object-hit markers. Matching is by
	/// exact clone name, and the marker itself is skipped.
	/// </summary>
	void RemoveUsedTags()
	{
		GameObject[] tags = GameObject.FindGameObjectsWithTag("SoundFlag");
		foreach(GameObject tag in tags)
		{				
			if(tag != this.gameObject)
			{
				float distance = Vector3.Distance(transform.position,tag.transform.position);
			
				if(this.name.Equals("SoundTagHGun1(Clone)") || this.name.Equals("SoundTagHGun2(Clone)") || this.name.Equals("SoundTagShotGun(Clone)"))
				{
					if(tag.name.Equals("SoundTagBomb(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
					if(tag.name.Equals("SoundTagSleeping(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}			
					if(tag.name.Equals("SoundTagFootstep(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
					if(tag.name.Equals("SoundTagObjectHit(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
					if(tag.name.Equals("SoundTagSmallObjects(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
				}
				if(this.name.Equals("SoundTagSmallObjects(Clone)") ||
				   this.name.Equals("SoundTagObjectHit(Clone)") ||
				   this.name.Equals("SoundTagMeleeAttack(Clone)"))
				{					

					if(tag.name.Equals("SoundTagFootstep(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
					if(tag.name.Equals("SoundTagSmallObjects(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
					if(tag.name.Equals("SoundTagObjectHit(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
				}
				if(this.name.Equals("SoundTagFootstep(Clone)"))
				{					

					if(tag.name.Equals("SoundTagSmallObjects(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
					if(tag.name.Equals("SoundTagObjectHit(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
				}
				
				if(this.name.Equals("SoundTagBomb(Clone)"))
				{					
					if(tag.name.Equals("SoundTagBomb(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
					if(tag.name.Equals("SoundTagSleeping(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}			
					if(tag.name.Equals("SoundTagFootstep(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
					if(tag.name.Equals("SoundTagObjectHit(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
					if(tag.name.Equals("SoundTagSmallObjects(Clone)") && distance <= audibleRange)
					{
						Destroy(tag);
					}
				}				
			}
		}
	}
	
	/// <summary>
	/// Footstep, small-object and object-hit sounds reach an enemy only if the gap between the two
	/// absolute y values is under 2. For example, 1.0 against 2.5 gives 1.5 and notifies, while 1.0
	/// against 3.5 does not. Those three send level 1, and the other listed kinds always send level
	/// 2. A name that is not listed sends nothing.
	/// </summary>
	void NotifyMessages(GameObject go)
	{
		float yHeight = 2.0f;
		if(this.name.Equals("SoundTagFootstep(Clone)"))
		{
			float height = Mathf.Abs((Mathf.Abs(transform.position.y) - Mathf.Abs(go.transform.position.y)));
			if(height < yHeight)
			{
				go.SendMessage("SoundSenseMsg",1);
			}
		}else if(this.name.Equals("SoundTagSmallObjects(Clone)"))
		{
			float height = Mathf.Abs((Mathf.Abs(transform.position.y) - Mathf.Abs(go.transform.position.y)));
			if(height < yHeight)
			{
				go.SendMessage("SoundSenseMsg",1);
			}			
		}else if(this.name.Equals("SoundTagObjectHit(Clone)"))
		{
			float height = Mathf.Abs((Mathf.Abs(transform.position.y) - Mathf.Abs(go.transform.position.y)));
			if(height < yHeight)
			{
				go.SendMessage("SoundSenseMsg",1);
			}			
		}else if(this.name.Equals("SoundTagObjects(Clone)"))
		{					
			go.SendMessage("SoundSenseMsg",2);
		}else if(this.name.Equals("SoundTagHGun1(Clone)"))
		{					
			go.SendMessage("SoundSenseMsg",2);			
		}else if(this.name.Equals("SoundTagHGun2(Clone)"))
		{					
			go.SendMessage("SoundSenseMsg",2);		
		}else if(this.name.Equals("SoundTagShotGun(Clone)"))
		{					
			go.SendMessage("SoundSenseMsg",2);	
		}else if(this.name.Equals("SoundTagMeleeAttack(Clone)"))
		{					
			go.SendMessage("SoundSenseMsg",2);	
		}else if(this.name.Equals("SoundTagBomb(Clone)"))
		{					
			go.SendMessage("SoundSenseMsg",2);	
		}else if(this.name.Equals("SoundTagSleeping(Clone)"))
		{					
			go.SendMessage("SoundSenseMsg",2);
		}
	}
}
