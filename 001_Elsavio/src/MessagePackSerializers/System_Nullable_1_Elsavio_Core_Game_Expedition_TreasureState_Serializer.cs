/*
 * Handles nullable TreasureState values in MessagePack by forwarding the underlying enum to the
 * serializer for plain TreasureState. That serializer is fetched from the context once, in the
 * constructor. Packing unwraps the nullable, and unpacking wraps what the inner serializer
 * returns.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class System_Nullable_1_Elsavio_Core_Game_Expedition_TreasureState_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Expedition.TreasureState>>
    {
        
        /// <summary>
        /// Inner enum serializer shared by pack and unpack, so TreasureState values round-trip in
        /// one encoding.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Expedition.TreasureState> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_Expedition_TreasureState_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // Settles the encoding for TreasureState, passing Default as the member-level setting,
            // and gets a matching serializer from the context.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.Expedition.TreasureState>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Expedition.TreasureState), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.Expedition.TreasureState> objectTree)
        {
            // objectTree must hold a value; reading Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.Expedition.TreasureState> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // Wrapping the unpacked enum makes every returned nullable non-empty.
            return new global::System.Nullable<global::Elsavio.Core.Game.Expedition.TreasureState>(this._serializer0.UnpackFrom(unpacker));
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
