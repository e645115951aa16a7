/*
 * A trigger pad that moves players, enemies and loose objects to one of its linked pads, or hides
 * them. When a Player or Body enters, the pad plays its effects, switches off the entrant's
 * navigation, gathers every tagged object within teleportRadius and starts a short countdown.
 * FixedUpdate then calls TeleportObjects. The receiving pad is flagged isDestination so it does
 * not send them straight back. After an entrant leaves, a timer re-enables the pad's collider
 * unless the pad is one-time only.
 */
using UnityEngine;

public class TeleportScript : MonoBehaviour 
{	
	public float teleportRadius = 1.0f;
	/// <summary>
	/// Fixed steps to wait before moving. The count runs from 40 down to 0 and the move happens on
	/// the next step, 41 steps in all.
	/// </summary>
	int teleportDelay = 40;
	public ParticleSystem activeEffect;
	public ParticleSystem teleportEffect;
	public TeleportScript[] teleportLinks;
	
	public AudioClip soundEffectOut;
	public AudioClip soundEffectIn;
	
	public bool isOneTimeOnly = false;
	public bool isHideTeleportOnly = false;	
	public int reEnableTimeSec = 0;
	
	[HideInInspector]
	public bool isDestination = false;	
	[HideInInspector]
	public bool isTeleporting = false;

	int teleportCounter;
	GameObject[] objectToTeleport;	
	bool playerExited = false;
	int reEnableCounter = 0;
	
	void Start () 
	{
		activeEffect.Play();
		teleportCounter = teleportDelay;
		// Converts seconds to fixed steps at 50 per second, so reEnableTimeSec 3 gives 150.
		reEnableCounter = reEnableTimeSec * 50;
	}
	
	void LateUpdate()
	{
	}
	
	void FixedUpdate () 
	{
		if(isTeleporting)
		{
			if(teleportCounter == 0)
			{
				teleportCounter = teleportDelay;
				isTeleporting = false;
				TeleportObjects(objectToTeleport);
			}else{
				teleportCounter--;
			}
		}
		
		// Once an entrant has left, or a source pad has fired, counts down and then restores the
		// pad: collider back on, idle effect playing and the destination flag cleared. One-time
		// pads return here and stay disabled.
		if(playerExited == true)
		{
			if(isOneTimeOnly == true)
			{
				return;
			}	
			if(reEnableCounter == 0)
			{
				if(isDestination)
					isDestination = false;
				activeEffect.Play();
				playerExited = false;
				reEnableCounter = reEnableTimeSec * 50;				
				collider.enabled = true;
			}else{
				reEnableCounter--;
			}
		}
	}
	
	void OnTriggerEnter(Collider collision) 
	{
		if(collision.gameObject.tag.Equals("Player") || collision.gameObject.tag.Equals("Body"))
		{	
			
			// New entries are ignored while the re-enable countdown runs.
			if(playerExited == true)
				return;
			
			teleportEffect.Play();
			activeEffect.Stop();
			if(GameDataScript.isSoundOn == true)
			{
				if(isDestination)
					audio.PlayOneShot(soundEffectIn);			
				else
					audio.PlayOneShot(soundEffectOut);		
			}		
					
			// Navigation is switched off before the move so the agent does not snap back to its
			// old navmesh spot. An object without AgentNavMeshScript may have DemonAgentScript (the
			// main player has neither), and every entrant needs a NavMeshAgent.
			if(isDestination == false && teleportLinks.Length >= 1 && isHideTeleportOnly == false)
			{
				AgentNavMeshScript agentNavMeshScript = collision.gameObject.GetComponent<AgentNavMeshScript>();
				if(agentNavMeshScript == null)
				{
					//---------- demon
					DemonAgentScript demonAgentScript = collision.gameObject.GetComponent<DemonAgentScript>();	
					if(demonAgentScript != null)
						demonAgentScript.enabled = false;
				}else{
					agentNavMeshScript.enabled = false;
				}
				NavMeshAgent navMeshAgent = collision.gameObject.GetComponent<NavMeshAgent>();
				navMeshAgent.enabled = false;
				objectToTeleport = GetCloseObjects();
				isTeleporting = true;
			}
			
			// Hide-only pads gather nearby objects without touching navigation, and
			// TeleportObjects deactivates them instead of moving them.
			if(isHideTeleportOnly == true)
			{
				objectToTeleport = GetCloseObjects();
				isTeleporting = true;				
			}
			if(isOneTimeOnly == true)
			{				
				collider.enabled = false;				
			}			
			
		}
	}
	
