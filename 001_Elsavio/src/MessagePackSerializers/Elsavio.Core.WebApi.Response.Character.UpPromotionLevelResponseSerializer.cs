namespace Elsavio.MessagePackSerializers {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_Character_UpPromotionLevelResponseSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Character.UpPromotionLevelResponse> {
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.PlayerCharacter> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Possession.PossessionObject[]> _serializer1;
        
        public Elsavio_Core_WebApi_Response_Character_UpPromotionLevelResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.PlayerCharacter>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<Elsavio.Core.WebApi.Response.Possession.PossessionObject[]>(schema1);
        }

        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Character.UpPromotionLevelResponse objectTree) {
            packer.PackArrayHeader(2);
            this._serializer0.PackTo(packer, objectTree.PlayerCharacter);
            this._serializer1.PackTo(packer, objectTree.Rewards);
        }
        
        protected override Elsavio.Core.WebApi.Response.Character.UpPromotionLevelResponse UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Character.UpPromotionLevelResponse result = default(Elsavio.Core.WebApi.Response.Character.UpPromotionLevelResponse);
            result = new Elsavio.Core.WebApi.Response.Character.UpPromotionLevelResponse();
            if (unpacker.IsArrayHeader) {
                int nullCount = 0;
                int itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                Elsavio.Core.WebApi.Response.PlayerCharacter unpacked0 = null;
                if ((nullCount < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
                    }
                    if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) == false)) {
                        unpacked0 = this._serializer0.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker subtreeUnpacker0 = default(MsgPack.Unpacker);
                        subtreeUnpacker0 = null;
                        subtreeUnpacker0 = unpacker.ReadSubtree();
                        try {
                            unpacked0 = this._serializer0.UnpackFrom(subtreeUnpacker0);
                        }
                        finally {
                            if ((subtreeUnpacker0 != null)) {
                                subtreeUnpacker0.Dispose();
                            }
                        }
                    }
                }
                if ((unpacked0 != null)) {
                    result.PlayerCharacter = unpacked0;
                }
                nullCount = (nullCount + 1);
                Elsavio.Core.WebApi.Response.Possession.PossessionObject[] unpacked1 = null;
                if ((nullCount < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(1);
                    }
                    if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) == false)) {
                        unpacked1 = this._serializer1.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker subtreeUnpacker1 = default(MsgPack.Unpacker);
                        subtreeUnpacker1 = null;
                        subtreeUnpacker1 = unpacker.ReadSubtree();
                        try {
                            unpacked1 = this._serializer1.UnpackFrom(subtreeUnpacker1);
                        }
                        finally {
                            if ((subtreeUnpacker1 != null)) {
                                subtreeUnpacker1.Dispose();
                            }
                        }
                    }
                }
                if ((unpacked1 != null)) {
                    result.Rewards = unpacked1;
                }
                nullCount = (nullCount + 1);
            }
            else {
                int itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < itemsCount); i = (i + 1)) {
                    string key0 = default(string);
                    string unpacked2 = default(string);
                    unpacked2 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.UpPromotionLevelResponse), "MemberName");
                    if ((unpacked2 != null)) {
                        key0 = unpacked2;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((key0 == "Rewards")) {
                        Elsavio.Core.WebApi.Response.Possession.PossessionObject[] unpacked3 = null;
                        if ((unpacker.Read() == false)) {
                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                        }
                        if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) == false)) {
                            unpacked3 = this._serializer1.UnpackFrom(unpacker);
                        }
                        else {
                            MsgPack.Unpacker subtreeUnpacker2 = default(MsgPack.Unpacker);
                            subtreeUnpacker2 = null;
                            subtreeUnpacker2 = unpacker.ReadSubtree();
                            try {
                                unpacked3 = this._serializer1.UnpackFrom(subtreeUnpacker2);
                            }
                            finally {
                                if ((subtreeUnpacker2 != null)) {
                                    subtreeUnpacker2.Dispose();
                                }
                            }
                        }
                        if ((unpacked3 != null)) {
                            result.Rewards = unpacked3;
                        }
                    }
                    else {
                        if ((key0 == "PlayerCharacter")) {
                            Elsavio.Core.WebApi.Response.PlayerCharacter unpacked4 = null;
                            if ((unpacker.Read() == false)) {
                                throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                            }
                            if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) == false)) {
                                unpacked4 = this._serializer0.UnpackFrom(unpacker);
                            }
                            else {
                                MsgPack.Unpacker subtreeUnpacker3 = default(MsgPack.Unpacker);
                                subtreeUnpacker3 = null;
                                subtreeUnpacker3 = unpacker.ReadSubtree();
                                try {
                                    unpacked4 = this._serializer0.UnpackFrom(subtreeUnpacker3);
                                }
                                finally {
                                    if ((subtreeUnpacker3 != null)) {
                                        subtreeUnpacker3.Dispose();
                                    }
                                }
                            }
                            if ((unpacked4 != null)) {
                                result.PlayerCharacter = unpacked4;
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
            if (condition) {
                return whenTrue;
            }
            else {
                return whenFalse;
            }
        }
    }
}
