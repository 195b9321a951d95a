using Elsavio.Core.WebApi.Response.Event.ArenaEvent;


namespace Elsavio.MessagePackSerializers
{
    /// <summary>
    ///		<see cref="Elsavio.Core.WebApi.Response.Event.ArenaEvent.RecoverArenaEventBPResponse"/> 用 <see cref="MsgPack.Serialization.MessagePackSerializer{T}"/> 实装。
    /// </summary>
    /// <remarks>
    ///		<para>
    ///		这个序列化器可以直接通过代码使用，也可以通过 <see cref="MsgPack.Serialization.MessagePackSerializer.Get{T}()"/> 方法从 <see cref="MsgPack.Serialization.SerializerRepository"/> 取得。
    ///		</para>
    /// </remarks>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_RecoverArenaEventBPResponseSerializer : MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.RecoverArenaEventBPResponse> {
        
        private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.PlayerStatus> _serializer2;
        
        public Elsavio_Core_WebApi_Response_Event_ArenaEvent_RecoverArenaEventBPResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
        base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError>(schema1);
            MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.PlayerStatus>(schema2);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.RecoverArenaEventBPResponse objectTree) {
            packer.PackArrayHeader(3);
            this._serializer0.PackTo(packer, objectTree.ArenaEventPlayer);
            this._serializer1.PackTo(packer, objectTree.Error);
            this._serializer2.PackTo(packer, objectTree.PlayerStatus);
        }
        
        protected override global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.RecoverArenaEventBPResponse UnpackFromCore(MsgPack.Unpacker unpacker) {
            global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.RecoverArenaEventBPResponse result = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.RecoverArenaEventBPResponse);
            result = new global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.RecoverArenaEventBPResponse();
            if (unpacker.IsArrayHeader) {
                int nullCount = 0;
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer unpacked = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer);
                if (nullCount < itemsCount) {
                    if (!unpacker.Read()) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
                    }
                    if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader) {
                        unpacked = this._serializer0.UnpackFrom(unpacker);
                    }
                    else {
                        using (MsgPack.Unpacker subTreeUnpacker = unpacker.ReadSubtree()) {
                            unpacked = this._serializer0.UnpackFrom(subTreeUnpacker);
                        }
                    }
                }
                if ((unpacked != null)) {
                    result.ArenaEventPlayer = unpacked;
                }
                nullCount = (nullCount + 1);
                global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError unpacked1 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError);
                if (nullCount < itemsCount) {
                    if (!unpacker.Read()) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(1);
                    }
                    if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader) {
                        unpacked1 = this._serializer1.UnpackFrom(unpacker);
                    }
                    else {
                        using (MsgPack.Unpacker subTreeUnpacker = unpacker.ReadSubtree()) {
                            unpacked1 = this._serializer1.UnpackFrom(subTreeUnpacker);
                        }
                    }
                }
                if ((unpacked1 != null)) {
                    result.Error = unpacked1;
                }
                nullCount = (nullCount + 1);
                global::Elsavio.Core.WebApi.Response.PlayerStatus unpacked2 = default(global::Elsavio.Core.WebApi.Response.PlayerStatus);
                if (nullCount < itemsCount) {
                    if (!unpacker.Read()) {
                        throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(2);
                    }
                    if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader) {
                        unpacked2 = this._serializer2.UnpackFrom(unpacker);
                    }
                    else {
                        using (MsgPack.Unpacker subTreeUnpacker = unpacker.ReadSubtree()) {
                            unpacked2 = this._serializer2.UnpackFrom(subTreeUnpacker);
                        }
                    }
                }
                if ((unpacked2 != null)) {
                    result.PlayerStatus = unpacked2;
                }
                nullCount = (nullCount + 1);
            }
            else {
                int itemsCount = 0;
                itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                for (int i = 0; (i < itemsCount); i = (i + 1)) {
                    string memberName = default(string);
                    string unpackedMemberName = default(string);
                    unpackedMemberName = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.RecoverArenaEventBPResponse), "MemberName");
                    if ((unpackedMemberName != null)) {
                        memberName = unpackedMemberName;
                    }
                    else {
                        throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    if ((memberName == "PlayerStatus")) {
                        global::Elsavio.Core.WebApi.Response.PlayerStatus unpacked2 = default(global::Elsavio.Core.WebApi.Response.PlayerStatus);
                        if (!unpacker.Read()) {
                            throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                        }
                        if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader) {
                            unpacked2 = this._serializer2.UnpackFrom(unpacker);
                        }
                        else {
                            using (MsgPack.Unpacker subTreeUnpacker = unpacker.ReadSubtree()) {
                                unpacked2 = this._serializer2.UnpackFrom(subTreeUnpacker);
                            }
                        }
                        if ((unpacked2 != null)) {
                            result.PlayerStatus = unpacked2;
                        }
                    }
                    else {
                        if ((memberName == "Error")) {
                            global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError unpacked1 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError);
                            if (!unpacker.Read()) {
                                throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                            }
                            if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader) {
                                unpacked1 = this._serializer1.UnpackFrom(unpacker);
                            }
                            else {
                                using (MsgPack.Unpacker subTreeUnpacker = unpacker.ReadSubtree()) {
                                    unpacked1 = this._serializer1.UnpackFrom(subTreeUnpacker);
                                }
                            }
                            if ((unpacked1 != null)) {
                                result.Error = unpacked1;
                            }
                        }
                        else {
                            if ((memberName == "ArenaEventPlayer")) {
                                global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer unpacked = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer);
                                if (!unpacker.Read()) {
                                    throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                }
                                if (!unpacker.IsArrayHeader && !unpacker.IsMapHeader) {
                                    unpacked = this._serializer0.UnpackFrom(unpacker);
                                }
                                else {
                                    using (MsgPack.Unpacker subTreeUnpacker = unpacker.ReadSubtree()) {
                                        unpacked = this._serializer0.UnpackFrom(subTreeUnpacker);
                                    }
                                }
                                if ((unpacked != null)) {
                                    result.ArenaEventPlayer = unpacked;
                                }
                            }
                            else {
                                unpacker.Skip();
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
			else{
				return whenFalse;
			}
		}
    }
}
