namespace Elsavio.MessagePackSerializers {
    using System;
    
    
    /// <summary>
    /// MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder によって生成されたシリアライザです。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0" +
        ".0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Shop_ListResponseSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Shop.ListResponse> {
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Shop.ShopError> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<ushort> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Shop.Shop[]> _serializer2;
        
        public Elsavio_Core_WebApi_Response_Shop_ListResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.Shop.ShopError>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<ushort>(schema1);
            MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<Elsavio.Core.WebApi.Response.Shop.Shop[]>(schema2);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Shop.ListResponse objectTree) {
            packer.PackArrayHeader(4);
            this._serializer0.PackTo(packer, objectTree.Error);
            this._serializer1.PackTo(packer, objectTree.InitialEvolutionLevel3UnlockSoulNextNecessaryGem);
            this._serializer1.PackTo(packer, objectTree.InitialEvolutionLevel4UnlockSoulNextNecessaryGem);
            this._serializer2.PackTo(packer, objectTree.Shops);
        }
        
        protected override Elsavio.Core.WebApi.Response.Shop.ListResponse UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Shop.ListResponse result = default(Elsavio.Core.WebApi.Response.Shop.ListResponse);
            result = new Elsavio.Core.WebApi.Response.Shop.ListResponse();
            if (unpacker.IsArrayHeader) {
                int itemsCount0 = 0;
                int nullableCheck0 = 0;
                nullableCheck0 = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                Elsavio.Core.WebApi.Response.Shop.ShopError deserialized0 = default(Elsavio.Core.WebApi.Response.Shop.ShopError);
                deserialized0 = default(Elsavio.Core.WebApi.Response.Shop.ShopError);
                if ((itemsCount0 < nullableCheck0)) {
                    if (!unpacker.Read()) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
                    }
                    if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
                        global::MsgPack.Unpacker subtreeUnpacker0 = default(global::MsgPack.Unpacker);
                        subtreeUnpacker0 = default(global::MsgPack.Unpacker);
                        subtreeUnpacker0 = unpacker.ReadSubtree();
                        try {
                            deserialized0 = this._serializer0.UnpackFrom(subtreeUnpacker0);
                        }
                        finally {
                            if ((subtreeUnpacker0 != null)) {
                                subtreeUnpacker0.Dispose();
                            }
                        }
                    }
                    else {
                        deserialized0 = this._serializer0.UnpackFrom(unpacker);
                    }
                }
                if ((deserialized0 != null)) {
                    result.Error = deserialized0;
                }
                itemsCount0 = (itemsCount0 + 1);
                System.Nullable<ushort> nullable0 = default(System.Nullable<ushort>);
                nullable0 = default(System.Nullable<ushort>);
                if ((itemsCount0 < nullableCheck0)) {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Shop.ListResponse), @"UInt16 InitialEvolutionLevel3UnlockSoulNextNecessaryGem");
                }
                if (nullable0.HasValue) {
                    result.InitialEvolutionLevel3UnlockSoulNextNecessaryGem = nullable0.Value;
                }
                itemsCount0 = (itemsCount0 + 1);
                System.Nullable<ushort> nullable1 = default(System.Nullable<ushort>);
                nullable1 = default(System.Nullable<ushort>);
                if ((itemsCount0 < nullableCheck0)) {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Shop.ListResponse), @"UInt16 InitialEvolutionLevel4UnlockSoulNextNecessaryGem");
                }
                if (nullable1.HasValue) {
                    result.InitialEvolutionLevel4UnlockSoulNextNecessaryGem = nullable1.Value;
                }
                itemsCount0 = (itemsCount0 + 1);
                Elsavio.Core.WebApi.Response.Shop.Shop[] deserialized1 = default(Elsavio.Core.WebApi.Response.Shop.Shop[]);
                deserialized1 = default(Elsavio.Core.WebApi.Response.Shop.Shop[]);
                if ((itemsCount0 < nullableCheck0)) {
                    if (!unpacker.Read()) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(3);
                    }
                    if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
                        global::MsgPack.Unpacker subtreeUnpacker1 = default(global::MsgPack.Unpacker);
                        subtreeUnpacker1 = default(global::MsgPack.Unpacker);
                        subtreeUnpacker1 = unpacker.ReadSubtree();
                        try {
                            deserialized1 = this._serializer2.UnpackFrom(subtreeUnpacker1);
                        }
                        finally {
                            if ((subtreeUnpacker1 != null)) {
                                subtreeUnpacker1.Dispose();
                            }
                        }
                    }
                    else {
                        deserialized1 = this._serializer2.UnpackFrom(unpacker);
                    }
                }
                if ((deserialized1 != null)) {
                    result.Shops = deserialized1;
                }
                itemsCount0 = (itemsCount0 + 1);
            }
            else {
                int mapCount0 = 0;
                int i = 0;
                mapCount0 = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (i = 0; (i < mapCount0); i = (i + 1)) {
                    string deserializingMember0 = default(string);
                    deserializingMember0 = default(string);
                    string nullCheck0 = default(string);
                    nullCheck0 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Shop.ListResponse), @"MemberName");
                    if ((nullCheck0 != null)) {
                        deserializingMember0 = nullCheck0;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited(@"MemberName");
                    }
                    if ((deserializingMember0 == @"Shops")) {
                        Elsavio.Core.WebApi.Response.Shop.Shop[] deserialized2 = default(Elsavio.Core.WebApi.Response.Shop.Shop[]);
                        deserialized2 = default(Elsavio.Core.WebApi.Response.Shop.Shop[]);
                        if (!unpacker.Read()) {
                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                        }
                        if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
                            global::MsgPack.Unpacker subtreeUnpacker2 = default(global::MsgPack.Unpacker);
                            subtreeUnpacker2 = default(global::MsgPack.Unpacker);
                            subtreeUnpacker2 = unpacker.ReadSubtree();
                            try {
                                deserialized2 = this._serializer2.UnpackFrom(subtreeUnpacker2);
                            }
                            finally {
                                if ((subtreeUnpacker2 != null)) {
                                    subtreeUnpacker2.Dispose();
                                }
                            }
                        }
                        else {
                            deserialized2 = this._serializer2.UnpackFrom(unpacker);
                        }
                        if ((deserialized2 != null)) {
                            result.Shops = deserialized2;
                        }
                    }
                    else {
                        if ((deserializingMember0 == @"InitialEvolutionLevel4UnlockSoulNextNecessaryGem")) {
                            System.Nullable<ushort> nullable2 = default(System.Nullable<ushort>);
                            nullable2 = default(System.Nullable<ushort>);
                            nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Shop.ListResponse), @"UInt16 InitialEvolutionLevel4UnlockSoulNextNecessaryGem");
                            if (nullable2.HasValue) {
                                result.InitialEvolutionLevel4UnlockSoulNextNecessaryGem = nullable2.Value;
                            }
                        }
                        else {
                            if ((deserializingMember0 == @"InitialEvolutionLevel3UnlockSoulNextNecessaryGem")) {
                                System.Nullable<ushort> nullable3 = default(System.Nullable<ushort>);
                                nullable3 = default(System.Nullable<ushort>);
                                nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Shop.ListResponse), @"UInt16 InitialEvolutionLevel3UnlockSoulNextNecessaryGem");
                                if (nullable3.HasValue) {
                                    result.InitialEvolutionLevel3UnlockSoulNextNecessaryGem = nullable3.Value;
                                }
                            }
                            else {
                                if ((deserializingMember0 == @"Error")) {
                                    Elsavio.Core.WebApi.Response.Shop.ShopError deserialized3 = default(Elsavio.Core.WebApi.Response.Shop.ShopError);
                                    deserialized3 = default(Elsavio.Core.WebApi.Response.Shop.ShopError);
                                    if (!unpacker.Read()) {
                                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                    }
                                    if ((unpacker.IsArrayHeader || unpacker.IsMapHeader)) {
                                        global::MsgPack.Unpacker subtreeUnpacker3 = default(global::MsgPack.Unpacker);
                                        subtreeUnpacker3 = default(global::MsgPack.Unpacker);
                                        subtreeUnpacker3 = unpacker.ReadSubtree();
                                        try {
                                            deserialized3 = this._serializer0.UnpackFrom(subtreeUnpacker3);
                                        }
                                        finally {
                                            if ((subtreeUnpacker3 != null)) {
                                                subtreeUnpacker3.Dispose();
                                            }
                                        }
                                    }
                                    else {
                                        deserialized3 = this._serializer0.UnpackFrom(unpacker);
                                    }
                                    if ((deserialized3 != null)) {
                                        result.Error = deserialized3;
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
