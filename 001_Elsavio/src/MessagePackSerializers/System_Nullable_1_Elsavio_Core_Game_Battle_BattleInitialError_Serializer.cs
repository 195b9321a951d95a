/*
 * Carries nullable BattleInitialError values through MessagePack by handing the underlying enum to
 * a serializer for plain BattleInitialError. The constructor fetches that inner serializer once.
 * Packing unwraps the nullable first, and unpacking wraps the inner serializer's result.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class System_Nullable_1_Elsavio_Core_Game_Battle_BattleInitialError_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Battle.BattleInitialError>>
    {
        
        /// <summary>
        /// Inner enum serializer used by both pack and unpack, so a value round-trips with one
        /// encoding.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Battle.BattleInitialError> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_Battle_BattleInitialError_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // Chooses the enum encoding for BattleInitialError, with Default as the member-level
            // setting, and asks the context for a serializer that uses it.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.Battle.BattleInitialError>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Battle.BattleInitialError), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.Battle.BattleInitialError> objectTree)
        {
            // Precondition: objectTree has a value, since Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.Battle.BattleInitialError> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // The nullable built here always holds the unpacked enum and is never empty.
            return new global::System.Nullable<global::Elsavio.Core.Game.Battle.BattleInitialError>(this._serializer0.UnpackFrom(unpacker));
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
