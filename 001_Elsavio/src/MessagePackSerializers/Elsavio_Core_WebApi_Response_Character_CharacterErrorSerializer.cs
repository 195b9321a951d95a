namespace Elsavio.MessagePackSerializers
{
    using System;

    
    /// <summary>
    /// Represents <see cref="MsgPack.Serialization.MessagePackSerializer{T}"/> for <see cref="Elsavio.Core.WebApi.Response.Character.CharacterError"/>.
    /// </summary>
    /// <remarks>
    /// This class is intended to be used for internal structure, so you should not use it directly from your code.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Character_CharacterErrorSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Character.CharacterError>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer0;
        
        public Elsavio_Core_WebApi_Response_Character_CharacterErrorSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<bool>(schema0);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Character.CharacterError objectTree)
        {
            packer.PackArrayHeader(4);
            this._serializer0.PackTo(packer, objectTree.ActionLevelPointNum);
            this._serializer0.PackTo(packer, objectTree.ActionLevelUpNum);
            this._serializer0.PackTo(packer, objectTree.AlreadyEquipped);
            this._serializer0.PackTo(packer, objectTree.EnoughPlayerCharacterExp);
        }
        
        protected override Elsavio.Core.WebApi.Response.Character.CharacterError UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Character.CharacterError result = default(Elsavio.Core.WebApi.Response.Character.CharacterError);
            result = new Elsavio.Core.WebApi.Response.Character.CharacterError();
            if (unpacker.IsArrayHeader)
            {
                int itemsCount_Deserializableinterval = default(int);
                int deserializableinterval = default(int);
                deserializableinterval = 0;
                itemsCount_Deserializableinterval = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                System.Nullable<bool> deserialized_ActionLevelPointNum = default(System.Nullable<bool>);
                deserialized_ActionLevelPointNum = default(System.Nullable<bool>);
                if ((deserializableinterval < itemsCount_Deserializableinterval))
                {
                    deserialized_ActionLevelPointNum = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.CharacterError), "Boolean ActionLevelPointNum");
                }
                if (deserialized_ActionLevelPointNum.HasValue)
                {
                    result.ActionLevelPointNum = deserialized_ActionLevelPointNum.Value;
                }
                deserializableinterval = (deserializableinterval + 1);
                System.Nullable<bool> deserialized_ActionLevelUpNum = default(System.Nullable<bool>);
                deserialized_ActionLevelUpNum = default(System.Nullable<bool>);
                if ((deserializableinterval < itemsCount_Deserializableinterval))
                {
                    deserialized_ActionLevelUpNum = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.CharacterError), "Boolean ActionLevelUpNum");
                }
                if (deserialized_ActionLevelUpNum.HasValue)
                {
                    result.ActionLevelUpNum = deserialized_ActionLevelUpNum.Value;
                }
                deserializableinterval = (deserializableinterval + 1);
                System.Nullable<bool> deserialized_AlreadyEquipped = default(System.Nullable<bool>);
                deserialized_AlreadyEquipped = default(System.Nullable<bool>);
                if ((deserializableinterval < itemsCount_Deserializableinterval))
                {
                    deserialized_AlreadyEquipped = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.CharacterError), "Boolean AlreadyEquipped");
                }
                if (deserialized_AlreadyEquipped.HasValue)
                {
                    result.AlreadyEquipped = deserialized_AlreadyEquipped.Value;
                }
                deserializableinterval = (deserializableinterval + 1);
                System.Nullable<bool> deserialized_EnoughPlayerCharacterExp = default(System.Nullable<bool>);
                deserialized_EnoughPlayerCharacterExp = default(System.Nullable<bool>);
                if ((deserializableinterval < itemsCount_Deserializableinterval))
                {
                    deserialized_EnoughPlayerCharacterExp = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.CharacterError), "Boolean EnoughPlayerCharacterExp");
                }
                if (deserialized_EnoughPlayerCharacterExp.HasValue)
                {
                    result.EnoughPlayerCharacterExp = deserialized_EnoughPlayerCharacterExp.Value;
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
                    unpacked_MemberName = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.CharacterError), "MemberName");
                    if ((unpacked_MemberName != null))
                    {
                        memberName = unpacked_MemberName;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "EnoughPlayerCharacterExp"))
                    {
                        System.Nullable<bool> deserialized_EnoughPlayerCharacterExp = default(System.Nullable<bool>);
                        deserialized_EnoughPlayerCharacterExp = default(System.Nullable<bool>);
                        deserialized_EnoughPlayerCharacterExp = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.CharacterError), "Boolean EnoughPlayerCharacterExp");
                        if (deserialized_EnoughPlayerCharacterExp.HasValue)
                        {
                            result.EnoughPlayerCharacterExp = deserialized_EnoughPlayerCharacterExp.Value;
                        }
                    }
                    else
                    {
                        if ((memberName == "AlreadyEquipped"))
                        {
                            System.Nullable<bool> deserialized_AlreadyEquipped = default(System.Nullable<bool>);
                            deserialized_AlreadyEquipped = default(System.Nullable<bool>);
                            deserialized_AlreadyEquipped = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.CharacterError), "Boolean AlreadyEquipped");
                            if (deserialized_AlreadyEquipped.HasValue)
                            {
                                result.AlreadyEquipped = deserialized_AlreadyEquipped.Value;
                            }
                        }
                        else
                        {
                            if ((memberName == "ActionLevelUpNum"))
                            {
                                System.Nullable<bool> deserialized_ActionLevelUpNum = default(System.Nullable<bool>);
                                deserialized_ActionLevelUpNum = default(System.Nullable<bool>);
                                deserialized_ActionLevelUpNum = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.CharacterError), "Boolean ActionLevelUpNum");
                                if (deserialized_ActionLevelUpNum.HasValue)
                                {
                                    result.ActionLevelUpNum = deserialized_ActionLevelUpNum.Value;
                                }
                            }
                            else
                            {
                                if ((memberName == "ActionLevelPointNum"))
                                {
                                    System.Nullable<bool> deserialized_ActionLevelPointNum = default(System.Nullable<bool>);
                                    deserialized_ActionLevelPointNum = default(System.Nullable<bool>);
                                    deserialized_ActionLevelPointNum = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.CharacterError), "Boolean ActionLevelPointNum");
                                    if (deserialized_ActionLevelPointNum.HasValue)
                                    {
                                        result.ActionLevelPointNum = deserialized_ActionLevelPointNum.Value;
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
