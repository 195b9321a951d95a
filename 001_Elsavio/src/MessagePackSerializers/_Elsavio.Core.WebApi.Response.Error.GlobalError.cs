namespace Elsavio.MessagePackSerializers
{
    using Elsavio.Core.WebApi.Response.Error;
    
    /// <summary>
    /// MessagePackSerializer for <see cref="GlobalError"/>.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_Error_GlobalErrorSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Error.GlobalError> {
        
        private MsgPack.Serialization.MessagePackSerializer<string> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer2;
        
        public Elsavio_Core_WebApi_Response_Error_GlobalErrorSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<string>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<bool>(schema1);
            MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<uint>(schema2);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Error.GlobalError objectTree) {
            packer.PackArrayHeader(10);
            this._serializer0.PackTo(packer, objectTree.AppStoreUrl);
            this._serializer0.PackTo(packer, objectTree.GooglePlayUrl);
            this._serializer1.PackTo(packer, objectTree.InvalidAppVersion);
            this._serializer1.PackTo(packer, objectTree.InvalidMasterVersion);
            this._serializer2.PackTo(packer, objectTree.MaintenanceClosedAt);
            this._serializer2.PackTo(packer, objectTree.MaintenanceOpenedAt);
            this._serializer0.PackTo(packer, objectTree.OfficialWebsiteUrl);
            this._serializer1.PackTo(packer, objectTree.SessionNotFound);
            this._serializer1.PackTo(packer, objectTree.SessionTimeout);
            this._serializer1.PackTo(packer, objectTree.UnderMaintenance);
        }
        
        protected override Elsavio.Core.WebApi.Response.Error.GlobalError UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Error.GlobalError result = default(Elsavio.Core.WebApi.Response.Error.GlobalError);
            result = new Elsavio.Core.WebApi.Response.Error.GlobalError();
            if ((unpacker.IsArrayHeader == true)) {
                int unpackerItemsCount = default(int);
                unpackerItemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                int itemsCount = default(int);
                itemsCount = 0;
                string nullable0 = default(string);
                nullable0 = null;
                if ((itemsCount < unpackerItemsCount)) {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "System.String AppStoreUrl");
                }
                if ((nullable0 != null)) {
                    result.AppStoreUrl = nullable0;
                }
                itemsCount = (itemsCount + 1);
                string nullable1 = default(string);
                nullable1 = null;
                if ((itemsCount < unpackerItemsCount)) {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "System.String GooglePlayUrl");
                }
                if ((nullable1 != null)) {
                    result.GooglePlayUrl = nullable1;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<bool> nullable2 = default(System.Nullable<bool>);
                nullable2 = default(System.Nullable<bool>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "Boolean InvalidAppVersion");
                }
                if (nullable2.HasValue) {
                    result.InvalidAppVersion = nullable2.Value;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<bool> nullable3 = default(System.Nullable<bool>);
                nullable3 = default(System.Nullable<bool>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "Boolean InvalidMasterVersion");
                }
                if (nullable3.HasValue) {
                    result.InvalidMasterVersion = nullable3.Value;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<uint> nullable4 = default(System.Nullable<uint>);
                nullable4 = default(System.Nullable<uint>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "UInt32 MaintenanceClosedAt");
                }
                if (nullable4.HasValue) {
                    result.MaintenanceClosedAt = nullable4.Value;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<uint> nullable5 = default(System.Nullable<uint>);
                nullable5 = default(System.Nullable<uint>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "UInt32 MaintenanceOpenedAt");
                }
                if (nullable5.HasValue) {
                    result.MaintenanceOpenedAt = nullable5.Value;
                }
                itemsCount = (itemsCount + 1);
                string nullable6 = default(string);
                nullable6 = null;
                if ((itemsCount < unpackerItemsCount)) {
                    nullable6 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "System.String OfficialWebsiteUrl");
                }
                if ((nullable6 != null)) {
                    result.OfficialWebsiteUrl = nullable6;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<bool> nullable7 = default(System.Nullable<bool>);
                nullable7 = default(System.Nullable<bool>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable7 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "Boolean SessionNotFound");
                }
                if (nullable7.HasValue) {
                    result.SessionNotFound = nullable7.Value;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<bool> nullable8 = default(System.Nullable<bool>);
                nullable8 = default(System.Nullable<bool>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable8 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "Boolean SessionTimeout");
                }
                if (nullable8.HasValue) {
                    result.SessionTimeout = nullable8.Value;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<bool> nullable9 = default(System.Nullable<bool>);
                nullable9 = default(System.Nullable<bool>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable9 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "Boolean UnderMaintenance");
                }
                if (nullable9.HasValue) {
                    result.UnderMaintenance = nullable9.Value;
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
                    tempString = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "MemberName");
                    if ((tempString != null)) {
                        key = tempString;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((key == "UnderMaintenance")) {
                        System.Nullable<bool> nullable10 = default(System.Nullable<bool>);
                        nullable10 = default(System.Nullable<bool>);
                        nullable10 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "Boolean UnderMaintenance");
                        if (nullable10.HasValue) {
                            result.UnderMaintenance = nullable10.Value;
                        }
                    }
                    else {
                        if ((key == "SessionTimeout")) {
                            System.Nullable<bool> nullable11 = default(System.Nullable<bool>);
                            nullable11 = default(System.Nullable<bool>);
                            nullable11 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "Boolean SessionTimeout");
                            if (nullable11.HasValue) {
                                result.SessionTimeout = nullable11.Value;
                            }
                        }
                        else {
                            if ((key == "SessionNotFound")) {
                                System.Nullable<bool> nullable12 = default(System.Nullable<bool>);
                                nullable12 = default(System.Nullable<bool>);
                                nullable12 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "Boolean SessionNotFound");
                                if (nullable12.HasValue) {
                                    result.SessionNotFound = nullable12.Value;
                                }
                            }
                            else {
                                if ((key == "OfficialWebsiteUrl")) {
                                    string nullable13 = default(string);
                                    nullable13 = null;
                                    nullable13 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "System.String OfficialWebsiteUrl");
                                    if ((nullable13 != null)) {
                                        result.OfficialWebsiteUrl = nullable13;
                                    }
                                }
                                else {
                                    if ((key == "MaintenanceOpenedAt")) {
                                        System.Nullable<uint> nullable14 = default(System.Nullable<uint>);
                                        nullable14 = default(System.Nullable<uint>);
                                        nullable14 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "UInt32 MaintenanceOpenedAt");
                                        if (nullable14.HasValue) {
                                            result.MaintenanceOpenedAt = nullable14.Value;
                                        }
                                    }
                                    else {
                                        if ((key == "MaintenanceClosedAt")) {
                                            System.Nullable<uint> nullable15 = default(System.Nullable<uint>);
                                            nullable15 = default(System.Nullable<uint>);
                                            nullable15 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "UInt32 MaintenanceClosedAt");
                                            if (nullable15.HasValue) {
                                                result.MaintenanceClosedAt = nullable15.Value;
                                            }
                                        }
                                        else {
                                            if ((key == "InvalidMasterVersion")) {
                                                System.Nullable<bool> nullable16 = default(System.Nullable<bool>);
                                                nullable16 = default(System.Nullable<bool>);
                                                nullable16 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "Boolean InvalidMasterVersion");
                                                if (nullable16.HasValue) {
                                                    result.InvalidMasterVersion = nullable16.Value;
                                                }
                                            }
                                            else {
                                                if ((key == "InvalidAppVersion")) {
                                                    System.Nullable<bool> nullable17 = default(System.Nullable<bool>);
                                                    nullable17 = default(System.Nullable<bool>);
                                                    nullable17 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "Boolean InvalidAppVersion");
                                                    if (nullable17.HasValue) {
                                                        result.InvalidAppVersion = nullable17.Value;
                                                    }
                                                }
                                                else {
                                                    if ((key == "GooglePlayUrl")) {
                                                        string nullable18 = default(string);
                                                        nullable18 = null;
                                                        nullable18 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "System.String GooglePlayUrl");
                                                        if ((nullable18 != null)) {
                                                            result.GooglePlayUrl = nullable18;
                                                        }
                                                    }
                                                    else {
                                                        if ((key == "AppStoreUrl")) {
                                                            string nullable19 = default(string);
                                                            nullable19 = null;
                                                            nullable19 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Error.GlobalError), "System.String AppStoreUrl");
                                                            if ((nullable19 != null)) {
                                                                result.AppStoreUrl = nullable19;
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
