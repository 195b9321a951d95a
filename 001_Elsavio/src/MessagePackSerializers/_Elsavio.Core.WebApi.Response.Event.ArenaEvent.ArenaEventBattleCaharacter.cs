namespace Elsavio.MessagePackSerializers
{
    using Elsavio.Core.WebApi.Response.Event.ArenaEvent;

    /// <summary>
    /// MessagePackSerializer for <see cref="ArenaEventBattleCaharacter"/>.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEventBattleCaharacterSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter> {
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Battle.BattleCharacter[]> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<byte> _serializer1;
        
        public Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEventBattleCaharacterSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.Battle.BattleCharacter[]>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<byte>(schema1);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter objectTree) {
            packer.PackArrayHeader(2);
            this._serializer0.PackTo(packer, objectTree.DeckCharacters);
            this._serializer1.PackTo(packer, objectTree.Department);
        }
        
        protected override Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter result = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter);
            result = new Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter();
            if ((unpacker.IsArrayHeader == true)) {
                int unpackerItemsCount = default(int);
                unpackerItemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                int itemsCount = default(int);
                itemsCount = 0;
                Elsavio.Core.WebApi.Response.Battle.BattleCharacter[] nullable0 = default(Elsavio.Core.WebApi.Response.Battle.BattleCharacter[]);
                nullable0 = null;
                if ((itemsCount < unpackerItemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false))) {
                        nullable0 = this._serializer0.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable0 = default(MsgPack.Unpacker);
                        disposable0 = null;
                        try {
                            disposable0 = unpacker.ReadSubtree();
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
                    result.DeckCharacters = nullable0;
                }
                itemsCount = (itemsCount + 1);
                System.Nullable<byte> nullable1 = default(System.Nullable<byte>);
                nullable1 = default(System.Nullable<byte>);
                if ((itemsCount < unpackerItemsCount)) {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter), "Byte Department");
                }
                if (nullable1.HasValue) {
                    result.Department = nullable1.Value;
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
                    tempString = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter), "MemberName");
                    if ((tempString != null)) {
                        key = tempString;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((key == "Department")) {
                        System.Nullable<byte> nullable2 = default(System.Nullable<byte>);
                        nullable2 = default(System.Nullable<byte>);
                        nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter), "Byte Department");
                        if (nullable2.HasValue) {
                            result.Department = nullable2.Value;
                        }
                    }
                    else {
                        if ((key == "DeckCharacters")) {
                            Elsavio.Core.WebApi.Response.Battle.BattleCharacter[] nullable3 = default(Elsavio.Core.WebApi.Response.Battle.BattleCharacter[]);
                            nullable3 = null;
                            if ((unpacker.Read() == false)) {
                                throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(itemsCount);
                            }
                            if (((unpacker.IsArrayHeader == false) 
                                        && (unpacker.IsMapHeader == false))) {
                                nullable3 = this._serializer0.UnpackFrom(unpacker);
                            }
                            else {
                                MsgPack.Unpacker disposable1 = default(MsgPack.Unpacker);
                                disposable1 = null;
                                try {
                                    disposable1 = unpacker.ReadSubtree();
                                    nullable3 = this._serializer0.UnpackFrom(disposable1);
                                }
                                finally {
                                    if ((disposable1 != null)) {
                                        disposable1.Dispose();
                                    }
                                }
                            }
                            if ((nullable3 != null)) {
                                result.DeckCharacters = nullable3;
                            }
                        }
                        else {
                            unpacker.Skip();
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
