/*
 * Wraps a purchase product record from the web API response and exposes its fields as read-only
 * properties, each reading straight from the stored record on every access.
 */
using Elsavio.Core.Game.Purchase;

namespace Elsavio.Purchase {
    public class Product {
        public Product(Elsavio.Core.WebApi.Response.Purchase.Product dto) {
            _dto = dto;
        }

        public uint ID {
            get{ return _dto.ID; }
        }

        public string TextKey {
            get { return _dto.TextKey; }
        }

        public PurchasePlatform Platform {
            get { return _dto.Platform; }
        }

        public string PlatformProductID {
            get { return _dto.PlatformProductID; }
        }

        public uint Price {
            get { return _dto.Price; }
        }

        /// <summary>
        /// Nullable, so callers must handle the case where the record carries no value.
        /// </summary>
        public uint? MaxPurchaseNum {
            get { return _dto.MaxPurchaseNum; }
        }

        public ushort BaseNum {
            get { return _dto.BaseNum; }
        }

        public ushort BonusNum {
            get { return _dto.BonusNum; }
        }

        public ushort VipBonusNum {
            get { return _dto.VipBonusNum; }
        }

        /// <summary>
        /// Returns the record's array itself, so element changes made by a caller are seen through
        /// the record.
        /// </summary>
        public string[] TextParams {
            get { return _dto.TextParams; }
        }

        /// <summary>
        /// Set once in the constructor; every property reads from it.
        /// </summary>
        private readonly Elsavio.Core.WebApi.Response.Purchase.Product _dto;
    }
}
