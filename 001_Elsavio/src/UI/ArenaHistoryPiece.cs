/*
 * Draws one arena history row. It shows the battle time in local time as MM/dd HH:mm, the
 * opponent's name and avatar, and either a win block with the rank gained or a loss block with the
 * rank lost. The change is measured against the record passed as prevData.
 */
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response.Arena;
using System;
using Elsavio.Core.Game.Battle;

namespace Elsavio.UI
{
	public class ArenaHistoryPiece : BtnCommon
	{
		[SerializeField]
		Image imgPlayer;
		[SerializeField]
		Text txtPlayerName;
		[SerializeField]
		Text txtTime;
		[SerializeField]
		Text txtWinRank;
		[SerializeField]
		Text txtLoseRank;
		[SerializeField]
		Text txtUpValue;
		[SerializeField]
		Text txtDownValue;
		[SerializeField]
		GameObject winWrapper;
		[SerializeField]
		GameObject loseWrapper;

		public void SetHistory(PlayerArenaHistory data, PlayerArenaHistory prevData = null)
		{
			// CreatedAt is read as seconds after Constant.UNIX_EPOCH and then converted to local
			// time.
			DateTime dateTime = Constant.UNIX_EPOCH.AddSeconds(data.CreatedAt).ToLocalTime();
			string month = dateTime.Month >= 10 ? dateTime.Month.ToString() : "0" + dateTime.Month;
			string day = dateTime.Day >= 10 ? dateTime.Day.ToString() : "0" + dateTime.Day;
			string hour = dateTime.Hour >= 10 ? dateTime.Hour.ToString() : "0" + dateTime.Hour;
			string minute = dateTime.Minute >= 10 ? dateTime.Minute.ToString() : "0" + dateTime.Minute;
			uint imageCharacterId = data.OpponentPlayerArena.AvatarCharacterID;

			// Both blocks are hidden first. A result that is neither Win nor Loss leaves them both
			// hidden.
			winWrapper.SetActive(false);
			loseWrapper.SetActive(false);
			txtPlayerName.text = data.OpponentPlayerArena.Name;
			if(data.VictoryOrDefeat == VictoryOrDefeat.Win)
			{
				if(txtWinRank != null)
					txtWinRank.text = data.Rank.ToString();
				// The gain is the previous rank minus the new one. For example, 120 then 100 shows
				// "20", and a missing prevData shows "0".
				txtUpValue.text = prevData == null ? "0" : ((int)(prevData.Rank - data.Rank)).ToString();
				winWrapper.SetActive(true);
			}
			else if(data.VictoryOrDefeat == VictoryOrDefeat.Loss)
			{
				if(txtLoseRank != null)
					txtLoseRank.text = data.Rank.ToString();
				txtDownValue.text = prevData == null ? "0" : ((int)(data.Rank - prevData.Rank)).ToString();
				loseWrapper.SetActive(true);
			}
			if(imgPlayer != null)
			{
				// Avatar IDs below 1 fall back to character 101's thumbnail.
				if(imageCharacterId < 1)
					imageCharacterId = 101;

				imgPlayer.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(imageCharacterId, "thumb_1");
			}
			if(txtTime != null)
				txtTime.text = month + "/" + day + " " + hour + ":" + minute;
		}
	}
}
