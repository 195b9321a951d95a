/*
 * Collects the outcome of a finished battle, sends it to the server and exposes the server's
 * reply. The constructor captures both character sets and the battle totals.
 * StartLastCharacterAnimationTime drives the end-of-battle win transitions. SendResult builds a
 * Core battle result from current character state, packs it with MsgPack, encrypts it with a key
 * hashed from the session and player ID, and posts it to Battle/FinishBattle. The reply is stored
 * in _finishResponse, so player level, tutorial step, experience results, rewards and the raid
 * boss can only be read after SendResult's observable has emitted.
 */
using Cysanor.Security;
using MsgPack;
using MsgPack.Serialization;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.Game.Player;
using Elsavio.Core.Game.Possession;
using Elsavio.Core.WebApi.Response.Battle;
using Elsavio.Core.WebApi.Response.Character;
using Elsavio.Core.WebApi.Response.Players;
using Elsavio.Core.WebApi.Response.RaidBoss;
using Elsavio.Datas.Request;
using System;
using System.Collections.Generic;
using System.IO;
using UniLinq;
using UniRx;

namespace Elsavio.BattleScene
{
    public class BattleResult
    {
        /// <summary>
        /// This caps GetDisplayRewards; the category filter runs before the cap, so the first ten
        /// displayable rewards are kept in response order.
        /// </summary>
        private const byte MAX_DISPLAYABLE_REWARD_NUM = 10;

        private readonly CharacterSet _currentOwnCharacterSet;
        private readonly CharacterSet _currentEnemyCharacterSet;
        private readonly VictoryOrDefeat _victoryOrDefeat;
        private readonly uint _gold;
        private readonly IEnumerable<uint> _itemIds;
        private readonly ushort _playerExp;
        private readonly ushort _defeatingNum;
        private readonly uint _totalDamage;
        private readonly uint _paymentNum;
        private readonly bool _isRaidBossBattle;
        /// <summary>
        /// This is the only non-readonly field, and it stays unset until the SendResult observable
        /// emits.
        /// </summary>
        private FinishBattleResponse _finishResponse;
        private readonly Elsavio.Core.Game.Battle.BattleResult.ActionTiming[] _actionTimings;
        private readonly uint _playerId;
        private readonly string _sessionId;
        private readonly Elsavio.Core.Game.Battle.BattleCategory _battleCategory;
        private readonly uint _battleContentId;

        public BattleResult(uint playerId, string sessionId, BattleCategory battleCategory, uint battleContentId, CharacterSet currentOwnCharacterSet, CharacterSet currentEnemyCharacterSet, VictoryOrDefeat victoryOrDefeat, uint gold, IEnumerable<uint> itemIds, ushort playerExp, ushort defeatingNum, uint totalDamage, uint paymentNum, bool isRaidBossBattle, Elsavio.Core.Game.Battle.BattleResult.ActionTiming[] actionTimings)
        {
            this._playerId = playerId;
            this._sessionId = sessionId;
            this._battleCategory = battleCategory;
            this._battleContentId = battleContentId;
            this._currentOwnCharacterSet = currentOwnCharacterSet;
            this._currentEnemyCharacterSet = currentEnemyCharacterSet;
            this._victoryOrDefeat = victoryOrDefeat;
            this._gold = gold;
            this._itemIds = itemIds;
            this._playerExp = playerExp;
            this._defeatingNum = defeatingNum;
            this._totalDamage = totalDamage;
            this._paymentNum = paymentNum;
            this._isRaidBossBattle = isRaidBossBattle;
            this._actionTimings = actionTimings;
        }


        public VictoryOrDefeat GetVictoryOrDefeat()
        {
            return this._victoryOrDefeat;
        }

        public uint GetGold()
        {
            return this._gold;
        }

        public IEnumerable<uint> GetItemIDs()
        {
            return this._itemIds;
        }

        public ushort GetPlayerExp()
        {
            return this._playerExp;
        }

        public ushort GetDefeatingNum()
        {
            return this._defeatingNum;
        }

        public uint GetTotalDamage()
        {
            return this._totalDamage;
        }

        public uint GetrPaymentNum()
        {
            return this._paymentNum;
        }

        public uint[] GetOwnDamages()
        {
            return this._currentOwnCharacterSet.GetDamages().ToArray();
        }

        public uint[] GetEnemyDamages()
        {
            return this._currentEnemyCharacterSet.GetDamages().ToArray();
        }

        public uint GetPlayerLevel()
        {
            return this._finishResponse.PlayerLevel;
        }

        public TutorialStep GetTutorialStep()
        {
            return (TutorialStep)this._finishResponse.TutorialStep;
        }

