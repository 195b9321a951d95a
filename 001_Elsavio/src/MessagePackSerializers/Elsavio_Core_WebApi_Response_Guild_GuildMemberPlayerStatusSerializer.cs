namespace Elsavio.MessagePackSerializers
{
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Guild_GuildMemberPlayerStatusSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<System.Nullable<uint>> _serializer2;
        
        private MsgPack.Serialization.MessagePackSerializer<System.Nullable<Elsavio.Core.Game.Guild.GuildRole>> _serializer3;
        
        private MsgPack.Serialization.MessagePackSerializer<ushort> _serializer4;
        
        private MsgPack.Serialization.MessagePackSerializer<string> _serializer5;
        
        public Elsavio_Core_WebApi_Response_Guild_GuildMemberPlayerStatusSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<uint>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<bool>(schema1);
            MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<System.Nullable<uint>>(schema2);
            MsgPack.Serialization.PolymorphismSchema schema3 = default(MsgPack.Serialization.PolymorphismSchema);
            schema3 = null;
            this._serializer3 = context.GetSerializer<System.Nullable<Elsavio.Core.Game.Guild.GuildRole>>(schema3);
            MsgPack.Serialization.PolymorphismSchema schema4 = default(MsgPack.Serialization.PolymorphismSchema);
            schema4 = null;
            this._serializer4 = context.GetSerializer<ushort>(schema4);
            MsgPack.Serialization.PolymorphismSchema schema5 = default(MsgPack.Serialization.PolymorphismSchema);
            schema5 = null;
            this._serializer5 = context.GetSerializer<string>(schema5);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus objectTree)
        {
            packer.PackArrayHeader(8);
            this._serializer0.PackTo(packer, objectTree.AvatarCharacterID);
            this._serializer1.PackTo(packer, objectTree.CanGreet);
            this._serializer2.PackTo(packer, objectTree.GuildID);
            this._serializer3.PackTo(packer, objectTree.GuildRole);
            this._serializer0.PackTo(packer, objectTree.ID);
            this._serializer0.PackTo(packer, objectTree.LastLoggedInAt);
            this._serializer4.PackTo(packer, objectTree.Level);
            this._serializer5.PackTo(packer, objectTree.Name);
        }
        
        protected override Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus result = default(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus);
            result = new Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus();
            if (unpacker.IsArrayHeader)
            {
                int i = default(int);
                i = 0;
                int itemsCount = default(int);
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                System.Nullable<uint> initial0 = default(System.Nullable<uint>);
                initial0 = default(System.Nullable<uint>);
                System.Nullable<uint> nullable0 = default(System.Nullable<uint>);
                nullable0 = initial0;
                if ((i < itemsCount))
                {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "UInt32 AvatarCharacterID");
                }
                if (nullable0.HasValue)
                {
                    result.AvatarCharacterID = nullable0.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial1 = default(System.Nullable<bool>);
                initial1 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable1 = default(System.Nullable<bool>);
                nullable1 = initial1;
                if ((i < itemsCount))
                {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "Boolean CanGreet");
                }
                if (nullable1.HasValue)
                {
                    result.CanGreet = nullable1.Value;
                }
                i = (i + 1);
                System.Nullable<uint> initial2 = default(System.Nullable<uint>);
                initial2 = default(System.Nullable<uint>);
                System.Nullable<uint> nullable2 = default(System.Nullable<uint>);
                nullable2 = initial2;
                if ((i < itemsCount))
                {
                    nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "System.Nullable`1[System.UInt32] GuildID");
                }
                if (nullable2.HasValue)
                {
                    result.GuildID = nullable2;
                }
                i = (i + 1);
                System.Nullable<Elsavio.Core.Game.Guild.GuildRole> initial3 = default(System.Nullable<Elsavio.Core.Game.Guild.GuildRole>);
                initial3 = default(System.Nullable<Elsavio.Core.Game.Guild.GuildRole>);
                System.Nullable<Elsavio.Core.Game.Guild.GuildRole> nullable3 = default(System.Nullable<Elsavio.Core.Game.Guild.GuildRole>);
                nullable3 = initial3;
                if ((i < itemsCount))
                {
                    if ((unpacker.Read() == false))
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(3);
                    }
                    if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
                                == false))
                    {
                        nullable3 = this._serializer3.UnpackFrom(unpacker);
                    }
                    else
                    {
                        MsgPack.Unpacker subtreeUnpacker0 = default(MsgPack.Unpacker);
                        subtreeUnpacker0 = null;
                        subtreeUnpacker0 = unpacker.ReadSubtree();
                        try
                        {
                            nullable3 = this._serializer3.UnpackFrom(subtreeUnpacker0);
                        }
                        finally
                        {
                            if ((subtreeUnpacker0 
                                        != null))
                            {
                                subtreeUnpacker0.Dispose();
                            }
                        }
                    }
                }
                if (nullable3.HasValue)
                {
                    result.GuildRole = nullable3;
                }
                i = (i + 1);
                System.Nullable<uint> initial4 = default(System.Nullable<uint>);
                initial4 = default(System.Nullable<uint>);
                System.Nullable<uint> nullable4 = default(System.Nullable<uint>);
                nullable4 = initial4;
                if ((i < itemsCount))
                {
                    nullable4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "UInt32 ID");
                }
                if (nullable4.HasValue)
                {
                    result.ID = nullable4.Value;
                }
                i = (i + 1);
                System.Nullable<uint> initial5 = default(System.Nullable<uint>);
                initial5 = default(System.Nullable<uint>);
                System.Nullable<uint> nullable5 = default(System.Nullable<uint>);
                nullable5 = initial5;
                if ((i < itemsCount))
                {
                    nullable5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "UInt32 LastLoggedInAt");
                }
                if (nullable5.HasValue)
                {
                    result.LastLoggedInAt = nullable5.Value;
                }
                i = (i + 1);
                System.Nullable<ushort> initial6 = default(System.Nullable<ushort>);
                initial6 = default(System.Nullable<ushort>);
                System.Nullable<ushort> nullable6 = default(System.Nullable<ushort>);
                nullable6 = initial6;
                if ((i < itemsCount))
                {
                    nullable6 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "UInt16 Level");
                }
                if (nullable6.HasValue)
                {
                    result.Level = nullable6.Value;
                }
                i = (i + 1);
                string name0 = default(string);
                name0 = null;
                if ((i < itemsCount))
                {
                    name0 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "System.String Name");
                }
                if ((name0 != null))
                {
                    result.Name = name0;
                }
                i = (i + 1);
            }
            else
            {
                int itemsCount0 = default(int);
                itemsCount0 = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int j = 0; (j < itemsCount0); j = (j + 1))
                {
                    string key = default(string);
                    key = null;
                    string memberName = default(string);
                    memberName = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "MemberName");
                    if ((memberName != null))
                    {
                        key = memberName;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((key == "Name"))
                    {
                        string name1 = default(string);
                        name1 = null;
                        name1 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "System.String Name");
                        if ((name1 != null))
                        {
                            result.Name = name1;
                        }
                    }
                    else
                    {
                        if ((key == "Level"))
                        {
                            System.Nullable<ushort> initial7 = default(System.Nullable<ushort>);
                            initial7 = default(System.Nullable<ushort>);
                            System.Nullable<ushort> nullable7 = default(System.Nullable<ushort>);
                            nullable7 = initial7;
                            nullable7 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt16Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "UInt16 Level");
                            if (nullable7.HasValue)
                            {
                                result.Level = nullable7.Value;
                            }
                        }
                        else
                        {
                            if ((key == "LastLoggedInAt"))
                            {
                                System.Nullable<uint> initial8 = default(System.Nullable<uint>);
                                initial8 = default(System.Nullable<uint>);
                                System.Nullable<uint> nullable8 = default(System.Nullable<uint>);
                                nullable8 = initial8;
                                nullable8 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "UInt32 LastLoggedInAt");
                                if (nullable8.HasValue)
                                {
                                    result.LastLoggedInAt = nullable8.Value;
                                }
                            }
                            else
                            {
                                if ((key == "ID"))
                                {
                                    System.Nullable<uint> initial9 = default(System.Nullable<uint>);
                                    initial9 = default(System.Nullable<uint>);
                                    System.Nullable<uint> nullable9 = default(System.Nullable<uint>);
                                    nullable9 = initial9;
                                    nullable9 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "UInt32 ID");
                                    if (nullable9.HasValue)
                                    {
                                        result.ID = nullable9.Value;
                                    }
                                }
                                else
                                {
                                    if ((key == "GuildRole"))
                                    {
                                        System.Nullable<Elsavio.Core.Game.Guild.GuildRole> initial10 = default(System.Nullable<Elsavio.Core.Game.Guild.GuildRole>);
                                        initial10 = default(System.Nullable<Elsavio.Core.Game.Guild.GuildRole>);
                                        System.Nullable<Elsavio.Core.Game.Guild.GuildRole> nullable10 = default(System.Nullable<Elsavio.Core.Game.Guild.GuildRole>);
                                        nullable10 = initial10;
                                        if ((unpacker.Read() == false))
                                        {
                                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(j);
                                        }
                                        if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
                                                    == false))
                                        {
                                            nullable10 = this._serializer3.UnpackFrom(unpacker);
                                        }
                                        else
                                        {
                                            MsgPack.Unpacker subtreeUnpacker1 = default(MsgPack.Unpacker);
                                            subtreeUnpacker1 = null;
                                            subtreeUnpacker1 = unpacker.ReadSubtree();
                                            try
                                            {
                                                nullable10 = this._serializer3.UnpackFrom(subtreeUnpacker1);
                                            }
                                            finally
                                            {
                                                if ((subtreeUnpacker1 
                                                            != null))
                                                {
                                                    subtreeUnpacker1.Dispose();
                                                }
                                            }
                                        }
                                        if (nullable10.HasValue)
                                        {
                                            result.GuildRole = nullable10;
                                        }
                                    }
                                    else
                                    {
                                        if ((key == "GuildID"))
                                        {
                                            System.Nullable<uint> initial11 = default(System.Nullable<uint>);
                                            initial11 = default(System.Nullable<uint>);
                                            System.Nullable<uint> nullable11 = default(System.Nullable<uint>);
                                            nullable11 = initial11;
                                            nullable11 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "System.Nullable`1[System.UInt32] GuildID");
                                            if (nullable11.HasValue)
                                            {
                                                result.GuildID = nullable11;
                                            }
                                        }
                                        else
                                        {
                                            if ((key == "CanGreet"))
                                            {
                                                System.Nullable<bool> initial12 = default(System.Nullable<bool>);
                                                initial12 = default(System.Nullable<bool>);
                                                System.Nullable<bool> nullable12 = default(System.Nullable<bool>);
                                                nullable12 = initial12;
                                                nullable12 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "Boolean CanGreet");
                                                if (nullable12.HasValue)
                                                {
                                                    result.CanGreet = nullable12.Value;
                                                }
                                            }
                                            else
                                            {
                                                if ((key == "AvatarCharacterID"))
                                                {
                                                    System.Nullable<uint> initial13 = default(System.Nullable<uint>);
                                                    initial13 = default(System.Nullable<uint>);
                                                    System.Nullable<uint> nullable13 = default(System.Nullable<uint>);
                                                    nullable13 = initial13;
                                                    nullable13 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildMemberPlayerStatus), "UInt32 AvatarCharacterID");
                                                    if (nullable13.HasValue)
                                                    {
                                                        result.AvatarCharacterID = nullable13.Value;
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
