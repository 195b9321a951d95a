/*
 * Global modal panel kinds: SystemErrorPanel is 0, so it is the default value, and the others
 * count up from 1 to 5.
 */
namespace Elsavio.GlobalModal
{
    public enum GlobalModalPanel
    {
        SystemErrorPanel = 0,
        MaintenancePanel,
        BeforeMaintenancePanel,
        InvalidAppVersionPanel,
        InvalidMasterVersionPanel,
        InvalidSessionPanel,
    }
}
