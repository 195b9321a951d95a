/*
 * Lets nullable DailyAppealID values be packed and unpacked through the serializer for plain
 * DailyAppealID. The constructor fetches that serializer from the context once. Packing unwraps
 * the nullable, and unpacking wraps the inner serializer's result.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class System_Nullable_1_Elsavio_Core_Game_DailyAppeal_DailyAppealID_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.DailyAppeal.DailyAppealID>>
    {
        
        /// <summary>
        /// Inner enum serializer used by both pack and unpack, so DailyAppealID values round-trip
        /// in one encoding.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.DailyAppeal.DailyAppealID> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_DailyAppeal_DailyAppealID_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // DetermineEnumSerializationMethod chooses the encoding for DailyAppealID, given
            // Default as the member-level choice, and the context returns a serializer using it.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.DailyAppeal.DailyAppealID>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.DailyAppeal.DailyAppealID), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.DailyAppeal.DailyAppealID> objectTree)
        {
            // Precondition: objectTree holds a value, because Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.DailyAppeal.DailyAppealID> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // The nullable returned here always has a value, namely the unpacked enum.
            return new global::System.Nullable<global::Elsavio.Core.Game.DailyAppeal.DailyAppealID>(this._serializer0.UnpackFrom(unpacker));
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
