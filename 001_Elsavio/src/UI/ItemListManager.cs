/*
 * Holds the player's possessions for every screen in a lazily created component that requests the
 * inventory in Awake. Until the reply arrives, the list is empty and every count is 0. Local gains
 * and uses are applied to the cached list. Rarity and the needed soul count are looked up in the
 * item master.
 */
using System.Linq;
using Elsavio.Core.Game.Possession;
using Elsavio.Core.WebApi.Response.Possession;
using UniRx;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// 画面が共有するプレイヤーの持ち物。シーンで最初に参照されたときに作られてサーバから読む
    /// (読み終わるまでの所持数は 0)。レア度と魂の必要数はアイテムマスタから引く。
    /// </summary>
    public class ItemListManager : MonoBehaviour
    {
        private static ItemListManager _instance;
        private PossessionObject[] _items = new PossessionObject[0];

        public static ItemListManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The first access creates the object, and its Awake starts the inventory
                    // request.
                    _instance = new GameObject("ItemListManager").AddComponent<ItemListManager>();
                }
                return _instance;
            }
        }

        void Awake()
        {
            GlobalContainer.RepositoryManager.InventoryRepository.Get()
                .Subscribe(inventory => _items = inventory.PossessionObjects ?? new PossessionObject[0])
                .AddTo(this);
        }

        public uint GetItemCount(uint id)
        {
            // Every entry with this ID is counted whatever its category, summed as long: stacks of
            // 3 and 5 give 8.
            return (uint)_items.Where(item => item.ID == id).Sum(item => (long)item.Num);
        }

        /// <summary>
        /// 手元で得た・使った分を足す (魂は魂として数える)。持っていなかった物は新しく加える (種類はここでは分からない)。
        /// </summary>
        public void ChangeItemCount(uint id, int num, bool isSoul)
        {
            // Matching on both ID and soul-ness keeps a soul and an item with the same ID as
            // separate entries.
            var item = _items.FirstOrDefault(i => i.ID == id && (i.Category == (byte)PossessionCategory.Soul) == isSoul);
            if (item == null)
            {
                item = new PossessionObject { ID = id, Category = isSoul ? (byte)PossessionCategory.Soul : (byte)0 };
                _items = _items.Concat(new[] { item }).ToArray();
            }
            // The sum is clamped at zero: holding 2 and applying -5 leaves 0.
            item.Num = (uint)System.Math.Max(0L, item.Num + num);
        }

        /// <summary>
        /// 薬と換金アイテムのレア度。それ以外は 0。
        /// </summary>
        public uint GetItemRarity(PossessionObject item)
        {
            var master = GlobalContainer.MasterManager.ItemMaster;
            // The drug master is checked first, then the cash-gift master. An item in neither gets
            // 0.
            var drug = master.GetDrug(item.ID);
            if (drug != null)
            {
                return drug.Rarity;
            }
            var gift = master.GetExchangeCashGift(item.ID);
            return gift != null ? gift.Rarity : 0;
        }

        public uint GetNeedSoul(uint characterID)
        {
            var soul = GlobalContainer.MasterManager.ItemMaster.GetSoulByCharacterID(characterID);
            // A character without a soul entry needs 0 souls.
            return soul != null ? soul.NecessaryNum : 0;
        }
    }
}
