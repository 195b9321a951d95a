/*
 * Character master payload: characters, actions, attributes, shadow characters, effects, evolution
 * types and action level-up payments, all under one MasterVersion as IMasterResponse requires.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class CharacterMasterResponse : IMasterResponse
    {
        public string MasterVersion { get; set; }
        public Character[] Characters { get; set; }
        public Action[] Actions { get; set; }
        public Attribute[] Attributes { get; set; }
        public ShadowCharacter[] ShadowCharacters { get; set; }
        public CharacterEffect[] CharacterEffects { get; set; }
        public CharacterEvolutionType[] CharacterEvolutionTypes { get; set; }
        public ActionLevelUpPayment[] ActionLevelUpPayments { get; set; }
    }
}
