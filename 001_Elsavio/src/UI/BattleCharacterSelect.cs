/*
 * Keeps the player's characters as CharacterStatus records and, in OpenPanel, builds one toggle
 * per eligible character. It tracks the picked player-character IDs in _selected, capped at
 * _maxNum. The start button either emits StartBattleData and hides the panel, or in deck-edit mode
 * emits character IDs on OnSetEventDeck and leaves the panel open; the close button hides the
 * panel and emits the current selection. OpenPanel reads _characters, so it lists nothing before
 * the first load ends and uses the old list while ReloadCharacterList runs. SetBoostCharacter and
 * ShowToggleStorySkip change only the next OpenPanel.
 */
using System.Collections.Generic;
using System.Linq;
using Elsavio.Cache;
using Elsavio.Core.Game.Character;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Battle;
using Elsavio.Game;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 出撃するキャラクターの選択 (シーンをまたいで一つ)。作られたとき (と ReloadCharacterList) にプレイヤーの
    /// キャラクターを読み、isLoad にする。OpenPanel は条件 (連れて行けないキャラ、タグ、人数) に合うキャラクターを
    /// 一体ずつトグルで並べ、既定の編成と必ず連れて行くキャラクターを選んだ状態で開く。出撃ボタンで OnStartBattle、
    /// 閉じるボタンで OnClosePanel。既定の編成はモードごとのキーでプレイヤーのローカルストレージに保つ。
    /// </summary>
    public class BattleCharacterSelect : MonoBehaviour
    {
        public class StartBattleData
        {
            public uint[] playerCharacterIDs;
            public bool isStorySkip;
            public uint? mercenaryID;
        }

        public Subject<StartBattleData> OnStartBattle = new Subject<StartBattleData>();
        /// <summary>
        /// Carries the player-character IDs that are selected at the moment of closing.
        /// </summary>
        public Subject<uint[]> OnClosePanel = new Subject<uint[]>();
        // Arena decks: the chosen character ids of a deck edit (the owner closes the panel once saved).
        public Subject<uint[]> OnSetEventDeck = new Subject<uint[]>();

        [SerializeField] GameObject panel;
        [SerializeField] Toggle toggleCharacter;
        [SerializeField] Toggle toggleStorySkip;
        [SerializeField] Text txtSelectedNum;
        [SerializeField] BtnCommon btnStartBattle;
        [SerializeField] BtnCommon btnClose;
        [SerializeField] AlertModal sameCharacterInAnotherDeckAlert;

        private static BattleCharacterSelect _instance;
        /// <summary>
        /// Empty until the first repository answer arrives.
        /// </summary>
        private CharacterStatus[] _characters = new CharacterStatus[0];
        private readonly List<Toggle> _toggles = new List<Toggle>();
        /// <summary>
        /// Player-character IDs in the order they were turned on, even in deck-edit mode; they
        /// become character IDs only when OnSetEventDeck fires.
        /// </summary>
        private readonly List<uint> _selected = new List<uint>();
        /// <summary>
        /// Slots left after CPU characters; if the CPU list fills or exceeds maxNum this is 0 or
        /// less, so no toggle can be turned on by hand, while required characters are still
        /// selected.
        /// </summary>
        private int _maxNum;
        private bool _isEventDeck;

        public bool isLoad { get; private set; }

        public static BattleCharacterSelect Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("BattleCharacterSelect");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<BattleCharacterSelect>();
                }
                return _instance;
            }
        }

        void Awake()
        {
            panel.SetActive(false);
            toggleCharacter.gameObject.SetActive(false);
            // With nothing selected the start tap does nothing.
            btnStartBattle.OnEnableClick.Where(_ => _selected.Count > 0).Subscribe(_ =>
            {
                if (_isEventDeck)
                {
                    // Each selected player-character ID is mapped back to its character ID through
                    // _characters; the panel stays open for the owner to close.
                    OnSetEventDeck.OnNext(_selected.Select(id => _characters.First(c => c.PlayerCharacterID == id).CharacterID).ToArray());
                    return;
                }
                // The skip flag counts only when the toggle was shown through ShowToggleStorySkip
                // before this opening.
                var data = new StartBattleData { playerCharacterIDs = _selected.ToArray(), isStorySkip = toggleStorySkip.gameObject.activeSelf && toggleStorySkip.isOn };
                // The panel is hidden before the event, so a handler that opens it again is not
                // hidden afterwards.
                _hide();
                OnStartBattle.OnNext(data);
            }).AddTo(this);
            btnStartBattle.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001005)).AddTo(this);
            btnClose.OnEnableClick.Subscribe(_ =>
            {
                _hide();
                OnClosePanel.OnNext(_selected.ToArray());
            }).AddTo(this);
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003)).AddTo(this);
            ReloadCharacterList();
        }

        public void ReloadCharacterList()
        {
            // isLoad goes false while _characters still holds the previous list.
            isLoad = false;
            GlobalContainer.RepositoryManager.PlayerCharacterRepository.GetAll()
                .Subscribe(list =>
                {
                    // Each player character is joined with its master entry, which gives the tags
                    // and the text key.
                    _characters = list.Select(c => _status(c, GlobalContainer.MasterManager.CharacterMaster.Get(c.CharacterID))).ToArray();
                    isLoad = true;
                })
                .AddTo(this);
        }

        static CharacterStatus _status(PlayerCharacter character, Elsavio.Core.WebApi.Response.Master.Character master)
        {
            return new CharacterStatus
            {
                PlayerCharacterID = character.ID,
                CharacterID = character.CharacterID,
                Level = character.Level,
                EvolutionLevel = character.EvolutionLevel,
                PromotionLevel = character.PromotionLevel,
                TagSet = new CharacterTagSet(master.TagFlags),
                TextKey = master.TextKey,
            };
        }

        public uint[] GetDefaultCharacter(string key)
        {
            // Storage is scoped to the current player ID; a key that was never saved gives an
            // empty array.
            return new LocalStorage(GlobalContainer.PlayerID, true).GetReferenceType<uint[]>(key) ?? new uint[0];
        }

        public void SaveDefaultCharacter(string key, uint[] playerCharacterIDs)
        {
            new LocalStorage(GlobalContainer.PlayerID, true).Set<uint[]>(key, playerCharacterIDs);
        }

        /// <summary>
        /// 次に開く編成でストーリーを飛ばすかのトグルを出す (閉じると消える)。
        /// </summary>
        public void ShowToggleStorySkip(bool isOn)
        {
            toggleStorySkip.gameObject.SetActive(true);
            toggleStorySkip.isOn = isOn;
        }

        public CharacterStatus[] GetCharacterStatusList()
        {
            return _characters;
        }

        public uint[] GetPlayerCharacterId(uint[] characterIDs)
        {
            // Turns character IDs into player-character IDs; each ID must belong to a loaded
            // character, or First throws.
            return characterIDs.Select(id => _characters.First(c => c.CharacterID == id).PlayerCharacterID).ToArray();
        }

        public void ShowSameCharacterInAnotherDeckAlert()
        {
            sameCharacterInAnotherDeckAlert.OnOpen();
        }

        public void ClosePanel(bool isNotify)
        {
            // Hides the panel without any event unless isNotify is true.
            _hide();
            if (isNotify)
            {
                OnClosePanel.OnNext(_selected.ToArray());
            }
        }

        /// <summary>
        /// requireIDs・forbiddenIDs はキャラクター ID、defaultIDs はプレイヤーキャラクター ID (デッキ編集
        /// isEventDeck ではキャラクター ID。決めると OnSetEventDeck にキャラクター ID を出す)。
        /// CPU キャラクターは人数 maxNum の枠を先に使う。tagSet があればそのタグを持つキャラクターだけを並べる。
        /// </summary>
        public void OpenPanel(bool isEventDeck, uint[] defaultIDs, uint[] requireIDs, CpuCharacter[] cpuList, uint[] forbiddenIDs, CharacterTagSet tagSet, int maxNum)
        {
            _isEventDeck = isEventDeck;
            // Example: maxNum 5 with two CPU characters leaves 3 slots.
            _maxNum = maxNum - (cpuList == null ? 0 : cpuList.Length);
            _selected.Clear();
            // Toggles from the previous opening are destroyed so each opening rebuilds the list.
            foreach (var toggle in _toggles)
            {
                Destroy(toggle.gameObject);
            }
            _toggles.Clear();

            // Forbidden characters are dropped, a tag set keeps only characters that share a tag
            // with it, and boosted characters come first while the stable sort keeps the rest in
            // repository order.
            var shown = _characters.Where(c => (forbiddenIDs == null || !forbiddenIDs.Contains(c.CharacterID)) && (tagSet == null || tagSet.Intersects(c.TagSet)))
                .OrderByDescending(c => _boostIDs.Contains(c.CharacterID));
            foreach (var character in shown)
            {
                var id = character.PlayerCharacterID;
                // Required characters are matched by character ID.
                var isRequired = requireIDs != null && requireIDs.Contains(character.CharacterID);
                var toggle = Instantiate(toggleCharacter, toggleCharacter.transform.parent);
                toggle.name = GlobalContainer.LocalizationManager.GetText(character.TextKey + ".Name");
                toggle.gameObject.SetActive(true);
                // Required characters are locked on.
                toggle.interactable = !isRequired;
                // && binds tighter than ||, so required characters are always selected even past
                // the cap, while defaults are taken only while slots remain; e.g. with 3 slots and
                // 4 defaults, the first three in display order are picked.
                if (isRequired || defaultIDs != null && defaultIDs.Contains(isEventDeck ? character.CharacterID : id) && _selected.Count < _maxNum)
                {
                    toggle.isOn = true;
                    _selected.Add(id);
                }
                // The listener is added after the first isOn is set, so the initial selection does
                // not run through _onToggle.
                toggle.onValueChanged.AddListener(isOn => _onToggle(toggle, id, isOn));
                _toggles.Add(toggle);
            }
            _showSelectedNum();
            panel.SetActive(true);
        }

        /// <summary>
        /// Turning a toggle on past the cap switches it back off; that fires onValueChanged again
        /// with false, and the Remove of an ID that is not in the list changes nothing.
        /// </summary>
        void _onToggle(Toggle toggle, uint playerCharacterID, bool isOn)
        {
            if (isOn && _selected.Count >= _maxNum)
            {
                toggle.isOn = false;
                return;
            }
            if (isOn)
            {
                _selected.Add(playerCharacterID);
            }
            else
            {
                _selected.Remove(playerCharacterID);
            }
            _showSelectedNum();
        }

        void _showSelectedNum()
        {
            // Shown as selected over slots, e.g. "2/3".
            txtSelectedNum.text = _selected.Count + "/" + _maxNum;
        }

        void _hide()
        {
            panel.SetActive(false);
            // The skip toggle is hidden with the panel, so ShowToggleStorySkip must be called
            // again before each opening that needs it.
            toggleStorySkip.gameObject.SetActive(false);
        }

        // Raid-boss event: the party size of the event's battles, and the characters boosted in it (listed first).
        public enum Mode
        {
            HanbokoEvent = 5,
        }

        /// <summary>
        /// Boosted character IDs; OpenPanel uses them only to sort.
        /// </summary>
        private uint[] _boostIDs = new uint[0];

        public void SetBoostCharacter(uint[] boostCharacterIDs, uint[] dailyBoostCharacterIDs)
        {
            // Null lists count as empty; duplicates do no harm because the IDs are only checked
            // with Contains.
            _boostIDs = (boostCharacterIDs ?? new uint[0]).Concat(dailyBoostCharacterIDs ?? new uint[0]).ToArray();
        }
    }
}
