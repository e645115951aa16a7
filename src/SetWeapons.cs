/*
 * Hides the HUD slot buttons for items the selected armor lacks, and slides the remaining buttons
 * left to close the gaps. It runs once from Start. The armor's item string is split on '-' into
 * GameDataScript.selected_SlotItemsList, which other scripts share, and each button is looked up
 * by its full scene path. Buttons sit in rows of up to three, and each hidden button stores a 0.6
 * gap in its Minus field, which later buttons in the same row subtract from their x. At the end
 * only one of the three bullet panels is left active.
 */
using UnityEngine;
using System.Collections.Generic;
using ArabicSupport;
using System;

public class SetWeapons : MonoBehaviour 
{
	
	/// <summary>
	/// Each Minus field stays 0 unless its button is hidden, and then holds 0.6, the x width that
	/// the empty slot frees. Later buttons in the same row subtract the sum of the earlier fields.
	/// They are set only in setArmorItemsData and never reset.
	/// </summary>
	float buttons_Gun1_Minus;
	float buttons_Gun2_Minus;
	float buttons_Gun1_Bullet1_Minus;
	float buttons_Gun1_Bullet2_Minus;
	float buttons_Gun2_Bullet1_Minus;
	float buttons_Gun2_Bullet2_Minus;
	float buttons_Gun3_Bullet1_Minus;
	float buttons_Gun3_Bullet2_Minus;
	float buttons_Gear1_Minus;
	float buttons_Gear2_Minus;



