/*
 * Lets nullable VictoryOrDefeat values be packed and unpacked by delegating to the serializer for
 * plain VictoryOrDefeat. The constructor resolves that serializer from the context once. Both
 * directions reuse it, unwrapping the nullable before packing and wrapping the result after
 * unpacking.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class System_Nullable_1_Elsavio_Core_Game_Battle_VictoryOrDefeat_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Battle.VictoryOrDefeat>>
    {
        
        /// <summary>
        /// Inner serializer shared by both directions, so the pack and unpack encodings stay the
        /// same.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Battle.VictoryOrDefeat> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_Battle_VictoryOrDefeat_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // DetermineEnumSerializationMethod picks the encoding for VictoryOrDefeat, given
            // Default as the member-level choice, and the context supplies a serializer built for
            // that encoding.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.Battle.VictoryOrDefeat>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Battle.VictoryOrDefeat), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.Battle.VictoryOrDefeat> objectTree)
        {
            // Reading Value requires objectTree to hold a value; an empty nullable makes it throw
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.Battle.VictoryOrDefeat> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // Every result is a nullable that holds a value; this path never yields an empty one.
            return new global::System.Nullable<global::Elsavio.Core.Game.Battle.VictoryOrDefeat>(this._serializer0.UnpackFrom(unpacker));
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
