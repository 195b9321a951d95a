/*
 * Converts PlayerStatus objects to and from MessagePack. The constructor fetches one element
 * serializer per member type from the SerializationContext and keeps them in fields. PackToCore
 * uses those fields to write a 39-item array in which position alone identifies each member.
 * UnpackFromCore reads either that array form or a map keyed by member name, and in both cases it
 * starts from a freshly constructed PlayerStatus and sets a property only when a value arrives, so
 * short, partial or null input leaves the constructor's values in place. The write order in
 * PackToCore and the index checks in UnpackFromCore's array branch must stay in step, since no
 * names travel with the array.
 */
using System;
using System.Linq;
using MsgPack;
using MsgPack.Serialization;
namespace Elsavio.MessagePackSerializers
{
    /// <summary>
    ///Code DOM based MessagePackSerializer implementation.
    ///This class is auto-generated. Modifying this file may introduce unexpected behavior.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_PlayerStatusSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.PlayerStatus>
    {
        
        /// <summary>
        /// Writes every plain uint member of PlayerStatus: 26 of the 39 array items go through it,
        /// from ActionLevelPointRecoveryNum to VipExpInLevel. Reading does not use it, because
        /// UnpackFromCore decodes those members with UnpackHelpers instead.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
        
        /// <summary>
        /// Used for one member only, CanReceiveStoryBeginnerReward, which is written at array
        /// position 5.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<bool> _serializer1;
        
        /// <summary>
        /// Kept apart from _serializer0 because GuildID is a nullable uint, and a null GuildID
        /// still has to fill its array position. UnpackFromCore does not use this field and reads
        /// GuildID with the nullable UInt32 helper.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<uint?> _serializer2;
        
        /// <summary>
        /// The one element serializer that both directions use: PackToCore writes GuildRole with
        /// it, and both branches of UnpackFromCore read GuildRole with it, directly or through a
        /// subtree unpacker.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Guild.GuildRole?> _serializer3;
        
        /// <summary>
        /// Handles the two byte members, LastActionLevelPoint at position 17 and
        /// MaxActionLevelPoint at position 25.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<byte> _serializer4;
        
        /// <summary>
        /// Handles the seven ushort members: LastBP, LastStamina, Level, MaxBP, MaxStamina,
        /// TutorialStep and VipLevel.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<ushort> _serializer5;
        
        /// <summary>
        /// Used only for Name, at array position 28.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<string> _serializer6;
        
        /// <summary>
        /// Resolves every element serializer once, when the object is built, so PackToCore and
        /// UnpackFromCore can use the fields without further lookups. The same context is passed to
        /// the base class. All seven fields are assigned before the constructor returns, so neither
        /// method can see an unset serializer field.
        /// </summary>
        public Elsavio_Core_WebApi_Response_PlayerStatusSerializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // The schema local is set to its default and then to null, so it is null either way.
            // It is only passed through to GetSerializer, so the uint serializer is requested
            // without a polymorphism schema; the same holds for every lookup that follows.
            global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            // The uint serializer goes into _serializer0, which covers 26 of the 39 members
            // written by PackToCore.
            this._serializer0 = context.GetSerializer<uint>(schema0);
            global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<bool>(schema1);
            global::MsgPack.Serialization.PolymorphismSchema schema2 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            // The lookup asks for uint? rather than uint so that GuildID can be written when it
            // has no value.
            this._serializer2 = context.GetSerializer<uint?>(schema2);
            global::MsgPack.Serialization.PolymorphismSchema schema3 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema3 = null;
            // GuildRole is requested as a nullable enum, matching the declared type of the
            // property, so PackToCore can pass GuildRole to it directly and UnpackFromCore can
            // assign its result to the property.
            this._serializer3 = context.GetSerializer<global::Elsavio.Core.Game.Guild.GuildRole?>(schema3);
            global::MsgPack.Serialization.PolymorphismSchema schema4 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema4 = null;
            // One byte serializer serves both byte-typed members, since a serializer field is tied
            // to a type and not to a member.
            this._serializer4 = context.GetSerializer<byte>(schema4);
            global::MsgPack.Serialization.PolymorphismSchema schema5 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema5 = null;
            this._serializer5 = context.GetSerializer<ushort>(schema5);
            global::MsgPack.Serialization.PolymorphismSchema schema6 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema6 = null;
            // The string serializer is resolved last and is used only for Name.
            this._serializer6 = context.GetSerializer<string>(schema6);
        }
        
