/*
 * Carries nullable StoryBgmPlayType values through MessagePack by delegating to the serializer for
 * plain StoryBgmPlayType. The constructor resolves that serializer once. Packing unwraps the
 * nullable before delegating, and unpacking delegates and then wraps the result.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class System_Nullable_1_Elsavio_Core_Game_GameStory_StoryBgmPlayType_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryBgmPlayType>>
    {
        
        /// <summary>
        /// Inner enum serializer shared by packing and unpacking, so the encoding matches both
        /// ways.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.GameStory.StoryBgmPlayType> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_GameStory_StoryBgmPlayType_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // The helper decides how StoryBgmPlayType is encoded, with Default passed as the
            // member-level choice, and the context provides a serializer for that encoding.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.GameStory.StoryBgmPlayType>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.GameStory.StoryBgmPlayType), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryBgmPlayType> objectTree)
        {
            // objectTree must not be empty, because Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryBgmPlayType> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // Every result is a nullable holding the unpacked enum, never an empty one.
            return new global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryBgmPlayType>(this._serializer0.UnpackFrom(unpacker));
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
