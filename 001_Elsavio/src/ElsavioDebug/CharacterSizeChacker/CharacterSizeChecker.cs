/*
 * Debug screen that places up to five characters side by side so their sizes can be compared. Each
 * slot index ties one ID input, one order input and one evolution dropdown to one spawned view, so
 * each serialized array needs at least five entries. Loading replaces the slot's view, fills its
 * dropdown from the skins the skeleton has, then applies the stored sort order. Dropdown and order
 * changes act on whatever view the slot holds at that moment.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.BattleScene.MonoBehaviours;

namespace ElsavioDebug.CharacterSizeChacker {

	public class CharacterSizeChecker : MonoBehaviour {

		private const int CHARACTER_MAX_NUM = 5;

		private const float CHARACTER_BASE_POSITION_Y = -0.22f;

		private const string LOAD_PREFAB_PATH = "Assets/Elsavio/AssetBundles/Character/{0}/Character.prefab";

		[SerializeField]
		private UnityEngine.UI.InputField[] _characterIdToInputFields;

		[SerializeField]
		private UnityEngine.UI.InputField[] _orderInLayerToInputFields;

		[SerializeField]
		private UnityEngine.UI.Dropdown[] _evolutionLevelToDropDowns;

		/// <summary>
		/// Gap between slots: with 1.68, slots 0 to 4 sit at x = -3.36, -1.68, 0, 1.68 and 3.36,
		/// since CHARACTER_MAX_NUM / 2 is the integer 2.
		/// </summary>
		[SerializeField]
		private float _characterBasePositionX = 1.68f;

		private CharacterView[] _characterViews = new CharacterView[CHARACTER_MAX_NUM];

		private byte[] _evolutionLevels = new byte[CHARACTER_MAX_NUM] { 1, 1, 1, 1, 1 };

		/// <summary>
		/// Kept per slot even while it is empty, so a later load can apply it.
		/// </summary>
		private int[] _orderInLayers = new int[CHARACTER_MAX_NUM];

		void Start() {
			for(int i = 0; i < CHARACTER_MAX_NUM; i++) {
				// Until a character is loaded, each dropdown offers only "default".
				_evolutionLevelToDropDowns[i].ClearOptions();
				_evolutionLevelToDropDowns[i].AddOptions(new List<string>(new string[]{ "default" }));
			}
		}

		/// <summary>
		/// characterIDを元に、対象の進化段階のキャラクターを読み込んでセットする
		/// </summary>
		public void LoadCharacter(int index) {
			int tmpCharacterID = 0;
			var result = int.TryParse(_characterIdToInputFields[index].text, out tmpCharacterID);
			// Text that does not parse leaves the slot as it is; an ID of 0 or below only clears
			// it.
			if(result) {
				_removeCharacter(index);
				if(tmpCharacterID > 0) {
					_loadCharacter(tmpCharacterID, index);
				}
			}
		}

		private void _loadCharacter(int characterId, int index) {
			var view = new GameObject("Character" + characterId).AddComponent<CharacterView>();
			view.gameObject.AddComponent<SkeletonAnimation>();
			view.gameObject.AddComponent<MeshRenderer>();
			// The slots stand side by side, centred on the middle one.
			view.transform.position = new Vector3(_characterBasePositionX * (index - CHARACTER_MAX_NUM / 2), CHARACTER_BASE_POSITION_Y, 0);
			_characterViews[index] = view;
			_setSkinNames(view, index);
			_resetEvolutionDropdown(index);
			// Applies an order typed before the character was loaded.
			view.SetOrderInLayer(_orderInLayers[index]);
		}

		/// <summary>
		/// 選択された進化段階をもとに画像を切り替える
		/// </summary>
		private void _resetEvolutionDropdown(int index) {
			_evolutionLevels[index] = 1;
			// When the dropdown already shows entry 1, assigning it would change nothing, so the
			// skin is set here directly instead.
			if(_evolutionLevelToDropDowns[index].value != _evolutionLevels[index]) {
				_evolutionLevelToDropDowns[index].value = _evolutionLevels[index];
			}
			else {
				_setEvolution(_evolutionLevels[index], index);
			}
		}

		private void _setSkinNames(CharacterView view, int index) {
			var animation = view.GetComponent<SkeletonAnimation>();
			var tmpEvolutionLevel = 1;
			_evolutionLevelToDropDowns[index].ClearOptions();
			List<string> names = new List<string>(new string[] { "default" });
			// Option n is "step n" and option 0 is "default", so the dropdown index doubles as the
			// evolution level.
			while(animation.skeleton.Data.FindSkin("step" + tmpEvolutionLevel.ToString()) != null) {
				names.Add("step" + tmpEvolutionLevel.ToString());
				tmpEvolutionLevel++;
				if (tmpEvolutionLevel > 100) { throw new System.Exception("while infinite Loop error!"); }
			}
			_evolutionLevelToDropDowns[index].AddOptions(names);
		}

		private void _removeCharacter(int index) {
			if(_characterViews[index] != null) {
				Destroy(_characterViews[index].gameObject);
				_characterViews[index] = null;
			}
		}

		/// <summary>
		/// 進化段階を設定する
		/// </summary>
		public void SetEvolutionLevel(int index) {
			// Index 0 selects the "default" skin; indexes above 5 are rejected with an error.
			_setEvolution((byte)_evolutionLevelToDropDowns[index].value, index);
		}

		private void _setEvolution(byte evoutionLevel, int index) {
			if(evoutionLevel < 0 || evoutionLevel > 5) {
				Debug.LogError("進化段階が範囲外です。 0(進化なし) ~ 5の範囲内で設定しなおしてください");
			}else if(_characterViews[index] != null) {
				if(evoutionLevel != 0) {
					_characterViews[index].SetSkin(evoutionLevel);
				}else {
					_characterViews[index].SetSkinName("default");
				}
			}else{
				Debug.LogError("まだキャラクターが読み込まれていません。先にキャラクターを読み込んでください！");
			}
		}

		/// <summary>
		/// LayerSortOrderを設定する
		/// 高い方が手前にくるので注意
		/// </summary>
		public void SetOrderInLayer(int index) {
			int tmpOrder = 0;
			var result = int.TryParse(_orderInLayerToInputFields[index].text, out tmpOrder);
			if(result) {
				// The order is stored even with no character loaded, so the next load uses it.
				_orderInLayers[index] = tmpOrder;
				if(_characterViews[index] != null) {
					_characterViews[index].SetOrderInLayer(tmpOrder);
				}
			}
		}

		void OnDestroy() {
			// Destroys every spawned character so none stay in the scene after this object is
			// gone.
			for(int i = 0; i < CHARACTER_MAX_NUM; i++) {
				_removeCharacter(i);
			}
		}

   	}
}
