/*
 * Debug support for the battle result UI: a serializable set of thumbnail values, and a controller
 * that hangs result views under one modal container.
 */
using UnityEngine;
using Elsavio.BattleScene.UI;
using Elsavio.MonoBehaviours;

namespace ElsavioDebug.BattleResultUI {

	[System.Serializable]
	public class SerializableCharacterThumbnail {
		[SerializeField]
		public uint CharacterID;
		[SerializeField]
		public ushort Level;
		[SerializeField]
		public byte EvolutionLevel;
		[SerializeField]
		public byte PromotionLevel;
		[SerializeField]
		public bool IsDead;
		[SerializeField]
		public byte SkinLevel;
	}

	public class UIController : Elsavio.MonoBehaviours.MonoBehaviour {

		/// <summary>
		/// Every view passed to AddResultUIView is parented here.
		/// </summary>
		[SerializeField]
		private Elsavio.MonoBehaviours.MonoBehaviour _modalContainer;

		public void AddResultUIView(IResultUIView uiView) {
			uiView.SetParent(_modalContainer, false);
		}
	}
}
