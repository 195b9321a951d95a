namespace Elsavio.MessagePackSerializers
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_Game_Battle_BattleInitialErrorSerializer : global::MsgPack.Serialization.EnumMessagePackSerializer<global::Elsavio.Core.Game.Battle.BattleInitialError>
    {

        public Elsavio_Core_Game_Battle_BattleInitialErrorSerializer(global::MsgPack.Serialization.SerializationContext context) : this(context, global::MsgPack.Serialization.EnumSerializationMethod.ByName)
        {
        }

        public Elsavio_Core_Game_Battle_BattleInitialErrorSerializer(global::MsgPack.Serialization.SerializationContext context, global::MsgPack.Serialization.EnumSerializationMethod enumSerializationMethod) : base(context, enumSerializationMethod)
        {
        }

        protected override void PackUnderlyingValueTo(global::MsgPack.Packer packer, global::Elsavio.Core.Game.Battle.BattleInitialError enumValue)
        {
            packer.Pack(((int)(enumValue)));
        }

        protected override global::Elsavio.Core.Game.Battle.BattleInitialError UnpackFromUnderlyingValue(global::MsgPack.MessagePackObject messagePackObject)
        {
            return ((global::Elsavio.Core.Game.Battle.BattleInitialError)(messagePackObject.AsInt32()));
        }
        
        private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse)
        {
            if (condition)
            {
                return whenTrue;
            }
            else
            {
                return whenFalse;
            }
        }
    }
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_Game_Battle_InitialCondition_PlayerCharacterConditionSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition>
    {  
        private global::MsgPack.Serialization.MessagePackSerializer<float?> _serializer0;
        
        private global::MsgPack.Serialization.MessagePackSerializer<ushort?> _serializer1;
        
        private global::MsgPack.Serialization.MessagePackSerializer<uint?> _serializer2;
        
        private global::MsgPack.Serialization.MessagePackSerializer<uint> _serializer3;
        
        public Elsavio_Core_Game_Battle_InitialCondition_PlayerCharacterConditionSerializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<float?>(schema0);
            global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<ushort?>(schema1);
            global::MsgPack.Serialization.PolymorphismSchema schema2 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<uint?>(schema2);
            global::MsgPack.Serialization.PolymorphismSchema schema3 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema3 = null;
            this._serializer3 = context.GetSerializer<uint>(schema3);
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition objectTree)
        {
            packer.PackArrayHeader(4);
            this._serializer0.PackTo(packer, objectTree.DamageCoefficient);
            this._serializer1.PackTo(packer, objectTree.Energy);
            this._serializer2.PackTo(packer, objectTree.HP);
            this._serializer3.PackTo(packer, objectTree.PlayerCharacterID);
        }
        
        protected override global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition result = default(global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition);
            result = new global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition();
            if (unpacker.IsArrayHeader)
            {
                int memberCount0 = default(int);
                memberCount0 = 0;
                int maxCount0 = default(int);
                maxCount0 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                global::System.Nullable<float> nullable0 = default(global::System.Nullable<float>);
                nullable0 = default(global::System.Nullable<float>);
                if ((memberCount0 < maxCount0))
                {
                    nullable0 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition), "System.Nullable`1[System.Single] DamageCoefficient");
                }
                if (nullable0.HasValue)
                {
                    result.DamageCoefficient = nullable0;
                }
                memberCount0 = (memberCount0 + 1);
                global::System.Nullable<ushort> nullable1 = default(global::System.Nullable<ushort>);
                nullable1 = default(global::System.Nullable<ushort>);
                if ((memberCount0 < maxCount0))
                {
                    nullable1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition), "System.Nullable`1[System.UInt16] Energy");
                }
                if (nullable1.HasValue)
                {
                    result.Energy = nullable1;
                }
                memberCount0 = (memberCount0 + 1);
                global::System.Nullable<uint> nullable2 = default(global::System.Nullable<uint>);
                nullable2 = default(global::System.Nullable<uint>);
                if ((memberCount0 < maxCount0))
                {
                    nullable2 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition), "System.Nullable`1[System.UInt32] HP");
                }
                if (nullable2.HasValue)
                {
                    result.HP = nullable2;
                }
                memberCount0 = (memberCount0 + 1);
                global::System.Nullable<uint> nullable3 = default(global::System.Nullable<uint>);
                nullable3 = default(global::System.Nullable<uint>);
                if ((memberCount0 < maxCount0))
                {
                    nullable3 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition), "UInt32 PlayerCharacterID");
                }
                if (nullable3.HasValue)
                {
                    result.PlayerCharacterID = nullable3.Value;
                }
                memberCount0 = (memberCount0 + 1);
            }
            else
            {
                int memberCount1 = default(int);
                memberCount1 = 0;
                int maxCount1 = default(int);
                maxCount1 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < maxCount1); i = (i + 1))
                {
                    string memberName0 = default(string);
                    memberName0 = null;
                    string difference0 = default(string);
                    difference0 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition), "MemberName");
                    if ((difference0 != null))
                    {
                        memberName0 = difference0;
                    }
                    else
                    {
                        throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName0 == "PlayerCharacterID"))
                    {
                        global::System.Nullable<uint> nullable4 = default(global::System.Nullable<uint>);
                        nullable4 = default(global::System.Nullable<uint>);
                        nullable4 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition), "UInt32 PlayerCharacterID");
                        if (nullable4.HasValue)
                        {
                            result.PlayerCharacterID = nullable4.Value;
                        }
                        continue;
                    }
                    if ((memberName0 == "HP"))
                    {
                        global::System.Nullable<uint> nullable5 = default(global::System.Nullable<uint>);
                        nullable5 = default(global::System.Nullable<uint>);
                        nullable5 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition), "System.Nullable`1[System.UInt32] HP");
                        if (nullable5.HasValue)
                        {
                            result.HP = nullable5;
                        }
                        continue;
                    }
                    if ((memberName0 == "Energy"))
                    {
                        global::System.Nullable<ushort> nullable6 = default(global::System.Nullable<ushort>);
                        nullable6 = default(global::System.Nullable<ushort>);
                        nullable6 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition), "System.Nullable`1[System.UInt16] Energy");
                        if (nullable6.HasValue)
                        {
                            result.Energy = nullable6;
                        }
                        continue;
                    }
                    if ((memberName0 == "DamageCoefficient"))
                    {
                        global::System.Nullable<float> nullable7 = default(global::System.Nullable<float>);
                        nullable7 = default(global::System.Nullable<float>);
                        nullable7 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(global::Elsavio.Core.Game.Battle.InitialCondition.PlayerCharacterCondition), "System.Nullable`1[System.Single] DamageCoefficient");
                        if (nullable7.HasValue)
                        {
                            result.DamageCoefficient = nullable7;
                        }
                        continue;
                    }
                    unpacker.Skip();
                }
            }
            return result;
        }
        
        private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse)
        {
            if (condition)
            {
                return whenTrue;
            }
            else
            {
                return whenFalse;
            }
        }
    }
}
