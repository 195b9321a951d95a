namespace Elsavio.MessagePackSerializers {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_Chat_ChatErrorSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Chat.ChatError> {
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer0;
        
        public Elsavio_Core_WebApi_Response_Chat_ChatErrorSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<bool>(schema0);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Chat.ChatError objectTree) {
            packer.PackArrayHeader(6);
            this._serializer0.PackTo(packer, objectTree.Blocked);
            this._serializer0.PackTo(packer, objectTree.BlockUpperLimit);
            this._serializer0.PackTo(packer, objectTree.HasGarbledCharacters);
            this._serializer0.PackTo(packer, objectTree.InvalidMessage);
            this._serializer0.PackTo(packer, objectTree.Limited);
            this._serializer0.PackTo(packer, objectTree.NoAuthority);
        }
        
        protected override Elsavio.Core.WebApi.Response.Chat.ChatError UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Chat.ChatError result = default(Elsavio.Core.WebApi.Response.Chat.ChatError);
            result = new Elsavio.Core.WebApi.Response.Chat.ChatError();
            if (unpacker.IsArrayHeader) {
                int nullCount = 0;
                int itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                bool? unpacked0 = default(bool?);
                unpacked0 = null;
                if ((nullCount < itemsCount)) {
                    unpacked0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean Blocked");
                }
                if (unpacked0.HasValue) {
                    result.Blocked = unpacked0.Value;
                }
                nullCount = (nullCount + 1);
                bool? unpacked1 = default(bool?);
                unpacked1 = null;
                if ((nullCount < itemsCount)) {
                    unpacked1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean BlockUpperLimit");
                }
                if (unpacked1.HasValue) {
                    result.BlockUpperLimit = unpacked1.Value;
                }
                nullCount = (nullCount + 1);
                bool? unpacked2 = default(bool?);
                unpacked2 = null;
                if ((nullCount < itemsCount)) {
                    unpacked2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean HasGarbledCharacters");
                }
                if (unpacked2.HasValue) {
                    result.HasGarbledCharacters = unpacked2.Value;
                }
                nullCount = (nullCount + 1);
                bool? unpacked3 = default(bool?);
                unpacked3 = null;
                if ((nullCount < itemsCount)) {
                    unpacked3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean InvalidMessage");
                }
                if (unpacked3.HasValue) {
                    result.InvalidMessage = unpacked3.Value;
                }
                nullCount = (nullCount + 1);
                bool? unpacked4 = default(bool?);
                unpacked4 = null;
                if ((nullCount < itemsCount)) {
                    unpacked4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean Limited");
                }
                if (unpacked4.HasValue) {
                    result.Limited = unpacked4.Value;
                }
                nullCount = (nullCount + 1);
                bool? unpacked5 = default(bool?);
                unpacked5 = null;
                if ((nullCount < itemsCount)) {
                    unpacked5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean NoAuthority");
                }
                if (unpacked5.HasValue) {
                    result.NoAuthority = unpacked5.Value;
                }
                nullCount = (nullCount + 1);
            }
            else {
                int itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < itemsCount); i = (i + 1)) {
                    string key0 = default(string);
                    string unpacked6 = default(string);
                    unpacked6 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "MemberName");
                    if ((unpacked6 != null)) {
                        key0 = unpacked6;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((key0 == "NoAuthority")) {
                        bool? unpacked7 = default(bool?);
                        unpacked7 = null;
                        unpacked7 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean NoAuthority");
                        if (unpacked7.HasValue) {
                            result.NoAuthority = unpacked7.Value;
                        }
                    }
                    else {
                        if ((key0 == "Limited")) {
                            bool? unpacked8 = default(bool?);
                            unpacked8 = null;
                            unpacked8 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean Limited");
                            if (unpacked8.HasValue) {
                                result.Limited = unpacked8.Value;
                            }
                        }
                        else {
                            if ((key0 == "InvalidMessage")) {
                                bool? unpacked9 = default(bool?);
                                unpacked9 = null;
                                unpacked9 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean InvalidMessage");
                                if (unpacked9.HasValue) {
                                    result.InvalidMessage = unpacked9.Value;
                                }
                            }
                            else {
                                if ((key0 == "HasGarbledCharacters")) {
                                    bool? unpacked10 = default(bool?);
                                    unpacked10 = null;
                                    unpacked10 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean HasGarbledCharacters");
                                    if (unpacked10.HasValue) {
                                        result.HasGarbledCharacters = unpacked10.Value;
                                    }
                                }
                                else {
                                    if ((key0 == "BlockUpperLimit")) {
                                        bool? unpacked11 = default(bool?);
                                        unpacked11 = null;
                                        unpacked11 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean BlockUpperLimit");
                                        if (unpacked11.HasValue) {
                                            result.BlockUpperLimit = unpacked11.Value;
                                        }
                                    }
                                    else {
                                        if ((key0 == "Blocked")) {
                                            bool? unpacked12 = default(bool?);
                                            unpacked12 = null;
                                            unpacked12 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Chat.ChatError), "Boolean Blocked");
                                            if (unpacked12.HasValue) {
                                                result.Blocked = unpacked12.Value;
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
