namespace Elsavio.Core.WebApi.Response.Purchase
{
	/// <summary>
	/// 購入APIのレスポンスで発生するエラー情報。
	/// </summary>
	public class PurchaseError
	{
		/// <summary>
		/// A public parameterless constructor lets a deserializer create the object before setting
		/// the flags.
		/// </summary>
		public PurchaseError ()
		{
		}

		/// <summary>
		/// 期間外の場合はtrue。
		/// </summary>
		public bool IsNotOpen { get; set; }

		/// <summary>
		/// 商品を適用できない場合はtrue。
		/// </summary>
		public bool CannotApplyProduct { get; set; }
	}
}
