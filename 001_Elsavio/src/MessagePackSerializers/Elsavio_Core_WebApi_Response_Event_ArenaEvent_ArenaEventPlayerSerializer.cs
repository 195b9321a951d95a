namespace Elsavio.MessagePackSerializers {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEventPlayerSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer> {
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter[]> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank[]> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer2;
        
        private MsgPack.Serialization.MessagePackSerializer<ushort> _serializer3;
        
        private MsgPack.Serialization.MessagePackSerializer<string> _serializer4;
        
        private MsgPack.Serialization.MessagePackSerializer<System.Nullable<byte>> _serializer5;
        
        public Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEventPlayerSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter[]>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank[]>(schema1);
            MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<uint>(schema2);
            MsgPack.Serialization.PolymorphismSchema schema3 = default(MsgPack.Serialization.PolymorphismSchema);
            schema3 = null;
            this._serializer3 = context.GetSerializer<ushort>(schema3);
            MsgPack.Serialization.PolymorphismSchema schema4 = default(MsgPack.Serialization.PolymorphismSchema);
            schema4 = null;
            this._serializer4 = context.GetSerializer<string>(schema4);
            MsgPack.Serialization.PolymorphismSchema schema5 = default(MsgPack.Serialization.PolymorphismSchema);
            schema5 = null;
            this._serializer5 = context.GetSerializer<System.Nullable<byte>>(schema5);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer objectTree) {
            packer.PackArrayHeader(10);
            this._serializer0.PackTo(packer, objectTree.ArenaEventBattleCaharacter);
            this._serializer1.PackTo(packer, objectTree.ArenaEventRanks);
            this._serializer2.PackTo(packer, objectTree.AvatarCharacterID);
            this._serializer3.PackTo(packer, objectTree.LastArenaEventBP);
            this._serializer2.PackTo(packer, objectTree.LastArenaEventBPUpdatedAt);
            this._serializer3.PackTo(packer, objectTree.Level);
            this._serializer3.PackTo(packer, objectTree.MaxArenaEventBP);
            this._serializer4.PackTo(packer, objectTree.Name);
            this._serializer5.PackTo(packer, objectTree.OpponentCandidateNo);
            this._serializer2.PackTo(packer, objectTree.PlayerID);
        }
        
        protected override Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer result = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer);
            result = new Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer();
            if (unpacker.IsArrayHeader) {
                int itemsCount = 0;
                int unpacked = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter[] nullable0 = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter[]);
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
                    result.ArenaEventBattleCaharacter = nullable0;
                }
                unpacked = (unpacked + 1);
                Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank[] nullable1 = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank[]);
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
                    result.ArenaEventRanks = nullable1;
                }
                unpacked = (unpacked + 1);
                System.Nullable<uint> nullable2 = default(System.Nullable<uint>);
                nullable2 = new System.Nullable<uint>();
                if ((unpacked < itemsCount)) {
                    nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt32 AvatarCharacterID");
                }
                if (nullable2.HasValue) {
                    result.AvatarCharacterID = nullable2.Value;
                }
                unpacked = (unpacked + 1);
                System.Nullable<ushort> nullable3 = default(System.Nullable<ushort>);
                nullable3 = new System.Nullable<ushort>();
                if ((unpacked < itemsCount)) {
                    nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt16 LastArenaEventBP");
                }
                if (nullable3.HasValue) {
                    result.LastArenaEventBP = nullable3.Value;
                }
                unpacked = (unpacked + 1);
                System.Nullable<uint> nullable4 = default(System.Nullable<uint>);
                nullable4 = new System.Nullable<uint>();
                if ((unpacked < itemsCount)) {
                    nullable4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt32 LastArenaEventBPUpdatedAt");
                }
                if (nullable4.HasValue) {
                    result.LastArenaEventBPUpdatedAt = nullable4.Value;
                }
                unpacked = (unpacked + 1);
                System.Nullable<ushort> nullable5 = default(System.Nullable<ushort>);
                nullable5 = new System.Nullable<ushort>();
                if ((unpacked < itemsCount)) {
                    nullable5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt16 Level");
                }
                if (nullable5.HasValue) {
                    result.Level = nullable5.Value;
                }
                unpacked = (unpacked + 1);
                System.Nullable<ushort> nullable6 = default(System.Nullable<ushort>);
                nullable6 = new System.Nullable<ushort>();
                if ((unpacked < itemsCount)) {
                    nullable6 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt16 MaxArenaEventBP");
                }
                if (nullable6.HasValue) {
                    result.MaxArenaEventBP = nullable6.Value;
                }
                unpacked = (unpacked + 1);
                string nullable7 = default(string);
                nullable7 = null;
                if ((unpacked < itemsCount)) {
                    nullable7 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "System.String Name");
                }
                if ((nullable7 != null)) {
                    result.Name = nullable7;
                }
                unpacked = (unpacked + 1);
                System.Nullable<byte> nullable8 = default(System.Nullable<byte>);
                nullable8 = new System.Nullable<byte>();
                if ((unpacked < itemsCount)) {
                    nullable8 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "System.Nullable`1[System.Byte] OpponentCandidateNo");
                }
                if (nullable8.HasValue) {
                    result.OpponentCandidateNo = nullable8;
                }
                unpacked = (unpacked + 1);
                System.Nullable<uint> nullable9 = default(System.Nullable<uint>);
                nullable9 = new System.Nullable<uint>();
                if ((unpacked < itemsCount)) {
                    nullable9 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt32 PlayerID");
                }
                if (nullable9.HasValue) {
                    result.PlayerID = nullable9.Value;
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
                    unpacked0 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "MemberName");
                    if ((unpacked0 != null)) {
                        memberName = unpacked0;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "PlayerID")) {
                        System.Nullable<uint> nullable10 = default(System.Nullable<uint>);
                        nullable10 = new System.Nullable<uint>();
                        nullable10 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt32 PlayerID");
                        if (nullable10.HasValue) {
                            result.PlayerID = nullable10.Value;
                        }
                    }
                    else {
                        if ((memberName == "OpponentCandidateNo")) {
                            System.Nullable<byte> nullable11 = default(System.Nullable<byte>);
                            nullable11 = new System.Nullable<byte>();
                            nullable11 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "System.Nullable`1[System.Byte] OpponentCandidateNo");
                            if (nullable11.HasValue) {
                                result.OpponentCandidateNo = nullable11;
                            }
                        }
                        else {
                            if ((memberName == "Name")) {
                                string nullable12 = default(string);
                                nullable12 = null;
                                nullable12 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "System.String Name");
                                if ((nullable12 != null)) {
                                    result.Name = nullable12;
                                }
                            }
                            else {
                                if ((memberName == "MaxArenaEventBP")) {
                                    System.Nullable<ushort> nullable13 = default(System.Nullable<ushort>);
                                    nullable13 = new System.Nullable<ushort>();
                                    nullable13 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt16 MaxArenaEventBP");
                                    if (nullable13.HasValue) {
                                        result.MaxArenaEventBP = nullable13.Value;
                                    }
                                }
                                else {
                                    if ((memberName == "Level")) {
                                        System.Nullable<ushort> nullable14 = default(System.Nullable<ushort>);
                                        nullable14 = new System.Nullable<ushort>();
                                        nullable14 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt16 Level");
                                        if (nullable14.HasValue) {
                                            result.Level = nullable14.Value;
                                        }
                                    }
                                    else {
                                        if ((memberName == "LastArenaEventBPUpdatedAt")) {
                                            System.Nullable<uint> nullable15 = default(System.Nullable<uint>);
                                            nullable15 = new System.Nullable<uint>();
                                            nullable15 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt32 LastArenaEventBPUpdatedAt");
                                            if (nullable15.HasValue) {
                                                result.LastArenaEventBPUpdatedAt = nullable15.Value;
                                            }
                                        }
                                        else {
                                            if ((memberName == "LastArenaEventBP")) {
                                                System.Nullable<ushort> nullable16 = default(System.Nullable<ushort>);
                                                nullable16 = new System.Nullable<ushort>();
                                                nullable16 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt16 LastArenaEventBP");
                                                if (nullable16.HasValue) {
                                                    result.LastArenaEventBP = nullable16.Value;
                                                }
                                            }
                                            else {
                                                if ((memberName == "AvatarCharacterID")) {
                                                    System.Nullable<uint> nullable17 = default(System.Nullable<uint>);
                                                    nullable17 = new System.Nullable<uint>();
                                                    nullable17 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer), "UInt32 AvatarCharacterID");
                                                    if (nullable17.HasValue) {
                                                        result.AvatarCharacterID = nullable17.Value;
                                                    }
                                                }
                                                else {
                                                    if ((memberName == "ArenaEventRanks")) {
                                                        Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank[] nullable18 = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEvnetRank[]);
                                                        nullable18 = null;
                                                        if ((unpacker.Read() == false)) {
                                                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                                        }
                                                        if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
                                                                    == false)) {
                                                            nullable18 = this._serializer1.UnpackFrom(unpacker);
                                                        }
                                                        else {
                                                            MsgPack.Unpacker disposable2 = default(MsgPack.Unpacker);
                                                            disposable2 = null;
                                                            disposable2 = unpacker.ReadSubtree();
                                                            try {
                                                                nullable18 = this._serializer1.UnpackFrom(disposable2);
                                                            }
                                                            finally {
                                                                if ((disposable2 != null)) {
                                                                    disposable2.Dispose();
                                                                }
                                                            }
                                                        }
                                                        if ((nullable18 != null)) {
                                                            result.ArenaEventRanks = nullable18;
                                                        }
                                                    }
                                                    else {
                                                        if ((memberName == "ArenaEventBattleCaharacter")) {
                                                            Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter[] nullable19 = default(Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter[]);
                                                            nullable19 = null;
                                                            if ((unpacker.Read() == false)) {
                                                                throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                                            }
                                                            if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
                                                                        == false)) {
                                                                nullable19 = this._serializer0.UnpackFrom(unpacker);
                                                            }
                                                            else {
                                                                MsgPack.Unpacker disposable3 = default(MsgPack.Unpacker);
                                                                disposable3 = null;
                                                                disposable3 = unpacker.ReadSubtree();
                                                                try {
                                                                    nullable19 = this._serializer0.UnpackFrom(disposable3);
                                                                }
                                                                finally {
                                                                    if ((disposable3 != null)) {
                                                                        disposable3.Dispose();
                                                                    }
                                                                }
                                                            }
                                                            if ((nullable19 != null)) {
                                                                result.ArenaEventBattleCaharacter = nullable19;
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
                }
            }
            return result;
        }
        
        private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse) {
            return (condition ? whenTrue : whenFalse);
        }
    }
}
