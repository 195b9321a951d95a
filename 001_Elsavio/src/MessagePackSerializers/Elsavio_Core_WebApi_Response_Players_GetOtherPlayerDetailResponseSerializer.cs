namespace Elsavio.MessagePackSerializers
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Players_GetOtherPlayerDetailResponseSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Players.GetOtherPlayerDetailResponse>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Guild.Guild> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Arena.PlayerArena> _serializer2;
        
        private MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.OtherPlayerStatus> _serializer3;
        
        public Elsavio_Core_WebApi_Response_Players_GetOtherPlayerDetailResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<bool>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<Elsavio.Core.WebApi.Response.Guild.Guild>(schema1);
            MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<Elsavio.Core.WebApi.Response.Arena.PlayerArena>(schema2);
            MsgPack.Serialization.PolymorphismSchema schema3 = default(MsgPack.Serialization.PolymorphismSchema);
            schema3 = null;
            this._serializer3 = context.GetSerializer<Elsavio.Core.WebApi.Response.OtherPlayerStatus>(schema3);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Players.GetOtherPlayerDetailResponse objectTree)
        {
            packer.PackArrayHeader(4);
            this._serializer0.PackTo(packer, objectTree.BlockGroupChatMessage);
            this._serializer1.PackTo(packer, objectTree.Guild);
            this._serializer2.PackTo(packer, objectTree.PlayerArena);
            this._serializer3.PackTo(packer, objectTree.PlayerStatus);
        }
        
        protected override Elsavio.Core.WebApi.Response.Players.GetOtherPlayerDetailResponse UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Players.GetOtherPlayerDetailResponse result = default(Elsavio.Core.WebApi.Response.Players.GetOtherPlayerDetailResponse);
            result = new Elsavio.Core.WebApi.Response.Players.GetOtherPlayerDetailResponse();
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
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.GetOtherPlayerDetailResponse), "Boolean BlockGroupChatMessage");
                }
                if ((nullable0.HasValue == true))
                {
                    result.BlockGroupChatMessage = nullable0.Value;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
                Elsavio.Core.WebApi.Response.Guild.Guild nullable1 = default(Elsavio.Core.WebApi.Response.Guild.Guild);
                nullable1 = null;
                if ((nilImplicitIndex < itemsCount))
                {
                    bool result14 = default(bool);
                    result14 = unpacker.Read();
                    if ((result14 == false))
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(1);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false)))
                    {
                        nullable1 = this._serializer1.UnpackFrom(unpacker);
                    }
                    else
                    {
                        MsgPack.Unpacker disposable15 = default(MsgPack.Unpacker);
                        disposable15 = null;
                        disposable15 = unpacker.ReadSubtree();
                        try
                        {
                            nullable1 = this._serializer1.UnpackFrom(disposable15);
                        }
                        finally
                        {
                            if ((disposable15 != null))
                            {
                                disposable15.Dispose();
                            }
                        }
                    }
                }
                if ((nullable1 != null))
                {
                    result.Guild = nullable1;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
                Elsavio.Core.WebApi.Response.Arena.PlayerArena nullable2 = default(Elsavio.Core.WebApi.Response.Arena.PlayerArena);
                nullable2 = null;
                if ((nilImplicitIndex < itemsCount))
                {
                    bool result24 = default(bool);
                    result24 = unpacker.Read();
                    if ((result24 == false))
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(2);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false)))
                    {
                        nullable2 = this._serializer2.UnpackFrom(unpacker);
                    }
                    else
                    {
                        MsgPack.Unpacker disposable25 = default(MsgPack.Unpacker);
                        disposable25 = null;
                        disposable25 = unpacker.ReadSubtree();
                        try
                        {
                            nullable2 = this._serializer2.UnpackFrom(disposable25);
                        }
                        finally
                        {
                            if ((disposable25 != null))
                            {
                                disposable25.Dispose();
                            }
                        }
                    }
                }
                if ((nullable2 != null))
                {
                    result.PlayerArena = nullable2;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
                Elsavio.Core.WebApi.Response.OtherPlayerStatus nullable3 = default(Elsavio.Core.WebApi.Response.OtherPlayerStatus);
                nullable3 = null;
                if ((nilImplicitIndex < itemsCount))
                {
                    bool result34 = default(bool);
                    result34 = unpacker.Read();
                    if ((result34 == false))
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(3);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false)))
                    {
                        nullable3 = this._serializer3.UnpackFrom(unpacker);
                    }
                    else
                    {
                        MsgPack.Unpacker disposable35 = default(MsgPack.Unpacker);
                        disposable35 = null;
                        disposable35 = unpacker.ReadSubtree();
                        try
                        {
                            nullable3 = this._serializer3.UnpackFrom(disposable35);
                        }
                        finally
                        {
                            if ((disposable35 != null))
                            {
                                disposable35.Dispose();
                            }
                        }
                    }
                }
                if ((nullable3 != null))
                {
                    result.PlayerStatus = nullable3;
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
                    string name43 = default(string);
                    name43 = null;
                    name43 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.GetOtherPlayerDetailResponse), "MemberName");
                    if ((name43 != null))
                    {
                        name = name43;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((name == "PlayerStatus"))
                    {
                        Elsavio.Core.WebApi.Response.OtherPlayerStatus nullable4 = default(Elsavio.Core.WebApi.Response.OtherPlayerStatus);
                        nullable4 = null;
                        bool result44 = default(bool);
                        result44 = unpacker.Read();
                        if ((result44 == false))
                        {
                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                        }
                        if (((unpacker.IsArrayHeader == false) 
                                    && (unpacker.IsMapHeader == false)))
                        {
                            nullable4 = this._serializer3.UnpackFrom(unpacker);
                        }
                        else
                        {
                            MsgPack.Unpacker disposable45 = default(MsgPack.Unpacker);
                            disposable45 = null;
                            disposable45 = unpacker.ReadSubtree();
                            try
                            {
                                nullable4 = this._serializer3.UnpackFrom(disposable45);
                            }
                            finally
                            {
                                if ((disposable45 != null))
                                {
                                    disposable45.Dispose();
                                }
                            }
                        }
                        if ((nullable4 != null))
                        {
                            result.PlayerStatus = nullable4;
                        }
                    }
                    else
                    {
                        if ((name == "PlayerArena"))
                        {
                            Elsavio.Core.WebApi.Response.Arena.PlayerArena nullable5 = default(Elsavio.Core.WebApi.Response.Arena.PlayerArena);
                            nullable5 = null;
                            bool result46 = default(bool);
                            result46 = unpacker.Read();
                            if ((result46 == false))
                            {
                                throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                            }
                            if (((unpacker.IsArrayHeader == false) 
                                        && (unpacker.IsMapHeader == false)))
                            {
                                nullable5 = this._serializer2.UnpackFrom(unpacker);
                            }
                            else
                            {
                                MsgPack.Unpacker disposable47 = default(MsgPack.Unpacker);
                                disposable47 = null;
                                disposable47 = unpacker.ReadSubtree();
                                try
                                {
                                    nullable5 = this._serializer2.UnpackFrom(disposable47);
                                }
                                finally
                                {
                                    if ((disposable47 != null))
                                    {
                                        disposable47.Dispose();
                                    }
                                }
                            }
                            if ((nullable5 != null))
                            {
                                result.PlayerArena = nullable5;
                            }
                        }
                        else
                        {
                            if ((name == "Guild"))
                            {
                                Elsavio.Core.WebApi.Response.Guild.Guild nullable6 = default(Elsavio.Core.WebApi.Response.Guild.Guild);
                                nullable6 = null;
                                bool result48 = default(bool);
                                result48 = unpacker.Read();
                                if ((result48 == false))
                                {
                                    throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                }
                                if (((unpacker.IsArrayHeader == false) 
                                            && (unpacker.IsMapHeader == false)))
                                {
                                    nullable6 = this._serializer1.UnpackFrom(unpacker);
                                }
                                else
                                {
                                    MsgPack.Unpacker disposable49 = default(MsgPack.Unpacker);
                                    disposable49 = null;
                                    disposable49 = unpacker.ReadSubtree();
                                    try
                                    {
                                        nullable6 = this._serializer1.UnpackFrom(disposable49);
                                    }
                                    finally
                                    {
                                        if ((disposable49 != null))
                                        {
                                            disposable49.Dispose();
                                        }
                                    }
                                }
                                if ((nullable6 != null))
                                {
                                    result.Guild = nullable6;
                                }
                            }
                            else
                            {
                                if ((name == "BlockGroupChatMessage"))
                                {
                                    System.Nullable<bool> nullable7 = default(System.Nullable<bool>);
                                    nullable7 = default(System.Nullable<bool>);
                                    nullable7 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.GetOtherPlayerDetailResponse), "Boolean BlockGroupChatMessage");
                                    if ((nullable7.HasValue == true))
                                    {
                                        result.BlockGroupChatMessage = nullable7.Value;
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
                return whenTrue;
            else
                return whenFalse;
        }
    }
}
