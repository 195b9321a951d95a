/*
 * Moves nullable Category values to and from MessagePack via the serializer for plain Category.
 * The constructor fetches that serializer once. Packing unwraps the nullable before delegating,
 * and unpacking delegates and then wraps the result.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class System_Nullable_1_Elsavio_Core_Game_Gacha_Category_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Gacha.Category>>
    {
        
        /// <summary>
        /// Inner enum serializer used in both directions, keeping the pack and unpack encodings
        /// identical.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Gacha.Category> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_Gacha_Category_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // Chooses the enum encoding for Category, with Default at the member level, and asks
            // the context for a serializer that uses it.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.Gacha.Category>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Gacha.Category), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.Gacha.Category> objectTree)
        {
            // Precondition: objectTree is non-empty, since Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.Gacha.Category> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // The result always holds the unpacked enum.
            return new global::System.Nullable<global::Elsavio.Core.Game.Gacha.Category>(this._serializer0.UnpackFrom(unpacker));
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
