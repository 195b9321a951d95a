/*
 * Enchant result returning the equipped gear and the payments made; the Character and Possession
 * imports let EquippedGear and PossessionObject resolve unqualified.
 */
using Elsavio.Core.WebApi.Response.Character;
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.Core.WebApi.Response.Gear
{
    public class EnchantResponse
    {
        public EquippedGear       Gear                { get; set; }
        public PossessionObject[] Payments            { get; set; }
    }
}
