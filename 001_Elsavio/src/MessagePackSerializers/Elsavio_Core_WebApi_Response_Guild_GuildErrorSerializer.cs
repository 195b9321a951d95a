namespace Elsavio.MessagePackSerializers
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Guild_GuildErrorSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Guild.GuildError>
    {
        
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer0;
        
        public Elsavio_Core_WebApi_Response_Guild_GuildErrorSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<bool>(schema0);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Guild.GuildError objectTree)
        {
            packer.PackArrayHeader(16);
            this._serializer0.PackTo(packer, objectTree.CannotAcceptRequest);
            this._serializer0.PackTo(packer, objectTree.CannotDropOut);
            this._serializer0.PackTo(packer, objectTree.CanNotGreet);
            this._serializer0.PackTo(packer, objectTree.CannotJoin);
            this._serializer0.PackTo(packer, objectTree.CannotRequest);
            this._serializer0.PackTo(packer, objectTree.DuplicateRentalCharacterNo);
            this._serializer0.PackTo(packer, objectTree.GuildNotFound);
            this._serializer0.PackTo(packer, objectTree.HasRequest);
            this._serializer0.PackTo(packer, objectTree.IncludingNgWordInName);
            this._serializer0.PackTo(packer, objectTree.IsNotSameForce);
            this._serializer0.PackTo(packer, objectTree.IsNotSameGuild);
            this._serializer0.PackTo(packer, objectTree.MessageGarbled);
            this._serializer0.PackTo(packer, objectTree.NoAuthority);
            this._serializer0.PackTo(packer, objectTree.NoRequest);
            this._serializer0.PackTo(packer, objectTree.NoTarget);
            this._serializer0.PackTo(packer, objectTree.TargetGuildNotFound);
        }
        
        protected override Elsavio.Core.WebApi.Response.Guild.GuildError UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            Elsavio.Core.WebApi.Response.Guild.GuildError result = default(Elsavio.Core.WebApi.Response.Guild.GuildError);
            result = new Elsavio.Core.WebApi.Response.Guild.GuildError();
            if (unpacker.IsArrayHeader)
            {
                int i = default(int);
                i = 0;
                int itemsCount = default(int);
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                System.Nullable<bool> initial0 = default(System.Nullable<bool>);
                initial0 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable0 = default(System.Nullable<bool>);
                nullable0 = initial0;
                if ((i < itemsCount))
                {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean CannotAcceptRequest");
                }
                if (nullable0.HasValue)
                {
                    result.CannotAcceptRequest = nullable0.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial1 = default(System.Nullable<bool>);
                initial1 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable1 = default(System.Nullable<bool>);
                nullable1 = initial1;
                if ((i < itemsCount))
                {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean CannotDropOut");
                }
                if (nullable1.HasValue)
                {
                    result.CannotDropOut = nullable1.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial2 = default(System.Nullable<bool>);
                initial2 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable2 = default(System.Nullable<bool>);
                nullable2 = initial2;
                if ((i < itemsCount))
                {
                    nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean CanNotGreet");
                }
                if (nullable2.HasValue)
                {
                    result.CanNotGreet = nullable2.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial3 = default(System.Nullable<bool>);
                initial3 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable3 = default(System.Nullable<bool>);
                nullable3 = initial3;
                if ((i < itemsCount))
                {
                    nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean CannotJoin");
                }
                if (nullable3.HasValue)
                {
                    result.CannotJoin = nullable3.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial4 = default(System.Nullable<bool>);
                initial4 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable4 = default(System.Nullable<bool>);
                nullable4 = initial4;
                if ((i < itemsCount))
                {
                    nullable4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean CannotRequest");
                }
                if (nullable4.HasValue)
                {
                    result.CannotRequest = nullable4.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial5 = default(System.Nullable<bool>);
                initial5 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable5 = default(System.Nullable<bool>);
                nullable5 = initial5;
                if ((i < itemsCount))
                {
                    nullable5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean DuplicateRentalCharacterNo");
                }
                if (nullable5.HasValue)
                {
                    result.DuplicateRentalCharacterNo = nullable5.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial6 = default(System.Nullable<bool>);
                initial6 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable6 = default(System.Nullable<bool>);
                nullable6 = initial6;
                if ((i < itemsCount))
                {
                    nullable6 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean GuildNotFound");
                }
                if (nullable6.HasValue)
                {
                    result.GuildNotFound = nullable6.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial7 = default(System.Nullable<bool>);
                initial7 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable7 = default(System.Nullable<bool>);
                nullable7 = initial7;
                if ((i < itemsCount))
                {
                    nullable7 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean HasRequest");
                }
                if (nullable7.HasValue)
                {
                    result.HasRequest = nullable7.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial8 = default(System.Nullable<bool>);
                initial8 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable8 = default(System.Nullable<bool>);
                nullable8 = initial8;
                if ((i < itemsCount))
                {
                    nullable8 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean IncludingNgWordInName");
                }
                if (nullable8.HasValue)
                {
                    result.IncludingNgWordInName = nullable8.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial9 = default(System.Nullable<bool>);
                initial9 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable9 = default(System.Nullable<bool>);
                nullable9 = initial9;
                if ((i < itemsCount))
                {
                    nullable9 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean IsNotSameForce");
                }
                if (nullable9.HasValue)
                {
                    result.IsNotSameForce = nullable9.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial10 = default(System.Nullable<bool>);
                initial10 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable10 = default(System.Nullable<bool>);
                nullable10 = initial10;
                if ((i < itemsCount))
                {
                    nullable10 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean IsNotSameGuild");
                }
                if (nullable10.HasValue)
                {
                    result.IsNotSameGuild = nullable10.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial11 = default(System.Nullable<bool>);
                initial11 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable11 = default(System.Nullable<bool>);
                nullable11 = initial11;
                if ((i < itemsCount))
                {
                    nullable11 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean MessageGarbled");
                }
                if (nullable11.HasValue)
                {
                    result.MessageGarbled = nullable11.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial12 = default(System.Nullable<bool>);
                initial12 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable12 = default(System.Nullable<bool>);
                nullable12 = initial12;
                if ((i < itemsCount))
                {
                    nullable12 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean NoAuthority");
                }
                if (nullable12.HasValue)
                {
                    result.NoAuthority = nullable12.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial13 = default(System.Nullable<bool>);
                initial13 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable13 = default(System.Nullable<bool>);
                nullable13 = initial13;
                if ((i < itemsCount))
                {
                    nullable13 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean NoRequest");
                }
                if (nullable13.HasValue)
                {
                    result.NoRequest = nullable13.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial14 = default(System.Nullable<bool>);
                initial14 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable14 = default(System.Nullable<bool>);
                nullable14 = initial14;
                if ((i < itemsCount))
                {
                    nullable14 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean NoTarget");
                }
                if (nullable14.HasValue)
                {
                    result.NoTarget = nullable14.Value;
                }
                i = (i + 1);
                System.Nullable<bool> initial15 = default(System.Nullable<bool>);
                initial15 = default(System.Nullable<bool>);
                System.Nullable<bool> nullable15 = default(System.Nullable<bool>);
                nullable15 = initial15;
                if ((i < itemsCount))
                {
                    nullable15 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean TargetGuildNotFound");
                }
                if (nullable15.HasValue)
                {
                    result.TargetGuildNotFound = nullable15.Value;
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
                    memberName = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "MemberName");
                    if ((memberName != null))
                    {
                        key = memberName;
                    }
                    else
                    {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((key == "TargetGuildNotFound"))
                    {
                        System.Nullable<bool> initial16 = default(System.Nullable<bool>);
                        initial16 = default(System.Nullable<bool>);
                        System.Nullable<bool> nullable16 = default(System.Nullable<bool>);
                        nullable16 = initial16;
                        nullable16 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean TargetGuildNotFound");
                        if (nullable16.HasValue)
                        {
                            result.TargetGuildNotFound = nullable16.Value;
                        }
                    }
                    else
                    {
                        if ((key == "NoTarget"))
                        {
                            System.Nullable<bool> initial17 = default(System.Nullable<bool>);
                            initial17 = default(System.Nullable<bool>);
                            System.Nullable<bool> nullable17 = default(System.Nullable<bool>);
                            nullable17 = initial17;
                            nullable17 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean NoTarget");
                            if (nullable17.HasValue)
                            {
                                result.NoTarget = nullable17.Value;
                            }
                        }
                        else
                        {
                            if ((key == "NoRequest"))
                            {
                                System.Nullable<bool> initial18 = default(System.Nullable<bool>);
                                initial18 = default(System.Nullable<bool>);
                                System.Nullable<bool> nullable18 = default(System.Nullable<bool>);
                                nullable18 = initial18;
                                nullable18 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean NoRequest");
                                if (nullable18.HasValue)
                                {
                                    result.NoRequest = nullable18.Value;
                                }
                            }
                            else
                            {
                                if ((key == "NoAuthority"))
                                {
                                    System.Nullable<bool> initial19 = default(System.Nullable<bool>);
                                    initial19 = default(System.Nullable<bool>);
                                    System.Nullable<bool> nullable19 = default(System.Nullable<bool>);
                                    nullable19 = initial19;
                                    nullable19 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean NoAuthority");
                                    if (nullable19.HasValue)
                                    {
                                        result.NoAuthority = nullable19.Value;
                                    }
                                }
                                else
                                {
                                    if ((key == "MessageGarbled"))
                                    {
                                        System.Nullable<bool> initial20 = default(System.Nullable<bool>);
                                        initial20 = default(System.Nullable<bool>);
                                        System.Nullable<bool> nullable20 = default(System.Nullable<bool>);
                                        nullable20 = initial20;
                                        nullable20 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean MessageGarbled");
                                        if (nullable20.HasValue)
                                        {
                                            result.MessageGarbled = nullable20.Value;
                                        }
                                    }
                                    else
                                    {
                                        if ((key == "IsNotSameGuild"))
                                        {
                                            System.Nullable<bool> initial21 = default(System.Nullable<bool>);
                                            initial21 = default(System.Nullable<bool>);
                                            System.Nullable<bool> nullable21 = default(System.Nullable<bool>);
                                            nullable21 = initial21;
                                            nullable21 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean IsNotSameGuild");
                                            if (nullable21.HasValue)
                                            {
                                                result.IsNotSameGuild = nullable21.Value;
                                            }
                                        }
                                        else
                                        {
                                            if ((key == "IsNotSameForce"))
                                            {
                                                System.Nullable<bool> initial22 = default(System.Nullable<bool>);
                                                initial22 = default(System.Nullable<bool>);
                                                System.Nullable<bool> nullable22 = default(System.Nullable<bool>);
                                                nullable22 = initial22;
                                                nullable22 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean IsNotSameForce");
                                                if (nullable22.HasValue)
                                                {
                                                    result.IsNotSameForce = nullable22.Value;
                                                }
                                            }
                                            else
                                            {
                                                if ((key == "IncludingNgWordInName"))
                                                {
                                                    System.Nullable<bool> initial23 = default(System.Nullable<bool>);
                                                    initial23 = default(System.Nullable<bool>);
                                                    System.Nullable<bool> nullable23 = default(System.Nullable<bool>);
                                                    nullable23 = initial23;
                                                    nullable23 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean IncludingNgWordInName");
                                                    if (nullable23.HasValue)
                                                    {
                                                        result.IncludingNgWordInName = nullable23.Value;
                                                    }
                                                }
                                                else
                                                {
                                                    if ((key == "HasRequest"))
                                                    {
                                                        System.Nullable<bool> initial24 = default(System.Nullable<bool>);
                                                        initial24 = default(System.Nullable<bool>);
                                                        System.Nullable<bool> nullable24 = default(System.Nullable<bool>);
                                                        nullable24 = initial24;
                                                        nullable24 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean HasRequest");
                                                        if (nullable24.HasValue)
                                                        {
                                                            result.HasRequest = nullable24.Value;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if ((key == "GuildNotFound"))
                                                        {
                                                            System.Nullable<bool> initial25 = default(System.Nullable<bool>);
                                                            initial25 = default(System.Nullable<bool>);
                                                            System.Nullable<bool> nullable25 = default(System.Nullable<bool>);
                                                            nullable25 = initial25;
                                                            nullable25 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean GuildNotFound");
                                                            if (nullable25.HasValue)
                                                            {
                                                                result.GuildNotFound = nullable25.Value;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if ((key == "DuplicateRentalCharacterNo"))
                                                            {
                                                                System.Nullable<bool> initial26 = default(System.Nullable<bool>);
                                                                initial26 = default(System.Nullable<bool>);
                                                                System.Nullable<bool> nullable26 = default(System.Nullable<bool>);
                                                                nullable26 = initial26;
                                                                nullable26 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean DuplicateRentalCharacterNo");
                                                                if (nullable26.HasValue)
                                                                {
                                                                    result.DuplicateRentalCharacterNo = nullable26.Value;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if ((key == "CannotRequest"))
                                                                {
                                                                    System.Nullable<bool> initial27 = default(System.Nullable<bool>);
                                                                    initial27 = default(System.Nullable<bool>);
                                                                    System.Nullable<bool> nullable27 = default(System.Nullable<bool>);
                                                                    nullable27 = initial27;
                                                                    nullable27 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean CannotRequest");
                                                                    if (nullable27.HasValue)
                                                                    {
                                                                        result.CannotRequest = nullable27.Value;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if ((key == "CannotJoin"))
                                                                    {
                                                                        System.Nullable<bool> initial28 = default(System.Nullable<bool>);
                                                                        initial28 = default(System.Nullable<bool>);
                                                                        System.Nullable<bool> nullable28 = default(System.Nullable<bool>);
                                                                        nullable28 = initial28;
                                                                        nullable28 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean CannotJoin");
                                                                        if (nullable28.HasValue)
                                                                        {
                                                                            result.CannotJoin = nullable28.Value;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if ((key == "CanNotGreet"))
                                                                        {
                                                                            System.Nullable<bool> initial29 = default(System.Nullable<bool>);
                                                                            initial29 = default(System.Nullable<bool>);
                                                                            System.Nullable<bool> nullable29 = default(System.Nullable<bool>);
                                                                            nullable29 = initial29;
                                                                            nullable29 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean CanNotGreet");
                                                                            if (nullable29.HasValue)
                                                                            {
                                                                                result.CanNotGreet = nullable29.Value;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if ((key == "CannotDropOut"))
                                                                            {
                                                                                System.Nullable<bool> initial30 = default(System.Nullable<bool>);
                                                                                initial30 = default(System.Nullable<bool>);
                                                                                System.Nullable<bool> nullable30 = default(System.Nullable<bool>);
                                                                                nullable30 = initial30;
                                                                                nullable30 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean CannotDropOut");
                                                                                if (nullable30.HasValue)
                                                                                {
                                                                                    result.CannotDropOut = nullable30.Value;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                if ((key == "CannotAcceptRequest"))
                                                                                {
                                                                                    System.Nullable<bool> initial31 = default(System.Nullable<bool>);
                                                                                    initial31 = default(System.Nullable<bool>);
                                                                                    System.Nullable<bool> nullable31 = default(System.Nullable<bool>);
                                                                                    nullable31 = initial31;
                                                                                    nullable31 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Guild.GuildError), "Boolean CannotAcceptRequest");
                                                                                    if (nullable31.HasValue)
                                                                                    {
                                                                                        result.CannotAcceptRequest = nullable31.Value;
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
