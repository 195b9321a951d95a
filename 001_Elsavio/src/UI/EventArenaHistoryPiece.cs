/*
 * Fills one history row from a battle record. It turns the Unix-second CreatedAt into local time,
 * takes the player's rank for the given department and shows either the win or the lose block with
 * that rank and the points added. It loads the opponent's avatar thumbnail and writes the time as
 * "MM/dd HH:mm". The image, time and rank texts are checked for null, so prefabs may leave them
 * unassigned.
 */
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response.Event.ArenaEvent;
using System;
using Elsavio.Core.Game.Battle;

namespace Elsavio.UI
{
	public class EventArenaHistoryPiece : BtnCommon
	{
		[SerializeField] Image imgPlayer;
		[SerializeField] Text txtPlayerName;
		[SerializeField] Text txtTime;
		[SerializeField] Text txtWinRank;
		[SerializeField] Text txtLoseRank;
		[SerializeField] Text txtWinValue;
		[SerializeField] Text txtLoseValue;

		[SerializeField] GameObject winWrapper;
		[SerializeField] GameObject loseWrapper;
 
		public void SetHistory(byte department, ArenaEventPlayerHistory data, ArenaEventPlayerHistory prevData = null){
			DateTime date = Constant.UNIX_EPOCH.AddSeconds(data.CreatedAt).ToLocalTime();
			// Zero-pads single digits by hand; month 3 becomes "03" and month 11 stays "11".
			string month = date.Month < 10 ? "0" + date.Month : date.Month + "";
			string day = date.Day < 10 ? "0" + date.Day : date.Day + "";
			string hour = date.Hour < 10 ? "0" + date.Hour : date.Hour + "";
			string minute = date.Minute < 10 ? "0" + date.Minute : date.Minute + "";

			var characterID = data.OpponentArenaEventPlayer.AvatarCharacterID;

			var score = 0;
			var prevScore = 0;

			// If several ranks share the department the last one wins; if none match the score
			// stays 0.
			foreach(var r in data.ArenaEventPlayer.ArenaEventRanks){
				if(r.Department == department)
					score = (int)r.Rank;
			}

			// Both blocks are hidden first, so any outcome other than Win, Loss or TimeUp shows
			// neither.
			winWrapper.SetActive(false);
			loseWrapper.SetActive(false);

			txtPlayerName.text = data.OpponentArenaEventPlayer.Name;
			if(data.VictoryOrDefeat == VictoryOrDefeat.Win){
				if(txtWinRank != null)
					txtWinRank.text = score + "";
				txtWinValue.text = data.AddPoint + "";

				winWrapper.SetActive(true);
			}
			else if(data.VictoryOrDefeat == VictoryOrDefeat.Loss || data.VictoryOrDefeat == VictoryOrDefeat.TimeUp){
				if(txtLoseRank != null)
					txtLoseRank.text = score + "";
				txtLoseValue.text = data.AddPoint + "";

				loseWrapper.SetActive(true);
			}

			if(imgPlayer != null){
				// Character IDs below 1 are replaced with the fixed ID 101 before the thumbnail
				// lookup.
				if(characterID < 1){
					characterID = 101;
				}
				imgPlayer.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(characterID, "thumb_1");
			}

			if(txtTime != null){
				txtTime.text = month + "/" + day + " " + hour + ":" + minute;
			}
		}


	}
}
