using System;
using Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter;


namespace Elsavio.MessagePackSerializers
{
    /// <summary>
    ///		<see cref="Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary"/> 用 <see cref="MsgPack.Serialization.MessagePackSerializer{T}"/> 实装。
    /// </summary>
    /// <remarks>
    ///		<para>
    ///		这个序列化器可以直接通过代码使用，也可以通过 <see cref="MsgPack.Serialization.MessagePackSerializer.Get{T}()"/> 方法从 <see cref="MsgPack.Serialization.SerializerRepository"/> 取得。
    ///		</para>
    /// </remarks>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_Event_EventRaidBossGlobalCounter_EventRaidBossGlobalCounterSummarySerializer : MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary> {
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<string> _serializer1;
        
        public Elsavio_Core_WebApi_Response_Event_EventRaidBossGlobalCounter_EventRaidBossGlobalCounterSummarySerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<uint>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<string>(schema1);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary objectTree) {
            packer.PackArrayHeader(8);
            this._serializer0.PackTo(packer, objectTree.ClosedAt);
            this._serializer0.PackTo(packer, objectTree.DefeatRaidBossNum);
            this._serializer0.PackTo(packer, objectTree.DisappearedAt);
            this._serializer0.PackTo(packer, objectTree.EventID);
            this._serializer0.PackTo(packer, objectTree.GuildNum);
            this._serializer0.PackTo(packer, objectTree.LastCountedAt);
            this._serializer0.PackTo(packer, objectTree.OpenedAt);
            this._serializer1.PackTo(packer, objectTree.TextKey);
        }
        
        protected override global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary UnpackFromCore(MsgPack.Unpacker unpacker) {
            global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary result = default(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary);
            result = new global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary();
            if (unpacker.IsArrayHeader) {
                int nullCount = 0;
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                System.Nullable<uint> unpacked;
                unpacked = new System.Nullable<uint>();
                if (nullCount < itemsCount) {
                    unpacked = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 ClosedAt");
                }
                if ((unpacked.HasValue == true)) {
                    result.ClosedAt = unpacked.Value;
                }
                nullCount = (nullCount + 1);
                System.Nullable<uint> unpacked1;
                unpacked1 = new System.Nullable<uint>();
                if (nullCount < itemsCount) {
                    unpacked1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 DefeatRaidBossNum");
                }
                if ((unpacked1.HasValue == true)) {
                    result.DefeatRaidBossNum = unpacked1.Value;
                }
                nullCount = (nullCount + 1);
                System.Nullable<uint> unpacked2;
                unpacked2 = new System.Nullable<uint>();
                if (nullCount < itemsCount) {
                    unpacked2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 DisappearedAt");
                }
                if ((unpacked2.HasValue == true)) {
                    result.DisappearedAt = unpacked2.Value;
                }
                nullCount = (nullCount + 1);
                System.Nullable<uint> unpacked3;
                unpacked3 = new System.Nullable<uint>();
                if (nullCount < itemsCount) {
                    unpacked3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 EventID");
                }
                if ((unpacked3.HasValue == true)) {
                    result.EventID = unpacked3.Value;
                }
                nullCount = (nullCount + 1);
                System.Nullable<uint> unpacked4;
                unpacked4 = new System.Nullable<uint>();
                if (nullCount < itemsCount) {
                    unpacked4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 GuildNum");
                }
                if ((unpacked4.HasValue == true)) {
                    result.GuildNum = unpacked4.Value;
                }
                nullCount = (nullCount + 1);
                System.Nullable<uint> unpacked5;
                unpacked5 = new System.Nullable<uint>();
                if (nullCount < itemsCount) {
                    unpacked5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 LastCountedAt");
                }
                if ((unpacked5.HasValue == true)) {
                    result.LastCountedAt = unpacked5.Value;
                }
                nullCount = (nullCount + 1);
                System.Nullable<uint> unpacked6;
                unpacked6 = new System.Nullable<uint>();
                if (nullCount < itemsCount) {
                    unpacked6 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 OpenedAt");
                }
                if ((unpacked6.HasValue == true)) {
                    result.OpenedAt = unpacked6.Value;
                }
                nullCount = (nullCount + 1);
                string unpacked7;
                unpacked7 = default(string);
                if (nullCount < itemsCount) {
                    unpacked7 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "System.String TextKey");
                }
                if ((unpacked7 != null)) {
                    result.TextKey = unpacked7;
                }
                nullCount = (nullCount + 1);
            }
            else {
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < itemsCount); i = (i + 1)) {
                    string memberName = default(string);
                    string unpackedMemberName = default(string);
                    unpackedMemberName = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "MemberName");
                    if ((unpackedMemberName != null)) {
                        memberName = unpackedMemberName;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "TextKey")) {
                        string unpacked7;
                        unpacked7 = default(string);
                        unpacked7 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "System.String TextKey");
                        if ((unpacked7 != null)) {
                            result.TextKey = unpacked7;
                        }
                    }
                    else {
                        if ((memberName == "OpenedAt")) {
                            System.Nullable<uint> unpacked6;
                            unpacked6 = new System.Nullable<uint>();
                            unpacked6 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 OpenedAt");
                            if ((unpacked6.HasValue == true)) {
                                result.OpenedAt = unpacked6.Value;
                            }
                        }
                        else {
                            if ((memberName == "LastCountedAt")) {
                                System.Nullable<uint> unpacked5;
                                unpacked5 = new System.Nullable<uint>();
                                unpacked5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 LastCountedAt");
                                if ((unpacked5.HasValue == true)) {
                                    result.LastCountedAt = unpacked5.Value;
                                }
                            }
                            else {
                                if ((memberName == "GuildNum")) {
                                    System.Nullable<uint> unpacked4;
                                    unpacked4 = new System.Nullable<uint>();
                                    unpacked4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 GuildNum");
                                    if ((unpacked4.HasValue == true)) {
                                        result.GuildNum = unpacked4.Value;
                                    }
                                }
                                else {
                                    if ((memberName == "EventID")) {
                                        System.Nullable<uint> unpacked3;
                                        unpacked3 = new System.Nullable<uint>();
                                        unpacked3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 EventID");
                                        if ((unpacked3.HasValue == true)) {
                                            result.EventID = unpacked3.Value;
                                        }
                                    }
                                    else {
                                        if ((memberName == "DisappearedAt")) {
                                            System.Nullable<uint> unpacked2;
                                            unpacked2 = new System.Nullable<uint>();
                                            unpacked2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 DisappearedAt");
                                            if ((unpacked2.HasValue == true)) {
                                                result.DisappearedAt = unpacked2.Value;
                                            }
                                        }
                                        else {
                                            if ((memberName == "DefeatRaidBossNum")) {
                                                System.Nullable<uint> unpacked1;
                                                unpacked1 = new System.Nullable<uint>();
                                                unpacked1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 DefeatRaidBossNum");
                                                if ((unpacked1.HasValue == true)) {
                                                    result.DefeatRaidBossNum = unpacked1.Value;
                                                }
                                            }
                                            else {
                                                if ((memberName == "ClosedAt")) {
                                                    System.Nullable<uint> unpacked;
                                                    unpacked = new System.Nullable<uint>();
                                                    unpacked = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary), "UInt32 ClosedAt");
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
