/*
 * Checks TeleportScript: whatever stands on a linked pad reaches the destination after 41 fixed
 * steps, with its agents off in between. It also checks that a hide-only pad hides the player,
 * that a one-time pad stays shut, and that a destination pad re-arms once the arrival walks off.
 * Pad builds and starts a pad, Enemy builds a Body with a chosen agent script, and Enter reports a
 * collider entering as the engine would.
 */
using UnityEngine;
using Xunit;

public class TeleportTests : SceneTest
{
	/// <summary>
	/// Start is sent here, after the links are set, so a destination pad must exist before any pad
	/// that links to it; a pad without links gets an empty array.
	/// </summary>
	static TeleportScript Pad(string name, Vector3 position, params TeleportScript[] links)
	{
		GameObject go = Add(name, null, position);
		go.AddComponent<Collider>();
		go.AddComponent<AudioSource>();
		TeleportScript pad = go.AddComponent<TeleportScript>();
		pad.activeEffect = go.AddComponent<ParticleSystem>();
		pad.teleportEffect = go.AddComponent<ParticleSystem>();
		pad.teleportLinks = links;
		pad.reEnableTimeSec = 1;
		go.SendMessage("Start");
		return pad;
	}

	/// <summary>
	/// TAgent is AgentNavMeshScript or DemonAgentScript here; AgentsOn reads the enabled flag of
	/// each.
	/// </summary>
	static GameObject Enemy<TAgent>(Vector3 position) where TAgent : Behaviour, new()
	{
		GameObject go = Add("enemy", null, position, "Body");
		go.AddComponent<TAgent>();
		go.AddComponent<NavMeshAgent>();
		go.AddComponent<Collider>();
		return go;
	}

	static void Enter(TeleportScript pad, GameObject entrant) => pad.gameObject.SendMessage("OnTriggerEnter", entrant.GetComponent<Collider>());

	static bool AgentsOn<TAgent>(GameObject go) where TAgent : Behaviour => go.GetComponent<TAgent>().enabled && go.GetComponent<NavMeshAgent>().enabled;

	[Fact]
	public void PadMovesWhatStandsOnItToTheLinkedPadAfterTheDelay()
	{
		TeleportScript destination = Pad("destination", new Vector3(0, 0, 20));
		TeleportScript source = Pad("source", new Vector3(0, 0, 0), destination);
		GameObject enemy = Enemy<AgentNavMeshScript>(new Vector3(0, 0, 0));
		// The box 0.5 from the source is never entered yet must move; farBox, 5 away, must stay.
		GameObject box = Add("box", null, new Vector3(0.5f, 0, 0), "DObjects");
		GameObject farBox = Add("farBox", null, new Vector3(5, 0, 0), "DObjects");
		GameObject player = Add("MainPlayer", null, new Vector3(0, 0, 0.5f), "Player");
		player.AddComponent<NavMeshAgent>();
		player.AddComponent<Collider>();

		Enter(source, enemy);
		Enter(source, player);
		// Right after the entries the agents are off, the teleport effect plays and the active
		// effect has stopped.
		Assert.False(player.GetComponent<NavMeshAgent>().enabled);
		Assert.False(enemy.GetComponent<AgentNavMeshScript>().enabled);
		Assert.False(enemy.GetComponent<NavMeshAgent>().enabled);
		Assert.True(source.teleportEffect.isPlaying);
		Assert.False(source.activeEffect.isPlaying);

		// 40 steps leave the enemy in place; the 41st moves it.
		Step(source.gameObject, 40);
		Assert.Equal(new Vector3(0, 0, 0), enemy.transform.position);
		Step(source.gameObject, 1);

		Assert.Equal(destination.transform.position, enemy.transform.position);
		Assert.Equal(destination.transform.position, box.transform.position);
		Assert.Equal(destination.transform.position, player.transform.position);
		Assert.True(player.GetComponent<NavMeshAgent>().enabled);
		Assert.Equal(new Vector3(5, 0, 0), farBox.transform.position);
		Assert.True(AgentsOn<AgentNavMeshScript>(enemy));
		// The destination is marked as such, and the source's collider is off after the move.
		Assert.True(destination.isDestination);
		Assert.False(source.collider.enabled);
	}

	[Fact]
	public void HideOnlyOneTimeAndReArmingPads()
	{
		TeleportScript hideOnly = Pad("hideOnly", new Vector3(-50, 0, 0));
		hideOnly.isHideTeleportOnly = true;
		GameObject player = Add("MainPlayer", null, new Vector3(-50, 0, 0), "Player");
		player.AddComponent<Collider>();
		// The hide-only pad has no links; after 41 steps the player must be inactive rather than
		// moved.
		Enter(hideOnly, player);
		Step(hideOnly.gameObject, 41);
		Assert.False(player.activeSelf);

		TeleportScript destination = Pad("destination", new Vector3(0, 0, 20));
		TeleportScript oneTime = Pad("oneTime", new Vector3(0, 0, 0), destination);
		oneTime.isOneTimeOnly = true;
		GameObject demon = Enemy<DemonAgentScript>(new Vector3(0, 0, 0));
		Enter(oneTime, demon);
		Assert.False(oneTime.collider.enabled);
		Assert.False(demon.GetComponent<DemonAgentScript>().enabled);
		// 41 steps for the move plus 100 more: the agents are back on, but the one-time pad's
		// collider stays off.
		Step(oneTime.gameObject, 41 + 100);
		Assert.True(AgentsOn<DemonAgentScript>(demon));
		Assert.False(oneTime.collider.enabled);

		// The engine reports the arrival on the destination pad, then the demon walks off it.
		Enter(destination, demon);
		destination.gameObject.SendMessage("OnTriggerExit", demon.GetComponent<Collider>());
		// 50 steps after the exit the pad still counts as a destination; the 51st clears that,
		// restarts the active effect and enables the collider.
		Step(destination.gameObject, 50);
		Assert.True(destination.isDestination);
		Step(destination.gameObject, 1);
		Assert.False(destination.isDestination);
		Assert.True(destination.activeEffect.isPlaying);
		Assert.True(destination.collider.enabled);
	}
}
