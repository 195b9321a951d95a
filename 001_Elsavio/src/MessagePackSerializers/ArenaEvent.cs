/*
 * Converts four arena-event response types to and from MessagePack, with one serializer class for
 * each type. Each class asks the shared SerializationContext for serializers for its property
 * types in its constructor, and reuses them for every pack and unpack call. Packing always writes
 * a fixed-length array with the properties in one set order. Unpacking accepts either that array
 * form, read by position, or a map keyed by property name, read in any order. In both forms a
 * value is assigned only when one was read and is not nil, so any property the payload leaves out
 * keeps the value the response's constructor gave it.
 */
namespace Elsavio.MessagePackSerializers
{
	using System;
	using MsgPack;


	/// <summary>
	/// MessagePackSerializer implementation for <see cref="global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetHistoriesResponse"/>.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_GetHistoriesResponseSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetHistoriesResponse> {
		
		/// <summary>
		/// Serializer for the history array, fetched once from the context and reused by both
		/// PackToCore and UnpackFromCore.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory[]> _serializer0;
		
		/// <summary>
		/// Resolves the element-array serializer from the context; passing a null schema requests
		/// the context's ordinary serializer, with no polymorphic type information.
		/// </summary>
		public Elsavio_Core_WebApi_Response_Event_ArenaEvent_GetHistoriesResponseSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context) {
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory[]>(schema0);
		}
		
		/// <summary>
		/// Writes the response as a one-item array whose only item is the history array, so the
		/// array branch of UnpackFromCore reads it back at position 0.
		/// </summary>
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetHistoriesResponse objectTree) {
			// The header count must equal the number of PackTo calls that follow, or a reader
			// would take the next value in the stream as part of this object.
			packer.PackArrayHeader(1);
			this._serializer0.PackTo(packer, objectTree.ArenaEventPlayerHistoryResponse);
		}
		
		/// <summary>
		/// Picks the payload form from the header the unpacker is positioned on: an array is read
		/// by position, and anything else is treated as a map of property names to values.
		/// </summary>
		protected override global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetHistoriesResponse UnpackFromCore(global::MsgPack.Unpacker unpacker) {
			global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetHistoriesResponse result = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetHistoriesResponse);
			// The result is created before any reading, so a payload with zero items, or with the
			// value missing, returns an object holding constructor defaults instead of null.
			result = new global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetHistoriesResponse();
			// Array form: item 0 is the history array, matching the layout PackToCore writes.
			if (unpacker.IsArrayHeader) {
				int nextIndex = 0;
				int itemsCount = 0;
				// Number of items declared in the header; for an empty array this is 0 and no
				// items are read.
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory[] unpacked = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory[]);
				// Guards against a shorter array; with itemsCount 0 the property is left
				// untouched.
				if ((nextIndex < itemsCount)) {
					// Advances to item 0; running out of input here raises a missing-item error
					// for position 0 instead of returning a half-filled object.
					if ((unpacker.Read() == false)) {
						throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
					}
					// A nested array or map is read through a subtree reader, so the element
					// serializer sees only that collection and cannot read past its end into the
					// parent's items.
					if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
						global::MsgPack.Unpacker subtreeUnpacker0 = default(global::MsgPack.Unpacker);
						subtreeUnpacker0 = unpacker.ReadSubtree();
						try {
							unpacked = this._serializer0.UnpackFrom(subtreeUnpacker0);
						}
						finally {
							// Runs in the finally block, so the subtree reader is disposed even
							// when the element serializer throws.
							if ((subtreeUnpacker0 != null)) {
								subtreeUnpacker0.Dispose();
							}
						}
					}
					else {
						// A scalar at this position, such as nil, is handed to the element
						// serializer directly on the current unpacker.
						unpacked = this._serializer0.UnpackFrom(unpacker);
					}
				}
				// A nil or absent value yields null, which is not assigned, so the property keeps
				// its constructed value.
				if ((unpacked != null)) {
					result.ArenaEventPlayerHistoryResponse = unpacked;
				}
				// Keeps the position counter in step with the items read; further fields would
				// compare against it.
				nextIndex = (nextIndex + 1);
			}
			else {
				// Map form: each entry is a property name followed by its value, and entries may
				// come in any order.
				int itemsCount1 = 0;
				itemsCount1 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < itemsCount1); i = (i + 1)) {
					string memberName = default(string);
					string unpackedMemberName0 = default(string);
					// Reads the key of the current entry as a string; the type and "MemberName"
					// label identify the failing key in any error this helper raises.
					unpackedMemberName0 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetHistoriesResponse), "MemberName");
					if ((unpackedMemberName0 != null)) {
						memberName = unpackedMemberName0;
					}
					else {
						// A nil key cannot be matched to a property, so it stops unpacking with an
						// error.
						throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					// Names are compared exactly and are case-sensitive; if the same key appears
					// twice, the later value overwrites the earlier one.
					if ((memberName == "ArenaEventPlayerHistoryResponse")) {
						global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory[] unpacked0 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory[]);
						if ((unpacker.Read() == false)) {
							// The error reports the entry's position in the map, i, not a field
							// index.
							throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
							global::MsgPack.Unpacker subtreeUnpacker1 = default(global::MsgPack.Unpacker);
							subtreeUnpacker1 = unpacker.ReadSubtree();
							try {
								unpacked0 = this._serializer0.UnpackFrom(subtreeUnpacker1);
							}
							finally {
								if ((subtreeUnpacker1 != null)) {
									subtreeUnpacker1.Dispose();
								}
							}
						}
						else {
							unpacked0 = this._serializer0.UnpackFrom(unpacker);
						}
						if ((unpacked0 != null)) {
							result.ArenaEventPlayerHistoryResponse = unpacked0;
						}
					}
					else {
						// Unknown keys have their value skipped, so the reader stays on the next
						// key; without this the value would be read as the next property name.
						unpacker.Skip();
					}
				}
			}
			// Returns the filled object; the method never returns null.
			return result;
		}
		
		private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse) {
			if (condition) {
				return whenTrue;
			}
			else {
				return whenFalse;
			}
		}
	}
	
	/// <summary>
	/// MessagePackSerializer implementation for <see cref="global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetOpponentCandidatesResponse"/>.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_GetOpponentCandidatesResponseSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetOpponentCandidatesResponse> {
		
		/// <summary>
		/// Serializer for the candidate array, shared by packing and both unpacking forms.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer[]> _serializer0;
		
		/// <summary>
		/// Looks up the candidate-array serializer once per instance, with no polymorphism schema.
		/// </summary>
		public Elsavio_Core_WebApi_Response_Event_ArenaEvent_GetOpponentCandidatesResponseSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context) {
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer[]>(schema0);
		}
		
		/// <summary>
		/// Packs a one-item array holding OpponentCandidates; a reader using the map form would
		/// instead expect the key "OpponentCandidates".
		/// </summary>
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetOpponentCandidatesResponse objectTree) {
			// Declares exactly one item, matching the single PackTo call below.
			packer.PackArrayHeader(1);
			this._serializer0.PackTo(packer, objectTree.OpponentCandidates);
		}
		
		/// <summary>
		/// Same two-form reading as the history response, with OpponentCandidates as the only known
		/// member.
		/// </summary>
		protected override global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetOpponentCandidatesResponse UnpackFromCore(global::MsgPack.Unpacker unpacker) {
			global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetOpponentCandidatesResponse result = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetOpponentCandidatesResponse);
			result = new global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetOpponentCandidatesResponse();
			// Array form: position 0 maps to OpponentCandidates.
			if (unpacker.IsArrayHeader) {
				int nextIndex = 0;
				int itemsCount = 0;
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer[] unpacked = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer[]);
				// When the header declares zero items, OpponentCandidates keeps its default.
				if ((nextIndex < itemsCount)) {
					if ((unpacker.Read() == false)) {
						// Fails when the input ends before the declared item 0.
						throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
					}
					// Nested collections are isolated in a subtree reader so the candidate
					// serializer consumes exactly one collection.
					if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
						global::MsgPack.Unpacker subtreeUnpacker0 = default(global::MsgPack.Unpacker);
						subtreeUnpacker0 = unpacker.ReadSubtree();
						try {
							unpacked = this._serializer0.UnpackFrom(subtreeUnpacker0);
						}
						finally {
							// Disposal sits in the finally block, so it also runs if unpacking the
							// candidates throws.
							if ((subtreeUnpacker0 != null)) {
								subtreeUnpacker0.Dispose();
							}
						}
					}
					else {
						unpacked = this._serializer0.UnpackFrom(unpacker);
					}
				}
				// Null is never assigned; a nil value leaves OpponentCandidates at its constructed
				// value.
				if ((unpacked != null)) {
					result.OpponentCandidates = unpacked;
				}
				nextIndex = (nextIndex + 1);
			}
			else {
				// Map form: the loop runs once for each key and value pair the header declares.
				int itemsCount1 = 0;
				itemsCount1 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < itemsCount1); i = (i + 1)) {
					string memberName = default(string);
					string unpackedMemberName0 = default(string);
					// A non-string key makes this helper fail, and the failure names this response
					// type.
					unpackedMemberName0 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetOpponentCandidatesResponse), "MemberName");
					if ((unpackedMemberName0 != null)) {
						memberName = unpackedMemberName0;
					}
					else {
						throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					// Example: for the map {"Foo": 1, "OpponentCandidates": [...]}, entry 0 is
					// skipped and entry 1 fills OpponentCandidates.
					if ((memberName == "OpponentCandidates")) {
						global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer[] unpacked0 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer[]);
						if ((unpacker.Read() == false)) {
							// The index reported is the map entry position i.
							throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
							global::MsgPack.Unpacker subtreeUnpacker1 = default(global::MsgPack.Unpacker);
							subtreeUnpacker1 = unpacker.ReadSubtree();
							try {
								unpacked0 = this._serializer0.UnpackFrom(subtreeUnpacker1);
							}
							finally {
								if ((subtreeUnpacker1 != null)) {
									subtreeUnpacker1.Dispose();
								}
							}
						}
						else {
							unpacked0 = this._serializer0.UnpackFrom(unpacker);
						}
						if ((unpacked0 != null)) {
							result.OpponentCandidates = unpacked0;
						}
					}
					else {
						// Skips the value of an unrecognised key so the next loop pass starts on a
						// key.
						unpacker.Skip();
					}
				}
			}
			// Always a new instance, possibly holding only defaults.
			return result;
		}
		
		private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse) {
			if (condition) {
				return whenTrue;
			}
			else {
				return whenFalse;
			}
		}
	}
	
	/// <summary>
	/// MessagePackSerializer implementation for <see cref="global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse"/>.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_IndexResponseSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse> {
		
		/// <summary>
		/// Serializer for the department array, item 0 of the array form.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment[]> _serializer0;
		
		/// <summary>
		/// One uint serializer serves all three uint properties: CurrentDay, EventPointVipBonus and
		/// TotalReceivablePoint.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<uint> _serializer1;
		
		/// <summary>
		/// Serializer for the nested error object, item 2 of the array form.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError> _serializer2;
		
		/// <summary>
		/// Serializer for IsFeverTime, item 4.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<bool> _serializer3;
		
		/// <summary>
		/// Serializer for TotalPointPerSecond, item 5.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<float> _serializer4;
		
		/// <summary>
		/// Fetches one serializer for each distinct property type, five for the seven properties,
		/// because the three uint properties share one.
		/// </summary>
		public Elsavio_Core_WebApi_Response_Event_ArenaEvent_IndexResponseSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context) {
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment[]>(schema0);
			global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<uint>(schema1);
			global::MsgPack.Serialization.PolymorphismSchema schema2 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema2 = null;
			this._serializer2 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError>(schema2);
			global::MsgPack.Serialization.PolymorphismSchema schema3 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema3 = null;
			this._serializer3 = context.GetSerializer<bool>(schema3);
			global::MsgPack.Serialization.PolymorphismSchema schema4 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema4 = null;
			this._serializer4 = context.GetSerializer<float>(schema4);
		}
		
		/// <summary>
		/// Writes seven items in alphabetical property order; the array branch of UnpackFromCore
		/// reads by these same positions, so adding, removing or reordering a PackTo call means
		/// changing the reading order to match.
		/// </summary>
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse objectTree) {
			// Seven matches the seven PackTo calls below.
			packer.PackArrayHeader(7);
			this._serializer0.PackTo(packer, objectTree.ArenaEventDepartments);
			this._serializer1.PackTo(packer, objectTree.CurrentDay);
			this._serializer2.PackTo(packer, objectTree.Error);
			// Position 3, reusing the uint serializer from position 1.
			this._serializer1.PackTo(packer, objectTree.EventPointVipBonus);
			this._serializer3.PackTo(packer, objectTree.IsFeverTime);
			this._serializer4.PackTo(packer, objectTree.TotalPointPerSecond);
			// Position 6, the last item, again written with the uint serializer.
			this._serializer1.PackTo(packer, objectTree.TotalReceivablePoint);
		}
		
		/// <summary>
		/// Array payloads are read by position 0 to 6 and map payloads by name; both forms fill the
		/// same properties.
		/// </summary>
		protected override global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse UnpackFromCore(global::MsgPack.Unpacker unpacker) {
			global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse result = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse);
			result = new global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse();
			if (unpacker.IsArrayHeader) {
				// nextIndex counts up to 7, and each field is read only while it is below the
				// declared item count.
				int nextIndex = 0;
				int itemsCount = 0;
				// Example: a four-item array gives itemsCount 4, so positions 0 to 3 are read, and
				// IsFeverTime, TotalPointPerSecond and TotalReceivablePoint keep their defaults.
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment[] unpacked = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment[]);
				if ((nextIndex < itemsCount)) {
					if ((unpacker.Read() == false)) {
						// Fails when the input ends before the departments item.
						throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
					}
					// A department array is read through a subtree reader, confining the element
					// serializer to that array.
					if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
						global::MsgPack.Unpacker subtreeUnpacker0 = default(global::MsgPack.Unpacker);
						subtreeUnpacker0 = unpacker.ReadSubtree();
						try {
							unpacked = this._serializer0.UnpackFrom(subtreeUnpacker0);
						}
						finally {
							if ((subtreeUnpacker0 != null)) {
								subtreeUnpacker0.Dispose();
							}
						}
					}
					else {
						unpacked = this._serializer0.UnpackFrom(unpacker);
					}
				}
				if ((unpacked != null)) {
					// Only a non-null array replaces the default.
					result.ArenaEventDepartments = unpacked;
				}
				nextIndex = (nextIndex + 1);
				// Scalars are read as nullable values, so a nil on the wire shows up as no value
				// instead of 0.
				global::System.Nullable<uint> unpacked0 = default(global::System.Nullable<uint>);
				unpacked0 = new global::System.Nullable<uint>();
				if ((nextIndex < itemsCount)) {
					// Unlike the nested-object items, no separate Read call comes first; this
					// helper reads the next item itself.
					unpacked0 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse), "UInt32 CurrentDay");
				}
				// A nil CurrentDay leaves the property unchanged instead of writing 0.
				if (unpacked0.HasValue) {
					result.CurrentDay = unpacked0.Value;
				}
				nextIndex = (nextIndex + 1);
				global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError unpacked1 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError);
				// Position 2 is the error object, read with the same Read-then-UnpackFrom steps as
				// position 0.
				if ((nextIndex < itemsCount)) {
					if ((unpacker.Read() == false)) {
						// The hard-coded 2 is the error object's position in the seven-item
						// layout.
						throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(2);
					}
					// An error encoded as an array or map gets its own subtree reader; a nil is
					// passed to the error serializer directly.
					if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
						global::MsgPack.Unpacker subtreeUnpacker1 = default(global::MsgPack.Unpacker);
						subtreeUnpacker1 = unpacker.ReadSubtree();
						try {
							unpacked1 = this._serializer2.UnpackFrom(subtreeUnpacker1);
						}
						finally {
							if ((subtreeUnpacker1 != null)) {
								subtreeUnpacker1.Dispose();
							}
						}
					}
					else {
						unpacked1 = this._serializer2.UnpackFrom(unpacker);
					}
				}
				// A nil error leaves Error at its constructed value.
				if ((unpacked1 != null)) {
					result.Error = unpacked1;
				}
				nextIndex = (nextIndex + 1);
				global::System.Nullable<uint> unpacked2 = default(global::System.Nullable<uint>);
				unpacked2 = new global::System.Nullable<uint>();
				// Position 3, EventPointVipBonus, read by the same uint helper as CurrentDay.
				if ((nextIndex < itemsCount)) {
					unpacked2 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse), "UInt32 EventPointVipBonus");
				}
				if (unpacked2.HasValue) {
					result.EventPointVipBonus = unpacked2.Value;
				}
				nextIndex = (nextIndex + 1);
				global::System.Nullable<bool> unpacked3 = default(global::System.Nullable<bool>);
				unpacked3 = new global::System.Nullable<bool>();
				// Position 4, IsFeverTime; a nil leaves it at its constructed value, not false.
				if ((nextIndex < itemsCount)) {
					unpacked3 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse), "Boolean IsFeverTime");
				}
				if (unpacked3.HasValue) {
					result.IsFeverTime = unpacked3.Value;
				}
				nextIndex = (nextIndex + 1);
				global::System.Nullable<float> unpacked4 = default(global::System.Nullable<float>);
				unpacked4 = new global::System.Nullable<float>();
				// Position 5, TotalPointPerSecond, read as a single-precision float.
				if ((nextIndex < itemsCount)) {
					unpacked4 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse), "Single TotalPointPerSecond");
				}
				if (unpacked4.HasValue) {
					result.TotalPointPerSecond = unpacked4.Value;
				}
				nextIndex = (nextIndex + 1);
				global::System.Nullable<uint> unpacked5 = default(global::System.Nullable<uint>);
				unpacked5 = new global::System.Nullable<uint>();
				// Position 6, TotalReceivablePoint, the last item the array form defines.
				if ((nextIndex < itemsCount)) {
					unpacked5 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse), "UInt32 TotalReceivablePoint");
				}
				if (unpacked5.HasValue) {
					result.TotalReceivablePoint = unpacked5.Value;
				}
				// After this step nextIndex is 7, the length PackToCore writes.
				nextIndex = (nextIndex + 1);
			}
			else {
				// Map form, used when the top-level header is not an array.
				int itemsCount1 = 0;
				itemsCount1 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < itemsCount1); i = (i + 1)) {
					string memberName = default(string);
					string unpackedMemberName0 = default(string);
					// Every key is read as a string before any value, so a nil key stops unpacking
					// below.
					unpackedMemberName0 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse), "MemberName");
					if ((unpackedMemberName0 != null)) {
						memberName = unpackedMemberName0;
					}
					else {
						// Rejects a nil key, since no property could be matched to it.
						throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					// The names are tested in reverse alphabetical order; the order has no effect,
					// since each entry is matched on its own.
					if ((memberName == "TotalReceivablePoint")) {
						global::System.Nullable<uint> unpacked0 = default(global::System.Nullable<uint>);
						unpacked0 = new global::System.Nullable<uint>();
						// In the map form the uint helper reads the value that follows the key.
						unpacked0 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse), "UInt32 TotalReceivablePoint");
						if (unpacked0.HasValue) {
							result.TotalReceivablePoint = unpacked0.Value;
						}
					}
					else {
						if ((memberName == "TotalPointPerSecond")) {
							global::System.Nullable<float> unpacked1 = default(global::System.Nullable<float>);
							unpacked1 = new global::System.Nullable<float>();
							// Float value for TotalPointPerSecond; nil leaves the property
							// unchanged.
							unpacked1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse), "Single TotalPointPerSecond");
							if (unpacked1.HasValue) {
								result.TotalPointPerSecond = unpacked1.Value;
							}
						}
						else {
							if ((memberName == "IsFeverTime")) {
								global::System.Nullable<bool> unpacked2 = default(global::System.Nullable<bool>);
								unpacked2 = new global::System.Nullable<bool>();
								// Boolean value for IsFeverTime; nil leaves it unchanged.
								unpacked2 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse), "Boolean IsFeverTime");
								if (unpacked2.HasValue) {
									result.IsFeverTime = unpacked2.Value;
								}
							}
							else {
								if ((memberName == "EventPointVipBonus")) {
									global::System.Nullable<uint> unpacked3 = default(global::System.Nullable<uint>);
									unpacked3 = new global::System.Nullable<uint>();
									// Second uint property, read with the same helper and field
									// label as in the array form.
									unpacked3 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse), "UInt32 EventPointVipBonus");
									if (unpacked3.HasValue) {
										result.EventPointVipBonus = unpacked3.Value;
									}
								}
								else {
									// The error object needs an explicit Read before UnpackFrom,
									// as in the array form.
									if ((memberName == "Error")) {
										global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError unpacked4 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError);
										if ((unpacker.Read() == false)) {
											// Reports the map entry position i when the input ends
											// before the error value.
											throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
										}
										if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
											global::MsgPack.Unpacker subtreeUnpacker0 = default(global::MsgPack.Unpacker);
											// Isolates a nested error map or array so its
											// serializer stops at that object's end.
											subtreeUnpacker0 = unpacker.ReadSubtree();
											try {
												unpacked4 = this._serializer2.UnpackFrom(subtreeUnpacker0);
											}
											finally {
												if ((subtreeUnpacker0 != null)) {
													subtreeUnpacker0.Dispose();
												}
											}
										}
										else {
											unpacked4 = this._serializer2.UnpackFrom(unpacker);
										}
										if ((unpacked4 != null)) {
											// A nil error value leaves Error unassigned.
											result.Error = unpacked4;
										}
									}
									else {
										if ((memberName == "CurrentDay")) {
											global::System.Nullable<uint> unpacked5 = default(global::System.Nullable<uint>);
											unpacked5 = new global::System.Nullable<uint>();
											// Example: the map {"CurrentDay": 3} sets CurrentDay
											// to 3 and leaves the other six properties at their
											// defaults.
											unpacked5 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.IndexResponse), "UInt32 CurrentDay");
											if (unpacked5.HasValue) {
												result.CurrentDay = unpacked5.Value;
											}
										}
										else {
											// Last known name; any other key falls through to
											// Skip.
											if ((memberName == "ArenaEventDepartments")) {
												global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment[] unpacked6 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment[]);
												if ((unpacker.Read() == false)) {
													// Fails if the input ends between the departments
													// key and its value.
													throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
												}
												if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
													global::MsgPack.Unpacker subtreeUnpacker1 = default(global::MsgPack.Unpacker);
													// The department array is read in its own subtree,
													// as in the array form.
													subtreeUnpacker1 = unpacker.ReadSubtree();
													try {
														unpacked6 = this._serializer0.UnpackFrom(subtreeUnpacker1);
													}
													finally {
														if ((subtreeUnpacker1 != null)) {
															subtreeUnpacker1.Dispose();
														}
													}
												}
												else {
													unpacked6 = this._serializer0.UnpackFrom(unpacker);
												}
												if ((unpacked6 != null)) {
													// Only a non-null array replaces the default.
													result.ArenaEventDepartments = unpacked6;
												}
											}
											else {
												// An unknown key has its value skipped so the
												// remaining keys stay aligned.
												unpacker.Skip();
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// A populated response, never null, even for an empty array or map.
			return result;
		}
		
		private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse) {
			if (condition) {
				return whenTrue;
			}
			else {
				return whenFalse;
			}
		}
	}
	
	/// <summary>
	/// MessagePackSerializer implementation for <see cref="global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse"/>.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_ReceivePointResponseSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse> {
		
		/// <summary>
		/// One uint serializer is shared by CurrentEventPoint and ReceivedEventPoint.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
		
		/// <summary>
		/// Serializer for the nested error object, item 1 of the array form.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError> _serializer1;
		
		/// <summary>
		/// Resolves the two distinct property serializers once per instance.
		/// </summary>
		public Elsavio_Core_WebApi_Response_Event_ArenaEvent_ReceivePointResponseSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context) {
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<uint>(schema0);
			global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError>(schema1);
		}
		
		/// <summary>
		/// Packs three items in the order CurrentEventPoint, Error, ReceivedEventPoint; the array
		/// branch of UnpackFromCore depends on this order.
		/// </summary>
		protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse objectTree) {
			// Three matches the three PackTo calls below.
			packer.PackArrayHeader(3);
			this._serializer0.PackTo(packer, objectTree.CurrentEventPoint);
			this._serializer1.PackTo(packer, objectTree.Error);
			this._serializer0.PackTo(packer, objectTree.ReceivedEventPoint);
		}
		
		/// <summary>
		/// Reads either the three-item array or a map keyed by property name.
		/// </summary>
		protected override global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse UnpackFromCore(global::MsgPack.Unpacker unpacker) {
			global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse result = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse);
			result = new global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse();
			if (unpacker.IsArrayHeader) {
				int nextIndex = 0;
				int itemsCount = 0;
				// Example: a two-item array gives itemsCount 2, so ReceivedEventPoint is not read
				// and keeps its default.
				itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				global::System.Nullable<uint> unpacked = default(global::System.Nullable<uint>);
				unpacked = new global::System.Nullable<uint>();
				if ((nextIndex < itemsCount)) {
					// Reads item 0 directly; nil gives an empty nullable, which is not assigned.
					unpacked = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse), "UInt32 CurrentEventPoint");
				}
				if (unpacked.HasValue) {
					result.CurrentEventPoint = unpacked.Value;
				}
				nextIndex = (nextIndex + 1);
				global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError unpacked0 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError);
				// Item 1 is the error object and needs an explicit Read before it is unpacked.
				if ((nextIndex < itemsCount)) {
					if ((unpacker.Read() == false)) {
						// The 1 is the error's position in the three-item layout.
						throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(1);
					}
					// A nested error is read inside a subtree reader, which is disposed in the
					// finally block.
					if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
						global::MsgPack.Unpacker subtreeUnpacker0 = default(global::MsgPack.Unpacker);
						subtreeUnpacker0 = unpacker.ReadSubtree();
						try {
							unpacked0 = this._serializer1.UnpackFrom(subtreeUnpacker0);
						}
						finally {
							if ((subtreeUnpacker0 != null)) {
								subtreeUnpacker0.Dispose();
							}
						}
					}
					else {
						unpacked0 = this._serializer1.UnpackFrom(unpacker);
					}
				}
				// A null error is not assigned.
				if ((unpacked0 != null)) {
					result.Error = unpacked0;
				}
				nextIndex = (nextIndex + 1);
				global::System.Nullable<uint> unpacked1 = default(global::System.Nullable<uint>);
				unpacked1 = new global::System.Nullable<uint>();
				if ((nextIndex < itemsCount)) {
					// Item 2, the last position the array form defines.
					unpacked1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse), "UInt32 ReceivedEventPoint");
				}
				if (unpacked1.HasValue) {
					result.ReceivedEventPoint = unpacked1.Value;
				}
				nextIndex = (nextIndex + 1);
			}
			else {
				// Map form: keys are matched by exact name, and unknown ones are skipped.
				int itemsCount1 = 0;
				itemsCount1 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < itemsCount1); i = (i + 1)) {
					string memberName = default(string);
					string unpackedMemberName0 = default(string);
					// A non-string key fails in this helper, and the failure names the response
					// type.
					unpackedMemberName0 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse), "MemberName");
					if ((unpackedMemberName0 != null)) {
						memberName = unpackedMemberName0;
					}
					else {
						// A nil key ends unpacking with an error.
						throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					// Example: {"ReceivedEventPoint": 10, "CurrentEventPoint": 40} sets
					// ReceivedEventPoint to 10 and CurrentEventPoint to 40, and leaves Error at
					// its default.
					if ((memberName == "ReceivedEventPoint")) {
						global::System.Nullable<uint> unpacked0 = default(global::System.Nullable<uint>);
						unpacked0 = new global::System.Nullable<uint>();
						unpacked0 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse), "UInt32 ReceivedEventPoint");
						if (unpacked0.HasValue) {
							result.ReceivedEventPoint = unpacked0.Value;
						}
					}
					else {
						if ((memberName == "Error")) {
							global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError unpacked1 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError);
							// The index reported is the map entry position i.
							if ((unpacker.Read() == false)) {
								throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
							}
							if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
								global::MsgPack.Unpacker subtreeUnpacker0 = default(global::MsgPack.Unpacker);
								// Confines the error serializer to the nested object.
								subtreeUnpacker0 = unpacker.ReadSubtree();
								try {
									unpacked1 = this._serializer1.UnpackFrom(subtreeUnpacker0);
								}
								finally {
									if ((subtreeUnpacker0 != null)) {
										subtreeUnpacker0.Dispose();
									}
								}
							}
							else {
								unpacked1 = this._serializer1.UnpackFrom(unpacker);
							}
							if ((unpacked1 != null)) {
								// Only a non-null error replaces the default.
								result.Error = unpacked1;
							}
						}
						else {
							if ((memberName == "CurrentEventPoint")) {
								global::System.Nullable<uint> unpacked2 = default(global::System.Nullable<uint>);
								unpacked2 = new global::System.Nullable<uint>();
								// Reads CurrentEventPoint; a nil value leaves it unchanged.
								unpacked2 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ReceivePointResponse), "UInt32 CurrentEventPoint");
								if (unpacked2.HasValue) {
									result.CurrentEventPoint = unpacked2.Value;
								}
							}
							else {
								// Skips the value of any other key so the next pass reads a key.
								unpacker.Skip();
							}
						}
					}
				}
			}
			// Always returns the instance created at the start.
			return result;
		}
		
		private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse) {
			if (condition) {
				return whenTrue;
			}
			else {
				return whenFalse;
			}
		}
	}
}
