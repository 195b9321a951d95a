namespace Elsavio.MessagePackSerializers
{
    using System;

    
    /// <summary>
    /// Represents <see cref="MsgPack.Serialization.MessagePackSerializer{T}"/> for <see cref="Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult"/>.
    /// </summary>
    /// <remarks>
    /// This class is intended to be used for internal structure, so you should not use it directly from your code.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Character_AddCharacterExpResultSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<float> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<ushort> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer2;
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer3;
        
        public Elsavio_Core_WebApi_Response_Character_AddCharacterExpResultSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<float>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<ushort>(schema1);
            MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<bool>(schema2);
            MsgPack.Serialization.PolymorphismSchema schema3 = default(MsgPack.Serialization.PolymorphismSchema);
            schema3 = null;
            this._serializer3 = context.GetSerializer<uint>(schema3);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult objectTree)
        {
            packer.PackArrayHeader(6);
            this._serializer0.PackTo(packer, objectTree.CurrentExpRatio);
            this._serializer1.PackTo(packer, objectTree.CurrentLevel);
            this._serializer2.PackTo(packer, objectTree.LevelUp);
            this._serializer3.PackTo(packer, objectTree.PlayerCharacterID);
            this._serializer0.PackTo(packer, objectTree.PreviousExpRatio);
            this._serializer1.PackTo(packer, objectTree.PreviousLevel);
        }
        
        protected override Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult result = default(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult);
            result = new Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult();
            if (unpacker.IsArrayHeader)
            {
                int itemsCount_Deserializableinterval = default(int);
                int deserializableinterval = default(int);
                deserializableinterval = 0;
                itemsCount_Deserializableinterval = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                System.Nullable<float> deserialized_CurrentExpRatio = default(System.Nullable<float>);
                deserialized_CurrentExpRatio = default(System.Nullable<float>);
                if ((deserializableinterval < itemsCount_Deserializableinterval))
                {
                    deserialized_CurrentExpRatio = MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "Single CurrentExpRatio");
                }
                if (deserialized_CurrentExpRatio.HasValue)
                {
                    result.CurrentExpRatio = deserialized_CurrentExpRatio.Value;
                }
                deserializableinterval = (deserializableinterval + 1);
                System.Nullable<ushort> deserialized_CurrentLevel = default(System.Nullable<ushort>);
                deserialized_CurrentLevel = default(System.Nullable<ushort>);
                if ((deserializableinterval < itemsCount_Deserializableinterval))
                {
                    deserialized_CurrentLevel = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "UInt16 CurrentLevel");
                }
                if (deserialized_CurrentLevel.HasValue)
                {
                    result.CurrentLevel = deserialized_CurrentLevel.Value;
                }
                deserializableinterval = (deserializableinterval + 1);
                System.Nullable<bool> deserialized_LevelUp = default(System.Nullable<bool>);
                deserialized_LevelUp = default(System.Nullable<bool>);
                if ((deserializableinterval < itemsCount_Deserializableinterval))
                {
                    deserialized_LevelUp = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "Boolean LevelUp");
                }
                if (deserialized_LevelUp.HasValue)
                {
                    result.LevelUp = deserialized_LevelUp.Value;
                }
                deserializableinterval = (deserializableinterval + 1);
                System.Nullable<uint> deserialized_PlayerCharacterID = default(System.Nullable<uint>);
                deserialized_PlayerCharacterID = default(System.Nullable<uint>);
                if ((deserializableinterval < itemsCount_Deserializableinterval))
                {
                    deserialized_PlayerCharacterID = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "UInt32 PlayerCharacterID");
                }
                if (deserialized_PlayerCharacterID.HasValue)
                {
                    result.PlayerCharacterID = deserialized_PlayerCharacterID.Value;
                }
                deserializableinterval = (deserializableinterval + 1);
                System.Nullable<float> deserialized_PreviousExpRatio = default(System.Nullable<float>);
                deserialized_PreviousExpRatio = default(System.Nullable<float>);
                if ((deserializableinterval < itemsCount_Deserializableinterval))
                {
                    deserialized_PreviousExpRatio = MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "Single PreviousExpRatio");
                }
                if (deserialized_PreviousExpRatio.HasValue)
                {
                    result.PreviousExpRatio = deserialized_PreviousExpRatio.Value;
                }
                deserializableinterval = (deserializableinterval + 1);
                System.Nullable<ushort> deserialized_PreviousLevel = default(System.Nullable<ushort>);
                deserialized_PreviousLevel = default(System.Nullable<ushort>);
                if ((deserializableinterval < itemsCount_Deserializableinterval))
                {
                    deserialized_PreviousLevel = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "UInt16 PreviousLevel");
                }
                if (deserialized_PreviousLevel.HasValue)
                {
                    result.PreviousLevel = deserialized_PreviousLevel.Value;
                }
                deserializableinterval = (deserializableinterval + 1);
            }
            else
            {
                int memberCount = default(int);
                memberCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < memberCount); i = (i + 1))
                {
                    string memberName = default(string);
                    string unpacked_MemberName = default(string);
                    unpacked_MemberName = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "MemberName");
                    if ((unpacked_MemberName != null))
                    {
                        memberName = unpacked_MemberName;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "PreviousLevel"))
                    {
                        System.Nullable<ushort> deserialized_PreviousLevel = default(System.Nullable<ushort>);
                        deserialized_PreviousLevel = default(System.Nullable<ushort>);
                        deserialized_PreviousLevel = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "UInt16 PreviousLevel");
                        if (deserialized_PreviousLevel.HasValue)
                        {
                            result.PreviousLevel = deserialized_PreviousLevel.Value;
                        }
                    }
                    else
                    {
                        if ((memberName == "PreviousExpRatio"))
                        {
                            System.Nullable<float> deserialized_PreviousExpRatio = default(System.Nullable<float>);
                            deserialized_PreviousExpRatio = default(System.Nullable<float>);
                            deserialized_PreviousExpRatio = MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "Single PreviousExpRatio");
                            if (deserialized_PreviousExpRatio.HasValue)
                            {
                                result.PreviousExpRatio = deserialized_PreviousExpRatio.Value;
                            }
                        }
                        else
                        {
                            if ((memberName == "PlayerCharacterID"))
                            {
                                System.Nullable<uint> deserialized_PlayerCharacterID = default(System.Nullable<uint>);
                                deserialized_PlayerCharacterID = default(System.Nullable<uint>);
                                deserialized_PlayerCharacterID = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "UInt32 PlayerCharacterID");
                                if (deserialized_PlayerCharacterID.HasValue)
                                {
                                    result.PlayerCharacterID = deserialized_PlayerCharacterID.Value;
                                }
                            }
                            else
                            {
                                if ((memberName == "LevelUp"))
                                {
                                    System.Nullable<bool> deserialized_LevelUp = default(System.Nullable<bool>);
                                    deserialized_LevelUp = default(System.Nullable<bool>);
                                    deserialized_LevelUp = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "Boolean LevelUp");
                                    if (deserialized_LevelUp.HasValue)
                                    {
                                        result.LevelUp = deserialized_LevelUp.Value;
                                    }
                                }
                                else
                                {
                                    if ((memberName == "CurrentLevel"))
                                    {
                                        System.Nullable<ushort> deserialized_CurrentLevel = default(System.Nullable<ushort>);
                                        deserialized_CurrentLevel = default(System.Nullable<ushort>);
                                        deserialized_CurrentLevel = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "UInt16 CurrentLevel");
                                        if (deserialized_CurrentLevel.HasValue)
                                        {
                                            result.CurrentLevel = deserialized_CurrentLevel.Value;
                                        }
                                    }
                                    else
                                    {
                                        if ((memberName == "CurrentExpRatio"))
                                        {
                                            System.Nullable<float> deserialized_CurrentExpRatio = default(System.Nullable<float>);
                                            deserialized_CurrentExpRatio = default(System.Nullable<float>);
                                            deserialized_CurrentExpRatio = MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.AddCharacterExpResult), "Single CurrentExpRatio");
                                            if (deserialized_CurrentExpRatio.HasValue)
                                            {
                                                result.CurrentExpRatio = deserialized_CurrentExpRatio.Value;
                                            }
                                        }
                                        else
                                        {
                                            unpacker.Skip();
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
