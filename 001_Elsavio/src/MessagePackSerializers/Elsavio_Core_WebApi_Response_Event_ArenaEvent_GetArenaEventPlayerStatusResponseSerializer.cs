namespace Elsavio.MessagePackSerializers {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_GetArenaEventPlayerStatusResponseSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetArenaEventPlayerStatusResponse> {
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer> _serializer0;
        
        public Elsavio_Core_WebApi_Response_Event_ArenaEvent_GetArenaEventPlayerStatusResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer>(schema0);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetArenaEventPlayerStatusResponse objectTree) {
            packer.PackArrayHeader(1);
            this._serializer0.PackTo(packer, objectTree.ArenaEventPlayer);
        }
        
        protected override Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetArenaEventPlayerStatusResponse UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetArenaEventPlayerStatusResponse result = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetArenaEventPlayerStatusResponse);
            result = new Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetArenaEventPlayerStatusResponse();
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
            }
            else {
                int itemsCount0 = 0;
                itemsCount0 = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < itemsCount0); i = (i + 1)) {
                    string memberName = default(string);
                    memberName = null;
                    string unpacked0 = default(string);
                    unpacked0 = null;
                    unpacked0 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.GetArenaEventPlayerStatusResponse), "MemberName");
                    if ((unpacked0 != null)) {
                        memberName = unpacked0;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "ArenaEventPlayer")) {
                        Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer nullable1 = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer);
                        nullable1 = null;
                        if ((unpacker.Read() == false)) {
                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                        }
                        if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
                                    == false)) {
                            nullable1 = this._serializer0.UnpackFrom(unpacker);
                        }
                        else {
                            MsgPack.Unpacker disposable1 = default(MsgPack.Unpacker);
                            disposable1 = null;
                            disposable1 = unpacker.ReadSubtree();
                            try {
                                nullable1 = this._serializer0.UnpackFrom(disposable1);
                            }
                            finally {
                                if ((disposable1 != null)) {
                                    disposable1.Dispose();
                                }
                            }
                        }
                        if ((nullable1 != null)) {
                            result.ArenaEventPlayer = nullable1;
                        }
                    }
                    else {
                        unpacker.Skip();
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
