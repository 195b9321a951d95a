/*
 * Gear recipe master record, holding only the ID of the crafted gear.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class GearRecipe
    {
        public uint CraftGearID { get; set; }
    }
}
