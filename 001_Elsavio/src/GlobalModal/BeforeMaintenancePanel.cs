/*
 * Adds nothing to MaintenancePanel; the separate type gets its own slot in GlobalModalController.
 */
namespace Elsavio.GlobalModal
{
    public class BeforeMaintenancePanel : MaintenancePanel
    {
    }
}
