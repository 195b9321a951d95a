/*
 * Fills one row of the past records list from a pair of daily activities. It places force 1 on the
 * team A side, marks the winner and sizes team A's bar by its share of raid boss defeats.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.WebApi.Response.Event.HanbokoEvent;

namespace Elsavio.UI
{
    public class HanbokoRecordPiece : MonoBehaviour
    {
        [SerializeField]
        private Text txtRoundNum;

        [SerializeField]
        private Text txtTeamAPoint;

        [SerializeField]
        private Text txtTeamBPoint;

        [SerializeField]
        private GameObject teamABar;

        [SerializeField]
        private GameObject labelAWin;

        [SerializeField]
        private GameObject labelBWin;

        public void SetRecordPiece(HanbokoEventForceActivityResponse ownActivity, HanbokoEventForceActivityResponse otherActivity)
        {
            HanbokoEventForceActivityResponse teamAActivity;
            HanbokoEventForceActivityResponse teamBActivity;
            var teamRatio = 1.0f;

            // team A is user team
            if (ownActivity.ForceID == 1)
            {
                teamAActivity = ownActivity;
                teamBActivity = otherActivity;
            }
            // team A is other team
            else
            {
                teamAActivity = otherActivity;
                teamBActivity = ownActivity;
            }

            // The round number comes from team A's entry, so both entries are expected to share a
            // day.
            txtRoundNum.text = teamAActivity.Day.ToString();

            // Zero defeats for team A is handled on its own, so 0 against 0 gives an even 0.5 bar
            // rather than dividing by zero, and 0 against any positive count gives an empty bar.
            // Otherwise the share is A over A plus B, e.g. 3 and 1 give 0.75.
            if (teamAActivity.DefeatRaidBossNum == 0)
            {
                if (teamBActivity.DefeatRaidBossNum == 0)
                {
                    teamRatio = 0.5f;
                }
                else
                {
                    teamRatio = 0f;
                }
            }
            else
            {
                teamRatio = (float)teamAActivity.DefeatRaidBossNum / (float)(teamAActivity.DefeatRaidBossNum + teamBActivity.DefeatRaidBossNum);
            }

            // A draw shows neither win label.
            if (teamAActivity.DefeatRaidBossNum > teamBActivity.DefeatRaidBossNum)
            {
                labelAWin.SetActive(true);
            }
            else if (teamBActivity.DefeatRaidBossNum > teamAActivity.DefeatRaidBossNum)
            {
                labelBWin.SetActive(true);
            }

            txtTeamAPoint.text = teamAActivity.DefeatRaidBossNum.ToString();
            txtTeamBPoint.text = teamBActivity.DefeatRaidBossNum.ToString();

            // The ratio scales only the bar's x axis.
            teamABar.transform.localScale = new Vector3(teamRatio, 1, 1);

        }

    }

}