	void OnTriggerExit(Collider collision) 
	{
		if(collision.gameObject.tag.Equals("Player") || collision.gameObject.tag.Equals("Body"))
		{
			playerExited = true;
		}
	}
	
	GameObject[] GetCloseObjects()
	{
		// The buffer is sized for every Player, Body and DObjects object, which bounds index. Only
		// objects within teleportRadius are kept, and the result is trimmed: 8 tagged objects with
		// 3 in range return an array of 3.
		GameObject[] _objectToTeleport = new GameObject[GameObject.FindGameObjectsWithTag("Player").Length + GameObject.FindGameObjectsWithTag("Body").Length + GameObject.FindGameObjectsWithTag("DObjects").Length];
		GameObject[] _objects;
		
		int index = 0;
		
		_objects = GameObject.FindGameObjectsWithTag("Player");
		foreach(GameObject _object in _objects)
		{
			float distance = Vector3.Distance(_object.transform.position,transform.position);
			if(distance <= teleportRadius)
			{
				_objectToTeleport[index] = _object;
				index++;
			}
		}
		_objects = GameObject.FindGameObjectsWithTag("Body");
		foreach(GameObject _object in _objects)
		{
			float distance = Vector3.Distance(_object.transform.position,transform.position);
			if(distance <= teleportRadius)
			{
				_objectToTeleport[index] = _object;
				index++;
			}
		}
		_objects = GameObject.FindGameObjectsWithTag("DObjects");
		foreach(GameObject _object in _objects)
		{
			float distance = Vector3.Distance(_object.transform.position,transform.position);
			if(distance <= teleportRadius)
			{
				_objectToTeleport[index] = _object;
				index++;
			}
		}
		
		GameObject[] returnToObject = new GameObject[index];
		for(int i=0; i<index; i++)
		{
			returnToObject[i] = _objectToTeleport[i];
		}
		
		return returnToObject;
	}
	
	void TeleportObjects(GameObject[] gos)
	{
		if(gos == null )
			return;
		if(isHideTeleportOnly)
		{
			foreach(GameObject go in gos)
			{
				go.SetActive(false);
			}
			return;
		}		
		// One link is chosen for the whole group, with the upper bound exclusive, so every object
		// lands at that one pad's position.
		int randomSelect = Random.Range(0,teleportLinks.Length);
		
		foreach(GameObject go in gos)
		{				
			teleportLinks[randomSelect].isDestination = true;
			go.transform.position = teleportLinks[randomSelect].transform.position;	
			if(go.tag.Equals("Player") || go.tag.Equals("Body"))
			{
				NavMeshAgent _navMeshAgent = go.GetComponent<NavMeshAgent>();
				_navMeshAgent.enabled = true;
				
				// MainPlayer gets back only its NavMeshAgent. Other Player or Body objects also
				// get AgentNavMeshScript re-enabled, or DemonAgentScript when they lack it.
				if(go.name.Equals("MainPlayer") == false)
				{
					AgentNavMeshScript agentNavMeshScript = go.GetComponent<AgentNavMeshScript>();
					if(agentNavMeshScript == null)
					{
						//-------- demon
						DemonAgentScript demonAgentScript = go.GetComponent<DemonAgentScript>();	
						demonAgentScript.enabled = true;
					}else{
						agentNavMeshScript.enabled = true;					
					}
				}			
			}
		}
		
		// The pad turns its own collider off. A source pad also sets playerExited, so the
		// re-enable countdown in FixedUpdate begins.
		collider.enabled = false;
		
		if(isDestination == false)
		{
			playerExited = true;		
		}
	}
}
