/*
 * Converts an ExchangeCashGift to and from MessagePack through the MsgPack serializer base class.
 * A uint serializer and a string serializer come from the SerializationContext at construction.
 * PackToCore writes Gold, ID, Rarity and TextKey as a four-item array in that fixed order.
 * UnpackFromCore accepts that array, read by position, or a map keyed by property name, and fills
 * a new ExchangeCashGift. The array order on both sides must agree, because positions are the only
 * link between values and properties.
 */
namespace Elsavio.MessagePackSerializers {
    
    
    /// <summary>MsgPackSerializer for Elsavio.Core.WebApi.Response.Master.ExchangeCashGift</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Master_ExchangeCashGiftSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift> {
        
        /// <summary>
        /// Serves the three uint properties Gold, ID and Rarity.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
        
        /// <summary>
        /// Serves only TextKey, the single string property.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<string> _serializer1;
        
        /// <summary>
        /// Looks up both serializers once with a null PolymorphismSchema, so values are handled
        /// without polymorphic type information, and keeps them for every later PackToCore call.
        /// </summary>
        public Elsavio_Core_WebApi_Response_Master_ExchangeCashGiftSerializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<uint>(schema0);
            global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<string>(schema1);
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift objectTree) {
            // The header's 4 must match the four PackTo calls. For example, Gold 500, ID 7, Rarity
            // 3 and TextKey "t" become the array [500, 7, 3, "t"].
            packer.PackArrayHeader(4);
            this._serializer0.PackTo(packer, objectTree.Gold);
            this._serializer0.PackTo(packer, objectTree.ID);
            this._serializer0.PackTo(packer, objectTree.Rarity);
            this._serializer1.PackTo(packer, objectTree.TextKey);
        }
        
        /// <summary>
        /// Builds an ExchangeCashGift from either the array layout written by PackToCore or a
        /// name-keyed map. A property that is absent or nil keeps the value from the parameterless
        /// constructor.
        /// </summary>
        protected override global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift UnpackFromCore(global::MsgPack.Unpacker unpacker) {
            global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift result = default(global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift);
            result = new global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift();
            // Only an array header uses positional reading; anything else falls to the map branch.
            if ((unpacker.IsArrayHeader == true)) {
                int nullableCheck = default(int);
                int itemsCount = default(int);
                itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                uint? nullable0 = default(uint?);
                nullable0 = null;
                // Reads the item only if index 0 exists. An array declaring 1 item sets Gold alone
                // and leaves ID, Rarity and TextKey at their defaults.
                if ((nullableCheck < itemsCount)) {
                    nullable0 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift), "UInt32 Gold");
                }
                // Assignment happens only when a value was actually read, so a nil Gold cannot
                // become 0.
                if ((nullable0.HasValue == true)) {
                    result.Gold = nullable0.Value;
                }
                // Moving the index forward unconditionally keeps ID at 1, Rarity at 2 and TextKey
                // at 3, matching PackToCore.
                nullableCheck = (nullableCheck + 1);
                uint? nullable1 = default(uint?);
                nullable1 = null;
                if ((nullableCheck < itemsCount)) {
                    nullable1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift), "UInt32 ID");
                }
                if ((nullable1.HasValue == true)) {
                    result.ID = nullable1.Value;
                }
                nullableCheck = (nullableCheck + 1);
                uint? nullable2 = default(uint?);
                nullable2 = null;
                if ((nullableCheck < itemsCount)) {
                    nullable2 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift), "UInt32 Rarity");
                }
                if ((nullable2.HasValue == true)) {
                    result.Rarity = nullable2.Value;
                }
                nullableCheck = (nullableCheck + 1);
                string local4 = default(string);
                local4 = null;
                if ((nullableCheck < itemsCount)) {
                    local4 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift), "System.String TextKey");
                }
                // A nil TextKey is not assigned, so the constructor's value survives.
                if ((local4 != null)) {
                    result.TextKey = local4;
                }
                nullableCheck = (nullableCheck + 1);
            }
            else {
                int memberCount = default(int);
                memberCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                // Runs once per declared pair. Each pass consumes a key and its value, so the
                // unpacker ends past the map.
                for (int i = 0; (i < memberCount); i = (i + 1)) {
                    string memberName = default(string);
                    memberName = null;
                    string unpackingTarget = default(string);
                    unpackingTarget = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift), "MemberName");
                    if ((unpackingTarget != null)) {
                        memberName = unpackingTarget;
                    }
                    else {
                        // A nil key cannot name a property, so reading stops with the library's
                        // null-prohibited exception.
                        throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    // Keys are checked from TextKey back to Gold, which has no effect on the
                    // outcome because each key equals at most one name. If a name repeats in the
                    // map, its last non-nil value wins.
                    if ((memberName == "TextKey")) {
                        string local5 = default(string);
                        local5 = null;
                        local5 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift), "System.String TextKey");
                        if ((local5 != null)) {
                            result.TextKey = local5;
                        }
                    }
                    else {
                        if ((memberName == "Rarity")) {
                            uint? nullable3 = default(uint?);
                            nullable3 = null;
                            nullable3 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift), "UInt32 Rarity");
                            if ((nullable3.HasValue == true)) {
                                result.Rarity = nullable3.Value;
                            }
                        }
                        else {
                            if ((memberName == "ID")) {
                                uint? nullable4 = default(uint?);
                                nullable4 = null;
                                nullable4 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift), "UInt32 ID");
                                if ((nullable4.HasValue == true)) {
                                    result.ID = nullable4.Value;
                                }
                            }
                            else {
                                if ((memberName == "Gold")) {
                                    uint? nullable5 = default(uint?);
                                    nullable5 = null;
                                    nullable5 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ExchangeCashGift), "UInt32 Gold");
                                    if ((nullable5.HasValue == true)) {
                                        result.Gold = nullable5.Value;
                                    }
                                }
                                else {
                                    // Skipping an unrecognised key's value keeps the reader
                                    // aligned so the next pass reads a key, not a stray value.
                                    unpacker.Skip();
                                }
                            }
                        }
                    }
                }
            }
            // For an empty array or map, the returned object keeps all four constructor values.
            return result;
        }
        
        /// <summary>
        /// Returns whenTrue when condition is true and whenFalse otherwise, with both values
        /// computed before the call.
        /// </summary>
        private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse) {
            if ((condition == true)) {
                return whenTrue;
            }
            else {
                return whenFalse;
            }
        }
    }
}
