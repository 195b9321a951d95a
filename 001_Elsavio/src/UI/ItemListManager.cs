using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// 画面が共有する持ち物の個数。シーンで最初に参照されたときに作られ、サーバの持ち物一覧を読む。
    /// 手元で得た・使った分は ChangeItemCount で反映する (魂はアイテムと別に数える)。
    /// </summary>
    public class ItemListManager : MonoBehaviour
    {
        private static ItemListManager _instance;
        private readonly Dictionary<uint, int> _itemCounts = new Dictionary<uint, int>();
        private readonly Dictionary<uint, int> _soulCounts = new Dictionary<uint, int>();

        public static ItemListManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("ItemListManager").AddComponent<ItemListManager>();
                }
                return _instance;
            }
        }

        void Awake()
        {
            GlobalContainer.RepositoryManager.InventoryRepository.Get().Subscribe(inventory => {
                foreach (var possession in inventory.PossessionObjects)
                {
                    ChangeItemCount(possession.ID, (int)possession.Num, possession.Category == (byte)Core.Game.Possession.PossessionCategory.Soul);
                }
            }).AddTo(this);
        }

        public int GetItemCount(uint id)
        {
            int count;
            _itemCounts.TryGetValue(id, out count);
            return count;
        }

        public void ChangeItemCount(uint id, int num, bool isSoul)
        {
            var counts = isSoul ? _soulCounts : _itemCounts;
            int count;
            counts.TryGetValue(id, out count);
            counts[id] = System.Math.Max(0, count + num);
        }
    }
}
