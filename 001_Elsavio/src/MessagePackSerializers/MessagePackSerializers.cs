/*
 * Converts five chat response types to and from MessagePack, with one serializer class per type,
 * each built on a SerializationContext. Each constructor fetches a serializer from the context for
 * every member type the class handles and keeps it in a field, and both directions route member
 * values through those fields. Packing writes a fixed-length array whose item order is the
 * positional layout that the unpacker's array branch reads back. Unpacking accepts either that
 * array or a map keyed by member name. It creates a fresh object first and overwrites only the
 * members that are present with non-null values. PrivateChat and ConfirmMessagesResponse contain
 * ChatMessage values, so their serializers rely on the context for a ChatMessage or ChatMessage[]
 * serializer.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using MsgPack;
using MsgPack.Serialization;
using Elsavio.Core.WebApi.Response.Chat;

namespace Elsavio.MessagePackSerializers
{
	///<summary>MessagePackSerializer for Elsavio.Core.WebApi.Response.Chat.ChatMessage</summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	public class Elsavio_Core_WebApi_Response_Chat_ChatMessageSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Chat.ChatMessage> 
	{
			
		/// <summary>
		/// Shared by CreatedAt and ID. Both are uint members, so this one instance writes both
		/// values. Reading them goes through UnpackHelpers instead.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
			
		/// <summary>
		/// Writes Message during packing. On the read side, Message is decoded by
		/// UnpackHelpers.UnpackStringValue, not by this field.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<string> _serializer1;
			
		/// <summary>
		/// Used in both directions for Player, including the subtree path taken when the Player
		/// value arrives as an array or map.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.OtherPlayerStatus> _serializer2;
			
		/// <summary>
		/// Every schema passed below is null, so the context gets no polymorphism information for
		/// any member. The lookups run once per serializer instance, and every later pack or unpack
		/// call reuses the stored serializers.
		/// </summary>
		public Elsavio_Core_WebApi_Response_Chat_ChatMessageSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<uint>(schema0);
				global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<string>(schema1);
				global::MsgPack.Serialization.PolymorphismSchema schema2 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema2 = null;
			this._serializer2 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.OtherPlayerStatus>(schema2);
		}
			
		/// <summary>
		/// Writes a four-item array in the order CreatedAt, ID, Message, Player, with no member
		/// names on the wire. These positions are the contract with the array branch of
		/// UnpackFromCore. Reordering these calls or changing the count without changing that
		/// branch would put values into the wrong members on the way back.
		/// </summary>
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Chat.ChatMessage objectTree)
		{
			// This count must equal the number of PackTo calls that follow. A mismatch leaves the
			// stream with fewer or more items than the header tells a reader to expect.
			packer.PackArrayHeader(4);
			this._serializer0.PackTo(packer, objectTree.CreatedAt);
			this._serializer0.PackTo(packer, objectTree.ID);
			this._serializer1.PackTo(packer, objectTree.Message);
			this._serializer2.PackTo(packer, objectTree.Player);
		}
			
		/// <summary>
		/// Reads either the positional array written by PackToCore or a name-keyed map. The branch
		/// depends only on whether the current header is an array header. Members missing from the
		/// input keep whatever the parameterless constructor gave them.
		/// </summary>
		protected override global::Elsavio.Core.WebApi.Response.Chat.ChatMessage UnpackFromCore(global::MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Chat.ChatMessage result = default(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage);
			// The object exists before any value is read, so an empty array or empty map still
			// returns a non-null ChatMessage holding constructor defaults.
			result = new global::Elsavio.Core.WebApi.Response.Chat.ChatMessage();
			if (unpacker.IsArrayHeader)
			{
				int itemsCount0 = default(int);
				int unpackingIndex0 = default(int);
				unpackingIndex0 = 0;
				// Each positional read below is guarded by index < count, so a shorter array fills
				// only a prefix. For the two-item array [10, 7], CreatedAt becomes 10 and ID
				// becomes 7, while Message and Player are never touched.
				itemsCount0 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				if ((unpackingIndex0 < itemsCount0))
				{
					global::System.Nullable<uint> nullable0 = default(global::System.Nullable<uint>);
					nullable0 = null;
					// The helper reads the next value itself. A nil item comes back as null, and
					// the HasValue test then skips the assignment, so CreatedAt keeps its current
					// value instead of becoming 0.
					nullable0 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage), "UInt32 CreatedAt");
					if (nullable0.HasValue)
					{
						result.CreatedAt = nullable0.Value;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
				if ((unpackingIndex0 < itemsCount0))
				{
					global::System.Nullable<uint> nullable1 = default(global::System.Nullable<uint>);
					nullable1 = null;
					nullable1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage), "UInt32 ID");
					if (nullable1.HasValue)
					{
						result.ID = nullable1.Value;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
				if ((unpackingIndex0 < itemsCount0))
				{
					string nullable2 = default(string);
					nullable2 = null;
					// A nil string is treated like an absent item: Message is assigned only when
					// the helper returns a non-null string.
					nullable2 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage), "System.String Message");
					if ((nullable2 != null))
					{
						result.Message = nullable2;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
				if ((unpackingIndex0 < itemsCount0))
				{
					global::Elsavio.Core.WebApi.Response.OtherPlayerStatus nullable3 = default(global::Elsavio.Core.WebApi.Response.OtherPlayerStatus);
					nullable3 = null;
					// Unlike the scalar helpers, the nested serializer expects the unpacker to be
					// already positioned on its value, so the reader is advanced here first.
					// Running out of data reports position 3, which is the Player slot.
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(3);
					}
					// A token that does not open an array or map goes straight to the Player
					// serializer on the main unpacker.
					if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
					{
						nullable3 = this._serializer2.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker unpackerForCollection0 = default(MsgPack.Unpacker);
						unpackerForCollection0 = null;
						// An array or map value is read through a subtree unpacker bounded to that
						// collection, so the nested serializer sees only Player's own items.
						unpackerForCollection0 = unpacker.ReadSubtree();
						try
						{
							nullable3 = this._serializer2.UnpackFrom(unpackerForCollection0);
						}
						finally
						{
							// Disposal sits in finally, so the subtree reader is released even
							// when the nested serializer throws partway through Player.
							if ((unpackerForCollection0 != null))
							{
								unpackerForCollection0.Dispose();
							}
						}
					}
					// A null result leaves Player as the constructor set it, rather than clearing
					// it.
					if ((nullable3 != null))
					{
						result.Player = nullable3;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
			}
			else
			{
				// Any header that is not an array is handled as a map. Its entry count comes from
				// the header, and each entry is a name followed by its value.
				int itemsCount1 = default(int);
				itemsCount1 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < itemsCount1); i = (i + 1))
				{
					string unpackedMemberName = default(string);
					unpackedMemberName = null;
					string nullable4 = default(string);
					nullable4 = null;
					// Keys must be strings. A nil key is rejected with NewNullIsProhibited instead
					// of being skipped.
					nullable4 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage), "MemberName");
					if ((nullable4 != null))
					{
						unpackedMemberName = nullable4;
					}
					else
					{
						throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					// Names are compared with case-sensitive ordinal equality, so a key spelled
					// "player" matches nothing and its value is skipped. Keys may arrive in any
					// order. A repeated key is assigned each time it appears, so the last non-null
					// occurrence wins.
					if ((unpackedMemberName == "Player"))
					{
						global::Elsavio.Core.WebApi.Response.OtherPlayerStatus nullable5 = default(global::Elsavio.Core.WebApi.Response.OtherPlayerStatus);
						nullable5 = null;
						if ((unpacker.Read() == false))
						{
							// In the map branch, the loop counter i (the entry index) is reported,
							// not a fixed member position.
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
						{
							nullable5 = this._serializer2.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker unpackerForCollection1 = default(MsgPack.Unpacker);
							unpackerForCollection1 = null;
							unpackerForCollection1 = unpacker.ReadSubtree();
							try
							{
								nullable5 = this._serializer2.UnpackFrom(unpackerForCollection1);
							}
							finally
							{
								if ((unpackerForCollection1 != null))
								{
									unpackerForCollection1.Dispose();
								}
							}
						}
						if ((nullable5 != null))
						{
							result.Player = nullable5;
						}
						// continue moves on to the next key. Only entries whose name matches none
						// of the four members fall through to Skip.
						continue;
					}
					if ((unpackedMemberName == "Message"))
					{
						string nullable6 = default(string);
						nullable6 = null;
						nullable6 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage), "System.String Message");
						if ((nullable6 != null))
						{
							result.Message = nullable6;
						}
						continue;
					}
					if ((unpackedMemberName == "ID"))
					{
						global::System.Nullable<uint> nullable7 = default(global::System.Nullable<uint>);
						nullable7 = null;
						nullable7 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage), "UInt32 ID");
						if (nullable7.HasValue)
						{
							result.ID = nullable7.Value;
						}
						continue;
					}
					if ((unpackedMemberName == "CreatedAt"))
					{
						global::System.Nullable<uint> nullable8 = default(global::System.Nullable<uint>);
						nullable8 = null;
						// Same nil rule as the array branch: a nil CreatedAt entry leaves the
						// member unchanged.
						nullable8 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage), "UInt32 CreatedAt");
						if (nullable8.HasValue)
						{
							result.CreatedAt = nullable8.Value;
						}
						continue;
					}
					// An unknown name has its value passed over so the loop reads the next key.
					// For the map {"ID": 7, "Extra": 1}, ID becomes 7, the Extra value is
					// discarded, and the other members keep their defaults.
					unpacker.Skip();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns whenTrue when condition holds and whenFalse otherwise. Both arguments are
		/// evaluated by the caller before the call, so unlike the ?: operator it does not skip
		/// evaluating the unused one.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification="Mapped to C# out modifier.")]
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
	///<summary>MessagePackSerializer for Elsavio.Core.WebApi.Response.Chat.ConfirmMessagesResponse</summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	public class Elsavio_Core_WebApi_Response_Chat_ConfirmMessagesResponseSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Chat.ConfirmMessagesResponse> 
	{
			
		/// <summary>
		/// Handles Error in both directions, including the subtree path taken when Error arrives as
		/// a nested array or map.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Chat.ChatError> _serializer0;
			
		/// <summary>
		/// Writes LastConfirmedAt. Reading that member uses UnpackNullableUInt32Value instead.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<uint> _serializer1;
			
		/// <summary>
		/// Array serializer obtained from the context for Messages. How each element is encoded is
		/// up to the serializer the context supplies for that array type.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Chat.ChatMessage[]> _serializer2;
			
		/// <summary>
		/// Same lookup pattern as the other constructors: one serializer per member type, each
		/// fetched with a null schema once and reused for every call.
		/// </summary>
		public Elsavio_Core_WebApi_Response_Chat_ConfirmMessagesResponseSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Chat.ChatError>(schema0);
				global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<uint>(schema1);
				global::MsgPack.Serialization.PolymorphismSchema schema2 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema2 = null;
			this._serializer2 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Chat.ChatMessage[]>(schema2);
		}
			
		/// <summary>
		/// Three items in the order Error, LastConfirmedAt, Messages, which is the order the array
		/// branch of UnpackFromCore expects.
		/// </summary>
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Chat.ConfirmMessagesResponse objectTree)
		{
			packer.PackArrayHeader(3);
			this._serializer0.PackTo(packer, objectTree.Error);
			this._serializer1.PackTo(packer, objectTree.LastConfirmedAt);
			this._serializer2.PackTo(packer, objectTree.Messages);
		}
			
		/// <summary>
		/// Array input is read by position and map input by name. Either way the response starts
		/// from the parameterless constructor, and only members present with non-null values
		/// replace its defaults.
		/// </summary>
		protected override global::Elsavio.Core.WebApi.Response.Chat.ConfirmMessagesResponse UnpackFromCore(global::MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Chat.ConfirmMessagesResponse result = default(global::Elsavio.Core.WebApi.Response.Chat.ConfirmMessagesResponse);
			result = new global::Elsavio.Core.WebApi.Response.Chat.ConfirmMessagesResponse();
			if (unpacker.IsArrayHeader)
			{
				int itemsCount0 = default(int);
				int unpackingIndex0 = default(int);
				unpackingIndex0 = 0;
				itemsCount0 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				if ((unpackingIndex0 < itemsCount0))
				{
					global::Elsavio.Core.WebApi.Response.Chat.ChatError nullable0 = default(global::Elsavio.Core.WebApi.Response.Chat.ChatError);
					nullable0 = null;
					if ((unpacker.Read() == false))
					{
						// Error occupies position 0, so a stream that ends here reports item 0.
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
					}
					if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
					{
						nullable0 = this._serializer0.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker unpackerForCollection0 = default(MsgPack.Unpacker);
						unpackerForCollection0 = null;
						unpackerForCollection0 = unpacker.ReadSubtree();
						try
						{
							nullable0 = this._serializer0.UnpackFrom(unpackerForCollection0);
						}
						finally
						{
							if ((unpackerForCollection0 != null))
							{
								unpackerForCollection0.Dispose();
							}
						}
					}
					if ((nullable0 != null))
					{
						result.Error = nullable0;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
				if ((unpackingIndex0 < itemsCount0))
				{
					global::System.Nullable<uint> nullable1 = default(global::System.Nullable<uint>);
					nullable1 = null;
					// A nil LastConfirmedAt leaves the constructor's value, so a nil item and an
					// omitted item give the same result.
					nullable1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.ConfirmMessagesResponse), "UInt32 LastConfirmedAt");
					if (nullable1.HasValue)
					{
						result.LastConfirmedAt = nullable1.Value;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
				// With the one-item array [e], only Error is read, and LastConfirmedAt and
				// Messages stay as the constructor set them.
				if ((unpackingIndex0 < itemsCount0))
				{
					global::Elsavio.Core.WebApi.Response.Chat.ChatMessage[] nullable2 = default(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage[]);
					nullable2 = null;
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(2);
					}
					// When Messages arrives as an array it takes the subtree path below. A
					// non-collection token such as nil is handed directly to the array serializer
					// on the main unpacker.
					if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
					{
						nullable2 = this._serializer2.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker unpackerForCollection1 = default(MsgPack.Unpacker);
						unpackerForCollection1 = null;
						// The subtree reader is limited to the Messages array, and the finally
						// block disposes it whether or not the element reads succeed.
						unpackerForCollection1 = unpacker.ReadSubtree();
						try
						{
							nullable2 = this._serializer2.UnpackFrom(unpackerForCollection1);
						}
						finally
						{
							if ((unpackerForCollection1 != null))
							{
								unpackerForCollection1.Dispose();
							}
						}
					}
					// A null result keeps the existing Messages value instead of replacing it with
					// null.
					if ((nullable2 != null))
					{
						result.Messages = nullable2;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
			}
			else
			{
				int itemsCount1 = default(int);
				itemsCount1 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				// The if-chain tests Messages, LastConfirmedAt and then Error for each key. That
				// fixes only the order of the tests; the input may list entries in any order.
				for (int i = 0; (i < itemsCount1); i = (i + 1))
				{
					string unpackedMemberName = default(string);
					unpackedMemberName = null;
					string nullable3 = default(string);
					nullable3 = null;
					nullable3 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.ConfirmMessagesResponse), "MemberName");
					if ((nullable3 != null))
					{
						unpackedMemberName = nullable3;
					}
					else
					{
						throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					if ((unpackedMemberName == "Messages"))
					{
						global::Elsavio.Core.WebApi.Response.Chat.ChatMessage[] nullable4 = default(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage[]);
						nullable4 = null;
						if ((unpacker.Read() == false))
						{
							// The loop counter i is reported, so the error names the map entry
							// that could not be read.
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
						{
							nullable4 = this._serializer2.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker unpackerForCollection2 = default(MsgPack.Unpacker);
							unpackerForCollection2 = null;
							unpackerForCollection2 = unpacker.ReadSubtree();
							try
							{
								nullable4 = this._serializer2.UnpackFrom(unpackerForCollection2);
							}
							finally
							{
								if ((unpackerForCollection2 != null))
								{
									unpackerForCollection2.Dispose();
								}
							}
						}
						if ((nullable4 != null))
						{
							result.Messages = nullable4;
						}
						continue;
					}
					if ((unpackedMemberName == "LastConfirmedAt"))
					{
						global::System.Nullable<uint> nullable5 = default(global::System.Nullable<uint>);
						nullable5 = null;
						nullable5 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.ConfirmMessagesResponse), "UInt32 LastConfirmedAt");
						if (nullable5.HasValue)
						{
							result.LastConfirmedAt = nullable5.Value;
						}
						continue;
					}
					if ((unpackedMemberName == "Error"))
					{
						global::Elsavio.Core.WebApi.Response.Chat.ChatError nullable6 = default(global::Elsavio.Core.WebApi.Response.Chat.ChatError);
						nullable6 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
						{
							nullable6 = this._serializer0.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker unpackerForCollection3 = default(MsgPack.Unpacker);
							unpackerForCollection3 = null;
							unpackerForCollection3 = unpacker.ReadSubtree();
							try
							{
								nullable6 = this._serializer0.UnpackFrom(unpackerForCollection3);
							}
							finally
							{
								if ((unpackerForCollection3 != null))
								{
									unpackerForCollection3.Dispose();
								}
							}
						}
						if ((nullable6 != null))
						{
							result.Error = nullable6;
						}
						continue;
					}
					// An unmatched name has its value passed over with Skip before the loop reads
					// the next key.
					unpacker.Skip();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns whenTrue when condition is true and whenFalse otherwise. Both values are
		/// computed before the call.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification="Mapped to C# out modifier.")]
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
	///<summary>MessagePackSerializer for Elsavio.Core.WebApi.Response.Chat.PostChatMessageResponse</summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	public class Elsavio_Core_WebApi_Response_Chat_PostChatMessageResponseSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Chat.PostChatMessageResponse> 
	{
			
		/// <summary>
		/// The only member serializer in this class: Error is both written and read through it.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Chat.ChatError> _serializer0;
			
		/// <summary>
		/// A single lookup with a null schema, stored for every later pack and unpack on this
		/// instance.
		/// </summary>
		public Elsavio_Core_WebApi_Response_Chat_PostChatMessageResponseSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Chat.ChatError>(schema0);
		}
			
		/// <summary>
		/// Writes a one-item array holding only Error. The array branch below reads it back from
		/// position 0.
		/// </summary>
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Chat.PostChatMessageResponse objectTree)
		{
			packer.PackArrayHeader(1);
			this._serializer0.PackTo(packer, objectTree.Error);
		}
			
		/// <summary>
		/// Error is the sole member, so an empty array or empty map returns a new response whose
		/// Error is whatever the constructor left.
		/// </summary>
		protected override global::Elsavio.Core.WebApi.Response.Chat.PostChatMessageResponse UnpackFromCore(global::MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Chat.PostChatMessageResponse result = default(global::Elsavio.Core.WebApi.Response.Chat.PostChatMessageResponse);
			result = new global::Elsavio.Core.WebApi.Response.Chat.PostChatMessageResponse();
			if (unpacker.IsArrayHeader)
			{
				int itemsCount0 = default(int);
				int unpackingIndex0 = default(int);
				unpackingIndex0 = 0;
				itemsCount0 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				if ((unpackingIndex0 < itemsCount0))
				{
					global::Elsavio.Core.WebApi.Response.Chat.ChatError nullable0 = default(global::Elsavio.Core.WebApi.Response.Chat.ChatError);
					nullable0 = null;
					if ((unpacker.Read() == false))
					{
						// Position 0 is reported when no value follows, which is the Error slot.
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
					}
					// A scalar token is decoded on the main unpacker, while an array or map is
					// decoded through a bounded subtree reader that is disposed in finally.
					if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
					{
						nullable0 = this._serializer0.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker unpackerForCollection0 = default(MsgPack.Unpacker);
						unpackerForCollection0 = null;
						unpackerForCollection0 = unpacker.ReadSubtree();
						try
						{
							nullable0 = this._serializer0.UnpackFrom(unpackerForCollection0);
						}
						finally
						{
							if ((unpackerForCollection0 != null))
							{
								unpackerForCollection0.Dispose();
							}
						}
					}
					// Error is replaced only by a non-null result.
					if ((nullable0 != null))
					{
						result.Error = nullable0;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
			}
			else
			{
				int itemsCount1 = default(int);
				itemsCount1 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < itemsCount1); i = (i + 1))
				{
					string unpackedMemberName = default(string);
					unpackedMemberName = null;
					string nullable1 = default(string);
					nullable1 = null;
					nullable1 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.PostChatMessageResponse), "MemberName");
					if ((nullable1 != null))
					{
						unpackedMemberName = nullable1;
					}
					else
					{
						throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					// Only the name "Error" is recognized. Every other key has its value skipped,
					// so input carrying additional members still unpacks without an exception.
					if ((unpackedMemberName == "Error"))
					{
						global::Elsavio.Core.WebApi.Response.Chat.ChatError nullable2 = default(global::Elsavio.Core.WebApi.Response.Chat.ChatError);
						nullable2 = null;
						if ((unpacker.Read() == false))
						{
							// Reports the map entry index i when the value after the Error key is
							// missing.
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
						{
							nullable2 = this._serializer0.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker unpackerForCollection1 = default(MsgPack.Unpacker);
							unpackerForCollection1 = null;
							unpackerForCollection1 = unpacker.ReadSubtree();
							try
							{
								nullable2 = this._serializer0.UnpackFrom(unpackerForCollection1);
							}
							finally
							{
								if ((unpackerForCollection1 != null))
								{
									unpackerForCollection1.Dispose();
								}
							}
						}
						if ((nullable2 != null))
						{
							result.Error = nullable2;
						}
						continue;
					}
					// An unmatched name has its value passed over so the loop stays aligned on the
					// next key.
					unpacker.Skip();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns whenTrue if condition holds and whenFalse otherwise. Both arguments are
		/// evaluated before the call.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification="Mapped to C# out modifier.")]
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
	///<summary>MessagePackSerializer for Elsavio.Core.WebApi.Response.Chat.PrivateChatListResponse</summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	public class Elsavio_Core_WebApi_Response_Chat_PrivateChatListResponseSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Chat.PrivateChatListResponse> 
	{
			
		/// <summary>
		/// Array serializer obtained from the context for PrivateChats. Each element is handled by
		/// whatever serializer the context supplies for PrivateChat.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Chat.PrivateChat[]> _serializer0;
			
		public Elsavio_Core_WebApi_Response_Chat_PrivateChatListResponseSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Chat.PrivateChat[]>(schema0);
		}
			
		/// <summary>
		/// A one-item array holding the PrivateChats value, which the array branch reads back at
		/// position 0.
		/// </summary>
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Chat.PrivateChatListResponse objectTree)
		{
			packer.PackArrayHeader(1);
			this._serializer0.PackTo(packer, objectTree.PrivateChats);
		}
			
		protected override global::Elsavio.Core.WebApi.Response.Chat.PrivateChatListResponse UnpackFromCore(global::MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Chat.PrivateChatListResponse result = default(global::Elsavio.Core.WebApi.Response.Chat.PrivateChatListResponse);
			result = new global::Elsavio.Core.WebApi.Response.Chat.PrivateChatListResponse();
			// An array header selects positional reading and anything else selects name-keyed
			// reading. An empty input of either kind leaves PrivateChats as the constructor set
			// it.
			if (unpacker.IsArrayHeader)
			{
				int itemsCount0 = default(int);
				int unpackingIndex0 = default(int);
				unpackingIndex0 = 0;
				itemsCount0 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				if ((unpackingIndex0 < itemsCount0))
				{
					global::Elsavio.Core.WebApi.Response.Chat.PrivateChat[] nullable0 = default(global::Elsavio.Core.WebApi.Response.Chat.PrivateChat[]);
					nullable0 = null;
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
					}
					// A PrivateChats array arrives as an array header, so it is read through a
					// subtree bounded to that array. A non-collection token goes directly to the
					// array serializer.
					if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
					{
						nullable0 = this._serializer0.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker unpackerForCollection0 = default(MsgPack.Unpacker);
						unpackerForCollection0 = null;
						unpackerForCollection0 = unpacker.ReadSubtree();
						try
						{
							nullable0 = this._serializer0.UnpackFrom(unpackerForCollection0);
						}
						finally
						{
							if ((unpackerForCollection0 != null))
							{
								unpackerForCollection0.Dispose();
							}
						}
					}
					// A null result keeps the constructor's PrivateChats instead of overwriting it
					// with null.
					if ((nullable0 != null))
					{
						result.PrivateChats = nullable0;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
			}
			else
			{
				int itemsCount1 = default(int);
				itemsCount1 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < itemsCount1); i = (i + 1))
				{
					string unpackedMemberName = default(string);
					unpackedMemberName = null;
					string nullable1 = default(string);
					nullable1 = null;
					nullable1 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.PrivateChatListResponse), "MemberName");
					if ((nullable1 != null))
					{
						unpackedMemberName = nullable1;
					}
					else
					{
						throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					// PrivateChats is the only recognized key. Other keys have their values
					// skipped, and a repeated PrivateChats key is assigned again, so the last
					// non-null one stays.
					if ((unpackedMemberName == "PrivateChats"))
					{
						global::Elsavio.Core.WebApi.Response.Chat.PrivateChat[] nullable2 = default(global::Elsavio.Core.WebApi.Response.Chat.PrivateChat[]);
						nullable2 = null;
						if ((unpacker.Read() == false))
						{
							// i is the map entry index, reported when no value follows the
							// PrivateChats key.
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
						{
							nullable2 = this._serializer0.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker unpackerForCollection1 = default(MsgPack.Unpacker);
							unpackerForCollection1 = null;
							unpackerForCollection1 = unpacker.ReadSubtree();
							try
							{
								nullable2 = this._serializer0.UnpackFrom(unpackerForCollection1);
							}
							finally
							{
								if ((unpackerForCollection1 != null))
								{
									unpackerForCollection1.Dispose();
								}
							}
						}
						if ((nullable2 != null))
						{
							result.PrivateChats = nullable2;
						}
						continue;
					}
					// Values of unrecognized keys are passed over with Skip so the loop reads the
					// next key.
					unpacker.Skip();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns whenTrue when condition is true and whenFalse otherwise. Both values are
		/// computed by the caller.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification="Mapped to C# out modifier.")]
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
	///<summary>MessagePackSerializer for Elsavio.Core.WebApi.Response.Chat.PrivateChat</summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	public class Elsavio_Core_WebApi_Response_Chat_PrivateChatSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Chat.PrivateChat> 
	{
			
		/// <summary>
		/// Nested ChatMessage serializer obtained from the context. The ChatMessage member is
		/// written and read through it.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Chat.ChatMessage> _serializer0;
			
		/// <summary>
		/// Writes LastGroupChatMessagedAt. Reading that member uses UnpackNullableUInt32Value
		/// instead.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<uint> _serializer1;
			
		/// <summary>
		/// Player serializer, for the same OtherPlayerStatus type that the ChatMessage serializer
		/// uses for its own Player member.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.OtherPlayerStatus> _serializer2;
			
		/// <summary>
		/// Looks up all three member serializers once with null schemas and stores them for reuse.
		/// </summary>
		public Elsavio_Core_WebApi_Response_Chat_PrivateChatSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Chat.ChatMessage>(schema0);
				global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<uint>(schema1);
				global::MsgPack.Serialization.PolymorphismSchema schema2 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema2 = null;
			this._serializer2 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.OtherPlayerStatus>(schema2);
		}
			
		/// <summary>
		/// Three items in the order ChatMessage, LastGroupChatMessagedAt, Player. The ChatMessage
		/// value is itself written by the nested serializer, so it forms one item here no matter
		/// how many items it contains internally.
		/// </summary>
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Chat.PrivateChat objectTree)
		{
			packer.PackArrayHeader(3);
			this._serializer0.PackTo(packer, objectTree.ChatMessage);
			this._serializer1.PackTo(packer, objectTree.LastGroupChatMessagedAt);
			this._serializer2.PackTo(packer, objectTree.Player);
		}
			
		protected override global::Elsavio.Core.WebApi.Response.Chat.PrivateChat UnpackFromCore(global::MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Chat.PrivateChat result = default(global::Elsavio.Core.WebApi.Response.Chat.PrivateChat);
			result = new global::Elsavio.Core.WebApi.Response.Chat.PrivateChat();
			// For the input [[10, 7, "hi"], 42], the inner array is handed to the ChatMessage
			// serializer through a subtree and becomes the ChatMessage member,
			// LastGroupChatMessagedAt becomes 42, and Player is left untouched because the outer
			// count is 2.
			if (unpacker.IsArrayHeader)
			{
				int itemsCount0 = default(int);
				int unpackingIndex0 = default(int);
				unpackingIndex0 = 0;
				itemsCount0 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				if ((unpackingIndex0 < itemsCount0))
				{
					global::Elsavio.Core.WebApi.Response.Chat.ChatMessage nullable0 = default(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage);
					nullable0 = null;
					if ((unpacker.Read() == false))
					{
						// ChatMessage occupies position 0, so a stream that ends here reports item
						// 0.
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
					}
					if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
					{
						nullable0 = this._serializer0.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker unpackerForCollection0 = default(MsgPack.Unpacker);
						unpackerForCollection0 = null;
						// The subtree reader is confined to the nested ChatMessage collection, so
						// the inner serializer cannot consume the outer items that follow it.
						unpackerForCollection0 = unpacker.ReadSubtree();
						try
						{
							nullable0 = this._serializer0.UnpackFrom(unpackerForCollection0);
						}
						finally
						{
							if ((unpackerForCollection0 != null))
							{
								unpackerForCollection0.Dispose();
							}
						}
					}
					if ((nullable0 != null))
					{
						result.ChatMessage = nullable0;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
				if ((unpackingIndex0 < itemsCount0))
				{
					global::System.Nullable<uint> nullable1 = default(global::System.Nullable<uint>);
					nullable1 = null;
					// A nil value leaves LastGroupChatMessagedAt at its constructor value, the
					// same as when the array is too short to reach position 1.
					nullable1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.PrivateChat), "UInt32 LastGroupChatMessagedAt");
					if (nullable1.HasValue)
					{
						result.LastGroupChatMessagedAt = nullable1.Value;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
				if ((unpackingIndex0 < itemsCount0))
				{
					global::Elsavio.Core.WebApi.Response.OtherPlayerStatus nullable2 = default(global::Elsavio.Core.WebApi.Response.OtherPlayerStatus);
					nullable2 = null;
					if ((unpacker.Read() == false))
					{
						// Player occupies position 2, which is the number reported if the stream
						// ends before it.
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(2);
					}
					if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
					{
						nullable2 = this._serializer2.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker unpackerForCollection1 = default(MsgPack.Unpacker);
						unpackerForCollection1 = null;
						unpackerForCollection1 = unpacker.ReadSubtree();
						try
						{
							nullable2 = this._serializer2.UnpackFrom(unpackerForCollection1);
						}
						finally
						{
							if ((unpackerForCollection1 != null))
							{
								unpackerForCollection1.Dispose();
							}
						}
					}
					// Player is replaced only by a non-null result.
					if ((nullable2 != null))
					{
						result.Player = nullable2;
					}
				}
				unpackingIndex0 = (unpackingIndex0 + 1);
			}
			else
			{
				int itemsCount1 = default(int);
				itemsCount1 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				// Map form. Each entry is a string key followed by its value, and a nil key throws
				// NewNullIsProhibited.
				for (int i = 0; (i < itemsCount1); i = (i + 1))
				{
					string unpackedMemberName = default(string);
					unpackedMemberName = null;
					string nullable3 = default(string);
					nullable3 = null;
					nullable3 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.PrivateChat), "MemberName");
					if ((nullable3 != null))
					{
						unpackedMemberName = nullable3;
					}
					else
					{
						throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					// Keys are compared case-sensitively and may appear in any order. For a
					// duplicated key, each occurrence overwrites the previous one.
					if ((unpackedMemberName == "Player"))
					{
						global::Elsavio.Core.WebApi.Response.OtherPlayerStatus nullable4 = default(global::Elsavio.Core.WebApi.Response.OtherPlayerStatus);
						nullable4 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
						{
							nullable4 = this._serializer2.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker unpackerForCollection2 = default(MsgPack.Unpacker);
							unpackerForCollection2 = null;
							unpackerForCollection2 = unpacker.ReadSubtree();
							try
							{
								nullable4 = this._serializer2.UnpackFrom(unpackerForCollection2);
							}
							finally
							{
								if ((unpackerForCollection2 != null))
								{
									unpackerForCollection2.Dispose();
								}
							}
						}
						if ((nullable4 != null))
						{
							result.Player = nullable4;
						}
						continue;
					}
					// A nil value under this key leaves LastGroupChatMessagedAt unchanged.
					if ((unpackedMemberName == "LastGroupChatMessagedAt"))
					{
						global::System.Nullable<uint> nullable5 = default(global::System.Nullable<uint>);
						nullable5 = null;
						nullable5 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Chat.PrivateChat), "UInt32 LastGroupChatMessagedAt");
						if (nullable5.HasValue)
						{
							result.LastGroupChatMessagedAt = nullable5.Value;
						}
						continue;
					}
					// ChatMessage given as a map or array is decoded by the nested serializer
					// through a subtree reader, which is disposed in finally.
					if ((unpackedMemberName == "ChatMessage"))
					{
						global::Elsavio.Core.WebApi.Response.Chat.ChatMessage nullable6 = default(global::Elsavio.Core.WebApi.Response.Chat.ChatMessage);
						nullable6 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if ((!(unpacker.IsArrayHeader || unpacker.IsMapHeader)))
						{
							nullable6 = this._serializer0.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker unpackerForCollection3 = default(MsgPack.Unpacker);
							unpackerForCollection3 = null;
							unpackerForCollection3 = unpacker.ReadSubtree();
							try
							{
								nullable6 = this._serializer0.UnpackFrom(unpackerForCollection3);
							}
							finally
							{
								if ((unpackerForCollection3 != null))
								{
									unpackerForCollection3.Dispose();
								}
							}
						}
						if ((nullable6 != null))
						{
							result.ChatMessage = nullable6;
						}
						continue;
					}
					// A key that matches none of the three names has its value passed over with
					// Skip, keeping the loop aligned on the next key.
					unpacker.Skip();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns whenTrue if condition is true and whenFalse otherwise. Both arguments are
		/// evaluated before the call.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification="Mapped to C# out modifier.")]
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
}
