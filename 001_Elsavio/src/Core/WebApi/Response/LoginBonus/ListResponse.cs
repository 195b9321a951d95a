/*
 * Login bonus list with purchase box flags; DaysLeftPurchaseBoxRight is nullable, so it can be
 * left without a value.
 */
namespace Elsavio.Core.WebApi.Response.LoginBonus
{
    public class ListResponse
    {
        public LoginBonus[] LoginBonuses { get; set; }
        public bool BoughtPurchaseBox { get; set; }
        public bool ReceivedPurchaseBox { get; set; }
        public uint? DaysLeftPurchaseBoxRight { get; set; }
    }
}
