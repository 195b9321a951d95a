namespace Elsavio.MessagePackSerializers {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEvnetRankSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank> {
        
        private MsgPack.Serialization.MessagePackSerializer<byte> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer1;
        
        public Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEvnetRankSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<byte>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<uint>(schema1);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank objectTree) {
            packer.PackArrayHeader(2);
            this._serializer0.PackTo(packer, objectTree.Department);
            this._serializer1.PackTo(packer, objectTree.Rank);
        }
        
        protected override Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank result = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank);
            result = new Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank();
            if (unpacker.IsArrayHeader) {
                int itemsCount = 0;
                int unpacked = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                System.Nullable<byte> nullable0 = default(System.Nullable<byte>);
                nullable0 = new System.Nullable<byte>();
                if ((unpacked < itemsCount)) {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank), "Byte Department");
                }
                if (nullable0.HasValue) {
                    result.Department = nullable0.Value;
                }
                unpacked = (unpacked + 1);
                System.Nullable<uint> nullable1 = default(System.Nullable<uint>);
                nullable1 = new System.Nullable<uint>();
                if ((unpacked < itemsCount)) {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank), "UInt32 Rank");
                }
                if (nullable1.HasValue) {
                    result.Rank = nullable1.Value;
                }
                unpacked = (unpacked + 1);
            }
            else {
                int itemsCount0 = 0;
                itemsCount0 = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < itemsCount0); i = (i + 1)) {
                    string memberName = default(string);
                    memberName = null;
                    string unpacked0 = default(string);
                    unpacked0 = null;
                    unpacked0 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank), "MemberName");
                    if ((unpacked0 != null)) {
                        memberName = unpacked0;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "Rank")) {
                        System.Nullable<uint> nullable2 = default(System.Nullable<uint>);
                        nullable2 = new System.Nullable<uint>();
                        nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank), "UInt32 Rank");
                        if (nullable2.HasValue) {
                            result.Rank = nullable2.Value;
                        }
                    }
                    else {
                        if ((memberName == "Department")) {
                            System.Nullable<byte> nullable3 = default(System.Nullable<byte>);
                            nullable3 = new System.Nullable<byte>();
                            nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank), "Byte Department");
                            if (nullable3.HasValue) {
                                result.Department = nullable3.Value;
                            }
                        }
                        else {
                            unpacker.Skip();
                        }
                    }
                }
            }
            return result;
        }
        
        private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse) {
            return (condition ? whenTrue : whenFalse);
        }
    }
}
