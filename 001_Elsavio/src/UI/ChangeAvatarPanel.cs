/*
 * Rebuilds the avatar choices each time the panel opens. Old icons are destroyed first. Then, when
 * the repository returns the player's characters, each gets an icon whose tap emits that
 * character's IDs and closes the panel. The current avatar is matched by CharacterID.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// アバター選択。所持キャラクターを並べ (今のアバターは選択中)、選んだキャラクターの
    /// PlayerCharacterID と CharacterID を OnChangeAvatar に流して閉じる。送信は呼び出し側。
    /// </summary>
    public class ChangeAvatarPanel : PlayerStatusChildPanel
    {
        [SerializeField] GameObject avatarWrapper;
        [SerializeField] BtnCommon avatarIconPref;

        public Subject<Dictionary<string, uint>> OnChangeAvatar = new Subject<Dictionary<string, uint>>();

        public void OpenChangeAvatarPanel(uint avatarID)
        {
            // Clears icons from any earlier opening, so the list is not duplicated.
            foreach (Transform t in avatarWrapper.transform)
            {
                Destroy(t.gameObject);
            }
            Open();
            // The icons appear only when the repository result arrives, which may be after Open.
            // The subscription is disposed with this component.
            GlobalContainer.RepositoryManager.PlayerCharacterRepository.GetAll().Subscribe(characters =>
            {
                foreach (var character in characters)
                {
                    // Copied to a local so each click handler keeps its own character.
                    var playerCharacter = character;
                    var icon = Instantiate(avatarIconPref);
                    icon.transform.SetParent(avatarWrapper.transform);
                    // The scale is reset after reparenting under the wrapper, so icons keep their
                    // normal size.
                    icon.transform.localScale = Vector3.one;
                    var image = icon.GetComponent<Image>();
                    // The prefab may lack an Image. The icon is still created and clickable, just
                    // without a thumbnail.
                    if (image != null)
                    {
                        image.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(playerCharacter.CharacterID, "thumb_1");
                    }
                    icon.SetSelect(playerCharacter.CharacterID == avatarID);
                    icon.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001));
                    icon.OnEnableClick.Subscribe(_ =>
                    {
                        // Both IDs are sent under fixed keys, which listeners must read by these
                        // exact strings.
                        OnChangeAvatar.OnNext(new Dictionary<string, uint> {
                            { "PlayerCharacterID", playerCharacter.ID },
                            { "CharacterID", playerCharacter.CharacterID },
                        });
                        Close();
                    });
                }
            }).AddTo(this);
        }
    }
}
