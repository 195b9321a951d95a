/*
 * Shows one lucky-box prize: its name, an optional item icon, and a "get" stamp that can be
 * toggled or animated.
 */
using Elsavio.Core.Game.Gacha;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    public class LuckyBoxItem : MonoBehaviour
	{
		[SerializeField] private Text txtItemName;
		[SerializeField] private ItemIcon itemIcon;
		[SerializeField] private GameObject getStamp;

		public void PlayGetAnimation()
		{
			getStamp.SetActive(true);
			// The stamp shrinks from 1.5 to 1 over 0.1s. Then a sound plays, and the whole item
			// dips 0.08 below the scale read at that moment and returns over 0.09s in total.
			TweenSXY.Add(getStamp, 0.1f, 1).From(1.5f).Then(() => {
				float scale = this.transform.localScale.x;
				SoundController.Instance.PlaySE(2001032);
				TweenSXY.Add(gameObject, 0.03f, scale - 0.08f).Then(() => {
					TweenSXY.Add(gameObject, 0.06f, scale);
				});
			});
		}
		public void SetActiveStamp(bool isActive)
        {
			getStamp.SetActive(isActive);
        }
		public void SetItem(string itemName, uint? itemID = null,uint? rarity = null)
		{
			txtItemName.text = itemName;
			// rarity.Value is read whenever an item ID is given, so callers that pass an ID must
			// also pass a rarity.
			if(itemID != null)
            {
				itemIcon.SetItemIconByID(itemID.Value, rarity.Value, false);

			}
		}
	}
}
