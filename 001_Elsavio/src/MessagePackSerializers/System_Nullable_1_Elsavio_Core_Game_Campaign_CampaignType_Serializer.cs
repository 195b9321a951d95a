/*
 * Moves nullable CampaignType values to and from MessagePack by delegating to the serializer for
 * plain CampaignType. That serializer is fetched from the context once, in the constructor.
 * Packing unwraps the nullable before delegating, and unpacking delegates and then wraps the
 * result.
 */
namespace Elsavio.MessagePackSerializers
{
     
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class System_Nullable_1_Elsavio_Core_Game_Campaign_CampaignType_Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Campaign.CampaignType>>
    {
        
        /// <summary>
        /// Inner serializer shared by packing and unpacking, so CampaignType values round-trip in
        /// one encoding.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Campaign.CampaignType> _serializer0;
        
        public System_Nullable_1_Elsavio_Core_Game_Campaign_CampaignType_Serializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context)
        {
            // The helper chooses how CampaignType is encoded, with Default passed as the
            // member-level choice, and the context returns a matching serializer.
            this._serializer0 = context.GetSerializer<global::Elsavio.Core.Game.Campaign.CampaignType>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Campaign.CampaignType), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::System.Nullable<global::Elsavio.Core.Game.Campaign.CampaignType> objectTree)
        {
            // Precondition: objectTree holds a value, since reading Value on an empty nullable
            // throws InvalidOperationException.
            this._serializer0.PackTo(packer, objectTree.Value);
        }
        
        protected override global::System.Nullable<global::Elsavio.Core.Game.Campaign.CampaignType> UnpackFromCore(global::MsgPack.Unpacker unpacker)
        {
            // Wrapping the unpacked enum makes every returned nullable non-empty.
            return new global::System.Nullable<global::Elsavio.Core.Game.Campaign.CampaignType>(this._serializer0.UnpackFrom(unpacker));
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
