/*
 * Sets a stage button from its stage data: whether it can be pressed, its lock and clear marks,
 * and its rank text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// エピソードの地図上のステージボタン。開いていないステージは押せず錠を見せ、クリア済みには印とランクを出す。
    /// </summary>
    public class BtnStage : BtnCommon
    {
        [SerializeField] GameObject lockMark;
        [SerializeField] GameObject clearMark;
        [SerializeField] Text txtRank;

        public void SetButtonState(bool isClear, StoryStageInfo.StageData data)
        {
            // The lock mark is always the inverse of the pressable state.
            SetEnable(data.IsOpen);
            lockMark.SetActive(!data.IsOpen);
            clearMark.SetActive(isClear);
            txtRank.text = data.Rank.ToString();
        }
    }
}
