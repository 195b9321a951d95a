namespace Elsavio.MessagePackSerializers {
    using System;
    
    
    /// <summary>
    /// MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder によって生成されたシリアライザです。
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0" +
        ".0")]
    public class Elsavio_Core_WebApi_Response_Refund_RefundErrorSerializer : MsgPack.Serialization.MessagePackSerializer<Elsavio.Core.WebApi.Response.Refund.RefundError> {
        private MsgPack.Serialization.MessagePackSerializer<bool> _serializer0;
        
        public Elsavio_Core_WebApi_Response_Refund_RefundErrorSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<bool>(schema0);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Elsavio.Core.WebApi.Response.Refund.RefundError objectTree) {
            packer.PackArrayHeader(8);
            this._serializer0.PackTo(packer, objectTree.AccountNumberFormatError);
            this._serializer0.PackTo(packer, objectTree.IsAfterRefund);
            this._serializer0.PackTo(packer, objectTree.IsApplied);
            this._serializer0.PackTo(packer, objectTree.IsBeforeRefund);
            this._serializer0.PackTo(packer, objectTree.IsNotTarget);
            this._serializer0.PackTo(packer, objectTree.MailAddressFormatError);
            this._serializer0.PackTo(packer, objectTree.NotEnteredError);
            this._serializer0.PackTo(packer, objectTree.PlayerInfoNotFound);
        }
        
        protected override Elsavio.Core.WebApi.Response.Refund.RefundError UnpackFromCore(MsgPack.Unpacker unpacker) {
            Elsavio.Core.WebApi.Response.Refund.RefundError result = default(Elsavio.Core.WebApi.Response.Refund.RefundError);
            result = new Elsavio.Core.WebApi.Response.Refund.RefundError();
            if (unpacker.IsArrayHeader) {
                int itemsCount0 = 0;
                int nullableCheck0 = 0;
                nullableCheck0 = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                System.Nullable<bool> nullable0 = default(System.Nullable<bool>);
                nullable0 = default(System.Nullable<bool>);
                if ((itemsCount0 < nullableCheck0)) {
                    nullable0 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean AccountNumberFormatError");
                }
                if (nullable0.HasValue) {
                    result.AccountNumberFormatError = nullable0.Value;
                }
                itemsCount0 = (itemsCount0 + 1);
                System.Nullable<bool> nullable1 = default(System.Nullable<bool>);
                nullable1 = default(System.Nullable<bool>);
                if ((itemsCount0 < nullableCheck0)) {
                    nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean IsAfterRefund");
                }
                if (nullable1.HasValue) {
                    result.IsAfterRefund = nullable1.Value;
                }
                itemsCount0 = (itemsCount0 + 1);
                System.Nullable<bool> nullable2 = default(System.Nullable<bool>);
                nullable2 = default(System.Nullable<bool>);
                if ((itemsCount0 < nullableCheck0)) {
                    nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean IsApplied");
                }
                if (nullable2.HasValue) {
                    result.IsApplied = nullable2.Value;
                }
                itemsCount0 = (itemsCount0 + 1);
                System.Nullable<bool> nullable3 = default(System.Nullable<bool>);
                nullable3 = default(System.Nullable<bool>);
                if ((itemsCount0 < nullableCheck0)) {
                    nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean IsBeforeRefund");
                }
                if (nullable3.HasValue) {
                    result.IsBeforeRefund = nullable3.Value;
                }
                itemsCount0 = (itemsCount0 + 1);
                System.Nullable<bool> nullable4 = default(System.Nullable<bool>);
                nullable4 = default(System.Nullable<bool>);
                if ((itemsCount0 < nullableCheck0)) {
                    nullable4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean IsNotTarget");
                }
                if (nullable4.HasValue) {
                    result.IsNotTarget = nullable4.Value;
                }
                itemsCount0 = (itemsCount0 + 1);
                System.Nullable<bool> nullable5 = default(System.Nullable<bool>);
                nullable5 = default(System.Nullable<bool>);
                if ((itemsCount0 < nullableCheck0)) {
                    nullable5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean MailAddressFormatError");
                }
                if (nullable5.HasValue) {
                    result.MailAddressFormatError = nullable5.Value;
                }
                itemsCount0 = (itemsCount0 + 1);
                System.Nullable<bool> nullable6 = default(System.Nullable<bool>);
                nullable6 = default(System.Nullable<bool>);
                if ((itemsCount0 < nullableCheck0)) {
                    nullable6 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean NotEnteredError");
                }
                if (nullable6.HasValue) {
                    result.NotEnteredError = nullable6.Value;
                }
                itemsCount0 = (itemsCount0 + 1);
                System.Nullable<bool> nullable7 = default(System.Nullable<bool>);
                nullable7 = default(System.Nullable<bool>);
                if ((itemsCount0 < nullableCheck0)) {
                    nullable7 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean PlayerInfoNotFound");
                }
                if (nullable7.HasValue) {
                    result.PlayerInfoNotFound = nullable7.Value;
                }
                itemsCount0 = (itemsCount0 + 1);
            }
            else {
                int mapCount0 = 0;
                int i = 0;
                mapCount0 = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (i = 0; (i < mapCount0); i = (i + 1)) {
                    string deserializingMember0 = default(string);
                    deserializingMember0 = default(string);
                    string nullCheck0 = default(string);
                    nullCheck0 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"MemberName");
                    if ((nullCheck0 != null)) {
                        deserializingMember0 = nullCheck0;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited(@"MemberName");
                    }
                    if ((deserializingMember0 == @"PlayerInfoNotFound")) {
                        System.Nullable<bool> nullable8 = default(System.Nullable<bool>);
                        nullable8 = default(System.Nullable<bool>);
                        nullable8 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean PlayerInfoNotFound");
                        if (nullable8.HasValue) {
                            result.PlayerInfoNotFound = nullable8.Value;
                        }
                    }
                    else {
                        if ((deserializingMember0 == @"NotEnteredError")) {
                            System.Nullable<bool> nullable9 = default(System.Nullable<bool>);
                            nullable9 = default(System.Nullable<bool>);
                            nullable9 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean NotEnteredError");
                            if (nullable9.HasValue) {
                                result.NotEnteredError = nullable9.Value;
                            }
                        }
                        else {
                            if ((deserializingMember0 == @"MailAddressFormatError")) {
                                System.Nullable<bool> nullable10 = default(System.Nullable<bool>);
                                nullable10 = default(System.Nullable<bool>);
                                nullable10 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean MailAddressFormatError");
                                if (nullable10.HasValue) {
                                    result.MailAddressFormatError = nullable10.Value;
                                }
                            }
                            else {
                                if ((deserializingMember0 == @"IsNotTarget")) {
                                    System.Nullable<bool> nullable11 = default(System.Nullable<bool>);
                                    nullable11 = default(System.Nullable<bool>);
                                    nullable11 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean IsNotTarget");
                                    if (nullable11.HasValue) {
                                        result.IsNotTarget = nullable11.Value;
                                    }
                                }
                                else {
                                    if ((deserializingMember0 == @"IsBeforeRefund")) {
                                        System.Nullable<bool> nullable12 = default(System.Nullable<bool>);
                                        nullable12 = default(System.Nullable<bool>);
                                        nullable12 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean IsBeforeRefund");
                                        if (nullable12.HasValue) {
                                            result.IsBeforeRefund = nullable12.Value;
                                        }
                                    }
                                    else {
                                        if ((deserializingMember0 == @"IsApplied")) {
                                            System.Nullable<bool> nullable13 = default(System.Nullable<bool>);
                                            nullable13 = default(System.Nullable<bool>);
                                            nullable13 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean IsApplied");
                                            if (nullable13.HasValue) {
                                                result.IsApplied = nullable13.Value;
                                            }
                                        }
                                        else {
                                            if ((deserializingMember0 == @"IsAfterRefund")) {
                                                System.Nullable<bool> nullable14 = default(System.Nullable<bool>);
                                                nullable14 = default(System.Nullable<bool>);
                                                nullable14 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean IsAfterRefund");
                                                if (nullable14.HasValue) {
                                                    result.IsAfterRefund = nullable14.Value;
                                                }
                                            }
                                            else {
                                                if ((deserializingMember0 == @"AccountNumberFormatError")) {
                                                    System.Nullable<bool> nullable15 = default(System.Nullable<bool>);
                                                    nullable15 = default(System.Nullable<bool>);
                                                    nullable15 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(Elsavio.Core.WebApi.Response.Refund.RefundError), @"Boolean AccountNumberFormatError");
                                                    if (nullable15.HasValue) {
                                                        result.AccountNumberFormatError = nullable15.Value;
                                                    }
                                                }
                                                else {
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
        
        private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse) {
            if (condition) {
                return whenTrue;
            }
            else {
                return whenFalse;
            }
        }
    }
}
