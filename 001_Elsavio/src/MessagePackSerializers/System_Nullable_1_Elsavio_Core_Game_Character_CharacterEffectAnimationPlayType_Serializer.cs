/*
 * Serializes nullable CharacterEffectAnimationPlayType values by passing the underlying enum to
 * the serializer for the plain type. The constructor obtains that inner serializer from the
 * context once. Packing unwraps the nullable, and unpacking wraps whatever the inner serializer
 * reads.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class System_Nullable_1_Elsavio_Core_Game_Character_CharacterEffectAnimationPlayType_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPlayType>>
    {
        
        /// <summary>
        /// Inner enum serializer used in both directions, keeping the pack and unpack encodings the
        /// same.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPlayType> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_Character_CharacterEffectAnimationPlayType_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // The helper settles the encoding for CharacterEffectAnimationPlayType, passing
            // Default as the member-level choice, and the context provides a serializer for it.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPlayType>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Character.CharacterEffectAnimationPlayType), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPlayType> objectTree)
        {
            // Precondition: objectTree has a value, since Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPlayType> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // The returned nullable always holds the unpacked enum.
            return new global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPlayType>(this._serializer0.UnpackFrom(unpacker));
        }
        /// <summary>
        /// Returns whenTrue when condition is true and whenFalse otherwise; unlike the ?: operator,
        /// both arguments are evaluated before the call.
        /// </summary>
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