	void Start () 
	{	
		setArmorItemsData();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void setArmorItemsData()
	{				  
		// The list is rebuilt from the stored string. An item counts only if its exact name is one
		// of the '-'-separated parts, so 'buttons_Gun1' does not match 'buttons_Gun1_Bullet1'.
		int armorType = GameDataScript.getSelectedBaseArmor();			
		GameDataScript.selected_SlotItemsList = new List<String>(GameDataScript.getArmorItems(armorType).Split('-'));
		
		GameObject powerPanels;
		
		// The first slot of a row never moves, so hiding it only records the 0.6 gap for the later
		// slots. Each row must be handled in slot order, or the later buttons read a Minus field
		// of 0.
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun1")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel1/buttons_Gun1");
			powerPanels.SetActive(false);			
			buttons_Gun1_Minus = 0.6f;
		}			
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun2")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel1/buttons_Gun2");
			powerPanels.SetActive(false);
			buttons_Gun2_Minus = 0.6f;
		}else{
			// A present Gun2 moves left by Gun1's gap. If Gun1 is missing and Gun2 sits at x 1.2,
			// it moves to 0.6; if Gun1 is present the shift is 0.
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel1/buttons_Gun2");
			powerPanels.transform.localPosition = new Vector3(powerPanels.transform.localPosition.x-buttons_Gun1_Minus,powerPanels.transform.localPosition.y,powerPanels.transform.localPosition.z);
		}
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun3")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel1/buttons_Gun3");
			powerPanels.SetActive(false);	
		}else{
			// Gun3 subtracts both earlier gaps, so with Gun1 and Gun2 both missing it moves 1.2
			// left into the first slot. Its own gap is not recorded because no slot follows it.
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel1/buttons_Gun3");
			powerPanels.transform.localPosition = new Vector3(powerPanels.transform.localPosition.x-buttons_Gun1_Minus-buttons_Gun2_Minus,powerPanels.transform.localPosition.y,powerPanels.transform.localPosition.z);
		}
		// Bullet buttons are hidden when either the bullet item or its gun is missing, so a gun's
		// bullets never show without that gun. Their row shifting follows the same pattern as the
		// guns.
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun1_Bullet1") || !GameDataScript.selected_SlotItemsList.Contains("buttons_Gun1")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B1/buttons_Gun1_Bullet1");
			powerPanels.SetActive(false);
			buttons_Gun1_Bullet1_Minus = 0.6f;
		}			
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun1_Bullet2") || !GameDataScript.selected_SlotItemsList.Contains("buttons_Gun1")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B1/buttons_Gun1_Bullet2");
			powerPanels.SetActive(false);
			buttons_Gun1_Bullet2_Minus = 0.6f;
		}else{
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B1/buttons_Gun1_Bullet2");
			powerPanels.transform.localPosition = new Vector3(powerPanels.transform.localPosition.x-buttons_Gun1_Bullet1_Minus,powerPanels.transform.localPosition.y,powerPanels.transform.localPosition.z);
		}
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun1_Bullet3") || !GameDataScript.selected_SlotItemsList.Contains("buttons_Gun1")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B1/buttons_Gun1_Bullet3");
			powerPanels.SetActive(false);			
		}else{
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B1/buttons_Gun1_Bullet3");
			powerPanels.transform.localPosition = new Vector3(powerPanels.transform.localPosition.x-buttons_Gun1_Bullet1_Minus-buttons_Gun1_Bullet2_Minus,powerPanels.transform.localPosition.y,powerPanels.transform.localPosition.z);
		}
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun2_Bullet1") || !GameDataScript.selected_SlotItemsList.Contains("buttons_Gun2")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B2/buttons_Gun2_Bullet1");
			powerPanels.SetActive(false);
			buttons_Gun2_Bullet1_Minus = 0.6f;
		}			
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun2_Bullet2") || !GameDataScript.selected_SlotItemsList.Contains("buttons_Gun2")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B2/buttons_Gun2_Bullet2");
			powerPanels.SetActive(false);
			buttons_Gun2_Bullet2_Minus = 0.6f;
		}else{
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B2/buttons_Gun2_Bullet2");
			powerPanels.transform.localPosition = new Vector3(powerPanels.transform.localPosition.x-buttons_Gun2_Bullet1_Minus,powerPanels.transform.localPosition.y,powerPanels.transform.localPosition.z);
		}
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun2_Bullet3") || !GameDataScript.selected_SlotItemsList.Contains("buttons_Gun2")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B2/buttons_Gun2_Bullet3");
			powerPanels.SetActive(false);			
		}else{
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B2/buttons_Gun2_Bullet3");
			powerPanels.transform.localPosition = new Vector3(powerPanels.transform.localPosition.x-buttons_Gun2_Bullet1_Minus-buttons_Gun2_Bullet2_Minus,powerPanels.transform.localPosition.y,powerPanels.transform.localPosition.z);
		}
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun3_Bullet1") || !GameDataScript.selected_SlotItemsList.Contains("buttons_Gun3")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B3/buttons_Gun3_Bullet1");
			powerPanels.SetActive(false);
			buttons_Gun3_Bullet1_Minus = 0.6f;
		}			
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun3_Bullet2") || !GameDataScript.selected_SlotItemsList.Contains("buttons_Gun3")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B3/buttons_Gun3_Bullet2");
			powerPanels.SetActive(false);
			buttons_Gun3_Bullet2_Minus = 0.6f;
		}else{
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B3/buttons_Gun3_Bullet2");
			powerPanels.transform.localPosition = new Vector3(powerPanels.transform.localPosition.x-buttons_Gun3_Bullet1_Minus,powerPanels.transform.localPosition.y,powerPanels.transform.localPosition.z);
		}
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gun3_Bullet3") || !GameDataScript.selected_SlotItemsList.Contains("buttons_Gun3")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B3/buttons_Gun3_Bullet3");
			powerPanels.SetActive(false);			
		}else{
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B3/buttons_Gun3_Bullet3");
			powerPanels.transform.localPosition = new Vector3(powerPanels.transform.localPosition.x-buttons_Gun3_Bullet1_Minus-buttons_Gun3_Bullet2_Minus,powerPanels.transform.localPosition.y,powerPanels.transform.localPosition.z);
		}
		// The gear row uses the same three-slot shift: Gear2 subtracts Gear1's gap, and Gear3
		// subtracts both.
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gear1")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel4/buttons_Gear1");
			powerPanels.SetActive(false);			
			buttons_Gear1_Minus = 0.6f;
		}			
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gear2")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel4/buttons_Gear2");
			powerPanels.SetActive(false);
			buttons_Gear2_Minus = 0.6f;
		}else{
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel4/buttons_Gear2");
			powerPanels.transform.localPosition = new Vector3(powerPanels.transform.localPosition.x-buttons_Gear1_Minus,powerPanels.transform.localPosition.y,powerPanels.transform.localPosition.z);
		}
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Gear3")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel4/buttons_Gear3");
			powerPanels.SetActive(false);			
		}else{
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel4/buttons_Gear3");
			powerPanels.transform.localPosition = new Vector3(powerPanels.transform.localPosition.x-buttons_Gear1_Minus-buttons_Gear2_Minus,powerPanels.transform.localPosition.y,powerPanels.transform.localPosition.z);
		}
		// The bomb button is only hidden; no other button shifts to fill its place.
		if(!GameDataScript.selected_SlotItemsList.Contains("buttons_Bomb1")){				
			powerPanels = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/buttons_Bomb1");
			powerPanels.SetActive(false);	
		}
		
		
		// The panels are fetched after their child buttons because GameObject.Find does not return
		// inactive objects. Deactivating a panel earlier would make the child lookups above return
		// null.
		GameObject buttons_Gun1_Bullet = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B1");
		GameObject buttons_Gun2_Bullet = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B2");
		GameObject buttons_Gun3_Bullet = GameObject.Find("/HUDCamera/AnchorMidRight/gearsPanel/gearsPanel2_B3");
		
		// Keeps the bullet panel of the first gun present, checked in the order Gun1, Gun2, Gun3,
		// and deactivates the other two. With no gun present gearsPanel2_B1 stays active, but its
		// bullet buttons were already hidden above because Gun1 is absent.
		if(GameDataScript.selected_SlotItemsList.Contains("buttons_Gun1")){	
			buttons_Gun2_Bullet.SetActive(false);
			buttons_Gun3_Bullet.SetActive(false);
		}else if(GameDataScript.selected_SlotItemsList.Contains("buttons_Gun2")){
			buttons_Gun1_Bullet.SetActive(false);
			buttons_Gun3_Bullet.SetActive(false);
		}else if(GameDataScript.selected_SlotItemsList.Contains("buttons_Gun3")){
			buttons_Gun1_Bullet.SetActive(false);
			buttons_Gun2_Bullet.SetActive(false);
		}else{
			buttons_Gun2_Bullet.SetActive(false);
			buttons_Gun3_Bullet.SetActive(false);
		}
	}
	
	
}
