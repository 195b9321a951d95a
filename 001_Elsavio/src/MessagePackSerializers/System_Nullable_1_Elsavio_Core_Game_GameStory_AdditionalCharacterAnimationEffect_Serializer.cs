/*
 * Lets nullable AdditionalCharacterAnimationEffect values pass through MessagePack by delegating
 * to the serializer for the plain enum. The constructor resolves that serializer once. Packing
 * unwraps the nullable, and unpacking wraps the inner serializer's result.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class System_Nullable_1_Elsavio_Core_Game_GameStory_AdditionalCharacterAnimationEffect_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.GameStory.AdditionalCharacterAnimationEffect>>
    {
        
        /// <summary>
        /// Inner enum serializer shared by both directions, so values round-trip in one encoding.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.GameStory.AdditionalCharacterAnimationEffect> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_GameStory_AdditionalCharacterAnimationEffect_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // The helper picks the encoding for AdditionalCharacterAnimationEffect, passing
            // Default as the member-level choice, and the context returns a serializer for it.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.GameStory.AdditionalCharacterAnimationEffect>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.GameStory.AdditionalCharacterAnimationEffect), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.GameStory.AdditionalCharacterAnimationEffect> objectTree)
        {
            // objectTree must hold a value; Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.GameStory.AdditionalCharacterAnimationEffect> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // Wrapping the result means this path never returns an empty nullable.
            return new global::System.Nullable<global::Elsavio.Core.Game.GameStory.AdditionalCharacterAnimationEffect>(this._serializer0.UnpackFrom(unpacker));
        }
        /// <summary>
        /// Returns whenTrue or whenFalse depending on condition; both arguments are evaluated
        /// before the call, unlike with ?:.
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
