/*
 * Serializes nullable WaveGaugeType values by forwarding the underlying enum to the serializer for
 * plain WaveGaugeType. The constructor obtains that serializer once from the context. Packing
 * reads the nullable's value and passes it on, and unpacking wraps whatever the inner serializer
 * returns.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class System_Nullable_1_Elsavio_Core_Game_Battle_WaveGaugeType_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Battle.WaveGaugeType>>
    {
        
        /// <summary>
        /// Inner enum serializer used by both pack and unpack, so both sides agree on the encoding.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Battle.WaveGaugeType> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_Battle_WaveGaugeType_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // Resolves the enum encoding for WaveGaugeType, using Default as the member-level
            // setting, then fetches a serializer for that encoding from the context.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.Battle.WaveGaugeType>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Battle.WaveGaugeType), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.Battle.WaveGaugeType> objectTree)
        {
            // objectTree must not be empty, because Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.Battle.WaveGaugeType> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // The unpacked enum is wrapped, so the returned nullable always has a value.
            return new global::System.Nullable<global::Elsavio.Core.Game.Battle.WaveGaugeType>(this._serializer0.UnpackFrom(unpacker));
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
