/*
 * Exposes help categories straight from the master response and picks a tip via the global random
 * generator's Lot.
 */
using UnityEngine;
using Elsavio.Core.WebApi.Response.Master;

namespace Elsavio.Master
{
    public class HelpMaster : AbstractMaster<HelpMasterResponse>
    {
        public HelpCategory[] GetHelpCategories()
        {
            return _response.HelpCategories;
        }

        public Tip LotTip()
        {
            return GlobalContainer.RandomGenerator.Lot(_response.Tips);
        }
    }
}
