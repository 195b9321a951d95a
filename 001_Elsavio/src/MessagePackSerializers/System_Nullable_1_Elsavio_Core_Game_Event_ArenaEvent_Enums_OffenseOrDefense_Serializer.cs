/*
 * Serializes nullable OffenseOrDefense values by delegating to the serializer for the plain enum.
 * The constructor obtains that serializer once from the context. Packing reads the nullable's
 * value and passes it on, and unpacking wraps the inner result.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class System_Nullable_1_Elsavio_Core_Game_Event_ArenaEvent_Enums_OffenseOrDefense_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense>>
    {
        
        /// <summary>
        /// Inner enum serializer shared by both directions, so pack and unpack agree on the
        /// encoding.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_Event_ArenaEvent_Enums_OffenseOrDefense_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // Works out the enum encoding for OffenseOrDefense, passing Default as the
            // member-level setting, and takes the matching serializer from the context.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense> objectTree)
        {
            // objectTree must not be empty, since reading Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // Every result wraps the unpacked enum, so the returned nullable is never empty.
            return new global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense>(this._serializer0.UnpackFrom(unpacker));
        }
        /// <summary>
        /// Yields whenTrue if condition holds and whenFalse otherwise; both arguments are evaluated
        /// beforehand.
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
