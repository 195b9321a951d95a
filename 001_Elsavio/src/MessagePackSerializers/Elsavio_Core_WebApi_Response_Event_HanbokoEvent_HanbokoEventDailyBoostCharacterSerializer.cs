namespace Elsavio.MessagePackSerializers
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Event_HanbokoEvent_HanbokoEventDailyBoostCharacterSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
        
        public Elsavio_Core_WebApi_Response_Event_HanbokoEvent_HanbokoEventDailyBoostCharacterSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<uint>(schema0);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter objectTree)
        {
            packer.PackArrayHeader(3);
            this._serializer0.PackTo(packer, objectTree.CharacterID);
            this._serializer0.PackTo(packer, objectTree.Day);
            this._serializer0.PackTo(packer, objectTree.EventID);
        }
        
        protected override Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter result = default(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter);
            result = new Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter();
            if (unpacker.IsArrayHeader)
            {
                int nextSchemaIndex = 0;
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                System.Nullable<uint> nullable0 = default(System.Nullable<uint>);
                nullable0 = new System.Nullable<uint>();
                if ((nextSchemaIndex < itemsCount))
                {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter), "UInt32 CharacterID");
                }
                if (nullable0.HasValue)
                {
                    result.CharacterID = nullable0.Value;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<uint> nullable1 = default(System.Nullable<uint>);
                nullable1 = new System.Nullable<uint>();
                if ((nextSchemaIndex < itemsCount))
                {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter), "UInt32 Day");
                }
                if (nullable1.HasValue)
                {
                    result.Day = nullable1.Value;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<uint> nullable2 = default(System.Nullable<uint>);
                nullable2 = new System.Nullable<uint>();
                if ((nextSchemaIndex < itemsCount))
                {
                    nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter), "UInt32 EventID");
                }
                if (nullable2.HasValue)
                {
                    result.EventID = nullable2.Value;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
            }
            else
            {
                int memberscount0 = 0;
                memberscount0 = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < memberscount0); i = (i + 1))
                {
                    string memberName = null;
                    string nullable3 = default(string);
                    nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter), "MemberName");
                    if ((nullable3 != null))
                    {
                        memberName = nullable3;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "EventID"))
                    {
                        System.Nullable<uint> nullable4 = default(System.Nullable<uint>);
                        nullable4 = new System.Nullable<uint>();
                        nullable4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter), "UInt32 EventID");
                        if (nullable4.HasValue)
                        {
                            result.EventID = nullable4.Value;
                        }
                    }
                    else
                    {
                        if ((memberName == "Day"))
                        {
                            System.Nullable<uint> nullable5 = default(System.Nullable<uint>);
                            nullable5 = new System.Nullable<uint>();
                            nullable5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter), "UInt32 Day");
                            if (nullable5.HasValue)
                            {
                                result.Day = nullable5.Value;
                            }
                        }
                        else
                        {
                            if ((memberName == "CharacterID"))
                            {
                                System.Nullable<uint> nullable6 = default(System.Nullable<uint>);
                                nullable6 = new System.Nullable<uint>();
                                nullable6 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventDailyBoostCharacter), "UInt32 CharacterID");
                                if (nullable6.HasValue)
                                {
                                    result.CharacterID = nullable6.Value;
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
