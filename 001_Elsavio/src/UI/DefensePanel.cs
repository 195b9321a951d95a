/*
 * Loads a character's UI prefab asynchronously and places an instance of it as a child of this
 * panel. Inside Do, the instance gets sorting order 1, any non-default skin is swapped for a fixed
 * one, and it is scaled and offset. The Subscribe handler is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;
using System;
using Elsavio.Game;
using UniRx;
using Elsavio.Core.Game.Character;
using Elsavio.Core.WebApi.Response;
using Elsavio.UI;

namespace Elsavio.UI
{
	public class DefensePanel : BtnCommon
	{	
		/// <summary>
		/// 選択されたキャラを配置
		/// </summary>
		public void SetDefensePanel(uint id)
		{
			GlobalContainer.AssetBundleManager.LoadAsyncFromCharacterPrefab<GameObject>(id, "UICharacter")
				.Do(c =>
				{
					var obj = Instantiate(c);
					var anim = obj.GetComponent<SkeletonAnimation>();

					obj.GetComponent<MeshRenderer>().sortingOrder = 1;

					if (anim.initialSkinName != "default")
					{
						// The concatenation yields the skin name "step3". Resetting to the setup
						// pose applies the new skin's attachments.
						anim.skeleton.SetSkin("step" + 3);
						anim.skeleton.SetSlotsToSetupPose();
					}

					obj.transform.SetParent(this.transform);
					this.transform.localScale = Vector3.one;

					obj.transform.localScale = new Vector3(20f, 20f, 20f);
					obj.transform.localPosition = new Vector3(0, -70f, 0);
				})
				.Subscribe(_ =>
				{
				});
		}
	}
}
