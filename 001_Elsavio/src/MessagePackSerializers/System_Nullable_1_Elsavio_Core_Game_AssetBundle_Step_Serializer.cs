/*
 * Carries nullable Step values through MessagePack by delegating to the serializer for plain Step.
 * The constructor fetches that inner serializer once. Packing unwraps the nullable first, and
 * unpacking calls the inner serializer and then wraps its result.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class System_Nullable_1_Elsavio_Core_Game_AssetBundle_Step_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.AssetBundle.Step>>
    {
        
        /// <summary>
        /// Inner enum serializer used in both directions, so a value packed here unpacks with the
        /// same encoding.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.AssetBundle.Step> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_AssetBundle_Step_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // The helper settles which enum encoding applies to Step, passing Default as the
            // member-level choice, and the context returns a matching serializer.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.AssetBundle.Step>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.AssetBundle.Step), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.AssetBundle.Step> objectTree)
        {
            // objectTree must hold a value, because reading Value on an empty nullable throws
            // InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.AssetBundle.Step> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // Wrapping the unpacked enum means the returned nullable always has a value.
            return new global::System.Nullable<global::Elsavio.Core.Game.AssetBundle.Step>(this._serializer0.UnpackFrom(unpacker));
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
