using System;
using Elsavio.Core.Game.Event;
using Elsavio.Core.WebApi.Response.Event;


namespace Elsavio.MessagePackSerializers
{
    /// <summary>
    ///		<see cref="Elsavio.Core.WebApi.Response.Event.EventNotice"/> 用 <see cref="MsgPack.Serialization.MessagePackSerializer{T}"/> 实装。
    /// </summary>
    /// <remarks>
    ///		<para>
    ///		这个序列化器可以直接通过代码使用，也可以通过 <see cref="MsgPack.Serialization.MessagePackSerializer.Get{T}()"/> 方法从 <see cref="MsgPack.Serialization.SerializerRepository"/> 取得。
    ///		</para>
    /// </remarks>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_Event_EventNoticeSerializer : MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.EventNotice> {
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Event.EventType> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<string> _serializer2;
        
        private MsgPack.Serialization.MessagePackSerializer<System.Nullable<global::Elsavio.Core.Game.Event.EventType>> _serializer3;
        
        public Elsavio_Core_WebApi_Response_Event_EventNoticeSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<uint>(schema0);
            this._serializer1 = context.GetSerializer<global::Elsavio.Core.Game.Event.EventType>(MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Event.EventType), MsgPack.Serialization.EnumMemberSerializationMethod.Default));
            MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<string>(schema2);
            MsgPack.Serialization.PolymorphismSchema schema3 = default(MsgPack.Serialization.PolymorphismSchema);
            schema3 = null;
            this._serializer3 = context.GetSerializer<System.Nullable<global::Elsavio.Core.Game.Event.EventType>>(schema3);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Event.EventNotice objectTree) {
            packer.PackArrayHeader(7);
            this._serializer0.PackTo(packer, objectTree.ClosedAt);
            this._serializer0.PackTo(packer, objectTree.DisappearedAt);
            this._serializer0.PackTo(packer, objectTree.EventID);
            this._serializer1.PackTo(packer, objectTree.EventType);
            this._serializer2.PackTo(packer, objectTree.InformationTextKey);
            this._serializer0.PackTo(packer, objectTree.OpenedAt);
            this._serializer2.PackTo(packer, objectTree.TextKey);
        }
        
        protected override global::Elsavio.Core.WebApi.Response.Event.EventNotice UnpackFromCore(MsgPack.Unpacker unpacker) {
            global::Elsavio.Core.WebApi.Response.Event.EventNotice result = default(global::Elsavio.Core.WebApi.Response.Event.EventNotice);
            result = new global::Elsavio.Core.WebApi.Response.Event.EventNotice();
            if (unpacker.IsArrayHeader) {
                int nullCount = 0;
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                System.Nullable<uint> unpacked;
                unpacked = new System.Nullable<uint>();
                if (nullCount < itemsCount) {
                    unpacked = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "UInt32 ClosedAt");
                }
                if ((unpacked.HasValue == true)) {
                    result.ClosedAt = unpacked.Value;
                }
                nullCount = (nullCount + 1);
                System.Nullable<uint> unpacked1;
                unpacked1 = new System.Nullable<uint>();
                if (nullCount < itemsCount) {
                    unpacked1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "UInt32 DisappearedAt");
                }
                if ((unpacked1.HasValue == true)) {
                    result.DisappearedAt = unpacked1.Value;
                }
                nullCount = (nullCount + 1);
                System.Nullable<uint> unpacked2;
                unpacked2 = new System.Nullable<uint>();
                if (nullCount < itemsCount) {
                    unpacked2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "UInt32 EventID");
                }
                if ((unpacked2.HasValue == true)) {
                    result.EventID = unpacked2.Value;
                }
                nullCount = (nullCount + 1);
                System.Nullable<global::Elsavio.Core.Game.Event.EventType> unpacked3;
                unpacked3 = new System.Nullable<global::Elsavio.Core.Game.Event.EventType>();
                if (nullCount < itemsCount) {
                    if (!unpacker.Read()) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(3);
                    }
                    if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader) {
                        unpacked3 = this._serializer3.UnpackFrom(unpacker);
                    }
                    else {
                        using (MsgPack.Unpacker subTreeUnpacker = unpacker.ReadSubtree()) {
                            unpacked3 = this._serializer3.UnpackFrom(subTreeUnpacker);
                        }
                    }
                }
                if ((unpacked3.HasValue == true)) {
                    result.EventType = unpacked3.Value;
                }
                nullCount = (nullCount + 1);
                string unpacked4;
                unpacked4 = default(string);
                if (nullCount < itemsCount) {
                    unpacked4 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "System.String InformationTextKey");
                }
                if ((unpacked4 != null)) {
                    result.InformationTextKey = unpacked4;
                }
                nullCount = (nullCount + 1);
                System.Nullable<uint> unpacked5;
                unpacked5 = new System.Nullable<uint>();
                if (nullCount < itemsCount) {
                    unpacked5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "UInt32 OpenedAt");
                }
                if ((unpacked5.HasValue == true)) {
                    result.OpenedAt = unpacked5.Value;
                }
                nullCount = (nullCount + 1);
                string unpacked6;
                unpacked6 = default(string);
                if (nullCount < itemsCount) {
                    unpacked6 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "System.String TextKey");
                }
                if ((unpacked6 != null)) {
                    result.TextKey = unpacked6;
                }
                nullCount = (nullCount + 1);
            }
            else {
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < itemsCount); i = (i + 1)) {
                    string memberName = default(string);
                    string unpackedMemberName = default(string);
                    unpackedMemberName = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "MemberName");
                    if ((unpackedMemberName != null)) {
                        memberName = unpackedMemberName;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "TextKey")) {
                        string unpacked6;
                        unpacked6 = default(string);
                        unpacked6 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "System.String TextKey");
                        if ((unpacked6 != null)) {
                            result.TextKey = unpacked6;
                        }
                    }
                    else {
                        if ((memberName == "OpenedAt")) {
                            System.Nullable<uint> unpacked5;
                            unpacked5 = new System.Nullable<uint>();
                            unpacked5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "UInt32 OpenedAt");
                            if ((unpacked5.HasValue == true)) {
                                result.OpenedAt = unpacked5.Value;
                            }
                        }
                        else {
                            if ((memberName == "InformationTextKey")) {
                                string unpacked4;
                                unpacked4 = default(string);
                                unpacked4 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "System.String InformationTextKey");
                                if ((unpacked4 != null)) {
                                    result.InformationTextKey = unpacked4;
                                }
                            }
                            else {
                                if ((memberName == "EventType")) {
                                    System.Nullable<global::Elsavio.Core.Game.Event.EventType> unpacked3;
                                    unpacked3 = new System.Nullable<global::Elsavio.Core.Game.Event.EventType>();
                                    if (!unpacker.Read()) {
                                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                    }
                                    if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader) {
                                        unpacked3 = this._serializer3.UnpackFrom(unpacker);
                                    }
                                    else {
                                        using (MsgPack.Unpacker subTreeUnpacker = unpacker.ReadSubtree()) {
                                            unpacked3 = this._serializer3.UnpackFrom(subTreeUnpacker);
                                        }
                                    }
                                    if ((unpacked3.HasValue == true)) {
                                        result.EventType = unpacked3.Value;
                                    }
                                }
                                else {
                                    if ((memberName == "EventID")) {
                                        System.Nullable<uint> unpacked2;
                                        unpacked2 = new System.Nullable<uint>();
                                        unpacked2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "UInt32 EventID");
                                        if ((unpacked2.HasValue == true)) {
                                            result.EventID = unpacked2.Value;
                                        }
                                    }
                                    else {
                                        if ((memberName == "DisappearedAt")) {
                                            System.Nullable<uint> unpacked1;
                                            unpacked1 = new System.Nullable<uint>();
                                            unpacked1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "UInt32 DisappearedAt");
                                            if ((unpacked1.HasValue == true)) {
                                                result.DisappearedAt = unpacked1.Value;
                                            }
                                        }
                                        else {
                                            if ((memberName == "ClosedAt")) {
                                                System.Nullable<uint> unpacked;
                                                unpacked = new System.Nullable<uint>();
                                                unpacked = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventNotice), "UInt32 ClosedAt");
                                                if ((unpacked.HasValue == true)) {
                                                    result.ClosedAt = unpacked.Value;
                                                }
                                            }
                                            else {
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
            return result;
        }
   		private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse) {
   			if (condition) {
   				return whenTrue;
   			}
   			else{
   				return whenFalse;
   			}
   		}
    }
}
