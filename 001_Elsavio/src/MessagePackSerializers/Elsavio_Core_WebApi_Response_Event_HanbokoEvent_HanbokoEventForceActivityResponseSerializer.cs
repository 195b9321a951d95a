namespace Elsavio.MessagePackSerializers
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Event_HanbokoEvent_HanbokoEventForceActivityResponseSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
        
        public Elsavio_Core_WebApi_Response_Event_HanbokoEvent_HanbokoEventForceActivityResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<uint>(schema0);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse objectTree)
        {
            packer.PackArrayHeader(4);
            this._serializer0.PackTo(packer, objectTree.CooperationPoint);
            this._serializer0.PackTo(packer, objectTree.Day);
            this._serializer0.PackTo(packer, objectTree.DefeatRaidBossNum);
            this._serializer0.PackTo(packer, objectTree.ForceID);
        }
        
        protected override Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse result = default(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse);
            result = new Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse();
            if (unpacker.IsArrayHeader)
            {
                int nextSchemaIndex = 0;
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                System.Nullable<uint> nullable0 = default(System.Nullable<uint>);
                nullable0 = new System.Nullable<uint>();
                if ((nextSchemaIndex < itemsCount))
                {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse), "UInt32 CooperationPoint");
                }
                if (nullable0.HasValue)
                {
                    result.CooperationPoint = nullable0.Value;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<uint> nullable1 = default(System.Nullable<uint>);
                nullable1 = new System.Nullable<uint>();
                if ((nextSchemaIndex < itemsCount))
                {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse), "UInt32 Day");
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
                    nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse), "UInt32 DefeatRaidBossNum");
                }
                if (nullable2.HasValue)
                {
                    result.DefeatRaidBossNum = nullable2.Value;
                }
                nextSchemaIndex = (nextSchemaIndex + 1);
                System.Nullable<uint> nullable3 = default(System.Nullable<uint>);
                nullable3 = new System.Nullable<uint>();
                if ((nextSchemaIndex < itemsCount))
                {
                    nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse), "UInt32 ForceID");
                }
                if (nullable3.HasValue)
                {
                    result.ForceID = nullable3.Value;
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
                    string nullable4 = default(string);
                    nullable4 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse), "MemberName");
                    if ((nullable4 != null))
                    {
                        memberName = nullable4;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "ForceID"))
                    {
                        System.Nullable<uint> nullable5 = default(System.Nullable<uint>);
                        nullable5 = new System.Nullable<uint>();
                        nullable5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse), "UInt32 ForceID");
                        if (nullable5.HasValue)
                        {
                            result.ForceID = nullable5.Value;
                        }
                    }
                    else
                    {
                        if ((memberName == "DefeatRaidBossNum"))
                        {
                            System.Nullable<uint> nullable6 = default(System.Nullable<uint>);
                            nullable6 = new System.Nullable<uint>();
                            nullable6 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse), "UInt32 DefeatRaidBossNum");
                            if (nullable6.HasValue)
                            {
                                result.DefeatRaidBossNum = nullable6.Value;
                            }
                        }
                        else
                        {
                            if ((memberName == "Day"))
                            {
                                System.Nullable<uint> nullable7 = default(System.Nullable<uint>);
                                nullable7 = new System.Nullable<uint>();
                                nullable7 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse), "UInt32 Day");
                                if (nullable7.HasValue)
                                {
                                    result.Day = nullable7.Value;
                                }
                            }
                            else
                            {
                                if ((memberName == "CooperationPoint"))
                                {
                                    System.Nullable<uint> nullable8 = default(System.Nullable<uint>);
                                    nullable8 = new System.Nullable<uint>();
                                    nullable8 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse), "UInt32 CooperationPoint");
                                    if (nullable8.HasValue)
                                    {
                                        result.CooperationPoint = nullable8.Value;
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
