/*
 * Carries nullable CharacterEffectAnimationPosition values through MessagePack by delegating to
 * the serializer for the plain enum. The constructor resolves that serializer once. Packing
 * unwraps the nullable before delegating, and unpacking delegates and then wraps the result.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class System_Nullable_1_Elsavio_Core_Game_Character_CharacterEffectAnimationPosition_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPosition>>
    {
        
        /// <summary>
        /// Inner enum serializer shared by both directions, so a packed value unpacks with the same
        /// encoding.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPosition> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_Character_CharacterEffectAnimationPosition_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // Selects the enum encoding for CharacterEffectAnimationPosition, using Default at the
            // member level, and fetches a matching serializer from the context.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPosition>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Character.CharacterEffectAnimationPosition), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPosition> objectTree)
        {
            // objectTree must contain a value, since reading Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPosition> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // Wrapping the result means this never returns an empty nullable.
            return new global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterEffectAnimationPosition>(this._serializer0.UnpackFrom(unpacker));
        }
        /// <summary>
        /// Chooses between whenTrue and whenFalse by condition; both arguments are already
        /// evaluated when the method runs, unlike with ?:.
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
