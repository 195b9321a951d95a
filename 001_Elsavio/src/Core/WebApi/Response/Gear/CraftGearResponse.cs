/*
 * Crafting result: the crafted gear plus the material possession objects.
 */
namespace Elsavio.Core.WebApi.Response.Gear
{
    public class CraftGearResponse
    {
        public Possession.PossessionObject CraftGear { get; set; }
        public Possession.PossessionObject[] Materials { get; set; }
    }
}
