/*
 * When the GlobalModal scene starts, this shows only the panel that GlobalModalHandler marks as
 * current, with its texts loaded, and hides the others. It depends on Open having set CurrentPanel
 * and CurrentTextKey before the scene loads additively.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Elsavio.GlobalModal
{
    public class GlobalModalController : MonoBehaviour
    {
        [SerializeField]
        private SystemErrorPanel _systemErrorPanel;
        [SerializeField]
        private MaintenancePanel _maintenancePanel;
        [SerializeField]
        private BeforeMaintenancePanel _beforeMaintenancePanel;
        [SerializeField]
        private InvalidAppVersionPanel _invalidAppVersionPanel;
        [SerializeField]
        private InvalidMasterVersionPanel _invalidMasterVersionPanel;
        [SerializeField]
        private InvalidSessionPanel _invalidSessionPanel;

        // Use this for initialization
        private void Start()
        {
            // Adding a new panel needs a serialized field, an enum entry and a line here; a panel
            // left unassigned in the inspector would be null when it is used below.
            var dictionary = new Dictionary<GlobalModalPanel, IPanel>()
            {
                { GlobalModalPanel.SystemErrorPanel,         _systemErrorPanel        },
                { GlobalModalPanel.MaintenancePanel,         _maintenancePanel        },
                { GlobalModalPanel.BeforeMaintenancePanel,   _beforeMaintenancePanel  },
                { GlobalModalPanel.InvalidAppVersionPanel,   _invalidAppVersionPanel  },
                { GlobalModalPanel.InvalidMasterVersionPanel,_invalidMasterVersionPanel},
                { GlobalModalPanel.InvalidSessionPanel,      _invalidSessionPanel     },
            };
            foreach (var pair in dictionary)
            {
                // CurrentPanel is nullable; when it is null no key matches and every panel stays
                // hidden.
                var shouldEnable = pair.Key == GlobalContainer.GlobalModalHandler.CurrentPanel;
                if (shouldEnable)
                {
                    // Texts are set before activation, so the panel appears with its message
                    // already filled in.
                    pair.Value.SetTexts(GlobalContainer.GlobalModalHandler.CurrentTextKey);
                }

                pair.Value.SetActive(shouldEnable);
            }
        }
    }
}
