namespace Elsavio.Aiming
{
    /// <summary>
    /// 商品データです。
    /// </summary>
    public class Product
    {
        /// <summary>
        /// Required: every property except Price reads only from this server product.
        /// </summary>
        private readonly Core.WebApi.Response.Purchase.Product _gameProduct;
        /// <summary>
        /// This may be null when the platform returned no matching item. Price then falls back to
        /// the game server's price, so with a server price of 120 it reports 120.
        /// </summary>
        private readonly ProductInfo _productInfo;

        /// <summary>
        /// 商品データの初期化処理を行います
        /// </summary>
        /// <param name="gameProduct">ゲームサーバが公開する商品データ</param>
        /// <param name="productInfo">プラットフォーム上の商品情報（無い場合は null）</param>
        public Product(Core.WebApi.Response.Purchase.Product gameProduct, ProductInfo productInfo)
        {
            _gameProduct = gameProduct;
            _productInfo = productInfo;
        }

        /// <summary>
        /// ゲームサーバが公開する商品ID
        /// </summary>
        public uint GameProductID { get { return _gameProduct.ID; } }
        
        /// <summary>
        /// 商品の名前のキー
        /// </summary>
        public string TextKey { get { return _gameProduct.TextKey; } }

        /// <summary>
        /// 商品パッケージを識別するID
        /// </summary>
        public string PlatformProductID { get { return _gameProduct.PlatformProductID; } }
        
        /// <summary>
        /// 値段
        /// </summary>
        public uint Price { get { return (uint)(_productInfo == null ? (int)_gameProduct.Price : _productInfo.GetPrice()); } }
        
        /// <summary>
        /// 最大限に購入できる商品数
        /// </summary>
        public uint? MaxPurchaseNum { get { return _gameProduct.MaxPurchaseNum; } }

        /// <summary>
        /// 注文追加登録フラグ
        /// </summary>
        /// <returns>true:「購入追加登録」を行う、 false:「購入追加登録」を行わない</returns>
        public bool CanAddProduct { get { return _gameProduct.CanAddProduct; } }
        
        /// <summary>
        /// コインの基本個数
        /// </summary>
        public ushort BaseNum { get { return _gameProduct.BaseNum; } }
        
        /// <summary>
        /// コインの無料追加分
        /// </summary>
        public ushort BonusNum { get { return _gameProduct.BonusNum; } }
        
        /// <summary>
        /// VIPが受け取る、コインの無料追加分
        /// </summary>
        public ushort VipBonusNum { get { return _gameProduct.VipBonusNum; } }
        
        /// <summary>
        /// 初めて購入者が受け取る、コインの無料追加分
        /// </summary>
        public ushort FirstBonusNum { get { return _gameProduct.FirstBonusNum; } }

        /// <summary>
        /// 説明データに含まれるパラメータ部分に埋め込む文字列を格納した配列
        /// </summary>
        public string[] TextParams { get { return _gameProduct.TextParams; } }
        
        /// <summary>
        /// 購入により増加するLuckyBagのポイント
        /// </summary>
        public ushort LuckyBagPoint { get { return _gameProduct.LuckyBagPoint; } }
    }
}
