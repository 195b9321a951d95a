namespace Elsavio.MessagePackSerializers
{
    /// <summary>
    /// Represents <see cref="MsgPack.Serialization.MessagePackSerializer{T}"/> for <see cref="Elsavio.Core.WebApi.Response.Character.CharacterEvolutionResult"/>.
    /// </summary>
    /// <remarks>
    /// This class is intended to be used for internal structure, so you should not use it directly from your code.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Character_CharacterEvolutionResultSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Character.CharacterEvolutionResult>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.PlayerCharacter> _serializer0;
        
        public Elsavio_Core_WebApi_Response_Character_CharacterEvolutionResultSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.PlayerCharacter>(schema0);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Character.CharacterEvolutionResult objectTree)
        {
            packer.PackArrayHeader(1);
            this._serializer0.PackTo(packer, objectTree.PlayerCharacter);
        }
        
        protected override Elsavio.Core.WebApi.Response.Character.CharacterEvolutionResult UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Character.CharacterEvolutionResult result = default(Elsavio.Core.WebApi.Response.Character.CharacterEvolutionResult);
            result = new Elsavio.Core.WebApi.Response.Character.CharacterEvolutionResult();
            if (unpacker.IsArrayHeader)
            {
                int itemsCount_Deserializableinterval = default(int);
                int deserializableinterval = default(int);
                deserializableinterval = 0;
                itemsCount_Deserializableinterval = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                Elsavio.Core.WebApi.Response.PlayerCharacter deserialized_PlayerCharacter = default(Elsavio.Core.WebApi.Response.PlayerCharacter);
                if ((deserializableinterval < itemsCount_Deserializableinterval))
                {
                    if (unpacker.Read())
                    {
                        if (((unpacker.IsArrayHeader == false) 
                                    && (unpacker.IsMapHeader == false)))
                        {
                            deserialized_PlayerCharacter = this._serializer0.UnpackFrom(unpacker);
                        }
                        else
                        {
                            using (MsgPack.Unpacker subtree_PlayerCharacter = unpacker.ReadSubtree())
                            {
                                deserialized_PlayerCharacter = this._serializer0.UnpackFrom(subtree_PlayerCharacter);
                            }
                        }
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
                    }
                }
                if ((deserialized_PlayerCharacter != null))
                {
                    result.PlayerCharacter = deserialized_PlayerCharacter;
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
                    unpacked_MemberName = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Character.CharacterEvolutionResult), "MemberName");
                    if ((unpacked_MemberName != null))
                    {
                        memberName = unpacked_MemberName;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "PlayerCharacter"))
                    {
                        Elsavio.Core.WebApi.Response.PlayerCharacter deserialized_PlayerCharacter = default(Elsavio.Core.WebApi.Response.PlayerCharacter);
                        if (unpacker.Read())
                        {
                            if (((unpacker.IsArrayHeader == false) 
                                        && (unpacker.IsMapHeader == false)))
                            {
                                deserialized_PlayerCharacter = this._serializer0.UnpackFrom(unpacker);
                            }
                            else
                            {
                                using (MsgPack.Unpacker subtree_PlayerCharacter = unpacker.ReadSubtree())
                                {
                                    deserialized_PlayerCharacter = this._serializer0.UnpackFrom(subtree_PlayerCharacter);
                                }
                            }
                        }
                        else
                        {
                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                        }
                        if ((deserialized_PlayerCharacter != null))
                        {
                            result.PlayerCharacter = deserialized_PlayerCharacter;
                        }
                    }
                    else
                    {
                        unpacker.Skip();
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