        /// <summary>
        /// Writes the object as a positional array instead of a map, so member names never go on
        /// the wire and the reader depends on order alone. To add or remove a member, change the
        /// header count, put the PackTo call at the chosen position, and give UnpackFromCore's
        /// array branch a matching index check and map-branch key test. Otherwise values written by
        /// this method are read into the wrong properties from that position onward.
        /// </summary>
        protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.PlayerStatus objectTree)
        {
            // 39 equals the number of PackTo calls that follow. The header tells the reader how
            // many items to expect, so it has to change together with those calls.
            packer.PackArrayHeader(39);
            // Position 0. Positions follow the members' names in alphabetical order, ignoring
            // case, which is why BegginerPurchaseLimitAt comes before BPRecoveryNum below.
            this._serializer0.PackTo(packer, objectTree.ActionLevelPointRecoveryNum);
            this._serializer0.PackTo(packer, objectTree.ArenaPoint);
            this._serializer0.PackTo(packer, objectTree.AvatarCharacterID);
            this._serializer0.PackTo(packer, objectTree.BegginerPurchaseLimitAt);
            this._serializer0.PackTo(packer, objectTree.BPRecoveryNum);
            // Position 5, the only bool, written with _serializer1. A reader has to decode a
            // Boolean at this index.
            this._serializer1.PackTo(packer, objectTree.CanReceiveStoryBeginnerReward);
            this._serializer0.PackTo(packer, objectTree.EventPoint);
            this._serializer0.PackTo(packer, objectTree.Exp);
            this._serializer0.PackTo(packer, objectTree.ExpeditionPoint);
            this._serializer0.PackTo(packer, objectTree.ExpInLevel);
            this._serializer0.PackTo(packer, objectTree.FreeGem);
            this._serializer0.PackTo(packer, objectTree.Gold);
            this._serializer0.PackTo(packer, objectTree.GoldRecoveryNum);
            // Position 13. Because GuildID goes through the nullable serializer, a GuildID with no
            // value still takes position 13, so the items after it keep their indexes.
            this._serializer2.PackTo(packer, objectTree.GuildID);
            this._serializer0.PackTo(packer, objectTree.GuildPoint);
            // Position 15, written with the GuildRole? serializer. This is the one member whose
            // read path in UnpackFromCore calls the cached serializer instead of an UnpackHelpers
            // method.
            this._serializer3.PackTo(packer, objectTree.GuildRole);
            this._serializer0.PackTo(packer, objectTree.LanguageID);
            // Position 17, a byte, written with _serializer4. MaxActionLevelPoint at position 25
            // uses the same serializer.
            this._serializer4.PackTo(packer, objectTree.LastActionLevelPoint);
            this._serializer0.PackTo(packer, objectTree.LastActionLevelPointUpdatedAt);
            // Position 19, the first of the ushort members written with _serializer5.
            this._serializer5.PackTo(packer, objectTree.LastBP);
            this._serializer0.PackTo(packer, objectTree.LastBPUpdatedAt);
            this._serializer5.PackTo(packer, objectTree.LastStamina);
            this._serializer0.PackTo(packer, objectTree.LastStaminaUpdatedAt);
            // Position 23, Level, also a ushort.
            this._serializer5.PackTo(packer, objectTree.Level);
            this._serializer0.PackTo(packer, objectTree.LuckyBagPoint);
            this._serializer4.PackTo(packer, objectTree.MaxActionLevelPoint);
            this._serializer5.PackTo(packer, objectTree.MaxBP);
            this._serializer5.PackTo(packer, objectTree.MaxStamina);
            // Position 28, the only string. UnpackFromCore tests this item against null rather
            // than unwrapping a Nullable.
            this._serializer6.PackTo(packer, objectTree.Name);
            this._serializer0.PackTo(packer, objectTree.PaidGem);
            // Position 30, PlayerID, written with the uint serializer like most members.
            this._serializer0.PackTo(packer, objectTree.PlayerID);
            this._serializer0.PackTo(packer, objectTree.PrivateChatBlockNum);
            this._serializer0.PackTo(packer, objectTree.StaminaRecoveryNum);
            this._serializer0.PackTo(packer, objectTree.TotalGem);
            this._serializer0.PackTo(packer, objectTree.TutorialFlags);
            // Position 35, TutorialStep, a ushort.
            this._serializer5.PackTo(packer, objectTree.TutorialStep);
            this._serializer0.PackTo(packer, objectTree.VipExp);
            this._serializer0.PackTo(packer, objectTree.VipExpInLevel);
            // Position 38, the last of the 39 items. The array branch of UnpackFromCore reaches it
            // only when the incoming array has all 39 items.
            this._serializer5.PackTo(packer, objectTree.VipLevel);
        }
        
        /// <summary>
        /// Returns a new PlayerStatus filled from whatever container the unpacker is positioned on.
        /// An array is read by position, in the order PackToCore writes; anything else is read as a
        /// map from member name to value. In both branches a property is set only when a value is
        /// actually obtained, so the result starts from the parameterless constructor's values and
        /// input only overrides them. An empty array or empty map therefore yields an object that
        /// holds only those constructor values.
        /// </summary>
        protected override global::Elsavio.Core.WebApi.Response.PlayerStatus UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            global::Elsavio.Core.WebApi.Response.PlayerStatus result = default(global::Elsavio.Core.WebApi.Response.PlayerStatus);
            // A new instance for each call, so nothing carries over between calls. Any property
            // the input never sets keeps whatever the parameterless constructor gave it.
            result = new global::Elsavio.Core.WebApi.Response.PlayerStatus();
            // An array header means the positional layout that PackToCore produces. Every other
            // case falls through to the map branch.
            if (unpacker.IsArrayHeader)
            {
                int data_count = default(int);
                data_count = 0;
                int items_count = default(int);
                // items_count is the length read from the array header, and it may be less than
                // 39. data_count holds the index of the member about to be read and is compared
                // with items_count before each read.
                items_count = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                uint? nullable0 = default(uint?);
                nullable0 = default(uint?);
                // Guards index 0. With items_count 0 this check fails, as does every later one,
                // and the method returns the constructor's values.
                if ((data_count < items_count))
                {
                    // Index 0 is read only from a non-empty array. The UInt32 helper advances the
                    // unpacker itself, whereas the GuildRole path further down calls Read
                    // explicitly before decoding.
                    nullable0 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 ActionLevelPointRecoveryNum");
                }
                // When the index was out of range or the helper returned null, nullable0 has no
                // value and the property is left alone. The same test guards every member below.
                if (nullable0.HasValue)
                {
                    result.ActionLevelPointRecoveryNum = nullable0.Value;
                }
                // data_count advances whether or not an item was read, so it always matches the
                // position of the next member. Example: with items_count 20, indexes 0 to 19 are
                // read, ending with LastBP, and every later check fails.
                data_count = (data_count + 1);
                uint? nullable1 = default(uint?);
                nullable1 = default(uint?);
                if ((data_count < items_count))
                {
                    // ArenaPoint is index 1, so the array needs at least 2 items. An array of one
                    // item fills only ActionLevelPointRecoveryNum.
                    nullable1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 ArenaPoint");
                }
                if (nullable1.HasValue)
                {
                    result.ArenaPoint = nullable1.Value;
                }
                data_count = (data_count + 1);
                uint? nullable2 = default(uint?);
                nullable2 = default(uint?);
                if ((data_count < items_count))
                {
                    // Index 2: AvatarCharacterID is read when items_count is 3 or more. The label
                    // passed to the helper is the same one the map branch passes for this member.
                    nullable2 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 AvatarCharacterID");
                }
                if (nullable2.HasValue)
                {
                    result.AvatarCharacterID = nullable2.Value;
                }
                data_count = (data_count + 1);
                uint? nullable3 = default(uint?);
                nullable3 = default(uint?);
                if ((data_count < items_count))
                {
                    // Index 3, which needs 4 items. Only position matters here, whereas the map
                    // branch requires the key to match the spelling BegginerPurchaseLimitAt
                    // exactly.
                    nullable3 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 BegginerPurchaseLimitAt");
                }
                if (nullable3.HasValue)
                {
                    result.BegginerPurchaseLimitAt = nullable3.Value;
                }
                data_count = (data_count + 1);
                uint? nullable4 = default(uint?);
                nullable4 = default(uint?);
                if ((data_count < items_count))
                {
                    // BPRecoveryNum is index 4 and needs 5 items. It follows
                    // BegginerPurchaseLimitAt because positions sort by name without regard to
                    // case, the same order PackToCore writes.
                    nullable4 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 BPRecoveryNum");
                }
                if (nullable4.HasValue)
                {
                    result.BPRecoveryNum = nullable4.Value;
                }
                data_count = (data_count + 1);
                bool? nullable5 = default(bool?);
                nullable5 = default(bool?);
                if ((data_count < items_count))
                {
                    // Index 5 holds the only bool and is read with the Boolean helper, not the
                    // UInt32 one. It needs at least 6 items, and a null result keeps the
                    // constructor's value.
                    nullable5 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "Boolean CanReceiveStoryBeginnerReward");
                }
                if (nullable5.HasValue)
                {
                    result.CanReceiveStoryBeginnerReward = nullable5.Value;
                }
                data_count = (data_count + 1);
                uint? nullable6 = default(uint?);
                nullable6 = default(uint?);
                if ((data_count < items_count))
                {
                    // EventPoint is index 6 and needs 7 items. With an array of exactly 6 items,
                    // this member and every one after it keep their constructor values.
                    nullable6 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 EventPoint");
                }
                if (nullable6.HasValue)
                {
                    result.EventPoint = nullable6.Value;
                }
                data_count = (data_count + 1);
                uint? nullable7 = default(uint?);
                nullable7 = default(uint?);
                if ((data_count < items_count))
                {
                    // Exp is index 7. An array of exactly 8 items stops the reads after this
                    // member.
                    nullable7 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 Exp");
                }
                if (nullable7.HasValue)
                {
                    result.Exp = nullable7.Value;
                }
                data_count = (data_count + 1);
                uint? nullable8 = default(uint?);
                nullable8 = default(uint?);
                if ((data_count < items_count))
                {
                    // ExpeditionPoint is index 8 and needs 9 items. It comes before ExpInLevel
                    // because "e" sorts before "I" when case is ignored.
                    nullable8 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 ExpeditionPoint");
                }
                if (nullable8.HasValue)
                {
                    result.ExpeditionPoint = nullable8.Value;
                }
                data_count = (data_count + 1);
                uint? nullable9 = default(uint?);
                nullable9 = default(uint?);
                if ((data_count < items_count))
                {
                    // Index 9, which needs 10 items. Example: an array of 10 items fills
                    // ActionLevelPointRecoveryNum through ExpInLevel, and the remaining 29 members
                    // keep their constructor values.
                    nullable9 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 ExpInLevel");
                }
                if (nullable9.HasValue)
                {
                    result.ExpInLevel = nullable9.Value;
                }
                data_count = (data_count + 1);
                uint? nullable10 = default(uint?);
                nullable10 = default(uint?);
                if ((data_count < items_count))
                {
                    // FreeGem is index 10 and needs 11 items.
                    nullable10 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 FreeGem");
                }
                if (nullable10.HasValue)
                {
                    result.FreeGem = nullable10.Value;
                }
                data_count = (data_count + 1);
                uint? nullable11 = default(uint?);
                nullable11 = default(uint?);
                if ((data_count < items_count))
                {
                    // Gold is index 11 and is read when items_count is at least 12.
                    nullable11 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 Gold");
                }
                if (nullable11.HasValue)
                {
                    result.Gold = nullable11.Value;
                }
                data_count = (data_count + 1);
                uint? nullable12 = default(uint?);
                nullable12 = default(uint?);
                if ((data_count < items_count))
                {
                    // GoldRecoveryNum is index 12 and needs 13 items. It is the last plain uint
                    // before the nullable GuildID.
                    nullable12 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 GoldRecoveryNum");
                }
                if (nullable12.HasValue)
                {
                    result.GoldRecoveryNum = nullable12.Value;
                }
                data_count = (data_count + 1);
                uint? nullable13 = default(uint?);
                nullable13 = default(uint?);
                if ((data_count < items_count))
                {
                    // GuildID is index 13 and needs 14 items. Although the property is nullable,
                    // it goes through the same nullable UInt32 helper as the plain uint members;
                    // only the label passed along names the nullable type.
                    nullable13 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "System.Nullable`1[System.UInt32] GuildID");
                }
                if (nullable13.HasValue)
                {
                    // The nullable value is assigned whole instead of through .Value, but only
                    // inside the HasValue check. A null at index 13 therefore never clears
                    // GuildID; it keeps the constructor's value.
                    result.GuildID = nullable13;
                }
                data_count = (data_count + 1);
                uint? nullable14 = default(uint?);
                nullable14 = default(uint?);
                if ((data_count < items_count))
                {
                    // GuildPoint is index 14 and needs 15 items.
                    nullable14 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 GuildPoint");
                }
                if (nullable14.HasValue)
                {
                    result.GuildPoint = nullable14.Value;
                }
                data_count = (data_count + 1);
                global::Elsavio.Core.Game.Guild.GuildRole? nullable15 = default(global::Elsavio.Core.Game.Guild.GuildRole?);
                nullable15 = default(global::Elsavio.Core.Game.Guild.GuildRole?);
                // GuildRole is index 15 and needs 16 items. It takes a different path: the
                // unpacker is advanced explicitly, and the item goes to the cached GuildRole?
                // serializer instead of an UnpackHelpers call.
                if ((data_count < items_count))
                {
                    // If Read finds no further item although the header promised one, the method
                    // throws a missing-item error carrying 15, the position of GuildRole.
                    if ((unpacker.Read() == false))
                    {
                        throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(15);
                    }
                    // When the item is a scalar, the GuildRole? serializer decodes it from the
                    // current position of the outer unpacker.
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false)))
                    {
                        nullable15 = this._serializer3.UnpackFrom(unpacker);
                    }
                    else
                    {
                        // When the item is itself an array or map, a subtree unpacker limits the
                        // serializer to that single nested value, so the outer unpacker goes on at
                        // index 16 once the subtree is disposed.
                        global::MsgPack.Unpacker subtreeUnpacker0 = default(global::MsgPack.Unpacker);
                        subtreeUnpacker0 = null;
                        subtreeUnpacker0 = unpacker.ReadSubtree();
                        try
                        {
                            nullable15 = this._serializer3.UnpackFrom(subtreeUnpacker0);
                        }
                        finally
                        {
                            // The finally block disposes the subtree unpacker whether UnpackFrom
                            // returns or throws.
                            if ((subtreeUnpacker0 != null))
                            {
                                subtreeUnpacker0.Dispose();
                            }
                        }
                    }
                }
                // A null GuildRole leaves the property at its constructor value, just as a null
                // leaves GuildID unchanged.
                if (nullable15.HasValue)
                {
                    result.GuildRole = nullable15;
                }
                data_count = (data_count + 1);
                uint? nullable16 = default(uint?);
                nullable16 = default(uint?);
                if ((data_count < items_count))
                {
                    // LanguageID is index 16 and needs 17 items.
                    nullable16 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 LanguageID");
                }
                if (nullable16.HasValue)
                {
                    result.LanguageID = nullable16.Value;
                }
                data_count = (data_count + 1);
                byte? nullable17 = default(byte?);
                nullable17 = default(byte?);
                if ((data_count < items_count))
                {
                    // LastActionLevelPoint is index 17 and needs 18 items. It is read with the
                    // Byte helper, matching the byte serializer PackToCore uses.
                    nullable17 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "Byte LastActionLevelPoint");
                }
                if (nullable17.HasValue)
                {
                    result.LastActionLevelPoint = nullable17.Value;
                }
                data_count = (data_count + 1);
                uint? nullable18 = default(uint?);
                nullable18 = default(uint?);
                if ((data_count < items_count))
                {
                    // Index 18, which needs 19 items. LastActionLevelPointUpdatedAt follows
                    // LastActionLevelPoint because a name sorts after its own prefix.
                    nullable18 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 LastActionLevelPointUpdatedAt");
                }
                if (nullable18.HasValue)
                {
                    result.LastActionLevelPointUpdatedAt = nullable18.Value;
                }
                data_count = (data_count + 1);
                ushort? nullable19 = default(ushort?);
                nullable19 = default(ushort?);
                if ((data_count < items_count))
                {
                    // LastBP is index 19, a ushort read with the UInt16 helper, and needs 20
                    // items. With items_count exactly 20, this is the last member read.
                    nullable19 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 LastBP");
                }
                if (nullable19.HasValue)
                {
                    result.LastBP = nullable19.Value;
                }
                data_count = (data_count + 1);
                uint? nullable20 = default(uint?);
                nullable20 = default(uint?);
                if ((data_count < items_count))
                {
                    // LastBPUpdatedAt is index 20 and needs 21 items.
                    nullable20 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 LastBPUpdatedAt");
                }
                if (nullable20.HasValue)
                {
                    result.LastBPUpdatedAt = nullable20.Value;
                }
                data_count = (data_count + 1);
                ushort? nullable21 = default(ushort?);
                nullable21 = default(ushort?);
                if ((data_count < items_count))
                {
                    // LastStamina is index 21, a ushort, and needs 22 items.
                    nullable21 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 LastStamina");
                }
                if (nullable21.HasValue)
                {
                    result.LastStamina = nullable21.Value;
                }
                data_count = (data_count + 1);
                uint? nullable22 = default(uint?);
                nullable22 = default(uint?);
                if ((data_count < items_count))
                {
                    // LastStaminaUpdatedAt is index 22 and needs 23 items.
                    nullable22 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 LastStaminaUpdatedAt");
                }
                if (nullable22.HasValue)
                {
                    result.LastStaminaUpdatedAt = nullable22.Value;
                }
                data_count = (data_count + 1);
                ushort? nullable23 = default(ushort?);
                nullable23 = default(ushort?);
                if ((data_count < items_count))
                {
                    // Level is index 23, a ushort, and needs 24 items. It sorts after every member
                    // starting with Last and before LuckyBagPoint.
                    nullable23 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 Level");
                }
                if (nullable23.HasValue)
                {
                    result.Level = nullable23.Value;
                }
                data_count = (data_count + 1);
                uint? nullable24 = default(uint?);
                nullable24 = default(uint?);
                if ((data_count < items_count))
                {
                    // LuckyBagPoint is index 24 and needs 25 items.
                    nullable24 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 LuckyBagPoint");
                }
                if (nullable24.HasValue)
                {
                    result.LuckyBagPoint = nullable24.Value;
                }
                data_count = (data_count + 1);
                byte? nullable25 = default(byte?);
                nullable25 = default(byte?);
                if ((data_count < items_count))
                {
                    // MaxActionLevelPoint is index 25, the second byte member, and needs 26 items.
                    nullable25 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "Byte MaxActionLevelPoint");
                }
                if (nullable25.HasValue)
                {
                    result.MaxActionLevelPoint = nullable25.Value;
                }
                data_count = (data_count + 1);
                ushort? nullable26 = default(ushort?);
                nullable26 = default(ushort?);
                if ((data_count < items_count))
                {
                    // MaxBP is index 26, a ushort, and needs 27 items.
                    nullable26 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 MaxBP");
                }
                if (nullable26.HasValue)
                {
                    result.MaxBP = nullable26.Value;
                }
                data_count = (data_count + 1);
                ushort? nullable27 = default(ushort?);
                nullable27 = default(ushort?);
                if ((data_count < items_count))
                {
                    // MaxStamina is index 27 and needs 28 items. It is the last ushort before the
                    // only string member.
                    nullable27 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 MaxStamina");
                }
                if (nullable27.HasValue)
                {
                    result.MaxStamina = nullable27.Value;
                }
                data_count = (data_count + 1);
                string unpackTarget0 = default(string);
                unpackTarget0 = null;
                if ((data_count < items_count))
                {
                    // Name is index 28 and needs 29 items. Being a reference type, it is unpacked
                    // into a plain string and tested against null, not wrapped in a Nullable.
                    unpackTarget0 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "System.String Name");
                }
                // A null Name, or an array too short to reach index 28, leaves Name as the
                // constructor set it rather than setting it to null.
                if ((unpackTarget0 != null))
                {
                    result.Name = unpackTarget0;
                }
                data_count = (data_count + 1);
                uint? nullable28 = default(uint?);
                nullable28 = default(uint?);
                if ((data_count < items_count))
                {
                    // PaidGem is index 29 and needs 30 items.
                    nullable28 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 PaidGem");
                }
                if (nullable28.HasValue)
                {
                    result.PaidGem = nullable28.Value;
                }
                data_count = (data_count + 1);
                uint? nullable29 = default(uint?);
                nullable29 = default(uint?);
                if ((data_count < items_count))
                {
                    // PlayerID is index 30 and needs 31 items.
                    nullable29 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 PlayerID");
                }
                if (nullable29.HasValue)
                {
                    result.PlayerID = nullable29.Value;
                }
                data_count = (data_count + 1);
                uint? nullable30 = default(uint?);
                nullable30 = default(uint?);
                if ((data_count < items_count))
                {
                    // PrivateChatBlockNum is index 31 and needs 32 items.
                    nullable30 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 PrivateChatBlockNum");
                }
                if (nullable30.HasValue)
                {
                    result.PrivateChatBlockNum = nullable30.Value;
                }
                data_count = (data_count + 1);
                uint? nullable31 = default(uint?);
                nullable31 = default(uint?);
                if ((data_count < items_count))
                {
                    // StaminaRecoveryNum is index 32 and needs 33 items.
                    nullable31 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 StaminaRecoveryNum");
                }
                if (nullable31.HasValue)
                {
                    result.StaminaRecoveryNum = nullable31.Value;
                }
                data_count = (data_count + 1);
                uint? nullable32 = default(uint?);
                nullable32 = default(uint?);
                if ((data_count < items_count))
                {
                    // TotalGem is index 33 and needs 34 items. It is read on its own: this method
                    // does no arithmetic involving FreeGem or PaidGem and stores the value as it
                    // arrives.
                    nullable32 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 TotalGem");
                }
                if (nullable32.HasValue)
                {
                    result.TotalGem = nullable32.Value;
                }
                data_count = (data_count + 1);
                uint? nullable33 = default(uint?);
                nullable33 = default(uint?);
                if ((data_count < items_count))
                {
                    // TutorialFlags is index 34 and needs 35 items. The whole uint is stored as
                    // received, with no handling of individual bits here.
                    nullable33 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 TutorialFlags");
                }
                if (nullable33.HasValue)
                {
                    result.TutorialFlags = nullable33.Value;
                }
                data_count = (data_count + 1);
                ushort? nullable34 = default(ushort?);
                nullable34 = default(ushort?);
                if ((data_count < items_count))
                {
                    // TutorialStep is index 35, a ushort, and needs 36 items.
                    nullable34 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 TutorialStep");
                }
                if (nullable34.HasValue)
                {
                    result.TutorialStep = nullable34.Value;
                }
                data_count = (data_count + 1);
                uint? nullable35 = default(uint?);
                nullable35 = default(uint?);
                if ((data_count < items_count))
                {
                    // VipExp is index 36 and needs 37 items.
                    nullable35 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 VipExp");
                }
                if (nullable35.HasValue)
                {
                    result.VipExp = nullable35.Value;
                }
                data_count = (data_count + 1);
                uint? nullable36 = default(uint?);
                nullable36 = default(uint?);
                if ((data_count < items_count))
                {
                    // VipExpInLevel is index 37 and needs 38 items.
                    nullable36 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 VipExpInLevel");
                }
                if (nullable36.HasValue)
                {
                    result.VipExpInLevel = nullable36.Value;
                }
                data_count = (data_count + 1);
                ushort? nullable37 = default(ushort?);
                nullable37 = default(ushort?);
                if ((data_count < items_count))
                {
                    // VipLevel is index 38, the last position, so it is read only when the array
                    // holds all 39 items that PackToCore writes.
                    nullable37 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 VipLevel");
                }
                if (nullable37.HasValue)
                {
                    result.VipLevel = nullable37.Value;
                }
                // After this step data_count is always 39, whatever the array length, and nothing
                // later reads it.
                data_count = (data_count + 1);
            }
            else
            {
                // Any input that is not an array header is handled here as a map. Keys are member
                // names, pairs may come in any order, and members without a key keep their
                // constructor values. This data_count is separate from the array branch's and
                // counts pairs, not member positions.
                int data_count = default(int);
                data_count = 0;
                int member_count = default(int);
                // member_count is the number of key/value pairs. Each pass reads one key and then
                // handles exactly one value, either by reading it or by skipping it, so the
                // unpacker is on the next key when the pass ends.
                member_count = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (
                ; (data_count < member_count); 
                data_count = (data_count + 1))
                {
                    string memberName = default(string);
                    memberName = null;
                    string unpackTarget1 = default(string);
                    unpackTarget1 = null;
                    // Each pass starts by reading the key with the string helper; the value that
                    // belongs to it comes next.
                    unpackTarget1 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "MemberName");
                    if ((unpackTarget1 != null))
                    {
                        memberName = unpackTarget1;
                    }
                    else
                    {
                        // A null key throws instead of being skipped, which ends the whole unpack.
                        // Without a name, the branch cannot tell which member the next value
                        // belongs to.
                        throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    // Keys are compared with ordinal, case-sensitive string equality, one member
                    // name at a time, in reverse alphabetical order starting at VipLevel. A key's
                    // test number is 39 minus its array index: VipLevel matches on the first test,
                    // ActionLevelPointRecoveryNum on the 39th, and an unknown key fails all 39. A
                    // key such as "viplevel" in lower case matches nothing and is skipped.
                    if ((memberName == "VipLevel"))
                    {
                        ushort? nullable38 = default(ushort?);
                        nullable38 = default(ushort?);
                        // The value is read only after its key has matched, so this call uses up
                        // the value and the next pass starts at the following key.
                        nullable38 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 VipLevel");
                        if (nullable38.HasValue)
                        {
                            // A repeated key is handled each time it appears, so the last
                            // occurrence with a value wins. Example: {"VipLevel": 3, "VipLevel":
                            // 5} gives 5, while {"VipLevel": 3, "VipLevel": nil} keeps 3 because
                            // the null result is not assigned.
                            result.VipLevel = nullable38.Value;
                        }
                    }
                    else
                    {
                        // The whole string must match, so the keys VipExp and VipExpInLevel never
                        // catch each other's values despite the shared prefix.
                        if ((memberName == "VipExpInLevel"))
                        {
                            uint? nullable39 = default(uint?);
                            nullable39 = default(uint?);
                            nullable39 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 VipExpInLevel");
                            if (nullable39.HasValue)
                            {
                                result.VipExpInLevel = nullable39.Value;
                            }
                        }
                        else
                        {
                            // VipExp is the third test. Because every test is a whole-string
                            // match, the order of tests affects only how many comparisons a key
                            // takes, not which member it sets.
                            if ((memberName == "VipExp"))
                            {
                                uint? nullable40 = default(uint?);
                                nullable40 = default(uint?);
                                nullable40 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 VipExp");
                                if (nullable40.HasValue)
                                {
                                    result.VipExp = nullable40.Value;
                                }
                            }
                            else
                            {
                                // TutorialStep, the fourth test, is read with the UInt16 helper,
                                // the same one the array branch uses. Both layouts decode the
                                // member as the same type.
                                if ((memberName == "TutorialStep"))
                                {
                                    ushort? nullable41 = default(ushort?);
                                    nullable41 = default(ushort?);
                                    nullable41 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 TutorialStep");
                                    if (nullable41.HasValue)
                                    {
                                        result.TutorialStep = nullable41.Value;
                                    }
                                }
                                else
                                {
                                    // TutorialFlags is the fifth test and is stored as one uint.
                                    if ((memberName == "TutorialFlags"))
                                    {
                                        uint? nullable42 = default(uint?);
                                        nullable42 = default(uint?);
                                        nullable42 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 TutorialFlags");
                                        if (nullable42.HasValue)
                                        {
                                            result.TutorialFlags = nullable42.Value;
                                        }
                                    }
                                    else
                                    {
                                        // TotalGem is the sixth test. Each gem member has its own
                                        // key, so a map may set TotalGem alone and FreeGem and
                                        // PaidGem keep their constructor values.
                                        if ((memberName == "TotalGem"))
                                        {
                                            uint? nullable43 = default(uint?);
                                            nullable43 = default(uint?);
                                            nullable43 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 TotalGem");
                                            if (nullable43.HasValue)
                                            {
                                                result.TotalGem = nullable43.Value;
                                            }
                                        }
                                        else
                                        {
                                            // StaminaRecoveryNum is the seventh test, reached
                                            // after six failed comparisons.
                                            if ((memberName == "StaminaRecoveryNum"))
                                            {
                                                uint? nullable44 = default(uint?);
                                                nullable44 = default(uint?);
                                                nullable44 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 StaminaRecoveryNum");
                                                if (nullable44.HasValue)
                                                {
                                                    result.StaminaRecoveryNum = nullable44.Value;
                                                }
                                            }
                                            else
                                            {
                                                // PrivateChatBlockNum is the eighth test.
                                                if ((memberName == "PrivateChatBlockNum"))
                                                {
                                                    uint? nullable45 = default(uint?);
                                                    nullable45 = default(uint?);
                                                    nullable45 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 PrivateChatBlockNum");
                                                    if (nullable45.HasValue)
                                                    {
                                                        result.PrivateChatBlockNum = nullable45.Value;
                                                    }
                                                }
                                                else
                                                {
                                                    // PlayerID is the ninth test. A map without this key
                                                    // leaves PlayerID at the constructor's value;
                                                    // nothing here requires any member to be present.
                                                    if ((memberName == "PlayerID"))
                                                    {
                                                        uint? nullable46 = default(uint?);
                                                        nullable46 = default(uint?);
                                                        nullable46 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 PlayerID");
                                                        if (nullable46.HasValue)
                                                        {
                                                            result.PlayerID = nullable46.Value;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // PaidGem is the tenth test.
                                                        if ((memberName == "PaidGem"))
                                                        {
                                                            uint? nullable47 = default(uint?);
                                                            nullable47 = default(uint?);
                                                            nullable47 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 PaidGem");
                                                            if (nullable47.HasValue)
                                                            {
                                                                result.PaidGem = nullable47.Value;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Name is the eleventh test. It is read into a plain
                                                            // string, as in the array branch, not into a
                                                            // nullable wrapper.
                                                            if ((memberName == "Name"))
                                                            {
                                                                string unpackTarget2 = default(string);
                                                                unpackTarget2 = null;
                                                                unpackTarget2 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "System.String Name");
                                                                if ((unpackTarget2 != null))
                                                                {
                                                                    // Name is assigned only when the string is not null,
                                                                    // so a nil Name value keeps the constructor's Name.
                                                                    result.Name = unpackTarget2;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // MaxStamina is the twelfth test and is read as a
                                                                // ushort.
                                                                if ((memberName == "MaxStamina"))
                                                                {
                                                                    ushort? nullable48 = default(ushort?);
                                                                    nullable48 = default(ushort?);
                                                                    nullable48 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 MaxStamina");
                                                                    if (nullable48.HasValue)
                                                                    {
                                                                        result.MaxStamina = nullable48.Value;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // MaxBP is the thirteenth test and is read as a
                                                                    // ushort.
                                                                    if ((memberName == "MaxBP"))
                                                                    {
                                                                        ushort? nullable49 = default(ushort?);
                                                                        nullable49 = default(ushort?);
                                                                        nullable49 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 MaxBP");
                                                                        if (nullable49.HasValue)
                                                                        {
                                                                            result.MaxBP = nullable49.Value;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // MaxActionLevelPoint is the fourteenth test and is
                                                                        // read with the Byte helper, as in the array branch.
                                                                        if ((memberName == "MaxActionLevelPoint"))
                                                                        {
                                                                            byte? nullable50 = default(byte?);
                                                                            nullable50 = default(byte?);
                                                                            nullable50 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "Byte MaxActionLevelPoint");
                                                                            if (nullable50.HasValue)
                                                                            {
                                                                                result.MaxActionLevelPoint = nullable50.Value;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // LuckyBagPoint is the fifteenth test.
                                                                            if ((memberName == "LuckyBagPoint"))
                                                                            {
                                                                                uint? nullable51 = default(uint?);
                                                                                nullable51 = default(uint?);
                                                                                nullable51 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 LuckyBagPoint");
                                                                                if (nullable51.HasValue)
                                                                                {
                                                                                    result.LuckyBagPoint = nullable51.Value;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // Level is the sixteenth test and is read as a
                                                                                // ushort.
                                                                                if ((memberName == "Level"))
                                                                                {
                                                                                    ushort? nullable52 = default(ushort?);
                                                                                    nullable52 = default(ushort?);
                                                                                    nullable52 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 Level");
                                                                                    if (nullable52.HasValue)
                                                                                    {
                                                                                        result.Level = nullable52.Value;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    // LastStaminaUpdatedAt is the seventeenth test and
                                                                                    // is checked before LastStamina; the whole-string
                                                                                    // match keeps the two keys apart whichever order
                                                                                    // they are tested in.
                                                                                    if ((memberName == "LastStaminaUpdatedAt"))
                                                                                    {
                                                                                        uint? nullable53 = default(uint?);
                                                                                        nullable53 = default(uint?);
                                                                                        nullable53 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 LastStaminaUpdatedAt");
                                                                                        if (nullable53.HasValue)
                                                                                        {
                                                                                            result.LastStaminaUpdatedAt = nullable53.Value;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        // LastStamina is the eighteenth test and is read as
                                                                                        // a ushort.
                                                                                        if ((memberName == "LastStamina"))
                                                                                        {
                                                                                            ushort? nullable54 = default(ushort?);
                                                                                            nullable54 = default(ushort?);
                                                                                            nullable54 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 LastStamina");
                                                                                            if (nullable54.HasValue)
                                                                                            {
                                                                                                result.LastStamina = nullable54.Value;
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // LastBPUpdatedAt is the nineteenth test.
                                                                                            if ((memberName == "LastBPUpdatedAt"))
                                                                                            {
                                                                                                uint? nullable55 = default(uint?);
                                                                                                nullable55 = default(uint?);
                                                                                                nullable55 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 LastBPUpdatedAt");
                                                                                                if (nullable55.HasValue)
                                                                                                {
                                                                                                    result.LastBPUpdatedAt = nullable55.Value;
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                // LastBP is the twentieth test and is read as a
                                                                                                // ushort.
                                                                                                if ((memberName == "LastBP"))
                                                                                                {
                                                                                                    ushort? nullable56 = default(ushort?);
                                                                                                    nullable56 = default(ushort?);
                                                                                                    nullable56 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt16 LastBP");
                                                                                                    if (nullable56.HasValue)
                                                                                                    {
                                                                                                        result.LastBP = nullable56.Value;
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    // LastActionLevelPointUpdatedAt is the twenty-first
                                                                                                    // test.
                                                                                                    if ((memberName == "LastActionLevelPointUpdatedAt"))
                                                                                                    {
                                                                                                        uint? nullable57 = default(uint?);
                                                                                                        nullable57 = default(uint?);
                                                                                                        nullable57 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 LastActionLevelPointUpdatedAt");
                                                                                                        if (nullable57.HasValue)
                                                                                                        {
                                                                                                            result.LastActionLevelPointUpdatedAt = nullable57.Value;
                                                                                                        }
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // LastActionLevelPoint is the twenty-second test and
                                                                                                        // is read with the Byte helper.
                                                                                                        if ((memberName == "LastActionLevelPoint"))
                                                                                                        {
                                                                                                            byte? nullable58 = default(byte?);
                                                                                                            nullable58 = default(byte?);
                                                                                                            nullable58 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "Byte LastActionLevelPoint");
                                                                                                            if (nullable58.HasValue)
                                                                                                            {
                                                                                                                result.LastActionLevelPoint = nullable58.Value;
                                                                                                            }
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            // LanguageID is the twenty-third test.
                                                                                                            if ((memberName == "LanguageID"))
                                                                                                            {
                                                                                                                uint? nullable59 = default(uint?);
                                                                                                                nullable59 = default(uint?);
                                                                                                                nullable59 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 LanguageID");
                                                                                                                if (nullable59.HasValue)
                                                                                                                {
                                                                                                                    result.LanguageID = nullable59.Value;
                                                                                                                }
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // GuildRole is the twenty-fourth test and, as in the
                                                                                                                // array branch, is decoded by the cached GuildRole?
                                                                                                                // serializer after an explicit Read instead of by an
                                                                                                                // UnpackHelpers call.
                                                                                                                if ((memberName == "GuildRole"))
                                                                                                                {
                                                                                                                    global::Elsavio.Core.Game.Guild.GuildRole? nullable60 = default(global::Elsavio.Core.Game.Guild.GuildRole?);
                                                                                                                    nullable60 = default(global::Elsavio.Core.Game.Guild.GuildRole?);
                                                                                                                    if ((unpacker.Read() == false))
                                                                                                                    {
                                                                                                                        // Here the missing-item error carries data_count,
                                                                                                                        // the number of the current pair, not a member
                                                                                                                        // position. Example: if GuildRole is the third key
                                                                                                                        // in the map, the error reports 2.
                                                                                                                        throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(data_count);
                                                                                                                    }
                                                                                                                    // A scalar value goes straight to the GuildRole?
                                                                                                                    // serializer on the outer unpacker.
                                                                                                                    if (((unpacker.IsArrayHeader == false) 
                                                                                                                                && (unpacker.IsMapHeader == false)))
                                                                                                                    {
                                                                                                                        nullable60 = this._serializer3.UnpackFrom(unpacker);
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        // An array or map value is read through a subtree
                                                                                                                        // unpacker, so the nested value is consumed
                                                                                                                        // completely and the loop's next key read starts in
                                                                                                                        // the right place.
                                                                                                                        global::MsgPack.Unpacker subtreeUnpacker1 = default(global::MsgPack.Unpacker);
                                                                                                                        subtreeUnpacker1 = null;
                                                                                                                        subtreeUnpacker1 = unpacker.ReadSubtree();
                                                                                                                        try
                                                                                                                        {
                                                                                                                            nullable60 = this._serializer3.UnpackFrom(subtreeUnpacker1);
                                                                                                                        }
                                                                                                                        finally
                                                                                                                        {
                                                                                                                            // The finally block disposes the subtree unpacker
                                                                                                                            // whether UnpackFrom returns or throws.
                                                                                                                            if ((subtreeUnpacker1 != null))
                                                                                                                            {
                                                                                                                                subtreeUnpacker1.Dispose();
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                    // A null GuildRole leaves the property at its
                                                                                                                    // constructor value.
                                                                                                                    if (nullable60.HasValue)
                                                                                                                    {
                                                                                                                        result.GuildRole = nullable60;
                                                                                                                    }
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    // GuildPoint is the twenty-fifth test.
                                                                                                                    if ((memberName == "GuildPoint"))
                                                                                                                    {
                                                                                                                        uint? nullable61 = default(uint?);
                                                                                                                        nullable61 = default(uint?);
                                                                                                                        nullable61 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 GuildPoint");
                                                                                                                        if (nullable61.HasValue)
                                                                                                                        {
                                                                                                                            result.GuildPoint = nullable61.Value;
                                                                                                                        }
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        // GuildID is the twenty-sixth test and is read with
                                                                                                                        // the nullable UInt32 helper, the same as the plain
                                                                                                                        // uint members.
                                                                                                                        if ((memberName == "GuildID"))
                                                                                                                        {
                                                                                                                            uint? nullable62 = default(uint?);
                                                                                                                            nullable62 = default(uint?);
                                                                                                                            nullable62 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "System.Nullable`1[System.UInt32] GuildID");
                                                                                                                            if (nullable62.HasValue)
                                                                                                                            {
                                                                                                                                // Assigned only inside the HasValue check, so a nil
                                                                                                                                // GuildID entry does not reset the property; it
                                                                                                                                // keeps the constructor's value.
                                                                                                                                result.GuildID = nullable62;
                                                                                                                            }
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            // GoldRecoveryNum is the twenty-seventh test.
                                                                                                                            if ((memberName == "GoldRecoveryNum"))
                                                                                                                            {
                                                                                                                                uint? nullable63 = default(uint?);
                                                                                                                                nullable63 = default(uint?);
                                                                                                                                nullable63 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 GoldRecoveryNum");
                                                                                                                                if (nullable63.HasValue)
                                                                                                                                {
                                                                                                                                    result.GoldRecoveryNum = nullable63.Value;
                                                                                                                                }
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                // Gold is the twenty-eighth test. Because whole
                                                                                                                                // strings are compared, the key Gold never picks up
                                                                                                                                // a GoldRecoveryNum value.
                                                                                                                                if ((memberName == "Gold"))
                                                                                                                                {
                                                                                                                                    uint? nullable64 = default(uint?);
                                                                                                                                    nullable64 = default(uint?);
                                                                                                                                    nullable64 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 Gold");
                                                                                                                                    if (nullable64.HasValue)
                                                                                                                                    {
                                                                                                                                        result.Gold = nullable64.Value;
                                                                                                                                    }
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    // FreeGem is the twenty-ninth test.
                                                                                                                                    if ((memberName == "FreeGem"))
                                                                                                                                    {
                                                                                                                                        uint? nullable65 = default(uint?);
                                                                                                                                        nullable65 = default(uint?);
                                                                                                                                        nullable65 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 FreeGem");
                                                                                                                                        if (nullable65.HasValue)
                                                                                                                                        {
                                                                                                                                            result.FreeGem = nullable65.Value;
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        // ExpInLevel is the thirtieth test.
                                                                                                                                        if ((memberName == "ExpInLevel"))
                                                                                                                                        {
                                                                                                                                            uint? nullable66 = default(uint?);
                                                                                                                                            nullable66 = default(uint?);
                                                                                                                                            nullable66 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 ExpInLevel");
                                                                                                                                            if (nullable66.HasValue)
                                                                                                                                            {
                                                                                                                                                result.ExpInLevel = nullable66.Value;
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            // ExpeditionPoint is the thirty-first test.
                                                                                                                                            if ((memberName == "ExpeditionPoint"))
                                                                                                                                            {
                                                                                                                                                uint? nullable67 = default(uint?);
                                                                                                                                                nullable67 = default(uint?);
                                                                                                                                                nullable67 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 ExpeditionPoint");
                                                                                                                                                if (nullable67.HasValue)
                                                                                                                                                {
                                                                                                                                                    result.ExpeditionPoint = nullable67.Value;
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                // Exp is the thirty-second test. Its key matches
                                                                                                                                                // only the exact string Exp, never ExpeditionPoint
                                                                                                                                                // or ExpInLevel.
                                                                                                                                                if ((memberName == "Exp"))
                                                                                                                                                {
                                                                                                                                                    uint? nullable68 = default(uint?);
                                                                                                                                                    nullable68 = default(uint?);
                                                                                                                                                    nullable68 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 Exp");
                                                                                                                                                    if (nullable68.HasValue)
                                                                                                                                                    {
                                                                                                                                                        result.Exp = nullable68.Value;
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    // EventPoint is the thirty-third test.
                                                                                                                                                    if ((memberName == "EventPoint"))
                                                                                                                                                    {
                                                                                                                                                        uint? nullable69 = default(uint?);
                                                                                                                                                        nullable69 = default(uint?);
                                                                                                                                                        nullable69 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 EventPoint");
                                                                                                                                                        if (nullable69.HasValue)
                                                                                                                                                        {
                                                                                                                                                            result.EventPoint = nullable69.Value;
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        // CanReceiveStoryBeginnerReward is the thirty-fourth
                                                                                                                                                        // test and the only one read with the Boolean
                                                                                                                                                        // helper.
                                                                                                                                                        if ((memberName == "CanReceiveStoryBeginnerReward"))
                                                                                                                                                        {
                                                                                                                                                            bool? nullable70 = default(bool?);
                                                                                                                                                            nullable70 = default(bool?);
                                                                                                                                                            nullable70 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "Boolean CanReceiveStoryBeginnerReward");
                                                                                                                                                            if (nullable70.HasValue)
                                                                                                                                                            {
                                                                                                                                                                result.CanReceiveStoryBeginnerReward = nullable70.Value;
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            // BPRecoveryNum is the thirty-fifth test. The
                                                                                                                                                            // comparison is case-sensitive, so a key written as
                                                                                                                                                            // BpRecoveryNum would fall through to Skip.
                                                                                                                                                            if ((memberName == "BPRecoveryNum"))
                                                                                                                                                            {
                                                                                                                                                                uint? nullable71 = default(uint?);
                                                                                                                                                                nullable71 = default(uint?);
                                                                                                                                                                nullable71 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 BPRecoveryNum");
                                                                                                                                                                if (nullable71.HasValue)
                                                                                                                                                                {
                                                                                                                                                                    result.BPRecoveryNum = nullable71.Value;
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                // BegginerPurchaseLimitAt is the thirty-sixth test,
                                                                                                                                                                // and the key must use exactly this spelling to
                                                                                                                                                                // match.
                                                                                                                                                                if ((memberName == "BegginerPurchaseLimitAt"))
                                                                                                                                                                {
                                                                                                                                                                    uint? nullable72 = default(uint?);
                                                                                                                                                                    nullable72 = default(uint?);
                                                                                                                                                                    nullable72 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 BegginerPurchaseLimitAt");
                                                                                                                                                                    if (nullable72.HasValue)
                                                                                                                                                                    {
                                                                                                                                                                        result.BegginerPurchaseLimitAt = nullable72.Value;
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                {
                                                                                                                                                                    // AvatarCharacterID is the thirty-seventh test.
                                                                                                                                                                    if ((memberName == "AvatarCharacterID"))
                                                                                                                                                                    {
                                                                                                                                                                        uint? nullable73 = default(uint?);
                                                                                                                                                                        nullable73 = default(uint?);
                                                                                                                                                                        nullable73 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 AvatarCharacterID");
                                                                                                                                                                        if (nullable73.HasValue)
                                                                                                                                                                        {
                                                                                                                                                                            result.AvatarCharacterID = nullable73.Value;
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                    {
                                                                                                                                                                        // ArenaPoint is the thirty-eighth test.
                                                                                                                                                                        if ((memberName == "ArenaPoint"))
                                                                                                                                                                        {
                                                                                                                                                                            uint? nullable74 = default(uint?);
                                                                                                                                                                            nullable74 = default(uint?);
                                                                                                                                                                            nullable74 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 ArenaPoint");
                                                                                                                                                                            if (nullable74.HasValue)
                                                                                                                                                                            {
                                                                                                                                                                                result.ArenaPoint = nullable74.Value;
                                                                                                                                                                            }
                                                                                                                                                                        }
                                                                                                                                                                        else
                                                                                                                                                                        {
                                                                                                                                                                            // ActionLevelPointRecoveryNum is the thirty-ninth
                                                                                                                                                                            // and last test, so a key for this member goes
                                                                                                                                                                            // through every other comparison first.
                                                                                                                                                                            if ((memberName == "ActionLevelPointRecoveryNum"))
                                                                                                                                                                            {
                                                                                                                                                                                uint? nullable75 = default(uint?);
                                                                                                                                                                                nullable75 = default(uint?);
                                                                                                                                                                                nullable75 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.PlayerStatus), "UInt32 ActionLevelPointRecoveryNum");
                                                                                                                                                                                if (nullable75.HasValue)
                                                                                                                                                                                {
                                                                                                                                                                                    result.ActionLevelPointRecoveryNum = nullable75.Value;
                                                                                                                                                                                }
                                                                                                                                                                            }
                                                                                                                                                                            else
                                                                                                                                                                            {
                                                                                                                                                                                // A key that matches no member has its value
                                                                                                                                                                                // skipped, including any nested array or map, so the
                                                                                                                                                                                // loop moves on to the next key without failing and
                                                                                                                                                                                // result is left unchanged. Example: {"Gold": 5,
                                                                                                                                                                                // "Foo": [1, 2]} sets Gold to 5 and skips the
                                                                                                                                                                                // two-item array.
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
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The same object is returned from both branches, holding the constructor's values
            // wherever the input supplied nothing.
            return result;
        }
        
        private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse)
        {
            if (condition) {
                return whenTrue;
            }
            else {
                return whenFalse;
            }
        }
    }
}
