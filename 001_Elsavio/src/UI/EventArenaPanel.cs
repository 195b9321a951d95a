using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response.Battle;
using Elsavio.Core.WebApi.Response.Master;
using Elsavio.Core.Game.Character;
using UniRx;
using Uween;
using System;

namespace Elsavio.UI
{
	/// <summary>
	/// イベントモード一般向けアリーナパネル
	/// </summary>
	public class EventArenaPanel : BtnCommon 
	{
        /// <summary>プレイヤー名</summary>
        [SerializeField]
        Text txtName;

        /// <summary>プレイヤーレベル</summary>
        [SerializeField]
        Text txtLevel;

        /// <summary>ランキング</summary>
        [SerializeField]
        Text txtRank;

        /// <summary>総合アリーナスコア</summary>
        [SerializeField]
        Text txtTotalScore;

        [SerializeField]
        GameObject characterContainer;

        /// <summary>選出キャラクター</summary>
        GameObject character;
        SkeletonAnimation skeletonAnimation;
        uint characterID;
        byte skinLevel;
        uint orderInLayer;
        int charaSize = 25;

        /// <summary>有効化済みか</summary>
        bool isSetData;

        /// <summary>
        /// キャラクターUI表示
        /// </summary>
        void CreateCharacter()
        {
            if (characterContainer == null)
            {
                return;
            }
            TweenNull.Add(gameObject, 0.1f)
            .Then(() =>
            {
                GlobalContainer.AssetBundleManager.LoadAsyncFromCharacterPrefab<GameObject>(characterID, "UICharacter")
                .Do(c =>
                {
                    if (characterContainer == null)
                    {
                        return;
                    }
                    character = GameObject.Instantiate(c);
                    skeletonAnimation = character.GetComponent<SkeletonAnimation>();
                    character.GetComponent<MeshRenderer>().sortingOrder = 1;
                    character.transform.SetParent(characterContainer.transform);
                    character.transform.localScale = new Vector2(charaSize, charaSize);
                    character.transform.localPosition = new Vector3(0, 0, (float)this.orderInLayer / 1000f);
                    if(Constant.UI_CHARACTER_POSITION_MAP.ContainsKey(characterID) && Constant.UI_CHARACTER_POSITION_MAP[characterID] < 0)
                    {
                        character.transform.localPosition = new Vector3(0, Constant.UI_CHARACTER_POSITION_MAP[characterID] * charaSize / 35f, (float)this.orderInLayer / 1000f);
                    }

                    skeletonAnimation.skeleton.SetSkin("step" + this.skinLevel);
                    skeletonAnimation.skeleton.SetSlotsToSetupPose();
                })
                .Subscribe(
                    _ => { }
                );
            });
        }

        /// <summary>
        /// プレイヤー情報を元にアリーナパネルを設定
        /// </summary>
        /// <param name="data">アリーナプレイヤー情報</param>
        /// <param name="department">どっち担当か</param>
        public void SetInfo(Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer data,  byte department)
        {
            var arenaEvnetBattleCaharacter = data.ArenaEventBattleCaharacter;
            var arenaEventRanks = data.ArenaEventRanks;
            BattleCharacter select = null;                          //アリーナ選出キャラ
            Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter charaDeck =
                new Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter();       //アリーナ選出キャラ
            uint rank = 0;                          //ランク
            float highScore = 0;                    //高スコア
            int totalScore = 0;                     //合計ポイント

            // どっち担当か
            foreach (var character in arenaEvnetBattleCaharacter)
            {
                if (character.Department == department)
                {
                    charaDeck = character;
                }
            }

            //アリーナ選出キャラ 最もスコアが高いキャラ、そして合計ポイント
            foreach (BattleCharacter c in charaDeck.DeckCharacters)
            {
                var characterStatusModel = new Elsavio.Game.CharacterStatus(c, GlobalContainer.MasterManager.CharacterMaster.Get(c.CharacterID));
                totalScore += (int)characterStatusModel.Score;
                if (select == null || characterStatusModel.Score > highScore)
                {
                    highScore = characterStatusModel.Score;
                    select = c;
                }
            }

            //ランキング
            foreach (var arenaEvnetRank in arenaEventRanks)
            {
                if (arenaEvnetRank.Department == department)
                {
                    rank = arenaEvnetRank.Rank;
                }
            }
            if (select != null)
            {
                var characterID = select.CharacterID;
                var characterData = GlobalContainer.MasterManager.CharacterMaster.Get(characterID);
                var isDeca = new CharacterTagSet(characterData.TagFlags).IsDeca;

                if (this.character != null)
                {
                    GameObject.DestroyImmediate(this.character);
                    GlobalContainer.AssetBundleManager.UnloadCharacter(this.characterID, true);
                }
                this.characterID = characterID;
                this.skinLevel = new Skin(select.EvolutionLevel, isDeca).GetSkinLevel();
                this.orderInLayer = characterData.OrderInLayer;
                CreateCharacter();          //キャラクター読み込み
            }
            txtName.text = data.Name.ToString();         //アリーナプレイヤーネーム
            txtRank.text = rank != 0 ? rank.ToString() : "-"; //ランキング
            txtTotalScore.text = string.Format("{0:#,0}\r", totalScore);  //合計スコア
            txtLevel.text = data.Level.ToString();       //レベル
            isSetData = true;
            gameObject.SetActive(true);
        }

        public void ResetPanel()
        {
            this.isSetData = false;
            this.gameObject.SetActive(false);
        }

        public void HidePanel()
        {
            this.gameObject.SetActive(false);
        }

        public void ShowPanel()
        {
            if(this.skeletonAnimation != null && skeletonAnimation.skeletonDataAsset == null)
            {
                GameObject.Destroy(this.character);
                this.CreateCharacter();
            }
            if (isSetData)
            {
                this.gameObject.SetActive(true);
            }
        }
    }
}
