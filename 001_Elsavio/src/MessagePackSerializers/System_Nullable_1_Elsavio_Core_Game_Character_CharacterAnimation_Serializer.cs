/*
 * Handles nullable CharacterAnimation values in MessagePack by delegating to the serializer for
 * plain CharacterAnimation. The constructor resolves that inner serializer once. Packing unwraps
 * the nullable before delegating, and unpacking delegates and then wraps the result, so both
 * directions use the same inner encoding.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class System_Nullable_1_Elsavio_Core_Game_Character_CharacterAnimation_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterAnimation>>
    {
        
        /// <summary>
        /// Inner enum serializer, set once in the constructor and used by both pack and unpack.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Character.CharacterAnimation> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_Character_CharacterAnimation_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // Determines the enum encoding for CharacterAnimation, passing Default as the
            // member-level setting, and takes from the context a serializer that applies it.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.Character.CharacterAnimation>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Character.CharacterAnimation), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterAnimation> objectTree)
        {
            // objectTree must hold a value; reading Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterAnimation> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // The result always wraps the unpacked enum and is never an empty nullable.
            return new global::System.Nullable<global::Elsavio.Core.Game.Character.CharacterAnimation>(this._serializer0.UnpackFrom(unpacker));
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
