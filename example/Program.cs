// Plays the engine's part for the scripts in src/: builds one small scene holding each script, calls
// their lifecycle methods as Unity would, and prints what each job did.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Runs four scenarios in order on one scene that BeginScene empties first: a HUD loadout chosen by
// a saved armor type, the sound and music buttons beside a playing effect, noise markers among
// four enemies, and a linked pair of teleport pads. The local functions at the end build the
// objects. Lifecycle calls go through SendMessage, which reaches each component that declares the
// named method. PlayerPrefs and GameDataScript's static flags last for the whole run, so settings
// are saved before the objects that read them are built.
GameObject.BeginScene();

// HUD loadout: the armor screen saved armor type 2, which allows neither Gun2 nor Gear2.
PlayerPrefs.SetInt("SelectedBaseArmor", 2);
// Three nested Add calls make the chain HUDCamera, AnchorMidRight, gearsPanel, each a child of the
// one before and all at x 0; SetWeaponsTests builds the same chain.
GameObject gearsPanel = Add("gearsPanel", Add("AnchorMidRight", Add("HUDCamera", null)));
// Row fills both lists: buttons gathers every HUD button for the printout, and rows gathers the
// four panel rows so the bullet rows can be picked out afterwards.
var buttons = new List<GameObject>();
var rows = new List<GameObject>();
Row("gearsPanel1", "buttons_Gun");
// One bullet row per gun: gearsPanel2_B1 holds buttons_Gun1_Bullet1 to buttons_Gun1_Bullet3, and
// likewise for guns 2 and 3.
for (int gun = 1; gun <= 3; gun++)
	Row("gearsPanel2_B" + gun, "buttons_Gun" + gun + "_Bullet");
Row("gearsPanel4", "buttons_Gear");
// The bomb button sits straight under gearsPanel, not in a row, at x 0.
buttons.Add(Add("buttons_Bomb1", gearsPanel));
// SendMessage reaches SetWeapons, the only component on HUDScripts besides its Transform, which
// has no Start.
Add("HUDScripts", null).AddComponent<SetWeapons>().gameObject.SendMessage("Start");
// activeInHierarchy also checks the parents, so a button in a hidden row drops out even when its
// own flag is on; x prints with at most two decimals, so 0.6 shows as 0.6 and 0 as 0.
System.Console.WriteLine("HUD, armor 2: " + string.Join(", ", buttons.Where(b => b.activeInHierarchy).Select(b => b.name + " x=" + b.transform.localPosition.x.ToString("0.##"))));
// Single throws unless exactly one gearsPanel2 row still has activeSelf set; rows are matched by
// name prefix, so gearsPanel1 and gearsPanel4 never count.
System.Console.WriteLine("HUD: bullet panel left: " + rows.Single(r => r.name.StartsWith("gearsPanel2") && r.activeSelf).name);

// Sound and music buttons: music was saved off.
PlayerPrefs.SetInt("Music", 0);
// Button sends Awake and then OnEnable, the engine's order, so each button has read the saved
// setting before its first tap.
tk2dUIItem sound = Button("buttons_sound");
Button("buttons_music");
// Colour calls anything other than exact white "red", so a third colour would also print as red.
System.Console.WriteLine("Buttons after Awake: sound " + Colour("buttons_sound") + ", music " + Colour("buttons_music"));
GameObject effect = Add("SoundEffect", null);
// The AudioSource is already playing when SoundEffectsScript is added; SoundSettingsTests expects
// Update to stop it while isSoundOn is false and play it while true, unless the game is paused.
effect.AddComponent<AudioSource>().Play();
effect.AddComponent<SoundEffectsScript>();
for (int tap = 1; tap <= 2; tap++)
{
	// Tap raises OnDown and then OnClickUIItem on the item that the sound button holds.
	sound.Tap();
	effect.SendMessage("Update");
	// GetInt falls back to 0 here when Sound was never saved, whereas GameDataScript.GetSound
	// falls back to 1.
	System.Console.WriteLine("Tap " + tap + ": sound " + Colour("buttons_sound") + ", isSoundOn " + GameDataScript.isSoundOn + ", saved " + PlayerPrefs.GetInt("Sound") + ", effect playing " + effect.GetComponent<AudioSource>().isPlaying);
}

// Noise markers near four enemies.
SoundSensingFlagsScript flags = Add("SoundSensing", null).AddComponent<SoundSensingFlagsScript>();
// Only the two prefabs that this scenario places are set.
flags.soundFlagFootstep = Prefab("SoundTagFootstep");
flags.soundTagHGun1 = Prefab("SoundTagHGun1");
// Distances from the origin, where both markers go: near 2, far 30, sleeping 3, upstairs 5
// straight up.
var enemies = new[] { Enemy("near", new Vector3(2, 0, 0)), Enemy("far", new Vector3(30, 0, 0)), Enemy("sleeping", new Vector3(3, 0, 0)), Enemy("upstairs", new Vector3(0, 5, 0)) };
enemies[2].GetComponent<LifeScript>().isSleeping = true;
flags.placetagFootstep(new Vector3(0, 0, 0));
// The clone gets Start by hand, since no engine pass starts new objects here; the tests read alert
// levels only after this call.
GameObject.Find("SoundTagFootstep(Clone)").SendMessage("Start");
System.Console.WriteLine("Footstep heard: " + Heard());
flags.placetagHGun1(new Vector3(0, 0, 0));
GameObject gunTag = GameObject.Find("SoundTagHGun1(Clone)");
gunTag.SendMessage("Start");
// NoiseMarkerTests expects a gun marker's Start to remove quieter markers in its range, so the
// footstep clone at the same spot should no longer be found.
System.Console.WriteLine("Gun shot heard: " + Heard() + "; footstep marker removed: " + (GameObject.Find("SoundTagFootstep(Clone)") == null));
// 501 steps, 0 through 500 inclusive; in NoiseMarkerTests a marker still exists after 500 steps
// and is gone after the 501st.
for (int step = 0; step <= 500; step++)
	gunTag.SendMessage("FixedUpdate");
