namespace Elsavio.MessagePackSerializers
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Players_ConfirmTutorialResponseSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Players.ConfirmTutorialResponse>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer0;
        
        public Elsavio_Core_WebApi_Response_Players_ConfirmTutorialResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<bool>(schema0);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Players.ConfirmTutorialResponse objectTree)
        {
            packer.PackArrayHeader(1);
            this._serializer0.PackTo(packer, objectTree.Success);
        }
        
        protected override Elsavio.Core.WebApi.Response.Players.ConfirmTutorialResponse UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Players.ConfirmTutorialResponse result = default(Elsavio.Core.WebApi.Response.Players.ConfirmTutorialResponse);
            result = new Elsavio.Core.WebApi.Response.Players.ConfirmTutorialResponse();
            if ((unpacker.IsArrayHeader == true))
            {
                int itemsCount = default(int);
                itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                int nilImplicitIndex = default(int);
                nilImplicitIndex = 0;
                System.Nullable<bool> nullable0 = default(System.Nullable<bool>);
                nullable0 = default(System.Nullable<bool>);
                if ((nilImplicitIndex < itemsCount))
                {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.ConfirmTutorialResponse), "Boolean Success");
                }
                if ((nullable0.HasValue == true))
                {
                    result.Success = nullable0.Value;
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
                    string name3 = default(string);
                    name3 = null;
                    name3 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.ConfirmTutorialResponse), "MemberName");
                    if ((name3 != null))
                    {
                        name = name3;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((name == "Success"))
                    {
                        System.Nullable<bool> nullable1 = default(System.Nullable<bool>);
                        nullable1 = default(System.Nullable<bool>);
                        nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.ConfirmTutorialResponse), "Boolean Success");
                        if ((nullable1.HasValue == true))
                        {
                            result.Success = nullable1.Value;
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
                return whenTrue;
            else
                return whenFalse;
        }
    }
}
