namespace Elsavio.MessagePackSerializers {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_ChangeDeckResponseSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ChangeDeckResponse> {
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError> _serializer1;
        
        public Elsavio_Core_WebApi_Response_Event_ArenaEvent_ChangeDeckResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError>(schema1);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Event.ArenaEvent.ChangeDeckResponse objectTree) {
            packer.PackArrayHeader(2);
            this._serializer0.PackTo(packer, objectTree.ArenaEventPlayer);
            this._serializer1.PackTo(packer, objectTree.Error);
        }
        
        protected override Elsavio.Core.WebApi.Response.Event.ArenaEvent.ChangeDeckResponse UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Event.ArenaEvent.ChangeDeckResponse result = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ChangeDeckResponse);
            result = new Elsavio.Core.WebApi.Response.Event.ArenaEvent.ChangeDeckResponse();
            if (unpacker.IsArrayHeader) {
                int itemsCount = 0;
                int unpacked = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer nullable0 = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer);
                nullable0 = null;
                if ((unpacked < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
                    }
                    if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
                                == false)) {
                        nullable0 = this._serializer0.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable0 = default(MsgPack.Unpacker);
                        disposable0 = null;
                        disposable0 = unpacker.ReadSubtree();
                        try {
                            nullable0 = this._serializer0.UnpackFrom(disposable0);
                        }
                        finally {
                            if ((disposable0 != null)) {
                                disposable0.Dispose();
                            }
                        }
                    }
                }
                if ((nullable0 != null)) {
                    result.ArenaEventPlayer = nullable0;
                }
                unpacked = (unpacked + 1);
                Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError nullable1 = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError);
                nullable1 = null;
                if ((unpacked < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(1);
                    }
                    if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
                                == false)) {
                        nullable1 = this._serializer1.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable1 = default(MsgPack.Unpacker);
                        disposable1 = null;
                        disposable1 = unpacker.ReadSubtree();
                        try {
                            nullable1 = this._serializer1.UnpackFrom(disposable1);
                        }
                        finally {
                            if ((disposable1 != null)) {
                                disposable1.Dispose();
                            }
                        }
                    }
                }
                if ((nullable1 != null)) {
                    result.Error = nullable1;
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
                    unpacked0 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ChangeDeckResponse), "MemberName");
                    if ((unpacked0 != null)) {
                        memberName = unpacked0;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "Error")) {
                        Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError nullable2 = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError);
                        nullable2 = null;
                        if ((unpacker.Read() == false)) {
                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                        }
                        if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
                                    == false)) {
                            nullable2 = this._serializer1.UnpackFrom(unpacker);
                        }
                        else {
                            MsgPack.Unpacker disposable2 = default(MsgPack.Unpacker);
                            disposable2 = null;
                            disposable2 = unpacker.ReadSubtree();
                            try {
                                nullable2 = this._serializer1.UnpackFrom(disposable2);
                            }
                            finally {
                                if ((disposable2 != null)) {
                                    disposable2.Dispose();
                                }
                            }
                        }
                        if ((nullable2 != null)) {
                            result.Error = nullable2;
                        }
                    }
                    else {
                        if ((memberName == "ArenaEventPlayer")) {
                            Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer nullable3 = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer);
                            nullable3 = null;
                            if ((unpacker.Read() == false)) {
                                throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                            }
                            if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
                                        == false)) {
                                nullable3 = this._serializer0.UnpackFrom(unpacker);
                            }
                            else {
                                MsgPack.Unpacker disposable3 = default(MsgPack.Unpacker);
                                disposable3 = null;
                                disposable3 = unpacker.ReadSubtree();
                                try {
                                    nullable3 = this._serializer0.UnpackFrom(disposable3);
                                }
                                finally {
                                    if ((disposable3 != null)) {
                                        disposable3.Dispose();
                                    }
                                }
                            }
                            if ((nullable3 != null)) {
                                result.ArenaEventPlayer = nullable3;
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
