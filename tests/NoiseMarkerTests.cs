/*
 * Checks the noise markers that SoundSensingFlagsScript places: which enemies each marker alerts
 * and at what level, which markers a louder one removes, and how a marker repeats its alert and
 * expires. The constructor gives each test a flags object with four prefabs, built after SceneTest
 * has emptied the scene. Enemy adds a Body-tagged object with LifeScript and AgentNavMeshScript.
 * Started finds a placed clone and sends it Start, and alerts are checked only after that.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so this constructor, and SceneTest's BeginScene before
/// it, run once per test.
/// </summary>
public class NoiseMarkerTests : SceneTest
{
	readonly SoundSensingFlagsScript flags;

	public NoiseMarkerTests()
	{
		flags = Add("SoundSensing", null, default).AddComponent<SoundSensingFlagsScript>();
		flags.soundFlagFootstep = Prefab("SoundTagFootstep");
		flags.soundTagHGun1 = Prefab("SoundTagHGun1");
		flags.soundTagHGun2 = Prefab("SoundTagHGun2");
		flags.soundtagSleeping = Prefab("SoundTagSleeping");
	}

	/// <summary>
	/// Kept out of the scene so that FindGameObjectsWithTag counts only placed clones.
	/// </summary>
	static Transform Prefab(string name)
	{
		GameObject go = new GameObject(name, inScene: false) { tag = "SoundFlag" };
		go.AddComponent<SoundFlagExpireScript>();
		return go.transform;
	}

	static AgentNavMeshScript Enemy(string name, Vector3 position, float hearingSensitivity = 0)
	{
		GameObject go = Add(name, null, position, "Body");
		go.AddComponent<LifeScript>().hearingSensitivity = hearingSensitivity;
		return go.AddComponent<AgentNavMeshScript>();
	}

	static GameObject Started(string name)
	{
		GameObject marker = GameObject.Find(name);
		marker.SendMessage("Start");
		return marker;
	}

	[Fact]
	public void PlacedMarkerAlertsTheEnemiesThatHearIt()
	{
		// Distances to the footstep at (0,0,1): near 4.12, keen and far 12.04, sleeping 1.41,
		// upstairs 3.16, panzer 10.55.
		AgentNavMeshScript near = Enemy("near", new Vector3(4, 0, 0));
		AgentNavMeshScript keen = Enemy("keen", new Vector3(12, 0, 0), 3);
		AgentNavMeshScript far = Enemy("far", new Vector3(12, 0, 0));
		AgentNavMeshScript sleeping = Enemy("sleeping", new Vector3(1, 0, 0));
		sleeping.GetComponent<LifeScript>().isSleeping = true;
		AgentNavMeshScript upstairs = Enemy("upstairs", new Vector3(0, 3, 0));
		DemonAgentScript panzer = Add("AI_Panzer", null, new Vector3(10.5f, 0, 0), "Body").AddComponent<DemonAgentScript>();

		flags.placetagFootstep(new Vector3(0, 0, 1));
		GameObject footstep = Started("SoundTagFootstep(Clone)");

		Assert.Equal(new Vector3(0, 0, 1), footstep.transform.position);
		// The order is near, keen, far, sleeping, upstairs, panzer: keen hears the footstep at
		// 12.04 where far does not, upstairs misses it though closer than near, and panzer hears
		// it.
		Assert.Equal(new[] { 1, 1, 0, 0, 0, 1 }, new[] { near.soundSenseLevel, keen.soundSenseLevel, far.soundSenseLevel, sleeping.soundSenseLevel, upstairs.soundSenseLevel, panzer.soundSenseLevel });

		flags.placetagHGun1(new Vector3(0, 0, 1));
		Started("SoundTagHGun1(Clone)");

		// The gun marker lifts near, keen, upstairs and panzer to 2; far and sleeping stay at 0.
		Assert.Equal(new[] { 2, 2, 0, 0, 2, 2 }, new[] { near.soundSenseLevel, keen.soundSenseLevel, far.soundSenseLevel, sleeping.soundSenseLevel, upstairs.soundSenseLevel, panzer.soundSenseLevel });
	}

	[Fact]
	public void LouderMarkerRemovesOnlyQuieterMarkersInItsRange()
	{
		flags.placetagFootstep(new Vector3(0, 0, 0));
		// Find returns the first active match, so this is the footstep at the origin.
		GameObject nearFootstep = GameObject.Find("SoundTagFootstep(Clone)");
		flags.placetagFootstep(new Vector3(20, 0, 0));
		flags.placetagHGun2(new Vector3(1, 0, 0));

		flags.placetagHGun1(new Vector3(0, 0, 0));
		Started("SoundTagHGun1(Clone)");

		GameObject[] left = GameObject.FindGameObjectsWithTag("SoundFlag");
		Assert.DoesNotContain(nearFootstep, left);
		Assert.Contains(left, tag => tag.name == "SoundTagFootstep(Clone)");
		Assert.Contains(left, tag => tag.name == "SoundTagHGun2(Clone)");
		// Three remain: the footstep 20 away, the HGun2 marker one unit away, and the gun marker
		// itself.
		Assert.Equal(3, left.Length);
	}

	[Fact]
	public void MarkerRepeatsItsAlertWhenActiveAndExpires()
	{
		AgentNavMeshScript near = Enemy("near", new Vector3(2, 0, 0));
		// Set on the prefab; Instantiate copies components memberwise, so the clone starts with
		// isActiveNotify on.
		flags.soundtagSleeping.GetComponent<SoundFlagExpireScript>().isActiveNotify = true;
		flags.placetagSleeping(new Vector3(0, 0, 0));
		GameObject marker = Started("SoundTagSleeping(Clone)");
		Assert.Equal(2, near.soundSenseLevel);

		near.soundSenseLevel = 0;
		// 350 steps bring no alert and the 351st does; the marker then lasts through step 500 and
		// is gone after step 501.
		Step(marker, 350);
		Assert.Equal(0, near.soundSenseLevel);
		Step(marker, 1);
		Assert.Equal(2, near.soundSenseLevel);

		Step(marker, 149);
		Assert.NotNull(GameObject.Find("SoundTagSleeping(Clone)"));
		Step(marker, 1);
		Assert.Null(GameObject.Find("SoundTagSleeping(Clone)"));
	}
}
