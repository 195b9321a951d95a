namespace Elsavio.MessagePackSerializers
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Event_GetSummariesResponseSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.GetSummariesResponse>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary[]> _serializer0;
        
        public Elsavio_Core_WebApi_Response_Event_GetSummariesResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary[]>(schema0);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Event.GetSummariesResponse objectTree)
        {
            packer.PackArrayHeader(1);
            this._serializer0.PackTo(packer, objectTree.EventRaidBossGlobalCounterSummaries);
        }
        
        protected override Elsavio.Core.WebApi.Response.Event.GetSummariesResponse UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Event.GetSummariesResponse result = default(Elsavio.Core.WebApi.Response.Event.GetSummariesResponse);
            result = new Elsavio.Core.WebApi.Response.Event.GetSummariesResponse();
            if (unpacker.IsArrayHeader)
            {
                int nextSchemaIndex = 0;
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary[] nullable0 = default(Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary[]);
                if ((nextSchemaIndex < itemsCount))
                {
                    if ((unpacker.Read() == false))
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
                    }
                    if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
                                == false))
                    {
                        nullable0 = this._serializer0.UnpackFrom(unpacker);
                    }
                    else
                    {
                        MsgPack.Unpacker subtreeUnpacker0 = default(MsgPack.Unpacker);
                        subtreeUnpacker0 = unpacker.ReadSubtree();
                        try
                        {
                            nullable0 = this._serializer0.UnpackFrom(subtreeUnpacker0);
                        }
                        finally
                        {
                            if ((subtreeUnpacker0 != null))
                            {
                                subtreeUnpacker0.Dispose();
                            }
                        }
                    }
                }
                if ((nullable0 != null))
                {
                    result.EventRaidBossGlobalCounterSummaries = nullable0;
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
                    string nullable1 = default(string);
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.GetSummariesResponse), "MemberName");
                    if ((nullable1 != null))
                    {
                        memberName = nullable1;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "EventRaidBossGlobalCounterSummaries"))
                    {
                        Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary[] nullable2 = default(Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary[]);
                        if ((unpacker.Read() == false))
                        {
                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                        }
                        if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
                                    == false))
                        {
                            nullable2 = this._serializer0.UnpackFrom(unpacker);
                        }
                        else
                        {
                            MsgPack.Unpacker subtreeUnpacker1 = default(MsgPack.Unpacker);
                            subtreeUnpacker1 = unpacker.ReadSubtree();
                            try
                            {
                                nullable2 = this._serializer0.UnpackFrom(subtreeUnpacker1);
                            }
                            finally
                            {
                                if ((subtreeUnpacker1 != null))
                                {
                                    subtreeUnpacker1.Dispose();
                                }
                            }
                        }
                        if ((nullable2 != null))
                        {
                            result.EventRaidBossGlobalCounterSummaries = nullable2;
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
