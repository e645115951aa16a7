using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// The game's shared state and saved settings, read and written by the other scripts.
/// </summary>
public class GameDataScript : MonoBehaviour 
{
	public static bool isGamePaused = false;
	public static bool isSoundOn = true;
	public static bool isMusicOn = true;
	public static List<String> selected_SlotItemsList;
	
	/// <summary>
	/// The HUD buttons each base armor type allows, dash-separated; the index is the armor type.
	/// </summary>
	static string[] armorItems = {
		"buttons_Gun1-buttons_Gun1_Bullet1-buttons_Gun1_Bullet2-buttons_Gear1",
		"buttons_Gun2-buttons_Gun2_Bullet1-buttons_Gun2_Bullet2-buttons_Gear2-buttons_Gear3",
		"buttons_Gun1-buttons_Gun3-buttons_Gun1_Bullet1-buttons_Gun1_Bullet2-buttons_Gun1_Bullet3-buttons_Gun3_Bullet1-buttons_Gun3_Bullet2-buttons_Gear1-buttons_Gear3-buttons_Bomb1",
		"buttons_Gun1-buttons_Gun2-buttons_Gun3-buttons_Gun1_Bullet1-buttons_Gun1_Bullet2-buttons_Gun1_Bullet3-buttons_Gun2_Bullet1-buttons_Gun2_Bullet2-buttons_Gun2_Bullet3-buttons_Gun3_Bullet1-buttons_Gun3_Bullet2-buttons_Gun3_Bullet3-buttons_Gear1-buttons_Gear2-buttons_Gear3-buttons_Bomb1"
	};
	
	public static int getSelectedBaseArmor()
	{
		return PlayerPrefs.GetInt("SelectedBaseArmor", 0);
	}
	
	public static string getArmorItems(int armorType)
	{
		return armorItems[armorType];
	}
	
	public static bool GetSound()
	{
		return PlayerPrefs.GetInt("Sound", 1) == 1;
	}
	
	public static void SetSound(bool isOn)
	{
		PlayerPrefs.SetInt("Sound", isOn ? 1 : 0);
		isSoundOn = isOn;
	}
	
	public static bool GetMusic()
	{
		return PlayerPrefs.GetInt("Music", 1) == 1;
	}
	
	public static void SetMusic(bool isOn)
	{
		PlayerPrefs.SetInt("Music", isOn ? 1 : 0);
		isMusicOn = isOn;
	}
}
