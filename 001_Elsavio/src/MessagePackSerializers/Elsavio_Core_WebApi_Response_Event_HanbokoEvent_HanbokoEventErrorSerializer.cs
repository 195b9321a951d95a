namespace Elsavio.MessagePackSerializers
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Event_HanbokoEvent_HanbokoEventErrorSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer0;
        
        public Elsavio_Core_WebApi_Response_Event_HanbokoEvent_HanbokoEventErrorSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<bool>(schema0);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError objectTree)
        {
            packer.PackArrayHeader(3);
            this._serializer0.PackTo(packer, objectTree.CannotShow);
            this._serializer0.PackTo(packer, objectTree.ForceRaidBossNotFound);
            this._serializer0.PackTo(packer, objectTree.ShouldJoinGuild);
        }
        
        protected override Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError result = default(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError);
            result = new Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError();
            if (unpacker.IsArrayHeader)
            {
                int nextSchemaIndex = 0;
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                System.Nullable<bool> nullable0 = default(System.Nullable<bool>);
                nullable0 = new System.Nullable<bool>();
                if ((nextSchemaIndex < itemsCount))
                {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError), "Boolean CannotShow");
                }
                if (nullable0.HasValue)
                {
                    result.CannotShow = nullable0.Value;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<bool> nullable1 = default(System.Nullable<bool>);
                nullable1 = new System.Nullable<bool>();
                if ((nextSchemaIndex < itemsCount))
                {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError), "Boolean ForceRaidBossNotFound");
                }
                if (nullable1.HasValue)
                {
                    result.ForceRaidBossNotFound = nullable1.Value;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<bool> nullable2 = default(System.Nullable<bool>);
                nullable2 = new System.Nullable<bool>();
                if ((nextSchemaIndex < itemsCount))
                {
                    nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError), "Boolean ShouldJoinGuild");
                }
                if (nullable2.HasValue)
                {
                    result.ShouldJoinGuild = nullable2.Value;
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
                    nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError), "MemberName");
                    if ((nullable3 != null))
                    {
                        memberName = nullable3;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "ShouldJoinGuild"))
                    {
                        System.Nullable<bool> nullable4 = default(System.Nullable<bool>);
                        nullable4 = new System.Nullable<bool>();
                        nullable4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError), "Boolean ShouldJoinGuild");
                        if (nullable4.HasValue)
                        {
                            result.ShouldJoinGuild = nullable4.Value;
                        }
                    }
                    else
                    {
                        if ((memberName == "ForceRaidBossNotFound"))
                        {
                            System.Nullable<bool> nullable5 = default(System.Nullable<bool>);
                            nullable5 = new System.Nullable<bool>();
                            nullable5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError), "Boolean ForceRaidBossNotFound");
                            if (nullable5.HasValue)
                            {
                                result.ForceRaidBossNotFound = nullable5.Value;
                            }
                        }
                        else
                        {
                            if ((memberName == "CannotShow"))
                            {
                                System.Nullable<bool> nullable6 = default(System.Nullable<bool>);
                                nullable6 = new System.Nullable<bool>();
                                nullable6 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError), "Boolean CannotShow");
                                if (nullable6.HasValue)
                                {
                                    result.CannotShow = nullable6.Value;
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
