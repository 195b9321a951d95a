/*
 * Handles nullable StoryCharacterEmotionType values in MessagePack by forwarding the underlying
 * enum to the serializer for the plain type. The constructor fetches that serializer from the
 * context once. Packing unwraps the nullable, and unpacking wraps the inner serializer's result.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class System_Nullable_1_Elsavio_Core_Game_GameStory_StoryCharacterEmotionType_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryCharacterEmotionType>>
    {
        
        /// <summary>
        /// Inner enum serializer used in both directions, so values round-trip with one encoding.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.GameStory.StoryCharacterEmotionType> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_GameStory_StoryCharacterEmotionType_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // Selects the encoding for StoryCharacterEmotionType, using Default as the
            // member-level setting, and takes a matching serializer from the context.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.GameStory.StoryCharacterEmotionType>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.GameStory.StoryCharacterEmotionType), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryCharacterEmotionType> objectTree)
        {
            // Precondition: objectTree holds a value, since Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryCharacterEmotionType> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // The returned nullable always has a value.
            return new global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryCharacterEmotionType>(this._serializer0.UnpackFrom(unpacker));
        }
        /// <summary>
        /// Returns whenTrue if condition is true and whenFalse otherwise; both arguments are
        /// evaluated before the call.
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
