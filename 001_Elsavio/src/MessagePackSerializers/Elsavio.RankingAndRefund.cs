using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using MsgPack;
using MsgPack.Serialization;

namespace Elsavio.MessagePackSerializers
{
	#region -- PlayerRankingSerializer --
	/// <summary>
	/// Represents MessagePack serializer for <see cref="global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking"/>.
	/// </summary>
	[GeneratedCode( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0" )]
	[DebuggerNonUserCode]
	public class Elsavio_Core_WebApi_Response_Ranking_PlayerRankingSerializer : MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking>
	{
		
		private MessagePackSerializer<global::Elsavio.Core.WebApi.Response.OtherPlayerStatus> _serializer0;
		
		private MessagePackSerializer<global::System.Nullable<uint>> _serializer1;
		
		private MessagePackSerializer<uint> _serializer2;
		
		private MessagePackSerializer<int> _serializer3;
		
		public Elsavio_Core_WebApi_Response_Ranking_PlayerRankingSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.OtherPlayerStatus>(schema0);
			global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<global::System.Nullable<uint>>(schema1);
			global::MsgPack.Serialization.PolymorphismSchema schema2 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema2 = null;
			this._serializer2 = context.GetSerializer<uint>(schema2);
			global::MsgPack.Serialization.PolymorphismSchema schema3 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema3 = null;
			this._serializer3 = context.GetSerializer<int>(schema3);
		}
		
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking objectTree)
		{
			packer.PackArrayHeader(6);
			this._serializer0.PackTo(packer, objectTree.PlayerStatus);
			this._serializer1.PackTo(packer, objectTree.PreviousRank);
			this._serializer1.PackTo(packer, objectTree.PreviousUniqueRank);
			this._serializer2.PackTo(packer, objectTree.Rank);
			this._serializer2.PackTo(packer, objectTree.UniqueRank);
			this._serializer3.PackTo(packer, objectTree.Value);
		}
		
		protected override global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking UnpackFromCore(global::MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking result = default(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking);
			result = new global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking();
			if (unpacker.IsArrayHeader)
			{
				int unpacked = 0;
				int itemsCount = 0;
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				global::Elsavio.Core.WebApi.Response.OtherPlayerStatus unpacked0 = default(global::Elsavio.Core.WebApi.Response.OtherPlayerStatus);
				unpacked0 = null;
				if ((unpacked < itemsCount))
				{
					if (!unpacker.Read())
					{
						throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
					}
					if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader)
					{
						unpacked0 = this._serializer0.UnpackFrom(unpacker);
					}
					else
					{
						global::MsgPack.Unpacker subtreeUnpacker0 = default(global::MsgPack.Unpacker);
						subtreeUnpacker0 = null;
						subtreeUnpacker0 = unpacker.ReadSubtree();
						try
						{
							unpacked0 = this._serializer0.UnpackFrom(subtreeUnpacker0);
						}
						finally
						{
							if (subtreeUnpacker0 != null)
							{
								subtreeUnpacker0.Dispose();
							}
						}
					}
				}
				if (unpacked0 != null)
				{
					result.PlayerStatus = unpacked0;
				}
				unpacked = (unpacked + 1);
				global::System.Nullable<uint> unpacked1 = default(global::System.Nullable<uint>);
				unpacked1 = default(global::System.Nullable<uint>);
				if ((unpacked < itemsCount))
				{
					unpacked1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking), "System.Nullable`1[System.UInt32] PreviousRank");
				}
				if (unpacked1.HasValue)
				{
					result.PreviousRank = unpacked1;
				}
				unpacked = (unpacked + 1);
				global::System.Nullable<uint> unpacked2 = default(global::System.Nullable<uint>);
				unpacked2 = default(global::System.Nullable<uint>);
				if ((unpacked < itemsCount))
				{
					unpacked2 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking), "System.Nullable`1[System.UInt32] PreviousUniqueRank");
				}
				if (unpacked2.HasValue)
				{
					result.PreviousUniqueRank = unpacked2;
				}
				unpacked = (unpacked + 1);
				global::System.Nullable<uint> unpacked3 = default(global::System.Nullable<uint>);
				unpacked3 = default(global::System.Nullable<uint>);
				if ((unpacked < itemsCount))
				{
					unpacked3 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking), "UInt32 Rank");
				}
				if (unpacked3.HasValue)
				{
					result.Rank = unpacked3.Value;
				}
				unpacked = (unpacked + 1);
				global::System.Nullable<uint> unpacked4 = default(global::System.Nullable<uint>);
				unpacked4 = default(global::System.Nullable<uint>);
				if ((unpacked < itemsCount))
				{
					unpacked4 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking), "UInt32 UniqueRank");
				}
				if (unpacked4.HasValue)
				{
					result.UniqueRank = unpacked4.Value;
				}
				unpacked = (unpacked + 1);
				global::System.Nullable<int> unpacked5 = default(global::System.Nullable<int>);
				unpacked5 = default(global::System.Nullable<int>);
				if ((unpacked < itemsCount))
				{
					unpacked5 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking), "Int32 Value");
				}
				if (unpacked5.HasValue)
				{
					result.Value = unpacked5.Value;
				}
				unpacked = (unpacked + 1);
			}
			else
			{
				int itemsCount = 0;
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < itemsCount); i++)
				{
					string unpackedKey0 = default(string);
					unpackedKey0 = null;
					string unpackedKey1 = default(string);
					unpackedKey1 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking), "MemberName");
					if (unpackedKey1 != null)
					{
						unpackedKey0 = unpackedKey1;
					}
					else
					{
						throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					if ((unpackedKey0 == "Value"))
					{
						global::System.Nullable<int> unpacked6 = default(global::System.Nullable<int>);
						unpacked6 = default(global::System.Nullable<int>);
						unpacked6 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking), "Int32 Value");
						if (unpacked6.HasValue)
						{
							result.Value = unpacked6.Value;
						}
					}
					else
					{
						if ((unpackedKey0 == "UniqueRank"))
						{
							global::System.Nullable<uint> unpacked7 = default(global::System.Nullable<uint>);
							unpacked7 = default(global::System.Nullable<uint>);
							unpacked7 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking), "UInt32 UniqueRank");
							if (unpacked7.HasValue)
							{
								result.UniqueRank = unpacked7.Value;
							}
						}
						else
						{
							if ((unpackedKey0 == "Rank"))
							{
								global::System.Nullable<uint> unpacked8 = default(global::System.Nullable<uint>);
								unpacked8 = default(global::System.Nullable<uint>);
								unpacked8 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking), "UInt32 Rank");
								if (unpacked8.HasValue)
								{
									result.Rank = unpacked8.Value;
								}
							}
							else
							{
								if ((unpackedKey0 == "PreviousUniqueRank"))
								{
									global::System.Nullable<uint> unpacked9 = default(global::System.Nullable<uint>);
									unpacked9 = default(global::System.Nullable<uint>);
									unpacked9 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking), "System.Nullable`1[System.UInt32] PreviousUniqueRank");
									if (unpacked9.HasValue)
									{
										result.PreviousUniqueRank = unpacked9;
									}
								}
								else
								{
									if ((unpackedKey0 == "PreviousRank"))
									{
										global::System.Nullable<uint> unpacked10 = default(global::System.Nullable<uint>);
										unpacked10 = default(global::System.Nullable<uint>);
										unpacked10 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Ranking.PlayerRanking), "System.Nullable`1[System.UInt32] PreviousRank");
										if (unpacked10.HasValue)
										{
											result.PreviousRank = unpacked10;
										}
									}
									else
									{
										if ((unpackedKey0 == "PlayerStatus"))
										{
											global::Elsavio.Core.WebApi.Response.OtherPlayerStatus unpacked11 = default(global::Elsavio.Core.WebApi.Response.OtherPlayerStatus);
											unpacked11 = null;
											if (!unpacker.Read())
											{
												throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
											}
											if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader)
											{
												unpacked11 = this._serializer0.UnpackFrom(unpacker);
											}
											else
											{
												global::MsgPack.Unpacker subtreeUnpacker1 = default(global::MsgPack.Unpacker);
												subtreeUnpacker1 = null;
												subtreeUnpacker1 = unpacker.ReadSubtree();
												try
												{
													unpacked11 = this._serializer0.UnpackFrom(subtreeUnpacker1);
												}
												finally
												{
													if (subtreeUnpacker1 != null)
													{
														subtreeUnpacker1.Dispose();
													}
												}
											}
											if (unpacked11 != null)
											{
												result.PlayerStatus = unpacked11;
											}
										}
										else
										{
											unpacker.Skip();
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
		
		private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse)
		{
			if (condition)
			{
				return whenTrue;
			}
			else
			{
				return whenFalse;
			}
		}
	}
	#endregion -- PlayerRankingSerializer --
	
	#region -- GetPlayerRefundResponseSerializer --
	/// <summary>
	/// Represents MessagePack serializer for <see cref="global::Elsavio.Core.WebApi.Response.Refund.GetPlayerRefundResponse"/>.
	/// </summary>
	[GeneratedCode( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0" )]
	[DebuggerNonUserCode]
	public class Elsavio_Core_WebApi_Response_Refund_GetPlayerRefundResponseSerializer : MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Refund.GetPlayerRefundResponse>
	{
		
		private MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Refund.RefundError> _serializer0;
		
		private MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund> _serializer1;
		
		public Elsavio_Core_WebApi_Response_Refund_GetPlayerRefundResponseSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Refund.RefundError>(schema0);
			global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund>(schema1);
		}
		
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Refund.GetPlayerRefundResponse objectTree)
		{
			packer.PackArrayHeader(2);
			this._serializer0.PackTo(packer, objectTree.Error);
			this._serializer1.PackTo(packer, objectTree.PlayerRefund);
		}
		
		protected override global::Elsavio.Core.WebApi.Response.Refund.GetPlayerRefundResponse UnpackFromCore(global::MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Refund.GetPlayerRefundResponse result = default(global::Elsavio.Core.WebApi.Response.Refund.GetPlayerRefundResponse);
			result = new global::Elsavio.Core.WebApi.Response.Refund.GetPlayerRefundResponse();
			if (unpacker.IsArrayHeader)
			{
				int unpacked = 0;
				int itemsCount = 0;
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				global::Elsavio.Core.WebApi.Response.Refund.RefundError unpacked0 = default(global::Elsavio.Core.WebApi.Response.Refund.RefundError);
				unpacked0 = null;
				if ((unpacked < itemsCount))
				{
					if (!unpacker.Read())
					{
						throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
					}
					if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader)
					{
						unpacked0 = this._serializer0.UnpackFrom(unpacker);
					}
					else
					{
						global::MsgPack.Unpacker subtreeUnpacker0 = default(global::MsgPack.Unpacker);
						subtreeUnpacker0 = null;
						subtreeUnpacker0 = unpacker.ReadSubtree();
						try
						{
							unpacked0 = this._serializer0.UnpackFrom(subtreeUnpacker0);
						}
						finally
						{
							if (subtreeUnpacker0 != null)
							{
								subtreeUnpacker0.Dispose();
							}
						}
					}
				}
				if (unpacked0 != null)
				{
					result.Error = unpacked0;
				}
				unpacked = (unpacked + 1);
				global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund unpacked1 = default(global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund);
				unpacked1 = null;
				if ((unpacked < itemsCount))
				{
					if (!unpacker.Read())
					{
						throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(1);
					}
					if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader)
					{
						unpacked1 = this._serializer1.UnpackFrom(unpacker);
					}
					else
					{
						global::MsgPack.Unpacker subtreeUnpacker1 = default(global::MsgPack.Unpacker);
						subtreeUnpacker1 = null;
						subtreeUnpacker1 = unpacker.ReadSubtree();
						try
						{
							unpacked1 = this._serializer1.UnpackFrom(subtreeUnpacker1);
						}
						finally
						{
							if (subtreeUnpacker1 != null)
							{
								subtreeUnpacker1.Dispose();
							}
						}
					}
				}
				if (unpacked1 != null)
				{
					result.PlayerRefund = unpacked1;
				}
				unpacked = (unpacked + 1);
			}
			else
			{
				int itemsCount = 0;
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < itemsCount); i++)
				{
					string unpackedKey0 = default(string);
					unpackedKey0 = null;
					string unpackedKey1 = default(string);
					unpackedKey1 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Refund.GetPlayerRefundResponse), "MemberName");
					if (unpackedKey1 != null)
					{
						unpackedKey0 = unpackedKey1;
					}
					else
					{
						throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					if ((unpackedKey0 == "PlayerRefund"))
					{
						global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund unpacked2 = default(global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund);
						unpacked2 = null;
						if (!unpacker.Read())
						{
							throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader)
						{
							unpacked2 = this._serializer1.UnpackFrom(unpacker);
						}
						else
						{
							global::MsgPack.Unpacker subtreeUnpacker2 = default(global::MsgPack.Unpacker);
							subtreeUnpacker2 = null;
							subtreeUnpacker2 = unpacker.ReadSubtree();
							try
							{
								unpacked2 = this._serializer1.UnpackFrom(subtreeUnpacker2);
							}
							finally
							{
								if (subtreeUnpacker2 != null)
								{
									subtreeUnpacker2.Dispose();
								}
							}
						}
						if (unpacked2 != null)
						{
							result.PlayerRefund = unpacked2;
						}
					}
					else
					{
						if ((unpackedKey0 == "Error"))
						{
							global::Elsavio.Core.WebApi.Response.Refund.RefundError unpacked3 = default(global::Elsavio.Core.WebApi.Response.Refund.RefundError);
							unpacked3 = null;
							if (!unpacker.Read())
							{
								throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
							}
							if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader)
							{
								unpacked3 = this._serializer0.UnpackFrom(unpacker);
							}
							else
							{
								global::MsgPack.Unpacker subtreeUnpacker3 = default(global::MsgPack.Unpacker);
								subtreeUnpacker3 = null;
								subtreeUnpacker3 = unpacker.ReadSubtree();
								try
								{
									unpacked3 = this._serializer0.UnpackFrom(subtreeUnpacker3);
								}
								finally
								{
									if (subtreeUnpacker3 != null)
									{
										subtreeUnpacker3.Dispose();
									}
								}
							}
							if (unpacked3 != null)
							{
								result.Error = unpacked3;
							}
						}
						else
						{
							unpacker.Skip();
						}
					}
				}
			}
			return result;
		}
		
		private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse)
		{
			if (condition)
			{
				return whenTrue;
			}
			else
			{
				return whenFalse;
			}
		}
	}
	#endregion -- GetPlayerRefundResponseSerializer --
	
	#region -- PlayerRefundSerializer --
	/// <summary>
	/// Represents MessagePack serializer for <see cref="global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund"/>.
	/// </summary>
	[GeneratedCode( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0" )]
	[DebuggerNonUserCode]
	public class Elsavio_Core_WebApi_Response_Refund_PlayerRefundSerializer : MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund>
	{
		
		private MessagePackSerializer<string> _serializer0;
		
		private MessagePackSerializer<uint> _serializer1;
		
		public Elsavio_Core_WebApi_Response_Refund_PlayerRefundSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<string>(schema0);
			global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<uint>(schema1);
		}
		
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund objectTree)
		{
			packer.PackArrayHeader(3);
			this._serializer0.PackTo(packer, objectTree.Name);
			this._serializer1.PackTo(packer, objectTree.PlayerID);
			this._serializer1.PackTo(packer, objectTree.RefundPrice);
		}
		
		protected override global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund UnpackFromCore(global::MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund result = default(global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund);
			result = new global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund();
			if (unpacker.IsArrayHeader)
			{
				int unpacked = 0;
				int itemsCount = 0;
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				string unpacked0 = default(string);
				unpacked0 = null;
				if ((unpacked < itemsCount))
				{
					unpacked0 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund), "System.String Name");
				}
				if (unpacked0 != null)
				{
					result.Name = unpacked0;
				}
				unpacked = (unpacked + 1);
				global::System.Nullable<uint> unpacked1 = default(global::System.Nullable<uint>);
				unpacked1 = default(global::System.Nullable<uint>);
				if ((unpacked < itemsCount))
				{
					unpacked1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund), "UInt32 PlayerID");
				}
				if (unpacked1.HasValue)
				{
					result.PlayerID = unpacked1.Value;
				}
				unpacked = (unpacked + 1);
				global::System.Nullable<uint> unpacked2 = default(global::System.Nullable<uint>);
				unpacked2 = default(global::System.Nullable<uint>);
				if ((unpacked < itemsCount))
				{
					unpacked2 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund), "UInt32 RefundPrice");
				}
				if (unpacked2.HasValue)
				{
					result.RefundPrice = unpacked2.Value;
				}
				unpacked = (unpacked + 1);
			}
			else
			{
				int itemsCount = 0;
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < itemsCount); i++)
				{
					string unpackedKey0 = default(string);
					unpackedKey0 = null;
					string unpackedKey1 = default(string);
					unpackedKey1 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund), "MemberName");
					if (unpackedKey1 != null)
					{
						unpackedKey0 = unpackedKey1;
					}
					else
					{
						throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					if ((unpackedKey0 == "RefundPrice"))
					{
						global::System.Nullable<uint> unpacked3 = default(global::System.Nullable<uint>);
						unpacked3 = default(global::System.Nullable<uint>);
						unpacked3 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund), "UInt32 RefundPrice");
						if (unpacked3.HasValue)
						{
							result.RefundPrice = unpacked3.Value;
						}
					}
					else
					{
						if ((unpackedKey0 == "PlayerID"))
						{
							global::System.Nullable<uint> unpacked4 = default(global::System.Nullable<uint>);
							unpacked4 = default(global::System.Nullable<uint>);
							unpacked4 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund), "UInt32 PlayerID");
							if (unpacked4.HasValue)
							{
								result.PlayerID = unpacked4.Value;
							}
						}
						else
						{
							if ((unpackedKey0 == "Name"))
							{
								string unpacked5 = default(string);
								unpacked5 = null;
								unpacked5 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Refund.PlayerRefund), "System.String Name");
								if (unpacked5 != null)
								{
									result.Name = unpacked5;
								}
							}
							else
							{
								unpacker.Skip();
							}
						}
					}
				}
			}
			return result;
		}
		
		private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse)
		{
			if (condition)
			{
				return whenTrue;
			}
			else
			{
				return whenFalse;
			}
		}
	}
	#endregion -- PlayerRefundSerializer --
	
	#region -- RefundCreateTicketResponseSerializer --
	/// <summary>
	/// Represents MessagePack serializer for <see cref="global::Elsavio.Core.WebApi.Response.Refund.RefundCreateTicketResponse"/>.
	/// </summary>
	[GeneratedCode( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0" )]
	[DebuggerNonUserCode]
	public class Elsavio_Core_WebApi_Response_Refund_RefundCreateTicketResponseSerializer : MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Refund.RefundCreateTicketResponse>
	{
		
		private MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Refund.RefundError> _serializer0;
		
		private MessagePackSerializer<bool> _serializer1;
		
		public Elsavio_Core_WebApi_Response_Refund_RefundCreateTicketResponseSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Refund.RefundError>(schema0);
			global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<bool>(schema1);
		}
		
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Refund.RefundCreateTicketResponse objectTree)
		{
			packer.PackArrayHeader(2);
			this._serializer0.PackTo(packer, objectTree.Error);
			this._serializer1.PackTo(packer, objectTree.Success);
		}
		
		protected override global::Elsavio.Core.WebApi.Response.Refund.RefundCreateTicketResponse UnpackFromCore(global::MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Refund.RefundCreateTicketResponse result = default(global::Elsavio.Core.WebApi.Response.Refund.RefundCreateTicketResponse);
			result = new global::Elsavio.Core.WebApi.Response.Refund.RefundCreateTicketResponse();
			if (unpacker.IsArrayHeader)
			{
				int unpacked = 0;
				int itemsCount = 0;
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				global::Elsavio.Core.WebApi.Response.Refund.RefundError unpacked0 = default(global::Elsavio.Core.WebApi.Response.Refund.RefundError);
				unpacked0 = null;
				if ((unpacked < itemsCount))
				{
					if (!unpacker.Read())
					{
						throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
					}
					if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader)
					{
						unpacked0 = this._serializer0.UnpackFrom(unpacker);
					}
					else
					{
						global::MsgPack.Unpacker subtreeUnpacker0 = default(global::MsgPack.Unpacker);
						subtreeUnpacker0 = null;
						subtreeUnpacker0 = unpacker.ReadSubtree();
						try
						{
							unpacked0 = this._serializer0.UnpackFrom(subtreeUnpacker0);
						}
						finally
						{
							if (subtreeUnpacker0 != null)
							{
								subtreeUnpacker0.Dispose();
							}
						}
					}
				}
				if (unpacked0 != null)
				{
					result.Error = unpacked0;
				}
				unpacked = (unpacked + 1);
				global::System.Nullable<bool> unpacked1 = default(global::System.Nullable<bool>);
				unpacked1 = default(global::System.Nullable<bool>);
				if ((unpacked < itemsCount))
				{
					unpacked1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Refund.RefundCreateTicketResponse), "Boolean Success");
				}
				if (unpacked1.HasValue)
				{
					result.Success = unpacked1.Value;
				}
				unpacked = (unpacked + 1);
			}
			else
			{
				int itemsCount = 0;
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < itemsCount); i++)
				{
					string unpackedKey0 = default(string);
					unpackedKey0 = null;
					string unpackedKey1 = default(string);
					unpackedKey1 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Refund.RefundCreateTicketResponse), "MemberName");
					if (unpackedKey1 != null)
					{
						unpackedKey0 = unpackedKey1;
					}
					else
					{
						throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					if ((unpackedKey0 == "Success"))
					{
						global::System.Nullable<bool> unpacked2 = default(global::System.Nullable<bool>);
						unpacked2 = default(global::System.Nullable<bool>);
						unpacked2 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Refund.RefundCreateTicketResponse), "Boolean Success");
						if (unpacked2.HasValue)
						{
							result.Success = unpacked2.Value;
						}
					}
					else
					{
						if ((unpackedKey0 == "Error"))
						{
							global::Elsavio.Core.WebApi.Response.Refund.RefundError unpacked3 = default(global::Elsavio.Core.WebApi.Response.Refund.RefundError);
							unpacked3 = null;
							if (!unpacker.Read())
							{
								throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
							}
							if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader)
							{
								unpacked3 = this._serializer0.UnpackFrom(unpacker);
							}
							else
							{
								global::MsgPack.Unpacker subtreeUnpacker1 = default(global::MsgPack.Unpacker);
								subtreeUnpacker1 = null;
								subtreeUnpacker1 = unpacker.ReadSubtree();
								try
								{
									unpacked3 = this._serializer0.UnpackFrom(subtreeUnpacker1);
								}
								finally
								{
									if (subtreeUnpacker1 != null)
									{
										subtreeUnpacker1.Dispose();
									}
								}
							}
							if (unpacked3 != null)
							{
								result.Error = unpacked3;
							}
						}
						else
						{
							unpacker.Skip();
						}
					}
				}
			}
			return result;
		}
		
		private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse)
		{
			if (condition)
			{
				return whenTrue;
			}
			else
			{
				return whenFalse;
			}
		}
	}
	#endregion -- RefundCreateTicketResponseSerializer --
}