        public AddPlayerExpResult GetAddPlayerExpResult()
        {
            return this._finishResponse.PossessionAdditionalResultInformation.AddPlayerExpResult;
        }

        public AddCharacterExpResult[] GetAddCharacterExpResults()
        {
            return this._finishResponse.AddCharacterExpResults;
        }

        public Elsavio.Core.WebApi.Response.Possession.PossessionObject[] GetDisplayRewards()
        {
            return this._finishResponse.Rewards
                .Where((reward) => _isDisplayableReward(reward))
                .Take(MAX_DISPLAYABLE_REWARD_NUM)
                .ToArray();
        }

        /// <summary>
        /// This is an allow-list by category; Status rewards pass only when their ID is 106, and
        /// every other category is left out of the display.
        /// </summary>
        private bool _isDisplayableReward(Core.WebApi.Response.Possession.PossessionObject reward)
        {
            var possessionCategory = (PossessionCategory)reward.Category;
            return possessionCategory == PossessionCategory.Drug
                || possessionCategory == PossessionCategory.ExchangeCashGift
                || possessionCategory == PossessionCategory.Gear
                || possessionCategory == PossessionCategory.GearEnchantMaterial
                || possessionCategory == PossessionCategory.GearPiece
                || possessionCategory == PossessionCategory.MiscItem
                || possessionCategory == PossessionCategory.RaidTicket
                || possessionCategory == PossessionCategory.Soul
                || (possessionCategory == PossessionCategory.Status && reward.ID == 106);
        }

        public RaidBossAtDiscovery GetRaidBoss()
        {
            return this._finishResponse.RaidBossAtDiscovery;
        }

        public byte GetRank()
        {
            // The count covers every character in the own set, including any controlled by the
            // CPU.
            var numOfDeadOwnCharacter = _currentOwnCharacterSet.GetCharacters().Where((c) => c.IsDead).Count();

            // Zero deaths gives rank 3, one death gives 2, and two or more give 1.
            return (byte)(numOfDeadOwnCharacter == 0 ? 3 : (numOfDeadOwnCharacter == 1 ? 2 : 1));
        }

        public Character GetPickUpCharacter(VictoryOrDefeat victoryOrDefeat)
        {
            // On a win the own set picks the character. Any other outcome shows, in a raid boss
            // battle, the first enemy CpuCharacter flagged IsBoss, or null if none exists, and
            // otherwise the enemy set's pick-up character.
            return victoryOrDefeat == VictoryOrDefeat.Win ?
                _currentOwnCharacterSet.GetPickUpCharacter() :
                (_isRaidBossBattle ? _currentEnemyCharacterSet.GetCharacters().Where((c) => c is CpuCharacter && ((CpuCharacter)c).IsBoss).FirstOrDefault() : _currentEnemyCharacterSet.GetPickUpCharacter());
        }

        public IEnumerable<PlayerCharacter> GetOwnPlayerCharacters()
        {
            // The as cast followed by the null check drops characters that are not
            // PlayerCharacter, and player characters marked as CPU are dropped as well.
            return this._currentOwnCharacterSet.GetCharacters().Select((c) => c as PlayerCharacter).Where((pc) => pc != null && !pc.IsCpuCharacter);
        }

        public uint GetEnemyTotalCurrentAliveHp()
        {
            return this._currentEnemyCharacterSet.GetTotalAliveCurrentHP();
        }

        public IObservable<VictoryOrDefeat> StartLastCharacterAnimationTime()
        {
            // This is a snapshot of the characters on both sides alive at the call; the same array
            // feeds the subscription and the timer step.
            var aliveCharacters = this._currentOwnCharacterSet.GetCharacters().Concat(this._currentEnemyCharacterSet.GetCharacters()).Where((c) => !c.IsDead).ToArray();
            // Each alive character is zipped with the defeated side's all-dead-animation stream.
            // It tries the win transition only after both its idle-or-dead transition and those
            // death animations have emitted. When no side lost, the empty stream means the zip
            // never fires. The subscription result is discarded.
            Observable.WhenAll(aliveCharacters.Select((aliveCharacter) =>
                aliveCharacter.TryToTransitToIdleOrDeadOnExitWaveBattle()
                .Zip(this._getOnExitAllDefeatForceCharacterDeadAnimationsObservable(), (character, _) => character.TryToTransitToWin())
            )).Subscribe((_) => {});
            // Regardless of the animations, when the 1.5 timer fires every snapshot character is
            // pushed toward win, and the stream then emits the battle outcome.
            return SceneContainer.GetTimeHandler().Timer(1.5F)
                .Do((_) => { foreach (var c in aliveCharacters) { c.TryToTransitToWin(); } })
                .Select((_) => GetVictoryOrDefeat());
        }

