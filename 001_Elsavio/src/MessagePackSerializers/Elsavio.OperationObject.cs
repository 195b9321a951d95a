namespace Elsavio.MessagePackSerializers
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_Game_Arena_OffenseOrDefenseSerializer : global::MsgPack.Serialization.EnumMessagePackSerializer<global::Elsavio.Core.Game.Arena.OffenseOrDefense>
    {

        public Elsavio_Core_Game_Arena_OffenseOrDefenseSerializer(global::MsgPack.Serialization.SerializationContext context) : this(context, global::MsgPack.Serialization.EnumSerializationMethod.ByName)
        {
        }

        public Elsavio_Core_Game_Arena_OffenseOrDefenseSerializer(global::MsgPack.Serialization.SerializationContext context, global::MsgPack.Serialization.EnumSerializationMethod enumSerializationMethod) : base(context, enumSerializationMethod)
        {
        }

        protected override void PackUnderlyingValueTo(global::MsgPack.Packer packer, global::Elsavio.Core.Game.Arena.OffenseOrDefense enumValue)
        {
            packer.Pack(((int)(enumValue)));
        }

        protected override global::Elsavio.Core.Game.Arena.OffenseOrDefense UnpackFromUnderlyingValue(global::MsgPack.MessagePackObject messagePackObject)
        {
            return ((global::Elsavio.Core.Game.Arena.OffenseOrDefense)(messagePackObject.AsInt32()));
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
