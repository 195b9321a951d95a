/*
 * Shows an arena player's summary: name, rank, level, the summed score of all deck characters, and
 * an animated model of the highest-level deck character. SetInfo picks that character, removes any
 * earlier model and unloads its bundle, works out skin level and score, then calls
 * CreateCharacter. CreateCharacter waits 0.1 seconds, then loads the "UICharacter" prefab
 * asynchronously and places it under the container with scale, depth and skin. ShowPanel rebuilds
 * the model if its skeleton data is gone, and only reactivates the panel once SetInfo has run.
 */
using System;
using Elsavio.Core.Game.Character;
using Elsavio.Core.WebApi.Response.Arena;
using Elsavio.Game;
using UnityEngine;
using UnityEngine.UI;
using UniLinq;
using UniRx;
using Uween;

namespace Elsavio.UI
{
	public class ArenaPanel : BtnCommon
	{
		[SerializeField]
		private Text txtName;

		[SerializeField]
		private Text txtLevel;

		[SerializeField]
		private Text txtRank;

		[SerializeField]
		private Text txtTotalScore;

		[SerializeField]
		private GameObject characterContainer;

        private GameObject character = null;
        private SkeletonAnimation skeletonAnimation = null;
		private uint characterID = 0;
		private byte skinLevel = 0;
		private uint orderInLayer = 0;
		private int charaSize = 25;

		private bool isSetData = false;

		public ArenaPanel()
		{
		}

		private void CreateCharacter()
		{
            if (characterContainer == null)
            {
                return;
            }

            TweenNull.Add(gameObject, 0.1f).Then(() => 
            {
                GlobalContainer.AssetBundleManager.LoadAsyncFromCharacterPrefab<GameObject>(characterID, "UICharacter")
                .Do(c =>
                {
                    // The container may have been destroyed while the load was pending.
                    if (characterContainer == null)
                    {
                        return;
                    }
                    character = Instantiate(c);
                    skeletonAnimation = character.GetComponent<SkeletonAnimation>();
                    character.GetComponent<MeshRenderer>().sortingOrder = 1;

                    character.transform.SetParent(characterContainer.transform);
                    character.transform.localScale = new Vector2(charaSize, charaSize);
                    // Depth comes from the draw order, e.g. orderInLayer 500 gives z 0.5.
                    character.transform.localPosition = new Vector3(0, 0, (float)orderInLayer / 1000);

                    // Only negative map entries shift the model down, scaled from a base size of
                    // 35: an entry of -70 with charaSize 25 gives y -50.
                    if(Constant.UI_CHARACTER_POSITION_MAP.ContainsKey(characterID) && Constant.UI_CHARACTER_POSITION_MAP[characterID] < 0){
                        character.transform.localPosition = new Vector3(0, Constant.UI_CHARACTER_POSITION_MAP[characterID] * charaSize / 35, (float)orderInLayer / 1000);
                    }

                    // Skin names are "step" plus the level, e.g. "step2"; resetting slots applies
                    // the new skin's attachments.
                    skeletonAnimation.skeleton.SetSkin("step"+skinLevel);
                    skeletonAnimation.skeleton.SetSlotsToSetupPose();
                })
                .Subscribe(_ => {});
            });
		}

		public void SetInfo(PlayerArena data)
		{
            // Ties go to the later entry, since b wins when levels are equal: levels 10, 12, 12
            // pick the third. Aggregate without a seed throws on an empty deck.
            var c = data.DeckCharacters.Aggregate((a, b) => a.Level <= b.Level ?  b : a);
			uint characterID = c.CharacterID;
			var characterMasterData = GlobalContainer.MasterManager.CharacterMaster.Get(characterID);
			var characterTagSet = new CharacterTagSet(characterMasterData.TagFlags);
			bool isDeca = characterTagSet.IsDeca;
			int totalScore = 0;
           
            // Runs before characterID is overwritten so the old model's bundle is unloaded by its
            // own ID.
            if (character != null)
            {
                DestroyImmediate(character);
                GlobalContainer.AssetBundleManager.UnloadCharacter(this.characterID, true);
            }

            this.characterID = characterID;
			skinLevel = new Skin(c.EvolutionLevel, isDeca).GetSkinLevel();
            orderInLayer = characterMasterData.OrderInLayer;

			foreach (var bc in data.DeckCharacters)
			{
				var cs = new CharacterStatus(bc, GlobalContainer.MasterManager.CharacterMaster.Get(bc.CharacterID));
				totalScore += (int)cs.Score;
			}
			CreateCharacter();
			txtName.text = data.Name.ToString();
			txtRank.text = data.Rank.ToString();
            // Groups thousands, e.g. 12345 becomes "12,345", and appends a carriage return.
            txtTotalScore.text = "" + string.Format("{0:#,0}\r", totalScore);
			txtLevel.text = data.Level.ToString();
			isSetData = true;
            gameObject.SetActive (true);
		}

		public void HidePanel()
		{
            this.gameObject.SetActive(false);
		}

		public void ShowPanel()
		{
            if(skeletonAnimation != null && skeletonAnimation.skeletonDataAsset == null){
                Destroy(character);
                CreateCharacter();
            }

            // Keeps an empty panel hidden until SetInfo has supplied data.
            if(isSetData)
                this.gameObject.SetActive (true);
		}
	}
}
