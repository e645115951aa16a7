/*
 * A toggle button for either sound or music, chosen by object name. Awake loads the stored setting
 * into the matching GameDataScript flag and tints the sprite white for on and red for off. Each
 * click flips the stored setting through SetSound or SetMusic and updates the tint.
 */
using UnityEngine;

public class SoundMusicButtons : MonoBehaviour 
{
	public tk2dUIItem uiButtonItem;
	public SpriteRenderer buttonSprite;
	
	void Awake () 
	{
		if(this.name.Equals("buttons_sound"))
		{
			if(GameDataScript.GetSound() == true)
			{
				buttonSprite.color = Color.white;
				GameDataScript.isSoundOn = true;
			}else{
				buttonSprite.color = Color.red;
				GameDataScript.isSoundOn = false;
			}
		}else if(uiButtonItem.name.Equals("buttons_music"))
		{
			if(GameDataScript.GetMusic() == true)
			{
				buttonSprite.color = Color.white;
				GameDataScript.isMusicOn = true;
			}else{
				buttonSprite.color = Color.red;
				GameDataScript.isMusicOn = false;
			}
		}
	}
	
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Handlers are added here and removed in OnDisable, so disabling and re-enabling the object
	/// does not register them twice.
	/// </summary>
	void OnEnable()
	{
    	uiButtonItem.OnDown += ButtonDown;				
		uiButtonItem.OnClickUIItem += Clicked;			
  	}
 	
  	void ButtonDown()
	{

  	}
 
  	void OnDisable()
	{
    	uiButtonItem.OnDown -= ButtonDown;				
		uiButtonItem.OnClickUIItem -= Clicked;			
  	}
 
 	void Clicked(tk2dUIItem clickedUIItem)
	{
		if(this.name.Equals("buttons_sound"))
		{
			if(GameDataScript.isSoundOn == true)
			{
				buttonSprite.color = Color.red;
				GameDataScript.SetSound(false);
			}else{
				buttonSprite.color = Color.white;
				GameDataScript.SetSound(true);
			}
		}else if(uiButtonItem.name.Equals("buttons_music"))
		{
			if(GameDataScript.isMusicOn == true)
			{
				buttonSprite.color = Color.red;
				GameDataScript.SetMusic(false);
			}else{
				buttonSprite.color = Color.white;
				GameDataScript.SetMusic(true);
			}
		}
	}
}
