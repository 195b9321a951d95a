/*
 * Maps sound IDs to sound records through a dictionary that is built from _response on the first
 * Get.
 */
using System.Linq;
using System.Collections.Generic;
using Elsavio.Core.WebApi.Response.Master;

namespace Elsavio.Master
{
    public class SoundMaster : AbstractMaster<SoundMasterResponse>
    {
        private Dictionary<uint, Elsavio.Core.WebApi.Response.Master.Sound> _cache;

        public Elsavio.Core.WebApi.Response.Master.Sound Get(uint id)
        {
            _setCacheIfNeed ();
            // An unknown ID throws KeyNotFoundException instead of returning null.
            return _cache[id];
        }
		
        private void _setCacheIfNeed()
        {
            if (_cache == null) {
                _cache = _response
                .Sounds
                .ToDictionary (s => s.ID);
            }
        }
    }
}
