namespace Elsavio.MessagePackSerializers
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_Game_AssetBundle_ResourceTypeSerializer : global::MsgPack.Serialization.EnumMessagePackSerializer<global::Elsavio.Core.Game.AssetBundle.ResourceType>
    {

        public Elsavio_Core_Game_AssetBundle_ResourceTypeSerializer(global::MsgPack.Serialization.SerializationContext context) : this(context, global::MsgPack.Serialization.EnumSerializationMethod.ByName)
        {
        }

        public Elsavio_Core_Game_AssetBundle_ResourceTypeSerializer(global::MsgPack.Serialization.SerializationContext context, global::MsgPack.Serialization.EnumSerializationMethod enumSerializationMethod) : base(context, enumSerializationMethod)
        {
        }

        protected override void PackUnderlyingValueTo(global::MsgPack.Packer packer, global::Elsavio.Core.Game.AssetBundle.ResourceType enumValue)
        {
            packer.Pack(((int)(enumValue)));
        }

        protected override global::Elsavio.Core.Game.AssetBundle.ResourceType UnpackFromUnderlyingValue(global::MsgPack.MessagePackObject messagePackObject)
        {
            return ((global::Elsavio.Core.Game.AssetBundle.ResourceType)(messagePackObject.AsInt32()));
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
