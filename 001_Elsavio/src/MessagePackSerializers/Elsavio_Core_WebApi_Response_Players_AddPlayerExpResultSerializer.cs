namespace Elsavio.MessagePackSerializers
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_Players_AddPlayerExpResultSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<float> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<ushort> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer2;
        
        private MsgPack.Serialization.MessagePackSerializer<uint[]> _serializer3;
        
        public Elsavio_Core_WebApi_Response_Players_AddPlayerExpResultSerializer(MsgPack.Serialization.SerializationContext context) : 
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
            this._serializer3 = context.GetSerializer<uint[]>(schema3);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult objectTree)
        {
            packer.PackArrayHeader(8);
            this._serializer0.PackTo(packer, objectTree.CurrentExpRatio);
            this._serializer1.PackTo(packer, objectTree.CurrentMaxStamina);
            this._serializer1.PackTo(packer, objectTree.CurrentPlayerLevel);
            this._serializer2.PackTo(packer, objectTree.LevelUp);
            this._serializer3.PackTo(packer, objectTree.OpenGameContentIDs);
            this._serializer0.PackTo(packer, objectTree.PreviousExpRatio);
            this._serializer1.PackTo(packer, objectTree.PreviousMaxStamina);
            this._serializer1.PackTo(packer, objectTree.PreviousPlayerLevel);
        }
        
        protected override Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult result = default(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult);
            result = new Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult();
            if ((unpacker.IsArrayHeader == true))
            {
                int itemsCount = default(int);
                itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                int nilImplicitIndex = default(int);
                nilImplicitIndex = 0;
                System.Nullable<float> nullable0 = default(System.Nullable<float>);
                nullable0 = default(System.Nullable<float>);
                if ((nilImplicitIndex < itemsCount))
                {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "Single CurrentExpRatio");
                }
                if ((nullable0.HasValue == true))
                {
                    result.CurrentExpRatio = nullable0.Value;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
                System.Nullable<ushort> nullable1 = default(System.Nullable<ushort>);
                nullable1 = default(System.Nullable<ushort>);
                if ((nilImplicitIndex < itemsCount))
                {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "UInt16 CurrentMaxStamina");
                }
                if ((nullable1.HasValue == true))
                {
                    result.CurrentMaxStamina = nullable1.Value;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
                System.Nullable<ushort> nullable2 = default(System.Nullable<ushort>);
                nullable2 = default(System.Nullable<ushort>);
                if ((nilImplicitIndex < itemsCount))
                {
                    nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "UInt16 CurrentPlayerLevel");
                }
                if ((nullable2.HasValue == true))
                {
                    result.CurrentPlayerLevel = nullable2.Value;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
                System.Nullable<bool> nullable3 = default(System.Nullable<bool>);
                nullable3 = default(System.Nullable<bool>);
                if ((nilImplicitIndex < itemsCount))
                {
                    nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "Boolean LevelUp");
                }
                if ((nullable3.HasValue == true))
                {
                    result.LevelUp = nullable3.Value;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
                uint[] nullable4 = default(uint[]);
                nullable4 = null;
                if ((nilImplicitIndex < itemsCount))
                {
                    bool result16 = default(bool);
                    result16 = unpacker.Read();
                    if ((result16 == false))
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(4);
                    }
                    if (((unpacker.IsArrayHeader == false) 
                                && (unpacker.IsMapHeader == false)))
                    {
                        nullable4 = this._serializer3.UnpackFrom(unpacker);
                    }
                    else
                    {
                        MsgPack.Unpacker disposable20 = default(MsgPack.Unpacker);
                        disposable20 = null;
                        disposable20 = unpacker.ReadSubtree();
                        try
                        {
                            nullable4 = this._serializer3.UnpackFrom(disposable20);
                        }
                        finally
                        {
                            if ((disposable20 != null))
                            {
                                disposable20.Dispose();
                            }
                        }
                    }
                }
                if ((nullable4 != null))
                {
                    result.OpenGameContentIDs = nullable4;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
                System.Nullable<float> nullable5 = default(System.Nullable<float>);
                nullable5 = default(System.Nullable<float>);
                if ((nilImplicitIndex < itemsCount))
                {
                    nullable5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "Single PreviousExpRatio");
                }
                if ((nullable5.HasValue == true))
                {
                    result.PreviousExpRatio = nullable5.Value;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
                System.Nullable<ushort> nullable6 = default(System.Nullable<ushort>);
                nullable6 = default(System.Nullable<ushort>);
                if ((nilImplicitIndex < itemsCount))
                {
                    nullable6 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "UInt16 PreviousMaxStamina");
                }
                if ((nullable6.HasValue == true))
                {
                    result.PreviousMaxStamina = nullable6.Value;
                }
                nilImplicitIndex = (nilImplicitIndex + 1);
                System.Nullable<ushort> nullable7 = default(System.Nullable<ushort>);
                nullable7 = default(System.Nullable<ushort>);
                if ((nilImplicitIndex < itemsCount))
                {
                    nullable7 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "UInt16 PreviousPlayerLevel");
                }
                if ((nullable7.HasValue == true))
                {
                    result.PreviousPlayerLevel = nullable7.Value;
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
                    string name14 = default(string);
                    name14 = null;
                    name14 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "MemberName");
                    if ((name14 != null))
                    {
                        name = name14;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((name == "PreviousPlayerLevel"))
                    {
                        System.Nullable<ushort> nullable8 = default(System.Nullable<ushort>);
                        nullable8 = default(System.Nullable<ushort>);
                        nullable8 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "UInt16 PreviousPlayerLevel");
                        if ((nullable8.HasValue == true))
                        {
                            result.PreviousPlayerLevel = nullable8.Value;
                        }
                    }
                    else
                    {
                        if ((name == "PreviousMaxStamina"))
                        {
                            System.Nullable<ushort> nullable9 = default(System.Nullable<ushort>);
                            nullable9 = default(System.Nullable<ushort>);
                            nullable9 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "UInt16 PreviousMaxStamina");
                            if ((nullable9.HasValue == true))
                            {
                                result.PreviousMaxStamina = nullable9.Value;
                            }
                        }
                        else
                        {
                            if ((name == "PreviousExpRatio"))
                            {
                                System.Nullable<float> nullable10 = default(System.Nullable<float>);
                                nullable10 = default(System.Nullable<float>);
                                nullable10 = MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "Single PreviousExpRatio");
                                if ((nullable10.HasValue == true))
                                {
                                    result.PreviousExpRatio = nullable10.Value;
                                }
                            }
                            else
                            {
                                if ((name == "OpenGameContentIDs"))
                                {
                                    uint[] nullable11 = default(uint[]);
                                    nullable11 = null;
                                    bool result26 = default(bool);
                                    result26 = unpacker.Read();
                                    if ((result26 == false))
                                    {
                                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                    }
                                    if (((unpacker.IsArrayHeader == false) 
                                                && (unpacker.IsMapHeader == false)))
                                    {
                                        nullable11 = this._serializer3.UnpackFrom(unpacker);
                                    }
                                    else
                                    {
                                        MsgPack.Unpacker disposable27 = default(MsgPack.Unpacker);
                                        disposable27 = null;
                                        disposable27 = unpacker.ReadSubtree();
                                        try
                                        {
                                            nullable11 = this._serializer3.UnpackFrom(disposable27);
                                        }
                                        finally
                                        {
                                            if ((disposable27 != null))
                                            {
                                                disposable27.Dispose();
                                            }
                                        }
                                    }
                                    if ((nullable11 != null))
                                    {
                                        result.OpenGameContentIDs = nullable11;
                                    }
                                }
                                else
                                {
                                    if ((name == "LevelUp"))
                                    {
                                        System.Nullable<bool> nullable12 = default(System.Nullable<bool>);
                                        nullable12 = default(System.Nullable<bool>);
                                        nullable12 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "Boolean LevelUp");
                                        if ((nullable12.HasValue == true))
                                        {
                                            result.LevelUp = nullable12.Value;
                                        }
                                    }
                                    else
                                    {
                                        if ((name == "CurrentPlayerLevel"))
                                        {
                                            System.Nullable<ushort> nullable13 = default(System.Nullable<ushort>);
                                            nullable13 = default(System.Nullable<ushort>);
                                            nullable13 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "UInt16 CurrentPlayerLevel");
                                            if ((nullable13.HasValue == true))
                                            {
                                                result.CurrentPlayerLevel = nullable13.Value;
                                            }
                                        }
                                        else
                                        {
                                            if ((name == "CurrentMaxStamina"))
                                            {
                                                System.Nullable<ushort> nullable14 = default(System.Nullable<ushort>);
                                                nullable14 = default(System.Nullable<ushort>);
                                                nullable14 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "UInt16 CurrentMaxStamina");
                                                if ((nullable14.HasValue == true))
                                                {
                                                    result.CurrentMaxStamina = nullable14.Value;
                                                }
                                            }
                                            else
                                            {
                                                if ((name == "CurrentExpRatio"))
                                                {
                                                    System.Nullable<float> nullable15 = default(System.Nullable<float>);
                                                    nullable15 = default(System.Nullable<float>);
                                                    nullable15 = MsgPack.Serialization.UnpackHelpers.UnpackNullableSingleValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Players.AddPlayerExpResult), "Single CurrentExpRatio");
                                                    if ((nullable15.HasValue == true))
                                                    {
                                                        result.CurrentExpRatio = nullable15.Value;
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
