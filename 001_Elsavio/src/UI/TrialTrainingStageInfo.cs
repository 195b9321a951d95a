/*
 * Shows a trial-training stage panel with one button per level. SetStageInfo takes the per-level
 * StageData list, shows buttons for levels that are open and within the player's level, selects
 * one and opens the panel. SelectStageLevel fills the texts, coefficient badges and enemy and item
 * icons for one entry. It also writes that entry's StageID into btnBattle.id, so a battle click
 * emits the ID on OnEditCharacter. Holding an enemy or item icon shows a caption built from the
 * info lists that SetEnemyImg and SetItemImg rebuild. Open and close mirror the other modals,
 * using an alpha tween plus BackButtonController.
 */
namespace Elsavio.UI
{
    using Elsavio.Core.Game.Character;
    using Elsavio.Core.WebApi.Response.Battle;
    using Elsavio.Core.WebApi.Response.Master;
    using Elsavio.Core.WebApi.Response.Possession;
    using Elsavio.Game;
    using System;
    using System.Collections.Generic;
    using UniLinq;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    public class TrialTrainingStageInfo : MonoBehaviour
    {
        [SerializeField]
        private Text txtTitle;
        [SerializeField]
        private Text txtStageLevel;
        [SerializeField]
        private Text txtDescription;
        [SerializeField]
        private Text txtScore;
        [SerializeField]
        private CharacterStatusIcon[] enemyIconList;
        [SerializeField]
        private BtnCaption[] btnEnemyCaptionList;
        [SerializeField]
        private CaptionCharacter captionCharacter;
        [SerializeField]
        private ItemIcon[] itemIconList;
        [SerializeField]
        private CaptionItem captionItem;
        [SerializeField]
        private GameObject characterExpCoefficientWrapper;
        [SerializeField]
        private Text txtCharacterExpCoefficient;
        [SerializeField]
        private GameObject goldCoefficientWrapper;
        [SerializeField]
        private Text txtGoldCoefficient;
        [SerializeField]
        private BtnCommon overlay;
        [SerializeField]
        private BtnCommon btnBattle;
        [SerializeField]
        private BtnCommon[] btnSelectLevelList;
        [SerializeField]
        private ScrollRect levelSelectScroller;
        /// <summary>
        /// Shared by the enemy and item captions. A touch sets it and any release clears it, so
        /// only one caption shows while an icon is held.
        /// </summary>
        private bool isCaptionOpen;
        private List<StageData> stageDataList;
        private List<CaptionCharacter.CharacterInfo> enemyInfoList;
        private List<CaptionItem.ItemInfo> itemInfoList;
        public Subject<int> OnOpenStageInfo = new Subject<int>();
        /// <summary>
        /// Emits the StageID of the selected level when the battle button is clicked.
        /// </summary>
        public Subject<int> OnEditCharacter = new Subject<int>();
        private bool isOpen;

        private void Start()
        {
            for (int j = 0; j < this.btnEnemyCaptionList.Length; j++)
            {
                // The handler indexes both btnEnemyCaptionList and enemyInfoList with the index
                // the button emits. Each button's emitted index must therefore equal its slot in
                // the array.
                this.btnEnemyCaptionList[j].OnTouchBtn.Subscribe<int>(delegate (int index) {
                    Vector3 position = this.btnEnemyCaptionList[index].transform.position;
                    if (!this.isCaptionOpen)
                    {
                        this.isCaptionOpen = true;
                        // enemyInfoList only holds entries for buttons SetEnemyImg activated,
                        // which are the only ones that can be pressed.
                        this.captionCharacter.ShowCaption(this.enemyInfoList[index], position);
                    }
                }).AddTo(this.btnEnemyCaptionList[j]);
                this.btnEnemyCaptionList[j].OnReleaseBtn.Subscribe<int>(delegate (int index) {
                    this.isCaptionOpen = false;
                    this.captionCharacter.HideCaption();
                }).AddTo(this.btnEnemyCaptionList[j]);
            }
            for (int k = 0; k < this.itemIconList.Length; k++)
            {
                // Same pattern as the enemy buttons: the emitted index must match the icon's slot,
                // because it also indexes itemInfoList.
                this.itemIconList[k].OnEnableTouch.Subscribe<int>(delegate (int index) {
                    Vector3 position = this.itemIconList[index].transform.position;
                    if (!this.isCaptionOpen)
                    {
                        this.isCaptionOpen = true;
                        this.captionItem.ShowCaption(this.itemInfoList[index], position);
                    }
                }).AddTo(this.itemIconList[k]);
                this.itemIconList[k].OnEnableRelease.Subscribe<int>(delegate (int index) {
                    this.isCaptionOpen = false;
                    this.captionItem.HideCaption();
                }).AddTo(this.itemIconList[k]);
            }
            for (int l = 0; l < this.btnSelectLevelList.Length; l++)
            {
                // The int a level button emits is used directly as an index into stageDataList, so
                // button order must follow list order.
                this.btnSelectLevelList[l].OnEnableClick.Subscribe<int>(new Action<int>(this.SelectStageLevel));
                this.btnSelectLevelList[l].OnPlaySE.Subscribe<bool>(_ => SoundController.Instance.PlaySE(2001001));
            }
            this.overlay.OnEnableClick.Subscribe<int>(_ => this.CloseStageInfo());
            this.overlay.OnPlaySE.Subscribe<bool>(_ => SoundController.Instance.PlaySE(2001003));
            // The value received is whatever SelectStageLevel last stored in btnBattle.id.
            this.btnBattle.OnEnableClick.Subscribe<int>(delegate (int stageID) {
                this.OnEditCharacter.OnNext(stageID);
            });
            this.btnBattle.OnPlaySE.Subscribe<bool>(_ => SoundController.Instance.PlaySE(2001005));
            BackButtonController.Instance.OnCloseModal.Where<bool>(_ => this.isOpen).Subscribe<bool>(_ => {
                this.CloseStageInfo();
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);
        }

        private void SelectStageLevel(int index)
        {
            this.txtTitle.text = GlobalContainer.LocalizationManager.GetText(this.stageDataList[index].Name);
            this.txtStageLevel.text = this.stageDataList[index].Level.ToString();
            this.txtDescription.text = this.stageDataList[index].Description;
            // Score defaults to -1, meaning no score, which hides the text; 0 and above are shown.
            // For example, 12345 becomes "12,345" plus a trailing carriage return, using the
            // current culture's group separator.
            if (this.stageDataList[index].Score > -1)
            {
                this.txtScore.text = string.Format("{0:#,0}\r", this.stageDataList[index].Score);
                this.txtScore.gameObject.SetActive(true);
            }
            else
            {
                this.txtScore.gameObject.SetActive(false);
            }
            // A coefficient of zero or less hides its badge. A value such as 1.5 is shown as "1.5"
            // using default float formatting.
            if (this.stageDataList[index].CharacterExpCoefficient > 0f)
            {
                this.txtCharacterExpCoefficient.text = this.stageDataList[index].CharacterExpCoefficient.ToString();
                this.characterExpCoefficientWrapper.SetActive(true);
            }
            else
            {
                this.characterExpCoefficientWrapper.SetActive(false);
            }
            if (this.stageDataList[index].GoldCoefficient > 0f)
            {
                this.txtGoldCoefficient.text = this.stageDataList[index].GoldCoefficient.ToString();
                this.goldCoefficientWrapper.SetActive(true);
            }
            else
            {
                this.goldCoefficientWrapper.SetActive(false);
            }
            this.SetEnemyImg(this.stageDataList[index].EnemyList);
            this.SetItemImg(this.stageDataList[index].ItemList);
            // Stores the chosen level's list index under "SelectedTrialTrainingLevel" in
            // UILoading's query.
            UILoading.Instance.SetQuery("SelectedTrialTrainingLevel", index);
            this.btnBattle.id = (int)this.stageDataList[index].StageID;
            // Exactly one level button ends up marked as selected: the one at the chosen index.
            for (int i = 0; i < this.btnSelectLevelList.Length; i++)
            {
                if (i == index)
                {
                    this.btnSelectLevelList[i].SetSelect(true);
                    continue;
                }
                this.btnSelectLevelList[i].SetSelect(false);
            }
        }

        private void SetEnemyImg(BattleCharacter[] enemyList)
        {
            // Rebuilt on every selection. All enemy buttons are hidden first, then only the first
            // min(enemies, buttons) are filled and shown; for example, 5 enemies and 3 buttons
            // shows the first 3. enemyIconList is indexed by the same i, so it needs at least that
            // many entries.
            this.enemyInfoList = new List<CaptionCharacter.CharacterInfo>();
            foreach (BtnCaption caption in this.btnEnemyCaptionList)
            {
                caption.gameObject.SetActive(false);
            }
            int num = Mathf.Min(enemyList.Length, this.btnEnemyCaptionList.Length);
            for (int i = 0; i < num; i++)
            {
                CharacterStatusIcon.CharacterData characterStatus = new CharacterStatusIcon.CharacterData();
                CaptionCharacter.CharacterInfo item = new CaptionCharacter.CharacterInfo();
                // The master record supplies the tag flags and the text key. The deca flag from
                // the tags feeds both the skin level and the icon.
                Elsavio.Core.WebApi.Response.Master.Character character = GlobalContainer.MasterManager.CharacterMaster.Get(enemyList[i].CharacterID);
                CharacterTagSet set = new CharacterTagSet(character.TagFlags);
                item.Name = GlobalContainer.LocalizationManager.GetText(character.TextKey + ".Name");
                item.Lv = characterStatus.Level = enemyList[i].Level;
                item.PromotionLevel = characterStatus.PromotionLevel = enemyList[i].PromotionLevel;
                item.SkinLevel = new Elsavio.Core.Game.Character.Skin(enemyList[i].EvolutionLevel, set.IsDeca).GetSkinLevel();
                item.ID = characterStatus.CharacterID = enemyList[i].CharacterID;
                item.IsBoss = enemyList[i].IsBoss;
                item.Index = i;
                this.enemyInfoList.Add(item);
                // Entries are added in increasing Index order, so this sort leaves the order
                // unchanged and list position stays equal to the button index.
                this.enemyInfoList = this.enemyInfoList.OrderBy<CaptionCharacter.CharacterInfo, int>(c => c.Index).ToList<CaptionCharacter.CharacterInfo>();
                characterStatus.EvolutionLevel = enemyList[i].EvolutionLevel;
                characterStatus.IsDeca = set.IsDeca;
                this.enemyIconList[i].SetInfo(characterStatus);
                this.btnEnemyCaptionList[i].gameObject.SetActive(true);
            }
        }

        private void SetItemImg(PossessionObject[] itemList)
        {
            Elsavio.Localization.LocalizationManager localizationManager = GlobalContainer.LocalizationManager;
            this.itemInfoList = new List<CaptionItem.ItemInfo>();
            foreach (ItemIcon icon in this.itemIconList)
            {
                icon.gameObject.SetActive(false);
            }
            // A null or empty item list leaves every item icon hidden and itemInfoList empty.
            if ((itemList != null) && (itemList.Length >= 1))
            {
                int num = Mathf.Min(itemList.Length, this.itemIconList.Length);
                for (int i = 0; i < num; i++)
                {
                    CaptionItem.ItemInfo item = new CaptionItem.ItemInfo();
                    uint itemRarity = ItemListManager.Instance.GetItemRarity(itemList[i]);
                    this.itemIconList[i].SetItemIcon(itemList[i]);
                    this.itemIconList[i].gameObject.SetActive(true);
                    item.Name = localizationManager.GetText(itemList[i].TextKey + ".Name");
                    // TrimStart with an empty char array strips leading whitespace from the
                    // localized description.
                    item.Description = localizationManager.GetText(itemList[i].TextKey + ".Description").TrimStart(new char[0]);
                    item.HaveNum = itemList[i].PossessingNum;
                    item.ID = itemList[i].ID;
                    item.Rarity = itemRarity;
                    item.Index = i;
                    item.Category = itemList[i].Category;
                    // Category 4 items are looked up as souls, and the caption also gets the soul
                    // count needed for that soul's character.
                    if (item.Category == 4)
                    {
                        Elsavio.Core.WebApi.Response.Master.Soul soul = GlobalContainer.MasterManager.ItemMaster.GetSoul(item.ID);
                        item.NeedSoulNum = ItemListManager.Instance.GetNeedSoul(soul.CharacterID);
                    }
                    this.itemInfoList.Add(item);
                    this.itemInfoList = this.itemInfoList.OrderBy<CaptionItem.ItemInfo, int>(c => c.Index).ToList<CaptionItem.ItemInfo>();
                }
            }
        }

        /// <summary>
        /// Copies a CharacterStatus into icon data, taking the deca flag from its tag set.
        /// </summary>
        private CharacterStatusIcon.CharacterData SetCharacterStatus(CharacterStatus characterStatus)
        {
            return new CharacterStatusIcon.CharacterData { CharacterID = characterStatus.CharacterID, Level = characterStatus.Level, EvolutionLevel = characterStatus.EvolutionLevel, PromotionLevel = characterStatus.PromotionLevel, IsDeca = characterStatus.TagSet.IsDeca };
        }

        /// <summary>
        /// With no defaultIndex, index ends at the last qualifying slot. For example, if levels 0–2
        /// qualify and level 3 needs a higher player level, index is 2. With a defaultIndex, that
        /// value is used as given once any slot qualifies. If none qualifies, index stays 0.
        /// Entries past the button count get no button.
        /// </summary>
        public void SetStageInfo(List<StageData> dataList, int? defaultIndex = new int?())
        {
            int index = 0;
            this.stageDataList = dataList;
            for (int i = 0; i < this.btnSelectLevelList.Length; i++)
            {
                if ((i < dataList.Count) && (dataList[i].IsOpen && (PlayerInfo.Instance.PlayerLevel >= dataList[i].NecessaryPlayerLevel)))
                {
                    index = (defaultIndex == null) ? i : defaultIndex.Value;
                    this.btnSelectLevelList[i].gameObject.SetActive(true);
                    continue;
                }
                this.btnSelectLevelList[i].gameObject.SetActive(false);
            }
            // This runs even when no level qualifies, reading entry 0, so dataList must hold at
            // least one entry.
            this.SelectStageLevel(index);
            // An empty 0.05-second tween delays resetting the level list scroll to its bottom end
            // (normalized position 0).
            TweenNull.Add(base.gameObject, 0.05f).Then(delegate {
                this.levelSelectScroller.verticalNormalizedPosition = 0f;
            });
            this.OpenStageInfo();
        }

        public void OpenStageInfo()
        {
            this.isOpen = true;
            base.gameObject.SetActive(true);
            TweenA.Add(base.gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        public void CloseStageInfo()
        {
            // As in the other modal, the state reset and the controller notification wait for the
            // fade-out to end.
            TweenA.Add(base.gameObject, 0.1f, 0f).Then(delegate {
                this.isOpen = false;
                base.gameObject.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }

        public class StageData
        {
            public string Name;
            public int Level;
            public string Description;
            public int NecessaryPlayerLevel;
            public bool IsOpen;
            public int Rank;
            /// <summary>
            /// -1 marks "no score", which SelectStageLevel hides.
            /// </summary>
            public int Score = -1;
            public int RemainNum;
            public PossessionObject[] ItemList;
            public uint StageID;
            public float CharacterExpCoefficient;
            public float GoldCoefficient;
            /// <summary>
            /// Defaults to an empty array because SetEnemyImg reads its Length without a null
            /// check, unlike ItemList, which may be null.
            /// </summary>
            public BattleCharacter[] EnemyList = new BattleCharacter[0];
            public uint[] RequireIDList;
            public uint[] CPUIDList;
        }
    }
}
