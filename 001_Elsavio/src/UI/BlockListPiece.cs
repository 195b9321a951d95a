/*
 * Fills one row of the block list from a player status (thumbnail, name and level) and re-emits
 * that status on OnUnblock when the row's unblock button is clicked, so the owning panel can act
 * on it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Elsavio.UI
{
    public class BlockListPiece : MonoBehaviour
    {
        [SerializeField]
        Image imgPlayer;

        [SerializeField]
        Text txtPlayerName;

        [SerializeField]
        Text txtPlayerLevel;

        [SerializeField]
        BtnCommon btnUnBlock;

        public Subject<Elsavio.Core.WebApi.Response.OtherPlayerStatus> OnUnblock = new Subject<Elsavio.Core.WebApi.Response.OtherPlayerStatus>();

        public void SetPlayerInfo(Elsavio.Core.WebApi.Response.OtherPlayerStatus playerStatus)
        {
            var characterId = playerStatus.AvatarCharacterID;
            // Character IDs below 1 fall back to 101, so a status with ID 0 still loads the
            // thumb_1 sprite of character 101.
            if (characterId < 1)
            {
                characterId = 101;
            }

            imgPlayer.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(characterId, "thumb_1");
            txtPlayerName.text = playerStatus.Name;
            txtPlayerLevel.text = playerStatus.Level.ToString();
            btnUnBlock.OnEnableClick.Subscribe((_) =>
            {
                OnUnblock.OnNext(playerStatus);
            });
            btnUnBlock.OnPlaySE.Subscribe((_) =>
            {
                SoundController.Instance.PlaySE(2001003);
            });
        }
    }
}
