/*
 * Sends two kinds of notifications on start. The server's My Page notices are forwarded as
 * received. The character flags are built by chaining the player status and inventory
 * repositories. Each status value triggers an inventory read that yields an "equip" and "skill"
 * dictionary for OnCheckCharacterNotification.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using Elsavio.Core.Game.Player;
using Elsavio.Core.Game.Possession;
using Elsavio.Core.WebApi.Response.Notice;

namespace Elsavio.UI
{
    /// <summary>
    /// 画面下のメニュー。始まるとサーバの知らせ (Notice/MyPage) を取って OnCheckNotification に流し、
    /// キャラクターの知らせ ("equip": 装備できるギアを持っている、"skill": スキルを上げるポイントが残っている)
    /// を OnCheckCharacterNotification に流す。
    /// </summary>
    public class MenuController : MonoBehaviour
    {
        public Subject<MyPageNoticeResponse> OnCheckNotification = new Subject<MyPageNoticeResponse>();
        public Subject<Dictionary<string, bool>> OnCheckCharacterNotification = new Subject<Dictionary<string, bool>>();

        void Start()
        {
            GlobalContainer.WebApiRequester.Get<MyPageNoticeResponse>("Notice/MyPage")
                .Subscribe(notice => OnCheckNotification.OnNext(notice))
                .AddTo(this);

            var repositories = GlobalContainer.RepositoryManager;
            repositories.PlayerStatusRepository.Get()
                .SelectMany(status => repositories.InventoryRepository.Get().Select(inventory =>
                {
                    // The current point value is derived from the last stored value, its update
                    // time, the maximum and the present Unix time.
                    var point = new ActionLevelPointHandler().CurrentValue(status.LastActionLevelPoint, status.LastActionLevelPointUpdatedAt, status.MaxActionLevelPoint, GlobalContainer.TimeHandler.UnixTime);
                    return new Dictionary<string, bool>
                    {
                        { "equip", inventory.PossessionObjects != null && inventory.PossessionObjects.Any(p => p.Category == (byte)PossessionCategory.Gear) },
                        { "skill", point > 0 },
                    };
                }))
                .Subscribe(notice => OnCheckCharacterNotification.OnNext(notice))
                .AddTo(this);
        }
    }
}
