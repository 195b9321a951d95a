/*
 * Serializes nullable StoryAutoModeWaitTimeType values by handing the underlying enum to the
 * serializer for the plain type. The constructor obtains that serializer from the context once.
 * Packing unwraps the nullable, and unpacking wraps whatever the inner serializer reads.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class System_Nullable_1_Elsavio_Core_Game_GameStory_StoryAutoModeWaitTimeType_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryAutoModeWaitTimeType>>
    {
        
        /// <summary>
        /// Inner enum serializer used by both pack and unpack, so both sides share one encoding.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.GameStory.StoryAutoModeWaitTimeType> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_GameStory_StoryAutoModeWaitTimeType_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // Determines the encoding for StoryAutoModeWaitTimeType, passing Default as the
            // member-level setting, and fetches a matching serializer from the context.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.GameStory.StoryAutoModeWaitTimeType>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.GameStory.StoryAutoModeWaitTimeType), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryAutoModeWaitTimeType> objectTree)
        {
            // Precondition: objectTree holds a value, since reading Value on an empty nullable
            // throws InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryAutoModeWaitTimeType> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // The returned nullable always wraps the unpacked enum.
            return new global::System.Nullable<global::Elsavio.Core.Game.GameStory.StoryAutoModeWaitTimeType>(this._serializer0.UnpackFrom(unpacker));
        }
        /// <summary>
        /// Picks whenTrue when condition is true, else whenFalse; both arguments are evaluated
        /// before it runs.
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
