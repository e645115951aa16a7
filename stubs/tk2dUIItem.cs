// Stand-in for 2D Toolkit's UI item (tk2dUIItem): the two events that SoundMusicButtons subscribes to,
// and Tap, which does what a player's tap does.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown;
	public event Action<tk2dUIItem> OnClickUIItem;

	public void Tap()
	{
		OnDown?.Invoke();
		OnClickUIItem?.Invoke(this);
	}
}