        private IObservable<Character[]> _getOnExitAllDefeatForceCharacterDeadAnimationsObservable()
        {
            // A win waits on the enemy set's death animations and a loss on the own set's; any
            // other outcome yields an empty stream.
            switch (GetVictoryOrDefeat())
            {
                case VictoryOrDefeat.Win:
                    return this._currentEnemyCharacterSet.GetOnExitAllDeadAnimationsObservable();
                case VictoryOrDefeat.Loss:
                    return this._currentOwnCharacterSet.GetOnExitAllDeadAnimationsObservable();
                default:
                    return Observable.Empty<Character[]>();
            }
        }

        public IObservable<BattleResult> SendResult(byte currentWaveNo)
        {
            // _makeResult reads HP and energy as they are at this call, not as they were when the
            // battle ended.
            var result = this._makeResult(currentWaveNo);

            string encryptedResultString;

            var hashComputer = new HashComputer();
            using (var resultStream = new MemoryStream())
            {
                using (var encryptedResultStream = new MemoryStream())
                {
                    // The Core battle result type is packed into resultStream with the default
                    // MsgPack serialization context.
                    var resultSerializer = SerializationContext.Default.GetSerializer(typeof(Core.Game.Battle.BattleResult));
                    resultSerializer.Pack(resultStream, result);

                    var cryptography = new Cryptography(128);
                    // The encryption key string is the hash of the session ID, a literal "0" and
                    // the player ID joined together.
                    var cryptographyHashString = hashComputer.ComputeHash(_sessionId + "0" + _playerId);
                    cryptography.EncryptBinary(resultStream.ToArray(), cryptographyHashString, encryptedResultStream);

                    // The encrypted bytes are Base64-encoded so the request can carry them in a
                    // string field.
                    encryptedResultString = Convert.ToBase64String(encryptedResultStream.ToArray());
                }
            }

            // The request hash covers the Base64 result, the "0" separator and the player ID,
            // which ties the payload to this player.
            var request = new BattleFinishRequest
            {
                Category = (byte)this._battleCategory,
                ID = this._battleContentId,
                Result = encryptedResultString,
                Hash = hashComputer.ComputeHash(encryptedResultString + "0" + _playerId)
            };

            // The reply is stored before this instance is emitted, which is what makes the
            // response-backed getters usable to subscribers.
            return SceneContainer.GetWebApiRequester().Post<BattleFinishRequest, FinishBattleResponse>("Battle/FinishBattle", request, true)
                .Select((response) =>
                {
                    this._finishResponse = response;
                    return this;
                });
        }

        private Elsavio.Core.Game.Battle.BattleResult _makeResult(byte currentWaveNo)
        {
            var ownCharacters = this._currentOwnCharacterSet.GetCharacters();
            // Every own character must be a PlayerCharacter, since the direct cast throws
            // otherwise. Dead characters report 0 HP and 0 energy whatever their stored values,
            // and the lazy Select runs its casts only at ToArray.
            var afterBattlePlayerCharacters = ownCharacters.Select((c) => new Elsavio.Core.Game.Battle.AfterBattlePlayerCharacter
            {
                PlayerCharacterID = ((PlayerCharacter)c).PlayerCharacterID,
                HP = (uint)(c.IsDead ? 0 : c.CurrentHP),
                Energy = c.IsDead ? (ushort)0 : (ushort)c.Energy.Current
            });

            var enemyCharacters = this._currentEnemyCharacterSet.GetCharacters();
            // Each enemy reports its initial HP and a remaining HP of zero when dead, otherwise
            // its current HP.
            var enemyCharacterStates = enemyCharacters.Select((c) => new Elsavio.Core.Game.Battle.BattleResult.EnemyCharacterState
            {
                InitialHP = c.HP.InitialHP,
                RemainingHP = (uint)(c.IsDead ? 0 : c.CurrentHP)
            });

            // Rank is recomputed here from own deaths, and CurrentWave holds only the enemy states
            // of the wave numbered currentWaveNo.
            return new Elsavio.Core.Game.Battle.BattleResult
            {
                VictoryOrDefeat = this.GetVictoryOrDefeat(),
                Rank = this.GetRank(),
                AfterBattlePlayerCharacters = afterBattlePlayerCharacters.ToArray(),
                CurrentWave = new Elsavio.Core.Game.Battle.BattleResult.Wave
                {
                    EnemyCharacterStates = enemyCharacterStates.ToArray()
                },
                CurrentWaveNo = currentWaveNo,
                DefeatingNum = this._defeatingNum,
                Damage = this._totalDamage,
                ActionTimings = this._actionTimings
            };
        }
    }
}