System.Console.WriteLine("Gun marker gone after 501 steps: " + (GameObject.Find("SoundTagHGun1(Clone)") == null));

// Teleport pads: a demon and a box beside it stand on pad A, linked to pad B.
TeleportScript padA = Pad("padA", new Vector3(100, 0, 0));
TeleportScript padB = Pad("padB", new Vector3(100, 0, 50));
// The links are set both ways before either pad receives Start.
padA.teleportLinks = new[] { padB };
padB.teleportLinks = new[] { padA };
GameObject demon = Add("demon", null, 100);
demon.tag = "Body";
demon.AddComponent<DemonAgentScript>();
demon.AddComponent<NavMeshAgent>();
GameObject box = Add("box", null, 100.5f);
box.tag = "DObjects";
padA.gameObject.SendMessage("Start");
padB.gameObject.SendMessage("Start");
// The demon's Collider is created inline and passed as the message argument; only the demon is
// reported entering, not the box.
padA.gameObject.SendMessage("OnTriggerEnter", demon.AddComponent<Collider>());
System.Console.WriteLine("Teleport before: demon " + demon.transform.position + ", box " + box.transform.position + ", agents on " + AgentsOn());
// 41 steps, 0 through 40; TeleportTests expects nothing to move after 40 steps and the move to
// happen on the 41st.
for (int step = 0; step <= 40; step++)
	padA.gameObject.SendMessage("FixedUpdate");
System.Console.WriteLine("Teleport after 41 steps: demon " + demon.transform.position + ", box " + box.transform.position + ", agents on " + AgentsOn());

// The parent is set before localPosition, so x is relative to it; a null parent makes a root whose
// position is (x, 0, 0).
GameObject Add(string name, GameObject parent, float x = 0)
{
	GameObject go = new GameObject(name);
	go.transform.parent = parent?.transform;
	go.transform.localPosition = new Vector3(x, 0, 0);
	return go;
}

// Adds a row under gearsPanel holding three buttons, named prefix1 to prefix3, at x 0, 0.6 and
// 1.2.
void Row(string panel, string prefix)
{
	GameObject row = Add(panel, gearsPanel);
	rows.Add(row);
	for (int i = 0; i < 3; i++)
		buttons.Add(Add(prefix + (i + 1), row, 0.6f * i));
}

// SoundMusicButtons, its tk2dUIItem and its sprite share one object, so Colour's Find by the
// button's name reaches the sprite.
tk2dUIItem Button(string name)
{
	GameObject go = Add(name, null);
	SoundMusicButtons button = go.AddComponent<SoundMusicButtons>();
	button.uiButtonItem = go.AddComponent<tk2dUIItem>();
	button.buttonSprite = go.AddComponent<SpriteRenderer>();
	go.SendMessage("Awake");
	go.SendMessage("OnEnable");
	return button.uiButtonItem;
}

string Colour(string button) => GameObject.Find(button).GetComponent<SpriteRenderer>().color == Color.white ? "white" : "red";

// With inScene false, Find and FindGameObjectsWithTag see only the "(Clone)" copies that
// Instantiate adds; the tag and expire script carry over to each copy.
Transform Prefab(string name)
{
	GameObject go = new GameObject(name, inScene: false) { tag = "SoundFlag" };
	go.AddComponent<SoundFlagExpireScript>();
	return go.transform;
}

// The position is set with no parent, so world and local position match; LifeScript keeps
// hearingSensitivity 0 and isSleeping false unless changed.
GameObject Enemy(string name, Vector3 position)
{
	GameObject go = Add(name, null);
	go.tag = "Body";
	go.transform.position = position;
	go.AddComponent<LifeScript>();
	go.AddComponent<AgentNavMeshScript>();
	return go;
}

// Each enemy with its last heard level; 0 means nothing heard yet.
string Heard() => string.Join(", ", enemies.Select(e => e.name + " " + e.GetComponent<AgentNavMeshScript>().soundSenseLevel));

// Both effects and clips are filled in and reEnableTimeSec is 1; Start is left to the caller so
// the links can be set first.
TeleportScript Pad(string name, Vector3 position)
{
	GameObject go = Add(name, null);
	go.transform.position = position;
	go.AddComponent<Collider>();
	go.AddComponent<AudioSource>();
	TeleportScript pad = go.AddComponent<TeleportScript>();
	pad.activeEffect = go.AddComponent<ParticleSystem>();
	pad.teleportEffect = go.AddComponent<ParticleSystem>();
	pad.soundEffectIn = new AudioClip();
	pad.soundEffectOut = new AudioClip();
	pad.reEnableTimeSec = 1;
	return pad;
}

// True only while both the demon's agent script and its NavMeshAgent are enabled.
bool AgentsOn() => demon.GetComponent<DemonAgentScript>().enabled && demon.GetComponent<NavMeshAgent>().enabled;
