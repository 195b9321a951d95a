namespace Elsavio.MessagePackSerializers {
    
    
    /// <summary>
    /// MessagePackSerializer implementation for Elsavio.Core.WebApi.Response.Arena.ResetCoolTimeResponse.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_Arena_ResetCoolTimeResponseSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Arena.ResetCoolTimeResponse> {
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Arena.ArenaError> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.PlayerStatus> _serializer1;
        
        public Elsavio_Core_WebApi_Response_Arena_ResetCoolTimeResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.Arena.ArenaError>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<Elsavio.Core.WebApi.Response.PlayerStatus>(schema1);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Arena.ResetCoolTimeResponse objectTree) {
            packer.PackArrayHeader(2);
            this._serializer0.PackTo(packer, objectTree.Error);
            this._serializer1.PackTo(packer, objectTree.PlayerStatus);
        }
        
        protected override Elsavio.Core.WebApi.Response.Arena.ResetCoolTimeResponse UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Arena.ResetCoolTimeResponse result = default(Elsavio.Core.WebApi.Response.Arena.ResetCoolTimeResponse);
            result = new Elsavio.Core.WebApi.Response.Arena.ResetCoolTimeResponse();
            if (unpacker.IsArrayHeader) {
                int nextSchemaIndex = 0;
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                Elsavio.Core.WebApi.Response.Arena.ArenaError local_0 = default(Elsavio.Core.WebApi.Response.Arena.ArenaError);
                local_0 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false))) {
                        local_0 = this._serializer0.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable7 = default(MsgPack.Unpacker);
                        disposable7 = null;
                        disposable7 = unpacker.ReadSubtree();
                        try {
                            local_0 = this._serializer0.UnpackFrom(disposable7);
                        }
                        finally {
                            if ((disposable7 != null)) {
                                ((System.IDisposable)(disposable7)).Dispose();
                            }
                        }
                    }
                }
                if ((local_0 != null)) {
                    result.Error = local_0;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                Elsavio.Core.WebApi.Response.PlayerStatus local_1 = default(Elsavio.Core.WebApi.Response.PlayerStatus);
                local_1 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(1);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false))) {
                        local_1 = this._serializer1.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable8 = default(MsgPack.Unpacker);
                        disposable8 = null;
                        disposable8 = unpacker.ReadSubtree();
                        try {
                            local_1 = this._serializer1.UnpackFrom(disposable8);
                        }
                        finally {
                            if ((disposable8 != null)) {
                                ((System.IDisposable)(disposable8)).Dispose();
                            }
                        }
                    }
                }
                if ((local_1 != null)) {
                    result.PlayerStatus = local_1;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
            }
            else {
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < itemsCount); i = (i + 1)) {
                    string local_2 = default(string);
                    local_2 = null;
                    string local_3 = default(string);
                    local_3 = null;
                    local_3 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Arena.ResetCoolTimeResponse), "MemberName");
                    if ((local_3 != null)) {
                        local_2 = local_3;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((local_2.Equals("PlayerStatus") == true)) {
                        Elsavio.Core.WebApi.Response.PlayerStatus local_4 = default(Elsavio.Core.WebApi.Response.PlayerStatus);
                        local_4 = null;
                        if ((unpacker.Read() == false)) {
                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                        }
                        if (((unpacker.IsArrayHeader == false) 
                                    && (unpacker.IsMapHeader == false))) {
                            local_4 = this._serializer1.UnpackFrom(unpacker);
                        }
                        else {
                            MsgPack.Unpacker disposable9 = default(MsgPack.Unpacker);
                            disposable9 = null;
                            disposable9 = unpacker.ReadSubtree();
                            try {
                                local_4 = this._serializer1.UnpackFrom(disposable9);
                            }
                            finally {
                                if ((disposable9 != null)) {
                                    ((System.IDisposable)(disposable9)).Dispose();
                                }
                            }
                        }
                        if ((local_4 != null)) {
                            result.PlayerStatus = local_4;
                        }
                    }
                    else {
                        if ((local_2.Equals("Error") == true)) {
                            Elsavio.Core.WebApi.Response.Arena.ArenaError local_5 = default(Elsavio.Core.WebApi.Response.Arena.ArenaError);
                            local_5 = null;
                            if ((unpacker.Read() == false)) {
                                throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                            }
                            if (((unpacker.IsArrayHeader == false) 
                                        && (unpacker.IsMapHeader == false))) {
                                local_5 = this._serializer0.UnpackFrom(unpacker);
                            }
                            else {
                                MsgPack.Unpacker disposable10 = default(MsgPack.Unpacker);
                                disposable10 = null;
                                disposable10 = unpacker.ReadSubtree();
                                try {
                                    local_5 = this._serializer0.UnpackFrom(disposable10);
                                }
                                finally {
                                    if ((disposable10 != null)) {
                                        ((System.IDisposable)(disposable10)).Dispose();
                                    }
                                }
                            }
                            if ((local_5 != null)) {
                                result.Error = local_5;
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
            if ((condition == true)) {
                return whenTrue;
            }
            else {
                return whenFalse;
            }
        }
    }
    
    /// <summary>
    /// MessagePackSerializer implementation for
    /// Elsavio.Core.WebApi.Response.Battle.AdditionalInformation.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_Battle_AdditionalInformationSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Battle.AdditionalInformation> {
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Battle.CpuBattleStory> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<string> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<int[]> _serializer2;
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer3;
        
        private MsgPack.Serialization.MessagePackSerializer<System.Nullable<uint>> _serializer4;
        
        private MsgPack.Serialization.MessagePackSerializer<byte> _serializer5;
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer6;
        
        private MsgPack.Serialization.MessagePackSerializer<System.Nullable<byte>> _serializer7;
        
        private MsgPack.Serialization.MessagePackSerializer<System.Nullable<Elsavio.Core.Game.Battle.WaveGaugeType>> _serializer8;
        
        public Elsavio_Core_WebApi_Response_Battle_AdditionalInformationSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.Battle.CpuBattleStory>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<string>(schema1);
            MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<int[]>(schema2);
            MsgPack.Serialization.PolymorphismSchema schema3 = default(MsgPack.Serialization.PolymorphismSchema);
            schema3 = null;
            this._serializer3 = context.GetSerializer<bool>(schema3);
            MsgPack.Serialization.PolymorphismSchema schema4 = default(MsgPack.Serialization.PolymorphismSchema);
            schema4 = null;
            this._serializer4 = context.GetSerializer<System.Nullable<uint>>(schema4);
            MsgPack.Serialization.PolymorphismSchema schema5 = default(MsgPack.Serialization.PolymorphismSchema);
            schema5 = null;
            this._serializer5 = context.GetSerializer<byte>(schema5);
            MsgPack.Serialization.PolymorphismSchema schema6 = default(MsgPack.Serialization.PolymorphismSchema);
            schema6 = null;
            this._serializer6 = context.GetSerializer<uint>(schema6);
            MsgPack.Serialization.PolymorphismSchema schema7 = default(MsgPack.Serialization.PolymorphismSchema);
            schema7 = null;
            this._serializer7 = context.GetSerializer<System.Nullable<byte>>(schema7);
            MsgPack.Serialization.PolymorphismSchema schema8 = default(MsgPack.Serialization.PolymorphismSchema);
            schema8 = null;
            this._serializer8 = context.GetSerializer<System.Nullable<Elsavio.Core.Game.Battle.WaveGaugeType>>(schema8);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Battle.AdditionalInformation objectTree) {
            packer.PackArrayHeader(17);
            this._serializer0.PackTo(packer, objectTree.AfterBattleStory);
            this._serializer0.PackTo(packer, objectTree.AfterBossDieStory);
            this._serializer1.PackTo(packer, objectTree.BattleSubtitleTextKey);
            this._serializer2.PackTo(packer, objectTree.BattleSubtitleTextParams);
            this._serializer1.PackTo(packer, objectTree.BattleTitleTextKey);
            this._serializer2.PackTo(packer, objectTree.BattleTitleTextParams);
            this._serializer0.PackTo(packer, objectTree.BeforeBattleStory);
            this._serializer0.PackTo(packer, objectTree.BeforeBossWaveStory);
            this._serializer3.PackTo(packer, objectTree.DoNotUseActiveAction);
            this._serializer4.PackTo(packer, objectTree.EnemyFixedTotalMaxHP);
            this._serializer1.PackTo(packer, objectTree.EnemyPlayerName);
            this._serializer1.PackTo(packer, objectTree.OwnPlayerName);
            this._serializer5.PackTo(packer, objectTree.RaidBossLevel);
            this._serializer6.PackTo(packer, objectTree.RaidBossOwnPlayerDamage);
            this._serializer7.PackTo(packer, objectTree.WaveGaugeLevel);
            this._serializer1.PackTo(packer, objectTree.WaveGaugeTextKey);
            this._serializer8.PackTo(packer, objectTree.WaveGaugeType);
        }
        
        protected override Elsavio.Core.WebApi.Response.Battle.AdditionalInformation UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Battle.AdditionalInformation result = default(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation);
            result = new Elsavio.Core.WebApi.Response.Battle.AdditionalInformation();
            if (unpacker.IsArrayHeader) {
                int nextSchemaIndex = 0;
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                Elsavio.Core.WebApi.Response.Battle.CpuBattleStory local_0 = default(Elsavio.Core.WebApi.Response.Battle.CpuBattleStory);
                local_0 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false))) {
                        local_0 = this._serializer0.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable7 = default(MsgPack.Unpacker);
                        disposable7 = null;
                        disposable7 = unpacker.ReadSubtree();
                        try {
                            local_0 = this._serializer0.UnpackFrom(disposable7);
                        }
                        finally {
                            if ((disposable7 != null)) {
                                ((System.IDisposable)(disposable7)).Dispose();
                            }
                        }
                    }
                }
                if ((local_0 != null)) {
                    result.AfterBattleStory = local_0;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                Elsavio.Core.WebApi.Response.Battle.CpuBattleStory local_1 = default(Elsavio.Core.WebApi.Response.Battle.CpuBattleStory);
                local_1 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(1);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false))) {
                        local_1 = this._serializer0.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable8 = default(MsgPack.Unpacker);
                        disposable8 = null;
                        disposable8 = unpacker.ReadSubtree();
                        try {
                            local_1 = this._serializer0.UnpackFrom(disposable8);
                        }
                        finally {
                            if ((disposable8 != null)) {
                                ((System.IDisposable)(disposable8)).Dispose();
                            }
                        }
                    }
                }
                if ((local_1 != null)) {
                    result.AfterBossDieStory = local_1;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                string local_2 = default(string);
                local_2 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    local_2 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.String BattleSubtitleTextKey");
                }
                if ((local_2 != null)) {
                    result.BattleSubtitleTextKey = local_2;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                int[] local_3 = default(int[]);
                local_3 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(3);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false))) {
                        local_3 = this._serializer2.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable9 = default(MsgPack.Unpacker);
                        disposable9 = null;
                        disposable9 = unpacker.ReadSubtree();
                        try {
                            local_3 = this._serializer2.UnpackFrom(disposable9);
                        }
                        finally {
                            if ((disposable9 != null)) {
                                ((System.IDisposable)(disposable9)).Dispose();
                            }
                        }
                    }
                }
                if ((local_3 != null)) {
                    result.BattleSubtitleTextParams = local_3;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                string local_4 = default(string);
                local_4 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    local_4 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.String BattleTitleTextKey");
                }
                if ((local_4 != null)) {
                    result.BattleTitleTextKey = local_4;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                int[] local_5 = default(int[]);
                local_5 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(5);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false))) {
                        local_5 = this._serializer2.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable10 = default(MsgPack.Unpacker);
                        disposable10 = null;
                        disposable10 = unpacker.ReadSubtree();
                        try {
                            local_5 = this._serializer2.UnpackFrom(disposable10);
                        }
                        finally {
                            if ((disposable10 != null)) {
                                ((System.IDisposable)(disposable10)).Dispose();
                            }
                        }
                    }
                }
                if ((local_5 != null)) {
                    result.BattleTitleTextParams = local_5;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                Elsavio.Core.WebApi.Response.Battle.CpuBattleStory local_6 = default(Elsavio.Core.WebApi.Response.Battle.CpuBattleStory);
                local_6 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(6);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false))) {
                        local_6 = this._serializer0.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable11 = default(MsgPack.Unpacker);
                        disposable11 = null;
                        disposable11 = unpacker.ReadSubtree();
                        try {
                            local_6 = this._serializer0.UnpackFrom(disposable11);
                        }
                        finally {
                            if ((disposable11 != null)) {
                                ((System.IDisposable)(disposable11)).Dispose();
                            }
                        }
                    }
                }
                if ((local_6 != null)) {
                    result.BeforeBattleStory = local_6;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                Elsavio.Core.WebApi.Response.Battle.CpuBattleStory local_7 = default(Elsavio.Core.WebApi.Response.Battle.CpuBattleStory);
                local_7 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(7);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false))) {
                        local_7 = this._serializer0.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable12 = default(MsgPack.Unpacker);
                        disposable12 = null;
                        disposable12 = unpacker.ReadSubtree();
                        try {
                            local_7 = this._serializer0.UnpackFrom(disposable12);
                        }
                        finally {
                            if ((disposable12 != null)) {
                                ((System.IDisposable)(disposable12)).Dispose();
                            }
                        }
                    }
                }
                if ((local_7 != null)) {
                    result.BeforeBossWaveStory = local_7;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<bool> local_8 = default(System.Nullable<bool>);
                local_8 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    local_8 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "Boolean DoNotUseActiveAction");
                }
                if (local_8.HasValue) {
                    result.DoNotUseActiveAction = local_8.Value;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<uint> local_9 = default(System.Nullable<uint>);
                local_9 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    local_9 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.Nullable`1[System.UInt32] EnemyFixedTotalMaxHP");
                }
                if (local_9.HasValue) {
                    result.EnemyFixedTotalMaxHP = local_9;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                string local_10 = default(string);
                local_10 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    local_10 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.String EnemyPlayerName");
                }
                if ((local_10 != null)) {
                    result.EnemyPlayerName = local_10;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                string local_11 = default(string);
                local_11 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    local_11 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.String OwnPlayerName");
                }
                if ((local_11 != null)) {
                    result.OwnPlayerName = local_11;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<byte> local_12 = default(System.Nullable<byte>);
                local_12 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    local_12 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "Byte RaidBossLevel");
                }
                if (local_12.HasValue) {
                    result.RaidBossLevel = local_12.Value;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<uint> local_13 = default(System.Nullable<uint>);
                local_13 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    local_13 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "UInt32 RaidBossOwnPlayerDamage");
                }
                if (local_13.HasValue) {
                    result.RaidBossOwnPlayerDamage = local_13.Value;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<byte> local_14 = default(System.Nullable<byte>);
                local_14 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    local_14 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.Nullable`1[System.Byte] WaveGaugeLevel");
                }
                if (local_14.HasValue) {
                    result.WaveGaugeLevel = local_14;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                string local_15 = default(string);
                local_15 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    local_15 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.String WaveGaugeTextKey");
                }
                if ((local_15 != null)) {
                    result.WaveGaugeTextKey = local_15;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<Elsavio.Core.Game.Battle.WaveGaugeType> local_16 = default(System.Nullable<Elsavio.Core.Game.Battle.WaveGaugeType>);
                local_16 = null;
                if ((nextSchemaIndex < itemsCount)) {
                    if ((unpacker.Read() == false)) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(16);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false))) {
                        local_16 = this._serializer8.UnpackFrom(unpacker);
                    }
                    else {
                        MsgPack.Unpacker disposable13 = default(MsgPack.Unpacker);
                        disposable13 = null;
                        disposable13 = unpacker.ReadSubtree();
                        try {
                            local_16 = this._serializer8.UnpackFrom(disposable13);
                        }
                        finally {
                            if ((disposable13 != null)) {
                                ((System.IDisposable)(disposable13)).Dispose();
                            }
                        }
                    }
                }
                if (local_16.HasValue) {
                    result.WaveGaugeType = local_16;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
            }
            else {
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < itemsCount); i = (i + 1)) {
                    string local_17 = default(string);
                    local_17 = null;
                    string local_18 = default(string);
                    local_18 = null;
                    local_18 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "MemberName");
                    if ((local_18 != null)) {
                        local_17 = local_18;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((local_17.Equals("WaveGaugeType") == true)) {
                        System.Nullable<Elsavio.Core.Game.Battle.WaveGaugeType> local_19 = default(System.Nullable<Elsavio.Core.Game.Battle.WaveGaugeType>);
                        local_19 = null;
                        if ((unpacker.Read() == false)) {
                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                        }
                        if (((unpacker.IsArrayHeader == false) 
                                    && (unpacker.IsMapHeader == false))) {
                            local_19 = this._serializer8.UnpackFrom(unpacker);
                        }
                        else {
                            MsgPack.Unpacker disposable14 = default(MsgPack.Unpacker);
                            disposable14 = null;
                            disposable14 = unpacker.ReadSubtree();
                            try {
                                local_19 = this._serializer8.UnpackFrom(disposable14);
                            }
                            finally {
                                if ((disposable14 != null)) {
                                    ((System.IDisposable)(disposable14)).Dispose();
                                }
                            }
                        }
                        if (local_19.HasValue) {
                            result.WaveGaugeType = local_19;
                        }
                    }
                    else {
                        if ((local_17.Equals("WaveGaugeTextKey") == true)) {
                            string local_20 = default(string);
                            local_20 = null;
                            local_20 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.String WaveGaugeTextKey");
                            if ((local_20 != null)) {
                                result.WaveGaugeTextKey = local_20;
                            }
                        }
                        else {
                            if ((local_17.Equals("WaveGaugeLevel") == true)) {
                                System.Nullable<byte> local_21 = default(System.Nullable<byte>);
                                local_21 = null;
                                local_21 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.Nullable`1[System.Byte] WaveGaugeLevel");
                                if (local_21.HasValue) {
                                    result.WaveGaugeLevel = local_21;
                                }
                            }
                            else {
                                if ((local_17.Equals("RaidBossOwnPlayerDamage") == true)) {
                                    System.Nullable<uint> local_22 = default(System.Nullable<uint>);
                                    local_22 = null;
                                    local_22 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "UInt32 RaidBossOwnPlayerDamage");
                                    if (local_22.HasValue) {
                                        result.RaidBossOwnPlayerDamage = local_22.Value;
                                    }
                                }
                                else {
                                    if ((local_17.Equals("RaidBossLevel") == true)) {
                                        System.Nullable<byte> local_23 = default(System.Nullable<byte>);
                                        local_23 = null;
                                        local_23 = MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "Byte RaidBossLevel");
                                        if (local_23.HasValue) {
                                            result.RaidBossLevel = local_23.Value;
                                        }
                                    }
                                    else {
                                        if ((local_17.Equals("OwnPlayerName") == true)) {
                                            string local_24 = default(string);
                                            local_24 = null;
                                            local_24 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.String OwnPlayerName");
                                            if ((local_24 != null)) {
                                                result.OwnPlayerName = local_24;
                                            }
                                        }
                                        else {
                                            if ((local_17.Equals("EnemyPlayerName") == true)) {
                                                string local_25 = default(string);
                                                local_25 = null;
                                                local_25 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.String EnemyPlayerName");
                                                if ((local_25 != null)) {
                                                    result.EnemyPlayerName = local_25;
                                                }
                                            }
                                            else {
                                                if ((local_17.Equals("EnemyFixedTotalMaxHP") == true)) {
                                                    System.Nullable<uint> local_26 = default(System.Nullable<uint>);
                                                    local_26 = null;
                                                    local_26 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.Nullable`1[System.UInt32] EnemyFixedTotalMaxHP");
                                                    if (local_26.HasValue) {
                                                        result.EnemyFixedTotalMaxHP = local_26;
                                                    }
                                                }
                                                else {
                                                    if ((local_17.Equals("DoNotUseActiveAction") == true)) {
                                                        System.Nullable<bool> local_27 = default(System.Nullable<bool>);
                                                        local_27 = null;
                                                        local_27 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "Boolean DoNotUseActiveAction");
                                                        if (local_27.HasValue) {
                                                            result.DoNotUseActiveAction = local_27.Value;
                                                        }
                                                    }
                                                    else {
                                                        if ((local_17.Equals("BeforeBossWaveStory") == true)) {
                                                            Elsavio.Core.WebApi.Response.Battle.CpuBattleStory local_28 = default(Elsavio.Core.WebApi.Response.Battle.CpuBattleStory);
                                                            local_28 = null;
                                                            if ((unpacker.Read() == false)) {
                                                                throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                                            }
                                                            if (((unpacker.IsArrayHeader == false) 
                                                                        && (unpacker.IsMapHeader == false))) {
                                                                local_28 = this._serializer0.UnpackFrom(unpacker);
                                                            }
                                                            else {
                                                                MsgPack.Unpacker disposable15 = default(MsgPack.Unpacker);
                                                                disposable15 = null;
                                                                disposable15 = unpacker.ReadSubtree();
                                                                try {
                                                                    local_28 = this._serializer0.UnpackFrom(disposable15);
                                                                }
                                                                finally {
                                                                    if ((disposable15 != null)) {
                                                                        ((System.IDisposable)(disposable15)).Dispose();
                                                                    }
                                                                }
                                                            }
                                                            if ((local_28 != null)) {
                                                                result.BeforeBossWaveStory = local_28;
                                                            }
                                                        }
                                                        else {
                                                            if ((local_17.Equals("BeforeBattleStory") == true)) {
                                                                Elsavio.Core.WebApi.Response.Battle.CpuBattleStory local_29 = default(Elsavio.Core.WebApi.Response.Battle.CpuBattleStory);
                                                                local_29 = null;
                                                                if ((unpacker.Read() == false)) {
                                                                    throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                                                }
                                                                if (((unpacker.IsArrayHeader == false) 
                                                                            && (unpacker.IsMapHeader == false))) {
                                                                    local_29 = this._serializer0.UnpackFrom(unpacker);
                                                                }
                                                                else {
                                                                    MsgPack.Unpacker disposable16 = default(MsgPack.Unpacker);
                                                                    disposable16 = null;
                                                                    disposable16 = unpacker.ReadSubtree();
                                                                    try {
                                                                        local_29 = this._serializer0.UnpackFrom(disposable16);
                                                                    }
                                                                    finally {
                                                                        if ((disposable16 != null)) {
                                                                            ((System.IDisposable)(disposable16)).Dispose();
                                                                        }
                                                                    }
                                                                }
                                                                if ((local_29 != null)) {
                                                                    result.BeforeBattleStory = local_29;
                                                                }
                                                            }
                                                            else {
                                                                if ((local_17.Equals("BattleTitleTextParams") == true)) {
                                                                    int[] local_30 = default(int[]);
                                                                    local_30 = null;
                                                                    if ((unpacker.Read() == false)) {
                                                                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                                                    }
                                                                    if (((unpacker.IsArrayHeader == false) 
                                                                                && (unpacker.IsMapHeader == false))) {
                                                                        local_30 = this._serializer2.UnpackFrom(unpacker);
                                                                    }
                                                                    else {
                                                                        MsgPack.Unpacker disposable17 = default(MsgPack.Unpacker);
                                                                        disposable17 = null;
                                                                        disposable17 = unpacker.ReadSubtree();
                                                                        try {
                                                                            local_30 = this._serializer2.UnpackFrom(disposable17);
                                                                        }
                                                                        finally {
                                                                            if ((disposable17 != null)) {
                                                                                ((System.IDisposable)(disposable17)).Dispose();
                                                                            }
                                                                        }
                                                                    }
                                                                    if ((local_30 != null)) {
                                                                        result.BattleTitleTextParams = local_30;
                                                                    }
                                                                }
                                                                else {
                                                                    if ((local_17.Equals("BattleTitleTextKey") == true)) {
                                                                        string local_31 = default(string);
                                                                        local_31 = null;
                                                                        local_31 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.String BattleTitleTextKey");
                                                                        if ((local_31 != null)) {
                                                                            result.BattleTitleTextKey = local_31;
                                                                        }
                                                                    }
                                                                    else {
                                                                        if ((local_17.Equals("BattleSubtitleTextParams") == true)) {
                                                                            int[] local_32 = default(int[]);
                                                                            local_32 = null;
                                                                            if ((unpacker.Read() == false)) {
                                                                                throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                                                            }
                                                                            if (((unpacker.IsArrayHeader == false) 
                                                                                        && (unpacker.IsMapHeader == false))) {
                                                                                local_32 = this._serializer2.UnpackFrom(unpacker);
                                                                            }
                                                                            else {
                                                                                MsgPack.Unpacker disposable18 = default(MsgPack.Unpacker);
                                                                                disposable18 = null;
                                                                                disposable18 = unpacker.ReadSubtree();
                                                                                try {
                                                                                    local_32 = this._serializer2.UnpackFrom(disposable18);
                                                                                }
                                                                                finally {
                                                                                    if ((disposable18 != null)) {
                                                                                        ((System.IDisposable)(disposable18)).Dispose();
                                                                                    }
                                                                                }
                                                                            }
                                                                            if ((local_32 != null)) {
                                                                                result.BattleSubtitleTextParams = local_32;
                                                                            }
                                                                        }
                                                                        else {
                                                                            if ((local_17.Equals("BattleSubtitleTextKey") == true)) {
                                                                                string local_33 = default(string);
                                                                                local_33 = null;
                                                                                local_33 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Battle.AdditionalInformation), "System.String BattleSubtitleTextKey");
                                                                                if ((local_33 != null)) {
                                                                                    result.BattleSubtitleTextKey = local_33;
                                                                                }
                                                                            }
                                                                            else {
                                                                                if ((local_17.Equals("AfterBossDieStory") == true)) {
                                                                                    Elsavio.Core.WebApi.Response.Battle.CpuBattleStory local_34 = default(Elsavio.Core.WebApi.Response.Battle.CpuBattleStory);
                                                                                    local_34 = null;
                                                                                    if ((unpacker.Read() == false)) {
                                                                                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                                                                    }
                                                                                    if (((unpacker.IsArrayHeader == false) 
                                                                                                && (unpacker.IsMapHeader == false))) {
                                                                                        local_34 = this._serializer0.UnpackFrom(unpacker);
                                                                                    }
                                                                                    else {
                                                                                        MsgPack.Unpacker disposable19 = default(MsgPack.Unpacker);
                                                                                        disposable19 = null;
                                                                                        disposable19 = unpacker.ReadSubtree();
                                                                                        try {
                                                                                            local_34 = this._serializer0.UnpackFrom(disposable19);
                                                                                        }
                                                                                        finally {
                                                                                            if ((disposable19 != null)) {
                                                                                                ((System.IDisposable)(disposable19)).Dispose();
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    if ((local_34 != null)) {
                                                                                        result.AfterBossDieStory = local_34;
                                                                                    }
                                                                                }
                                                                                else {
                                                                                    if ((local_17.Equals("AfterBattleStory") == true)) {
                                                                                        Elsavio.Core.WebApi.Response.Battle.CpuBattleStory local_35 = default(Elsavio.Core.WebApi.Response.Battle.CpuBattleStory);
                                                                                        local_35 = null;
                                                                                        if ((unpacker.Read() == false)) {
                                                                                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                                                                        }
                                                                                        if (((unpacker.IsArrayHeader == false) 
                                                                                                    && (unpacker.IsMapHeader == false))) {
                                                                                            local_35 = this._serializer0.UnpackFrom(unpacker);
                                                                                        }
                                                                                        else {
                                                                                            MsgPack.Unpacker disposable20 = default(MsgPack.Unpacker);
                                                                                            disposable20 = null;
                                                                                            disposable20 = unpacker.ReadSubtree();
                                                                                            try {
                                                                                                local_35 = this._serializer0.UnpackFrom(disposable20);
                                                                                            }
                                                                                            finally {
                                                                                                if ((disposable20 != null)) {
                                                                                                    ((System.IDisposable)(disposable20)).Dispose();
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        if ((local_35 != null)) {
                                                                                            result.AfterBattleStory = local_35;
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
            if ((condition == true)) {
                return whenTrue;
            }
            else {
                return whenFalse;
            }
        }
    }
}
