/*
 * Gear enchant material master record, which carries only its ID.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class GearEnchantMaterial
    {
        public uint ID { get; set; }
    }
}
