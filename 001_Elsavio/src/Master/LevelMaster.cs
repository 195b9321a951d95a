/*
 * Finds player, VIP and character level records by level number. Each getter first has
 * _setCacheIfNeed build level-keyed dictionaries from _response. It then returns null for any
 * level that is missing from the data, rather than throwing.
 */
using System.Linq;
using Elsavio.Core.WebApi.Response.Master;
using System.Collections.Generic;

namespace Elsavio.Master
{
    public class LevelMaster : AbstractMaster<LevelMasterResponse>
    {
        /// <summary>
        /// Keyed by each record's Level; these stay null until the first lookup through any getter.
        /// </summary>
        private Dictionary<ushort, PlayerLevel> _playerLevelCache;
        private Dictionary<ushort, PlayerVipLevel> _playerVipLevelCache;
        private Dictionary<ushort, CharacterLevel> _characterLevelCache;

        public PlayerLevel GetPlayerLevelByLevel(ushort level)
        {
            _setCacheIfNeed();

            // A level absent from the data, such as one above the highest level defined, yields
            // null.
            return _playerLevelCache.ContainsKey(level) ? _playerLevelCache[level] : null;
        }

        public PlayerVipLevel GetPlayerVipLevelByLevel(ushort level)
        {
            _setCacheIfNeed();

            return _playerVipLevelCache.ContainsKey(level) ? _playerVipLevelCache[level] : null;
        }

        public CharacterLevel GetCharacterLevelByLevel(ushort level)
        {
            _setCacheIfNeed();

            return _characterLevelCache.ContainsKey(level) ? _characterLevelCache[level] : null;
        }

        /// <summary>
        /// All three dictionaries are built on the first call to any getter, and ToDictionary
        /// throws if two records in one list share a level.
        /// </summary>
        private void _setCacheIfNeed()
        {
            if (_playerLevelCache == null) {
                _playerLevelCache = _response
                    .PlayerLevels
                    .ToDictionary(s => s.Level);
            }

            if (_playerVipLevelCache == null) {
                _playerVipLevelCache = _response
                    .PlayerVipLevels
                    .ToDictionary(s => s.Level);
            }

            if (_characterLevelCache == null) {
                _characterLevelCache = _response
                    .CharacterLevels
                    .ToDictionary(s => s.Level);
            }
        }
    }
}
