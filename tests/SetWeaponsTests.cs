/*
 * Builds the same HUD tree as the example, saves armor type 1 and starts SetWeapons. It then
 * checks the stored slot list, which buttons and bullet rows stay active, and where the remaining
 * buttons sit.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SetWeaponsTests : SceneTest
{
	[Fact]
	public void ArmorHidesWhatItDoesNotAllowAndSlidesTheRestLeft()
	{
		GameObject gearsPanel = Add("gearsPanel", Add("AnchorMidRight", Add("HUDCamera", null, default), default), default);
		var hud = new Dictionary<string, GameObject>();
		// Keys every panel and button by name; each row holds three buttons at x 0, 0.6 and 1.2.
		void Row(string panel, string prefix)
		{
			hud[panel] = Add(panel, gearsPanel, default);
			for (int i = 0; i < 3; i++)
				hud[prefix + (i + 1)] = Add(prefix + (i + 1), hud[panel], new Vector3(0.6f * i, 0, 0));
		}
		Row("gearsPanel1", "buttons_Gun");
		for (int gun = 1; gun <= 3; gun++)
			Row("gearsPanel2_B" + gun, "buttons_Gun" + gun + "_Bullet");
		Row("gearsPanel4", "buttons_Gear");
		hud["buttons_Bomb1"] = Add("buttons_Bomb1", gearsPanel, default);
		// Armor 1 allows Gun2 with two of its bullets, Gear2 and Gear3.
		PlayerPrefs.SetInt("SelectedBaseArmor", 1);

		Add("HUDScripts", null, default).AddComponent<SetWeapons>().gameObject.SendMessage("Start");

		Assert.Equal(GameDataScript.getArmorItems(1).Split('-'), GameDataScript.selected_SlotItemsList);
		// The remaining buttons slide left within their row: buttons_Gun2 moves from 0.6 to 0,
		// buttons_Gear2 from 0.6 to 0 and buttons_Gear3 from 1.2 to 0.6, while the two bullets
		// already lead their row.
		var shown = new Dictionary<string, float> { ["buttons_Gun2"] = 0, ["buttons_Gun2_Bullet1"] = 0, ["buttons_Gun2_Bullet2"] = 0.6f, ["buttons_Gear2"] = 0, ["buttons_Gear3"] = 0.6f };
		foreach (var (name, button) in hud)
		{
			if (!name.StartsWith("buttons_"))
				continue;
			// Every other button, buttons_Bomb1 included, must be hidden; positions are compared
			// to three decimals.
			Assert.Equal(shown.ContainsKey(name), button.activeSelf);
			if (shown.ContainsKey(name))
				Assert.Equal(shown[name], button.transform.localPosition.x, 3);
		}
		Assert.False(hud["gearsPanel2_B1"].activeSelf);
		Assert.True(hud["gearsPanel2_B2"].activeSelf);
		Assert.False(hud["gearsPanel2_B3"].activeSelf);
	}
}
