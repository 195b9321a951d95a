/*
 * Carries nullable EventType values through MessagePack by delegating to the serializer for plain
 * EventType. The constructor resolves it once. Packing unwraps the nullable, and unpacking wraps
 * the inner result.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class System_Nullable_1_Elsavio_Core_Game_Event_EventType_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Event.EventType>>
    {
        
        /// <summary>
        /// Inner enum serializer used for both packing and unpacking, so the encoding stays
        /// consistent.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Event.EventType> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_Event_EventType_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // The helper chooses the encoding for EventType, with Default as the member-level
            // choice, and the context supplies a serializer for it.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.Event.EventType>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Event.EventType), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.Event.EventType> objectTree)
        {
            // Precondition: objectTree holds a value, since Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.Event.EventType> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // The returned nullable always has a value.
            return new global::System.Nullable<global::Elsavio.Core.Game.Event.EventType>(this._serializer0.UnpackFrom(unpacker));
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
