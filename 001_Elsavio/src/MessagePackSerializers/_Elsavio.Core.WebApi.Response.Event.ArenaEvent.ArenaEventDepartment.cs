namespace Elsavio.MessagePackSerializers
{
    using Elsavio.Core.WebApi.Response.Event.ArenaEvent;

    /// <summary>
    /// MessagePackSerializer for <see cref="ArenaEventDepartment"/>.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEventDepartmentSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment> {
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<byte> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer2;
        
        private MsgPack.Serialization.MessagePackSerializer<float> _serializer3;
        
        private MsgPack.Serialization.MessagePackSerializer<string> _serializer4;
        
        public Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEventDepartmentSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<uint>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<byte>(schema1);
            MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<bool>(schema2);
            MsgPack.Serialization.PolymorphismSchema schema3 = default(MsgPack.Serialization.PolymorphismSchema);
            schema3 = null;
            this._serializer3 = context.GetSerializer<float>(schema3);
            MsgPack.Serialization.PolymorphismSchema schema4 = default(MsgPack.Serialization.PolymorphismSchema);
            schema4 = null;
            this._serializer4 = context.GetSerializer<string>(schema4);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment objectTree) {
            packer.PackArrayHeader(7);
            this._serializer0.PackTo(packer, objectTree.CurrentRank);
            this._serializer1.PackTo(packer, objectTree.Department);
            this._serializer2.PackTo(packer, objectTree.DoNotUseActiveAction);
            this._serializer1.PackTo(packer, objectTree.MaxCharacterNum);
            this._serializer3.PackTo(packer, objectTree.PointPerSecond);
            this._serializer0.PackTo(packer, objectTree.RankingID);
            this._serializer4.PackTo(packer, objectTree.TagFlags);
        }
        
        protected override Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment result = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment);
            result = new Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment();
            if ((unpacker.IsArrayHeader == true)) {
                int unpackerItemsCount = default(int);
                unpackerItemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                int itemsCount = default(int);
                itemsCount = 0;
                System.Nullable<uint> nullable0 = default(System.Nullable<uint>);
                nullable0 = default(System.Nullable<uint>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "UInt32 CurrentRank");
                }
                if (nullable0.HasValue) {
                    result.CurrentRank = nullable0.Value;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<byte> nullable1 = default(System.Nullable<byte>);
                nullable1 = default(System.Nullable<byte>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "Byte Department");
                }
                if (nullable1.HasValue) {
                    result.Department = nullable1.Value;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<bool> nullable2 = default(System.Nullable<bool>);
                nullable2 = default(System.Nullable<bool>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "Boolean DoNotUseActiveAction");
                }
                if (nullable2.HasValue) {
                    result.DoNotUseActiveAction = nullable2.Value;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<byte> nullable3 = default(System.Nullable<byte>);
                nullable3 = default(System.Nullable<byte>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "Byte MaxCharacterNum");
                }
                if (nullable3.HasValue) {
                    result.MaxCharacterNum = nullable3.Value;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<float> nullable4 = default(System.Nullable<float>);
                nullable4 = default(System.Nullable<float>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "Single PointPerSecond");
                }
                if (nullable4.HasValue) {
                    result.PointPerSecond = nullable4.Value;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<uint> nullable5 = default(System.Nullable<uint>);
                nullable5 = default(System.Nullable<uint>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "UInt32 RankingID");
                }
                if (nullable5.HasValue) {
                    result.RankingID = nullable5.Value;
                }
                itemsCount = (itemsCount + 1);
                string nullable6 = default(string);
                nullable6 = null;
                if ((itemsCount < unpackerItemsCount)) {
                    nullable6 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "System.String TagFlags");
                }
                if ((nullable6 != null)) {
                    result.TagFlags = nullable6;
                }
                itemsCount = (itemsCount + 1);
            }
            else {
                int unpackerItemsCount = default(int);
                unpackerItemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                int itemsCount = 0;
                while ((itemsCount < unpackerItemsCount)) {
                    string key = default(string);
                    key = null;
                    string tempString = default(string);
                    tempString = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "MemberName");
                    if ((tempString != null)) {
                        key = tempString;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((key == "TagFlags")) {
                        string nullable7 = default(string);
                        nullable7 = null;
                        nullable7 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "System.String TagFlags");
                        if ((nullable7 != null)) {
                            result.TagFlags = nullable7;
                        }
                    }
                    else {
                        if ((key == "RankingID")) {
                            System.Nullable<uint> nullable8 = default(System.Nullable<uint>);
                            nullable8 = default(System.Nullable<uint>);
                            nullable8 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "UInt32 RankingID");
                            if (nullable8.HasValue) {
                                result.RankingID = nullable8.Value;
                            }
                        }
                        else {
                            if ((key == "PointPerSecond")) {
                                System.Nullable<float> nullable9 = default(System.Nullable<float>);
                                nullable9 = default(System.Nullable<float>);
                                nullable9 = MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "Single PointPerSecond");
                                if (nullable9.HasValue) {
                                    result.PointPerSecond = nullable9.Value;
                                }
                            }
                            else {
                                if ((key == "MaxCharacterNum")) {
                                    System.Nullable<byte> nullable10 = default(System.Nullable<byte>);
                                    nullable10 = default(System.Nullable<byte>);
                                    nullable10 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "Byte MaxCharacterNum");
                                    if (nullable10.HasValue) {
                                        result.MaxCharacterNum = nullable10.Value;
                                    }
                                }
                                else {
                                    if ((key == "DoNotUseActiveAction")) {
                                        System.Nullable<bool> nullable11 = default(System.Nullable<bool>);
                                        nullable11 = default(System.Nullable<bool>);
                                        nullable11 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "Boolean DoNotUseActiveAction");
                                        if (nullable11.HasValue) {
                                            result.DoNotUseActiveAction = nullable11.Value;
                                        }
                                    }
                                    else {
                                        if ((key == "Department")) {
                                            System.Nullable<byte> nullable12 = default(System.Nullable<byte>);
                                            nullable12 = default(System.Nullable<byte>);
                                            nullable12 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "Byte Department");
                                            if (nullable12.HasValue) {
                                                result.Department = nullable12.Value;
                                            }
                                        }
                                        else {
                                            if ((key == "CurrentRank")) {
                                                System.Nullable<uint> nullable13 = default(System.Nullable<uint>);
                                                nullable13 = default(System.Nullable<uint>);
                                                nullable13 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment), "UInt32 CurrentRank");
                                                if (nullable13.HasValue) {
                                                    result.CurrentRank = nullable13.Value;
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
                    itemsCount = (itemsCount + 1);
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
