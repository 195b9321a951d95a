/*
 * Looks up character-related master records by ID from the loaded response. The ID-based getters
 * call _setCacheIfNeed, which turns each record list into an ID-keyed dictionary on first use, and
 * then index into those dictionaries. The whole-array getters and GetCharacterEvolutionType read
 * _response directly. Every method needs Load to have set _response first.
 */
using System.Linq;
using System.Collections.Generic;
using Elsavio.Core.WebApi.Response.Master;
using Cysanor.Extensions.Heam;

namespace Elsavio.Master
{
    public class CharacterMaster : AbstractMaster<CharacterMasterResponse>
    {
        /// <summary>
        /// These stay null until the first ID lookup and are then built once from whatever
        /// _response holds at that moment.
        /// </summary>
        private Dictionary<uint, Core.WebApi.Response.Master.Character> _characterCache;
        private Dictionary<uint, Action> _actionCache;
        private Dictionary<uint, Attribute> _attributeCache;
        private Dictionary<uint, ShadowCharacter> _shadowCharacterCache;
        private Dictionary<uint, CharacterEffect> _characterEffectCache;

        public Core.WebApi.Response.Master.Character Get(uint id)
        {
            _setCacheIfNeed ();
            // The indexer throws KeyNotFoundException for an unknown ID, unlike
            // GetCharacterEffect.
            return _characterCache[id];
        }

        public CharacterEvolutionType GetCharacterEvolutionType (ushort type, byte evolutionLevel)
        {
            // This scans the list on every call and returns null when no entry matches both the
            // type and the evolution level.
            return _response.CharacterEvolutionTypes
                .Where (cet => cet.Type == type && cet.EvolutionLevel == evolutionLevel)
                .FirstOrDefault ();
        }

        public Action GetAction(uint id)
        {
            _setCacheIfNeed ();
            return _actionCache[id];
        }

        public Action[] GetActions(IEnumerable<uint> ids)
        {
            _setCacheIfNeed ();

            // Each ID goes through the dictionary indexer, so a single unknown ID makes the whole
            // call throw.
            return ids.ToArrayWithOptimization (id => _actionCache [id]);
        }

        public Attribute GetAttribute(uint id)
        {
            _setCacheIfNeed ();
            return _attributeCache [id];
        }
        public Attribute[] GetAttributes()
        {
            return _response.Attributes;
        }

        public ShadowCharacter GetShadowCharacter(uint id)
        {
            _setCacheIfNeed ();
            return _shadowCharacterCache [id];
        }

        public CharacterEffect GetCharacterEffect(uint id)
        {
            _setCacheIfNeed ();

            // An unknown ID gives null here instead of throwing, so callers must check the result.
            return _characterEffectCache.ContainsKey (id) ? _characterEffectCache [id] : null;
        }

        public CharacterEffect[] GetCharacterEffects()
        {
            return _response.CharacterEffects;
        }

        public ActionLevelUpPayment[] GetActionLevelUpPayments()
        {
            return _response.ActionLevelUpPayments;
        }

        /// <summary>
        /// Each dictionary is built only while it is still null, so the first call to any ID getter
        /// builds all five; ToDictionary throws if a list holds a duplicate ID.
        /// </summary>
        private void _setCacheIfNeed()
        {
            if (_characterCache == null) {
                _characterCache = _response
                    .Characters
                    .ToDictionary(s => s.ID);
            }
            if (_actionCache == null) {
                _actionCache = _response
                    .Actions
                    .ToDictionary(s => s.ID);
            }
            if (_attributeCache == null) {
                _attributeCache = _response
                    .Attributes
                    .ToDictionary(s => s.ID);
            }
            if (_shadowCharacterCache == null) {
                _shadowCharacterCache = _response
                    .ShadowCharacters
                    .ToDictionary(s => s.ID);
            }
            if (_characterEffectCache == null) {
                _characterEffectCache = _response
                    .CharacterEffects
                    .ToDictionary (s => s.ID);
            }
        }
    }
}
