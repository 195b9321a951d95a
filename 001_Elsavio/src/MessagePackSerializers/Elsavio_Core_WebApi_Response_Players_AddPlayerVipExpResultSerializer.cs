namespace Elsavio.MessagePackSerializers
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Players_AddPlayerVipExpResultSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Players.AddPlayerVipExpResult>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<string> _serializer1;
        
        public Elsavio_Core_WebApi_Response_Players_AddPlayerVipExpResultSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<uint>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<string>(schema1);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Players.AddPlayerVipExpResult objectTree)
        {
            packer.PackArrayHeader(2);
            this._serializer0.PackTo(packer, objectTree.Param);
            this._serializer1.PackTo(packer, objectTree.TextKey);
        }
        
        protected override Elsavio.Core.WebApi.Response.Players.AddPlayerVipExpResult UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Players.AddPlayerVipExpResult result = default(Elsavio.Core.WebApi.Response.Players.AddPlayerVipExpResult);
            result = new Elsavio.Core.WebApi.Response.Players.AddPlayerVipExpResult();
            if ((unpacker.IsArrayHeader == true))
            {
                int itemsCount = default(int);
                itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                int nilImplicitIndex = default(int);
                nilImplicitIndex = 0;
                System.Nullable<uint> nullable0 = default(System.Nullable<uint>);
                nullable0 = default(System.Nullable<uint>);
                if ((nilImplicitIndex < itemsCount))
                {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerVipExpResult), "UInt32 Param");
                }
                if ((nullable0.HasValue == true))
                {
                    result.Param = nullable0.Value;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
                string nullable1 = default(string);
                nullable1 = null;
                if ((nilImplicitIndex < itemsCount))
                {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerVipExpResult), "System.String TextKey");
                }
                if ((nullable1 != null))
                {
                    result.TextKey = nullable1;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
            }
            else
            {
                int memberItemsCount = default(int);
                memberItemsCount = 0;
                memberItemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                int i = default(int);
                i = 0;
                for (; (i < memberItemsCount); i = (i + 1))
                {
                    string name = default(string);
                    name = null;
                    string name9 = default(string);
                    name9 = null;
                    name9 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerVipExpResult), "MemberName");
                    if ((name9 != null))
                    {
                        name = name9;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((name == "TextKey"))
                    {
                        string nullable2 = default(string);
                        nullable2 = null;
                        nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerVipExpResult), "System.String TextKey");
                        if ((nullable2 != null))
                        {
                            result.TextKey = nullable2;
                        }
                    }
                    else
                    {
                        if ((name == "Param"))
                        {
                            System.Nullable<uint> nullable3 = default(System.Nullable<uint>);
                            nullable3 = default(System.Nullable<uint>);
                            nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerVipExpResult), "UInt32 Param");
                            if ((nullable3.HasValue == true))
                            {
                                result.Param = nullable3.Value;
                            }
                        }
                        else
                        {
                            unpacker.Skip();
                        }
                    }
                }
            }
            return result;
        }
        
        private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse)
        {
            if (condition)
                return whenTrue;
            else
                return whenFalse;
        }
    }
}
