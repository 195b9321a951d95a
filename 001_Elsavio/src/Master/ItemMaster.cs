/*
 * Serves item master data of several kinds by ID. Each typed getter first calls _setCacheIfNeed,
 * which builds ID-keyed dictionaries from the response's item arrays on first use, plus maps from
 * character ID to soul and from craft gear ID to recipes; later calls reuse them. Most single-item
 * getters return null for an unknown ID, recipe lookup returns an empty array, and the plural
 * getters read the response arrays without touching the caches.
 */
using System.Collections.Generic;
using UnityEngine;
using Elsavio.Core.WebApi.Response.Master;

using UniLinq;

namespace Elsavio.Master
{
    public class ItemMaster : AbstractMaster<ItemMasterResponse>
    {
        /// <summary>
        /// Lookups built lazily by _setCacheIfNeed; each stays null until the first getter that
        /// needs caching runs.
        /// </summary>
        private Dictionary<uint, Soul> _soulCache;
        private Dictionary<uint, Drug> _drugCache;
        private Dictionary<uint, Elsavio.Core.WebApi.Response.Master.Gear> _gearCache;
        private Dictionary<uint, GearPiece> _gearPieceCache;
        private Dictionary<uint, GearEnchantMaterial> _gearEnchantMaterialCache;
        private Dictionary<uint, ExchangeCashGift> _exchangeCashGiftCache;
        private Dictionary<uint, RaidTicket> _raidTicketCache;
        private Dictionary<uint, MiscItem> _miscItemCache;

        /// <summary>
        /// Keyed by each soul's CharacterID, so one soul per character is expected; two souls
        /// sharing a character make the build throw.
        /// </summary>
        private Dictionary<uint, Soul> _characterToSoulMap;
        /// <summary>
        /// Groups recipes by CraftGearID; each array keeps the recipes in their response order.
        /// </summary>
        private Dictionary<uint, GearRecipe[]> _craftItemIdToGearRecipesMap;

        public Soul GetSoul(uint id)
        {
            _setCacheIfNeed();
            // Checked first so an unknown ID yields null instead of the indexer's
            // KeyNotFoundException.
            if (!_soulCache.ContainsKey(id))
            {
                return null;
            }

            return _soulCache[id];
        }

        public Soul[] GetSouls()
        {
            // Reads the response directly without building the caches.
            return _response.Souls;
        }

        public Soul GetSoulByCharacterID(uint characterId)
        {
            _setCacheIfNeed();
            if (!_characterToSoulMap.ContainsKey(characterId))
            {
                return null;
            }

            return _characterToSoulMap[characterId];
        }

        public Drug GetDrug(uint id)
        {
            _setCacheIfNeed();
            if (!_drugCache.ContainsKey(id))
            {
                return null;
            }

            return _drugCache[id];
        }

        public Drug[] GetDrugs()
        {
            return _response.Drugs;
        }

        public Elsavio.Core.WebApi.Response.Master.Gear GetGear(uint id)
        {
            _setCacheIfNeed();
            if (!_gearCache.ContainsKey(id))
            {
                return null;
            }

            return _gearCache[id];
        }

        public Elsavio.Core.WebApi.Response.Master.Gear[] GetGears()
        {
            return _response.Gears;
        }

        public GearPiece GetGearPiece(uint id)
        {
            _setCacheIfNeed();
            if (!_gearPieceCache.ContainsKey(id))
            {
                return null;
            }

            return _gearPieceCache[id];
        }

        public GearPiece[] GetGearPieces()
        {
            return _response.GearPieces;
        }

        public GearEnchantMaterial GetGearEnchantMaterial(uint id)
        {
            _setCacheIfNeed();
            if (!_gearEnchantMaterialCache.ContainsKey(id))
            {
                return null;
            }

            return _gearEnchantMaterialCache[id];
        }

        public GearEnchantMaterial[] GetGearEnchantMaterials()
        {
            return _response.GearEnchantMaterials;
        }

        public GearRecipe[] GetGearRecipeByCraftItemID(uint craftItemId)
        {
            _setCacheIfNeed();
            if(!_craftItemIdToGearRecipesMap.ContainsKey(craftItemId))
            {
                // An empty array rather than null, so callers can iterate the result without a
                // check.
                return new GearRecipe[0];
            }

            return _craftItemIdToGearRecipesMap[craftItemId];
        }

        public ExchangeCashGift GetExchangeCashGift(uint id)
        {
            _setCacheIfNeed();
            if (!_exchangeCashGiftCache.ContainsKey(id))
            {
                return null;
            }

            return _exchangeCashGiftCache[id];
        }

        public ExchangeCashGift[] GetExchangeCashGifts()
        {
            return _response.ExchangeCashGifts;
        }

        public RaidTicket GetRaidTicket(uint id)
        {
            _setCacheIfNeed();
            if (!_raidTicketCache.ContainsKey(id))
            {
                return null;
            }

            return _raidTicketCache[id];
        }

        public RaidTicket[] GetRaidTickets()
        {
            return _response.RaidTickets;
        }

        public MiscItem GetMiniBPRecoveryItem()
        {
            _setCacheIfNeed();
            // Uses a fixed MiscItem ID with no ContainsKey guard, so a response lacking that ID
            // throws KeyNotFoundException instead of returning null.
            return _miscItemCache[90411009];
        }

        /// <summary>
        /// Each cache is checked separately, so a build that throws partway leaves earlier caches
        /// set and the rest are retried on the next call. A null response array or a duplicate key
        /// makes the dictionary build throw.
        /// </summary>
        private void _setCacheIfNeed()
        {
            if (_soulCache == null)
            {
                _soulCache = _response.Souls.ToDictionary(s => s.ID);
            }

            if (_drugCache == null)
            {
                _drugCache = _response.Drugs.ToDictionary(s => s.ID);
            }

            if (_gearCache == null)
            {
                _gearCache = _response.Gears.ToDictionary(s => s.ID);
            }

            if (_gearPieceCache == null)
            {
                _gearPieceCache = _response.GearPieces.ToDictionary(s => s.ID);
            }

            if (_gearEnchantMaterialCache == null)
            {
                _gearEnchantMaterialCache = _response.GearEnchantMaterials.ToDictionary(s => s.ID);
            }

            if (_exchangeCashGiftCache == null)
            {
                _exchangeCashGiftCache = _response.ExchangeCashGifts.ToDictionary(s => s.ID);
            }

            if (_raidTicketCache == null)
            {
                _raidTicketCache = _response.RaidTickets.ToDictionary(s => s.ID);
            }

            if (_miscItemCache == null)
            {
                _miscItemCache = _response.MiscItems.ToDictionary(s => s.ID);
            }

            if (_characterToSoulMap == null)
            {
                // Built from the same Souls array as _soulCache but keyed by CharacterID; a soul
                // with ID 5 and CharacterID 12 is found by GetSoul(5) and by
                // GetSoulByCharacterID(12).
                _characterToSoulMap = _response.Souls.ToDictionary(s => s.CharacterID);
            }

            if (_craftItemIdToGearRecipesMap == null)
            {
                // ToLookup groups recipes sharing a CraftGearID, then each group becomes an array;
                // three recipes with CraftGearID 7 give one entry mapping 7 to a three-element
                // array.
                _craftItemIdToGearRecipesMap = _response.GearRecipes.ToLookup(gr => gr.CraftGearID)
                                                                    .ToDictionary(igrouping => igrouping.Key, igrouping => igrouping.ToArray());
            }
        }
    }
}
