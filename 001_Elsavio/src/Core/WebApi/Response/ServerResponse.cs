using Elsavio.Core.WebApi.Response.Possession;
using MsgPack.Serialization;
using Elsavio.Core.WebApi.Response.Error;

namespace Elsavio.Core.WebApi.Response
{
	/// <summary>
	/// APIの共通レスポンス。
	/// </summary>
	public class ServerResponse<T>
	{
		/// <summary>
		/// Shared envelope: Content holds the endpoint-specific reply T, GlobalError holds the
		/// common errors, and ServerUnixTime holds the server clock.
		/// </summary>
		public ServerResponse()
		{
		}
		
		/// <summary>
		/// APIのレスポンス。
		/// </summary>
		public T Content { get; set; }
		
		/// <summary>
		/// 共通エラー。
		/// </summary>
		public GlobalError GlobalError { get; set; }
		
		/// <summary>
		/// APIを返したサーバの時間。
		/// </summary>
		public uint ServerUnixTime { get; set; }
	}
}
