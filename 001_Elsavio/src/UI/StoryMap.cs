/*
 * Runs a chapter map with two worlds, normal and elite, and one page per episode. OpenMap stores
 * the chapter data and a current episode index for each world, then InitMap either opens the
 * GameStory scene for an unconfirmed opening story or builds the first page with CreateMap. Pages
 * are StoryEpisodePanel prefabs, created on first visit and cached per world by episode index.
 * Paging tweens cornerPoint and recomputes the page-curl transforms on every update;
 * MovedToNormalWorld and MovedToEliteWorld then refresh labels, buttons and achievements, or raise
 * a load event when the episode has no stage data. CloseMap destroys every cached page.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Uween;
using Elsavio.Core.Game.Story;
using Elsavio.Core.Game.Player;
using Elsavio.Core.WebApi.Response.Master;
using Elsavio.Core.WebApi.Response.Story;
using Elsavio.Story;
using System.Collections.Generic;
using UniRx;
using UniLinq;

namespace Elsavio.UI
{
	/// <summary>
	/// chapterData is null until OpenMap runs, and nearly every method indexes
	/// chapterData.EpisodeDataList with the current world's index, so OpenMap must come before any
	/// other public call.
	/// </summary>
	public class StoryMap : MonoBehaviour
	{
		#region INSPECTOR
		/// <summary>
		/// Parent of the normal episode panels; only one of normalWorld and eliteWorld is active at
		/// a time.
		/// </summary>
		[SerializeField] GameObject normalWorld;
		[SerializeField] GameObject eliteWorld;
		[SerializeField] GameObject switchBtnWrapper;
		[SerializeField] BtnCommon btnBackToPartSelect;
		[SerializeField] BtnCommon btnNormal;
		[SerializeField] BtnCommon btnElite;
		[SerializeField] BtnCommon btnLeft;
		[SerializeField] BtnCommon btnRight;
		[SerializeField] BtnCommon btnPrologue;
		/// <summary>
		/// Slid along local x by tweens: from -1704 to 0 before closing, and from 1704 through 0 to
		/// -1704 when switching worlds; InitMap puts it back to 0.
		/// </summary>
		[SerializeField] GameObject transitionOverlay;

		[SerializeField] Text txtEpisodeIndex;
		[SerializeField] Text txtEpisodeTitle;
		[SerializeField] Text txtCurrentEpisodeIndex;
		[SerializeField] Text txtTotalEpisodeIndex;

		[SerializeField] GameObject normalAchievementWrapper;
		[SerializeField] GameObject eliteAchievementWrapper;
		[SerializeField] GameObject eliteResetTimeWrapper;
		[SerializeField] Text txtCurrentNormalAchievement;
		[SerializeField] Text txtMaxNormalAchievement;
		[SerializeField] Text txtCurrentEliteAchievement;
		[SerializeField] Text txtMaxEliteAchievement;
		/// <summary>
		/// Indexed by each threshold's position in the achievement map's key order, so it needs at
		/// least as many entries as that map has keys; the same holds for the three arrays below.
		/// </summary>
		[SerializeField] Text[] txtNormalAchievementList;
		[SerializeField] Text[] txtEliteAchievementList;
		[SerializeField] Image[] imgNormalTreasureBoxList;
		[SerializeField] Image[] imgEliteTreasureBoxList;

		/// <summary>
		/// Shared by both worlds and indexed by threshold position: a box whose threshold is above
		/// the current achievement gets the closed sprite, otherwise the open one.
		/// </summary>
		[SerializeField] Sprite[] spriteCloseTreasureBoxList;
		[SerializeField] Sprite[] spriteOpenTreasureBoxList;

		[SerializeField] RectTransform normalAchievementBar;
		[SerializeField] RectTransform eliteAchievementBar;

		[SerializeField] ClearEpisodePanel clearEpisodePanel;
		[SerializeField] StoryRewardModal storyRewardModal;

		[SerializeField] BtnCommon btnAchievement;
		[SerializeField] BtnCommon btnCloseAchievement;
		[SerializeField] GameObject achievementDescriptionModal;
		/// <summary>
		/// Turned on during page flips, stage-clear handling and defeat effects; page-flip
		/// completion, a stage click and closing the clear panel turn it off.
		/// </summary>
		[SerializeField] GameObject blockOverlay;
		/// <summary>
		/// Its local position is the dragged page corner; MoveCornerToLeft and MoveCornerToRight
		/// read it on every tween update.
		/// </summary>
		[SerializeField] GameObject cornerPoint;

		/// <summary>
		/// Shown while an open episode waits for stage data; InitEpisodeMap hides it again.
		/// </summary>
		[SerializeField] GameObject processing;
		#endregion

		#region EVENT

		/// <summary>
		/// Raised with the normal episode index when that episode is open but its
		/// NormalStageDataList is null; InitEpisodeMap is the method here that takes the loaded
		/// stage list and shows the page.
		/// </summary>
		public Subject<int> OnLoadNormalEpisode = new Subject<int>();
		public Subject<int> OnLoadEliteEpisode = new Subject<int>();
		public Subject<bool> OnInitMap = new Subject<bool>();
		/// <summary>
		/// Carries the normal episode ID after an episode-clear panel closes in the normal world;
		/// every other close sends 0.
		/// </summary>
		public Subject<uint> OnCloseMap = new Subject<uint>();
		/// <summary>
		/// true when switching to the normal world, false for elite.
		/// </summary>
		public Subject<bool> OnSwitchWorld = new Subject<bool>();
		public Subject<StoryStageInfo.StageData> OnSelectStage = new Subject<StoryStageInfo.StageData>();
		public Subject<StoryStageInfo.StageData> OnReturnOpen = new Subject<StoryStageInfo.StageData>();

		#endregion
		#region MEMBER
		/// <summary>
		/// Set only by OpenMap and kept after CloseMap; SelectedStageID on it is cleared to 0 when
		/// a beginner reward fires.
		/// </summary>
		StoryController.ChapterData chapterData;
		/// <summary>
		/// Filled lazily by CreateMap, so a key can be missing until its page is first visited;
		/// SwitchWorld checks ContainsKey before touching the other world's page.
		/// </summary>
		Dictionary<int, StoryEpisodePanel> normalEpisodeList = new Dictionary<int, StoryEpisodePanel>();
		Dictionary<int, StoryEpisodePanel> eliteEpisodeList = new Dictionary<int, StoryEpisodePanel>();
		/// <summary>
		/// The two indexes move independently and are clamped to 0..EpisodeDataList.Length-1 in
		/// MovedToNormalWorld and MovedToEliteWorld.
		/// </summary>
		int normalWorldIndex;
		int eliteWorldIndex;
		/// <summary>
		/// Set when a first main-stage clear arrives, so the move to the next stage waits until the
		/// reward modal closes.
		/// </summary>
		bool isGoToNextStage;
		/// <summary>
		/// Set by OnEpisodeClear and cleared when the reward modal closes, which then opens the
		/// clear-episode panel.
		/// </summary>
		bool isClearEpisode;
		/// <summary>
		/// Only while this is true does the back-button controller's close event close the map.
		/// </summary>
		bool isOpen;
		bool isNormalWorld = true;
		/// <summary>
		/// Bottom corners of the two-page spread, at x = ±pageWidth; a flip tweens cornerPoint from
		/// one to the other.
		/// </summary>
		Vector2 leftCornerPoint = new Vector2(-568, -309f);
		Vector2 rightCornerPoint = new Vector2(568, -309f);
		float pageWidth = 568f;
		float pageHeight = 568f;
		/// <summary>
		/// Set in Start to pageWidth·√2, about 803.3 for 568.
		/// </summary>
		float wrapperWidth;
		/// <summary>
		/// Width over height, read once in Start; it places the fixed page in world space during a
		/// curl.
		/// </summary>
		float screenRatio;

		// For Flipping
		GameObject wrapper;
		/// <summary>
		/// leftPage and rightPage are taken from the incoming panel by SetFlipMap and must be set
		/// before any curl update runs.
		/// </summary>
		GameObject leftPage;
		GameObject rightPage;

		void Start()
		{
			// If the query FromCharacterList is above 0 the CharacterList scene loads; otherwise
			// the overlay slides from -1704 to 0, then OnCloseMap(0) fires and the map closes.
			btnBackToPartSelect.OnEnableClick
				.Subscribe(_ =>
				{
					if (UILoading.Instance.GetQuery("FromCharacterList") > 0)
					{
						UILoading.Instance.LoadScene("CharacterList");
					}
					else
					{
						TweenX.Add(this.transitionOverlay, 0.6f, 0f).EaseOutCubic().From(-1704f)
							.Then(() =>
							{
								this.OnCloseMap.OnNext(0);
								this.CloseMap();
							});
					}
					// -1 tells CheckShowAchievementEffect that no earlier star count is pending,
					// so navigating away cancels any threshold reward.
					UILoading.Instance.SetQuery("LastStoryAchievement", -1);
				});

			btnBackToPartSelect.OnPlaySE
				.Subscribe(__ =>
				{
					SoundController.Instance.PlaySE(2001003);
				});

			btnLeft.OnEnableClick
				.Subscribe(_ =>
				{
					UILoading.Instance.SetQuery("LastStoryAchievement", -1);
					this.MoveToPrev();
				});
			btnLeft.OnPlaySE
				.Subscribe(_ =>
				{
					SoundController.Instance.PlaySE(2001002);
				});

			btnRight.OnEnableClick
				.Subscribe(_ =>
				{
					UILoading.Instance.SetQuery("LastStoryAchievement", -1);
					this.MoveToNext();
				});

			btnRight.OnPlaySE
				.Subscribe(_ =>
				{
					SoundController.Instance.PlaySE(2001002);
				});

			// The emitted int goes to SwitchWorld, which treats 0 as normal and any other value as
			// elite; clicks on the world already shown are ignored.
			btnNormal.OnEnableClick
				.Subscribe(index =>
				{
					if (!this.isNormalWorld)
					{
						UILoading.Instance.SetQuery("LastStoryAchievement", -1);
						this.SwitchWorld(index, false);
					}
				});

			btnNormal.OnPlaySE
				.Subscribe(__ =>
				{
					SoundController.Instance.PlaySE(2001002);
				});

			btnElite.OnEnableClick
				.Subscribe(index =>
				{
					if (this.isNormalWorld)
					{
						UILoading.Instance.SetQuery("LastStoryAchievement", -1);
						this.SwitchWorld(index, false);
					}
				});

			btnElite.OnPlaySE
				.Subscribe(__ =>
				{
					SoundController.Instance.PlaySE(2001002);
				});

			btnPrologue.OnEnableClick
				.Subscribe(__ =>
				{
					// worldType is 0 for normal and 1 for elite; the current world's index picks
					// which episode's game story opens.
					int epiIndex = this.isNormalWorld ? this.normalWorldIndex : this.eliteWorldIndex;
					int worldType = (this.isNormalWorld) ? 0 : 1;
					SoundController.Instance.StopBGM();

					UILoading.Instance.SetQuery("SelectedChapter", (int)this.chapterData.ID);
					UILoading.Instance.SetQuery("SelectedEpisode", (int)this.chapterData.EpisodeDataList[epiIndex].ID);
					UILoading.Instance.SetQuery("WorldType", worldType);
					UILoading.Instance.SetQuery("GameStoryID", (int)this.chapterData.EpisodeDataList[epiIndex].GameStoryID);
					UILoading.Instance.LoadScene("GameStory");
				});

			btnAchievement.OnEnableClick
				.Subscribe(__ =>
				{
					achievementDescriptionModal.SetActive(true);
					TweenA.Add(achievementDescriptionModal, 0.1f, 1f).From(0f);
				});

			btnAchievement.OnPlaySE
				.Subscribe(__ =>
				{
					SoundController.Instance.PlaySE(2001001);
				});

			btnCloseAchievement.OnEnableClick
				.Subscribe(__ =>
				{
					// Fades to 0 over 0.1 s and only then deactivates, so the fade stays visible.
					TweenA.Add(achievementDescriptionModal, 0.1f, 0f).Then(() =>
					{
						achievementDescriptionModal.SetActive(false);
					});
				});

			btnCloseAchievement.OnPlaySE
				.Subscribe(__ =>
				{
					SoundController.Instance.PlaySE(2001003);
				});

			// Order matters: a beginner reward and then an achievement threshold each schedule
			// another reward modal and return, so the next close of that modal comes back here;
			// the clear panel or the next-stage move runs only on a close where neither fires.
			storyRewardModal.OnClose
				.Subscribe(__ =>
				{
					if (this.CheckBeginnerReward()) { return; }
					if (this.CheckShowAchievementEffect()) { return; }

					if (this.isClearEpisode)
					{
						int epiIndex = this.isNormalWorld ? this.normalWorldIndex : this.eliteWorldIndex;
						this.isClearEpisode = false;
						// The 0.11 s delay comes before the clear panel opens; the chapter number
						// shown is Index + 1.
						TweenNull.Add(this.gameObject, 0.11f)
							.Then(() =>
							{
								this.clearEpisodePanel.OpenClearEpisodePanel(
									this.chapterData.Index + 1,
									this.chapterData.EpisodeDataList[epiIndex].TotalNo,
									this.chapterData.EpisodeDataList[epiIndex].Name,
									this.isNormalWorld);
							});
					}
					else if (this.isGoToNextStage)
					{
						this.isGoToNextStage = false;
						// The list of the current world is used here.
						(this.isNormalWorld ? this.normalEpisodeList[this.normalWorldIndex] : this.eliteEpisodeList[this.eliteWorldIndex]).GoToNextStage();
					}
				});

			clearEpisodePanel.OnCloseClearEpisodePanel
				.Subscribe(__ =>
				{
					// The index and ID are read before the tween, so they belong to the episode
					// shown when the panel closed.
					int epiIndex = this.isNormalWorld ? this.normalWorldIndex : this.eliteWorldIndex;
					var storyID = this.chapterData.EpisodeDataList[epiIndex].ID;
					TweenX.Add(this.transitionOverlay, 0.6f, 0f).EaseOutCubic().From(-1704f)
						.Then(() =>
						{
							if (this.isNormalWorld)
							{
								this.OnCloseMap.OnNext(storyID);
							}
							else
							{
								this.OnCloseMap.OnNext(0);
							}
							this.blockOverlay.SetActive(false);
							this.CloseMap();
						});
				});

			// Works like the back button but only while the map is open; AddTo ends the
			// subscription with this component.
			BackButtonController.Instance.OnCloseModal
				.Subscribe(__ =>
				{
					if (this.isOpen)
					{
						if (UILoading.Instance.GetQuery("FromCharacterList") > 0)
						{
							UILoading.Instance.LoadScene("CharacterList");
						}
						else
						{
							TweenX.Add(this.transitionOverlay, 0.6f, 0f).EaseOutCubic().From(-1704f)
								.Then(() =>
								{
									this.OnCloseMap.OnNext(0);
									this.CloseMap();
								});
						}
						SoundController.Instance.PlaySE(2001003);
					}
				})
				.AddTo(this);

			wrapperWidth = pageWidth * Mathf.Sqrt(2);
			// Read once here, so later resolution changes do not reach the curl math.
			screenRatio = (float)Screen.width / (float)Screen.height;
		}

		/// <summary>
		/// With 0.01 s as its duration in SwitchWorld's init path, the overlay is already at 0 when
		/// the first page appears.
		/// </summary>
		void InitMap()
		{
			int epiIndex = this.isNormalWorld ? this.normalWorldIndex : this.eliteWorldIndex;
			this.transitionOverlay.transform.localPosition = Vector2.zero;

			// The opening-story check runs only for a normal-world episode with a game story other
			// than 107 and zero normal achievement; every other case builds the map straight away.
			if (this.chapterData.EpisodeDataList[epiIndex].GameStoryID > 0
				&& this.isNormalWorld
				&& this.chapterData.EpisodeDataList[epiIndex].NormalAchievement == 0
				&& this.chapterData.EpisodeDataList[epiIndex].GameStoryID != 107)
			{
				var gameStory = GlobalContainer.MasterManager.GameStoryMaster.GetGameStory(this.chapterData.EpisodeDataList[epiIndex].GameStoryID);

				// Only a story with more than one message asks the server; if the opening story is
				// not confirmed, the GameStory scene loads instead of the map, with WorldType 0.
				if (gameStory.Messages.Length > 1)
				{
					WebApiRequester.ConfirmEpisodeOpeningStory(this.chapterData.EpisodeDataList[epiIndex].ID, StoryCategory.NormalStory)
						.Do(res =>
						{
							if (!res.HasConfirmedOpeningStory)
							{
								SoundController.Instance.StopBGM();
								UILoading.Instance.SetQuery("SelectedChapter", (int)this.chapterData.ID);
								UILoading.Instance.SetQuery("SelectedEpisode", (int)this.chapterData.EpisodeDataList[epiIndex].ID);
								UILoading.Instance.SetQuery("WorldType", 0);
								UILoading.Instance.SetQuery("GameStoryID", (int)this.chapterData.EpisodeDataList[epiIndex].GameStoryID);
								UILoading.Instance.LoadScene("GameStory");
							}
							else
							{
								// CreateMap(true) makes the panel's OnCreateCharacter call
								// SwitchWorld in init mode, which reveals the world.
								this.CreateMap(true);
							}
						})
						.Subscribe(__ => { });
				}
				else
				{
					this.CreateMap(true);
				}
			}
			else
			{
				this.CreateMap(true);
			}
			// The normal/elite switch is shown only when the chapter has its elite world open.
			this.switchBtnWrapper.SetActive(this.chapterData.IsOpenElite);
		}

		/// <summary>
		/// prevIndex is taken before the increment so the old page can be hidden and later
		/// deactivated; the increment has to come first because CreateMap builds the page for the
		/// current index.
		/// </summary>
		void MoveToNext()
		{
			int prevIndex = this.isNormalWorld ? this.normalWorldIndex : this.eliteWorldIndex;
			this.blockOverlay.SetActive(true);
			if (this.isNormalWorld)
			{
				this.normalWorldIndex += 1;
				if (this.normalEpisodeList.ContainsKey(this.normalWorldIndex))
				{
					SetFlipMap(this.normalEpisodeList[this.normalWorldIndex]);
				}
				else
				{
					CreateMap();
					SetFlipMap(this.normalEpisodeList[this.normalWorldIndex]);
				}
				this.normalEpisodeList[prevIndex].HideMapObject();
			}
			else
			{
				this.eliteWorldIndex += 1;
				if (this.eliteEpisodeList.ContainsKey(this.eliteWorldIndex))
				{
					SetFlipMap(this.eliteEpisodeList[this.eliteWorldIndex]);
				}
				else
				{
					CreateMap();
					SetFlipMap(this.eliteEpisodeList[this.eliteWorldIndex]);
				}
				this.eliteEpisodeList[prevIndex].HideMapObject();
			}
			// Pivots for a forward curl: left page at its bottom-left corner, right page at its
			// left middle.
			this.leftPage.GetComponent<RectTransform>().pivot = new Vector2(0, 0);
			this.rightPage.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
			this.cornerPoint.transform.localPosition = this.rightCornerPoint;
			// Two tweens: 0.13 s linear from the right corner to (0, -75), then 0.62 s OutCubic to
			// the left corner, with the curl recomputed on every update.
			this.cornerPoint.transform.DOLocalMove(new Vector2(0, -75f), 0.13f)
				.OnUpdate(()=> {
					this.MoveCornerToLeft();
				})
				.SetEase(Ease.Linear)
				.OnComplete(() =>
				{
					this.cornerPoint.transform.DOLocalMove(this.leftCornerPoint, 0.62f)
						.OnUpdate(() =>
						{
							this.MoveCornerToLeft();
						})
						.SetEase(Ease.OutCubic)
						.OnComplete(() =>
						{
							// When the flip ends, input is unblocked, the old page is deactivated,
							// and the refresh shows the navigation buttons again.
							this.blockOverlay.SetActive(false);

							if (this.isNormalWorld)
							{
								this.normalEpisodeList[prevIndex].gameObject.SetActive(false);
								this.MovedToNormalWorld();
							}
							else
							{
								this.eliteEpisodeList[prevIndex].gameObject.SetActive(false);
								this.MovedToEliteWorld();
							}
						});
				});
		}

		/// <summary>
		/// Mirror of MoveToNext: the index goes down by one, and the corner runs from the left
		/// corner through (0, -75) to the right corner.
		/// </summary>
		void MoveToPrev()
		{
			int prevIndex = this.isNormalWorld ? this.normalWorldIndex : this.eliteWorldIndex;
			this.blockOverlay.SetActive(true);
			if (this.isNormalWorld)
			{
				this.normalWorldIndex -= 1;
				if (this.normalEpisodeList.ContainsKey(this.normalWorldIndex))
				{
					SetFlipMap(this.normalEpisodeList[this.normalWorldIndex]);
				}
				else
				{
					CreateMap();
					SetFlipMap(this.normalEpisodeList[this.normalWorldIndex]);
				}
				this.normalEpisodeList[prevIndex].HideMapObject();
			}
			else
			{
				this.eliteWorldIndex -= 1;
				if (this.eliteEpisodeList.ContainsKey(this.eliteWorldIndex))
				{
					SetFlipMap(this.eliteEpisodeList[this.eliteWorldIndex]);
				}
				else
				{
					CreateMap();
					SetFlipMap(this.eliteEpisodeList[this.eliteWorldIndex]);
				}
				this.eliteEpisodeList[prevIndex].HideMapObject();
			}
			// Pivots for a backward curl: left page at its right middle, right page at its
			// bottom-right corner.
			this.leftPage.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
			this.rightPage.GetComponent<RectTransform>().pivot = new Vector2(1, 0);
			this.cornerPoint.transform.localPosition = this.leftCornerPoint;
			this.cornerPoint.transform.DOLocalMove(new Vector2(0, -75f), 0.13f)
				.OnUpdate(() =>
				{
					this.MoveCornerToRight();
				})
				.SetEase(Ease.Linear)
				.OnComplete(() =>
				{
					this.cornerPoint.transform.DOLocalMove(this.rightCornerPoint, 0.62f)
						.OnUpdate(()=> {
							this.MoveCornerToRight();
						})
						.SetEase(Ease.OutCubic)
						.OnComplete(() =>
						{
							this.blockOverlay.SetActive(false);

							if (this.isNormalWorld)
							{
								this.normalEpisodeList[prevIndex].gameObject.SetActive(false);
								this.MovedToNormalWorld();
							}
							else
							{
								this.eliteEpisodeList[prevIndex].gameObject.SetActive(false);
								this.MovedToEliteWorld();
							}
						});
				});
		}

		/// <summary>
		/// Hides navigation until the move finishes, takes the incoming panel's wrapper and pages
		/// for the curl, and moves it to the last sibling so it draws on top; it is reactivated
		/// 0.05 s later.
		/// </summary>
		void SetFlipMap(StoryEpisodePanel storyEpisode)
		{
			this.btnLeft.gameObject.SetActive(false);
			this.btnRight.gameObject.SetActive(false);
			this.btnPrologue.gameObject.SetActive(false);

			this.wrapper = storyEpisode.PageWrapper;
			this.leftPage = storyEpisode.PageLeft;
			this.rightPage = storyEpisode.PageRight;
			storyEpisode.gameObject.SetActive(false);
			storyEpisode.transform.SetAsLastSibling();
			TweenNull.Add(this.gameObject, 0.05f)
				.Then(() =>
				{
					storyEpisode.gameObject.SetActive(true);
				});
		}

		// curl left
		void MoveCornerToLeft()
		{
			// Half the offsets from the right corner; distance works out to (xDiff²+yDiff²)/xDiff.
			// At (0, -75): xDiff 284, yDiff 117, rad ≈ 0.391 (22.4°), distance ≈ 332.2, then
			// clamped to 0..pageWidth.
			var xDiff = (this.rightCornerPoint.x - this.cornerPoint.transform.localPosition.x) / 2f;
			var yDiff = (this.cornerPoint.transform.localPosition.y - this.rightCornerPoint.y) / 2;
			var rad = Mathf.Atan2(yDiff, xDiff);
			var deg = Mathf.Rad2Deg * rad;
			var distance = yDiff * Mathf.Cos(rad) / Mathf.Sin(rad) + yDiff * Mathf.Sin(rad) / Mathf.Cos(rad);

			if (distance > this.pageWidth)
			{
				distance = this.pageWidth;
			}
			if (distance < 0)
			{
				distance = 0;
			}
			// At the start and end points yDiff is 0, so deg is 0 and FlipToNext returns without
			// moving anything.
			FlipToNext(this.cornerPoint.transform.localPosition.x, this.cornerPoint.transform.localPosition.y, rad, deg, distance);
		}

		// curl right
		void MoveCornerToRight()
		{
			// Same formula measured from the left corner; at (0, -75) it also gives xDiff 284,
			// yDiff 117 and 22.4°.
			var xDiff = (this.cornerPoint.transform.localPosition.x - this.leftCornerPoint.x) / 2f;
			var yDiff = (this.cornerPoint.transform.localPosition.y - this.leftCornerPoint.y) / 2;
			var rad = Mathf.Atan2(yDiff, xDiff);
			var deg = Mathf.Rad2Deg * rad;
			var distance = yDiff * Mathf.Cos(rad) / Mathf.Sin(rad) + yDiff * Mathf.Sin(rad) / Mathf.Cos(rad);

			if (distance > this.pageWidth)
			{
				distance = this.pageWidth;
			}
			if (distance < 0)
			{
				distance = 0;
			}
			FlipToPrev(this.cornerPoint.transform.localPosition.x, this.cornerPoint.transform.localPosition.y, rad, deg, distance);
		}

		/**
		 * Neighbor to Right
		 */
		void FlipToNext(float pointX, float pointY, float rad, float deg, float curlLength)
		{
			// Only angles in (0, 90] change the transforms; 0 and anything else leave the pages
			// where they are.
			if (deg == 0)
			{
				return;
			}
			else if (deg > 0 && deg <= 90)
			{
				/**
				 * Wrapper orientation
				 */
				this.wrapper.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, ((-deg) + 90)));
				// At rad 0.391 and curl length 332.2 with the corner at (0, -75): wrapper at about
				// (201.6, -367.0), rotated 67.6°.
				this.wrapper.transform.localPosition = new Vector2((pageWidth - curlLength) * (this.rightCornerPoint.x - pointX) / (2 * curlLength), ((pageWidth - curlLength) * (this.rightCornerPoint.y - pointY) / (2 * curlLength) - (pageHeight / 2)));

				/**
				 * Right page
				 */
				this.rightPage.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, deg - 90));
				// The right page is set in world position, not local, so it stays in place while
				// the wrapper rotates.
				this.rightPage.transform.position = new Vector2(0, -0.141f * this.screenRatio);

				/**
				 * Left page
				 */
				this.leftPage.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -deg - 90));
				// The wrapperWidth terms cancel, leaving (pageWidth·sin, curl·cos), about (216.3,
				// 307.1) in the example above.
				this.leftPage.transform.localPosition = new Vector2((pageWidth * Mathf.Sin(rad)), wrapperWidth - (curlLength * -Mathf.Cos(rad)) - wrapperWidth);
			}
		}

		/**
		 * Neighbor to Left
		 */
		void FlipToPrev(float pointX, float pointY, float rad, float deg, float curlLength)
		{
			// Mirror of FlipToNext for a backward curl: the wrapper turns by deg + 90 and the left
			// page is the one held in world space.
			if (deg == 0)
			{
				return;
			}
			else if (deg > 0 && deg <= 90)
			{
				/**
				 * Wrapper orientation
				 */
				this.wrapper.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, (deg + 90)));
				this.wrapper.transform.localPosition = new Vector2((pageWidth - curlLength) * (this.leftCornerPoint.x - pointX) / (2 * curlLength), (pageWidth - curlLength) * (this.leftCornerPoint.y - pointY) / (2 * curlLength) - (pageHeight / 2));

				/**
				 * Left page
				 */
				this.leftPage.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -deg - 90));
				this.leftPage.transform.position = new Vector2(0, -0.141f * this.screenRatio);

				/**
				 * Right Page
				 */
				this.rightPage.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, deg - 90));
				// Unlike FlipToNext, wrapperWidth does not cancel here: y is wrapperWidth -
				// curl·cos.
				this.rightPage.transform.localPosition = new Vector2((pageWidth * Mathf.Sin(rad)), wrapperWidth - (curlLength * Mathf.Cos(rad)));
			}
		}

		/// <summary>
		/// isInit comes only from the OnCreateCharacter callback and uses a 0.01 s tween with no
		/// overlay reset and no index syncing; a user switch puts the overlay at x 1704 and slides
		/// it to 0 over 0.6 s.
		/// </summary>
		void SwitchWorld(int index, bool isInit)
		{
			bool isNormal = index == 0 ? true : false;
			float moveDuration = 0f;
			this.isNormalWorld = isNormal;
			this.btnLeft.gameObject.SetActive(false);
			this.btnRight.gameObject.SetActive(false);
			this.btnPrologue.gameObject.SetActive(false);
			this.OnSwitchWorld.OnNext(isNormal);

			if (isInit)
			{
				// self created map, no animation
				moveDuration = 0.01f;
			}
			else
			{
				// from another map, animation
				moveDuration = 0.6f;
				this.transitionOverlay.transform.localPosition = new Vector2(1704, 0);
				if (isNormal)
				{
					// The target world takes the other world's index, so the same episode number
					// shows after the switch.
					this.normalWorldIndex = this.eliteWorldIndex;
				}
				else
				{
					this.eliteWorldIndex = this.normalWorldIndex;
				}
			}

			TweenX.Add(this.transitionOverlay, moveDuration, 0f).EaseOutCubic()
				.Then(() =>
				{
					this.btnNormal.SetSelect(isNormal);
					this.btnElite.SetSelect(!isNormal);
					this.normalWorld.SetActive(isNormal);
					this.eliteWorld.SetActive(!isNormal);
					this.normalAchievementWrapper.SetActive(isNormal);
					this.eliteAchievementWrapper.SetActive(!isNormal);
					this.eliteResetTimeWrapper.SetActive(!isNormal);

					if (isNormal)
					{
						// By this point the target page exists, because the CreateMap call below
						// runs at once while this callback waits for the tween.
						this.normalEpisodeList[this.normalWorldIndex].gameObject.SetActive(true);
						if (this.eliteEpisodeList.ContainsKey(this.eliteWorldIndex))
						{
							this.eliteEpisodeList[this.eliteWorldIndex].HideMapObject();
							this.eliteEpisodeList[this.eliteWorldIndex].gameObject.SetActive(false);
						}
						this.MovedToNormalWorld();
					}
					else
					{
						if (this.normalEpisodeList.ContainsKey(this.normalWorldIndex))
						{
							this.normalEpisodeList[this.normalWorldIndex].HideMapObject();
							this.normalEpisodeList[this.normalWorldIndex].gameObject.SetActive(false);
						}
						this.eliteEpisodeList[this.eliteWorldIndex].gameObject.SetActive(true);
						this.MovedToEliteWorld();
					}
					// BG move to another direction
					TweenX.Add(this.transitionOverlay, 0.75f, -1704f).EaseOutQuart();
				});

			// Builds the target page right away if it was never visited, before the tween callback
			// reads the dictionary.
			if ((isNormal && !this.normalEpisodeList.ContainsKey(this.normalWorldIndex)) ||
				(!isNormal && !this.eliteEpisodeList.ContainsKey(this.eliteWorldIndex)))
			{
				CreateMap();
			}
		}

		void MovedToNormalWorld()
		{
			// An episode with no game story (0) and GameStoryID 107 are excluded from the lookup, so
			// epData is null for them and the prologue button stays hidden.
			Core.WebApi.Response.Master.GameStory epData = this.chapterData.EpisodeDataList[this.normalWorldIndex].GameStoryID > 0 && this.chapterData.EpisodeDataList[this.normalWorldIndex].GameStoryID != 107 ?
				GlobalContainer.MasterManager.GameStoryMaster.GetGameStory(this.chapterData.EpisodeDataList[this.normalWorldIndex].GameStoryID) : null;

			// The clamp also picks the arrows. With 5 episodes, index 0 shows only the right arrow
			// and index 4 only the left one.
			if (this.normalWorldIndex <= 0)
			{
				this.normalWorldIndex = 0;
			}
			else
			{
				this.btnLeft.gameObject.SetActive(true);
			}
			if (this.normalWorldIndex >= this.chapterData.EpisodeDataList.Length - 1)
			{
				this.normalWorldIndex = this.chapterData.EpisodeDataList.Length - 1;
			}
			else
			{
				this.btnRight.gameObject.SetActive(true);
			}
			
			// The prologue button needs an open normal episode whose game story has at least two
			// messages.
			if (!this.chapterData.EpisodeDataList[this.normalWorldIndex].IsOpenNormal ||
				epData == null || epData.Messages.Length < 2)
			{
				this.btnPrologue.gameObject.SetActive(false);
			}
			else
			{
				this.btnPrologue.gameObject.SetActive(true);
			}

			this.txtEpisodeIndex.text = this.chapterData.EpisodeDataList[this.normalWorldIndex].TotalNo.ToString();
			this.txtEpisodeTitle.text = this.chapterData.EpisodeDataList[this.normalWorldIndex].Name;
			this.txtCurrentEpisodeIndex.text = (this.normalWorldIndex + 1).ToString();
			this.txtTotalEpisodeIndex.text = this.chapterData.EpisodeDataList.Length.ToString();

			// An open episode with no stage data shows processing and either runs the same
			// opening-story check as InitMap or raises OnLoadNormalEpisode. An open episode with
			// data shows its map and achievements. A closed one shows its not-open state and hides
			// the achievement bar.
			if (this.chapterData.EpisodeDataList[this.normalWorldIndex].NormalStageDataList == null &&
				this.chapterData.EpisodeDataList[this.normalWorldIndex].IsOpenNormal)
			{
				this.processing.SetActive(true);
				if (epData != null && epData.Messages.Length > 1 && this.chapterData.EpisodeDataList[this.normalWorldIndex].NormalAchievement == 0)
				{
					WebApiRequester.ConfirmEpisodeOpeningStory(this.chapterData.EpisodeDataList[this.normalWorldIndex].ID, StoryCategory.NormalStory)
					.Do(res =>
					{
						if (!res.HasConfirmedOpeningStory)
						{
							SoundController.Instance.StopBGM();
							UILoading.Instance.SetQuery("SelectedChapter", (int)this.chapterData.ID);
							UILoading.Instance.SetQuery("SelectedEpisode", (int)this.chapterData.EpisodeDataList[this.normalWorldIndex].ID);
							UILoading.Instance.SetQuery("WorldType", 0);
							UILoading.Instance.SetQuery("GameStoryID", (int)this.chapterData.EpisodeDataList[this.normalWorldIndex].GameStoryID);
							
							UILoading.Instance.LoadScene("GameStory");
						}
						else
						{
							this.OnLoadNormalEpisode.OnNext(this.normalWorldIndex);
						}
					})
					.Subscribe(__ => { });
				}
				else
				{
					this.OnLoadNormalEpisode.OnNext(this.normalWorldIndex);
				}
			}
			else if (this.chapterData.EpisodeDataList[this.normalWorldIndex].IsOpenNormal)
			{
				this.normalEpisodeList[this.normalWorldIndex].ShowMapObject();
				this.SetNormalAchievement();
			}
			else
			{
				this.normalEpisodeList[this.normalWorldIndex].ShowNotOpen();
				this.normalAchievementWrapper.SetActive(false);
			}
		}

		/// <summary>
		/// Same flow as MovedToNormalWorld without the prologue button or the opening-story check;
		/// an elite episode missing stage data always raises OnLoadEliteEpisode.
		/// </summary>
		void MovedToEliteWorld()
		{
			if (this.eliteWorldIndex <= 0)
			{
				this.eliteWorldIndex = 0;
			}
			else
			{
				this.btnLeft.gameObject.SetActive(true);
			}
			if (this.eliteWorldIndex >= this.chapterData.EpisodeDataList.Length - 1)
			{
				this.eliteWorldIndex = this.chapterData.EpisodeDataList.Length - 1;
			}
			else
			{
				this.btnRight.gameObject.SetActive(true);
			}

			this.btnPrologue.gameObject.SetActive(false);

			this.txtEpisodeIndex.text = this.chapterData.EpisodeDataList[this.eliteWorldIndex].TotalNo.ToString();
			this.txtEpisodeTitle.text = this.chapterData.EpisodeDataList[this.eliteWorldIndex].Name;
			this.txtCurrentEpisodeIndex.text = (this.eliteWorldIndex + 1).ToString();
			this.txtTotalEpisodeIndex.text = this.chapterData.EpisodeDataList.Length.ToString();

			if (this.chapterData.EpisodeDataList[this.eliteWorldIndex].EliteStageDataList == null &&
				this.chapterData.EpisodeDataList[this.eliteWorldIndex].IsOpenElite)
			{
				this.processing.SetActive(true);
				this.OnLoadEliteEpisode.OnNext(this.eliteWorldIndex);
			}
			else if (this.chapterData.EpisodeDataList[this.eliteWorldIndex].IsOpenElite)
			{
				this.eliteEpisodeList[this.eliteWorldIndex].ShowMapObject();
				this.SetEliteAchievement();
			}
			else
			{
				this.eliteEpisodeList[this.eliteWorldIndex].ShowNotOpen();
				this.eliteAchievementWrapper.SetActive(false);
			}
		}

		void SetNormalAchievement()
		{
			// The main-stage count picks the threshold map and sets the maximum at three per
			// stage.
			byte starIndex = (byte)chapterData.EpisodeDataList[normalWorldIndex].NormalMainStageLength;
			Dictionary<ushort, byte> achievementMap = Constant.STAGE_NUM_TO_THRESHOLD_TO_EPISODE_RANK_REWARD_FREE_GEM_MAP[starIndex];

			int achievementMax = starIndex * 3;
			// The bar slides left by the unfilled share of its width. Width 400, achievement 6, 4
			// stages gives a maximum of 12 and x = -(400 - 200) = -200.
			this.normalAchievementBar.transform.localPosition = new Vector3(-(normalAchievementBar.sizeDelta.x - normalAchievementBar.sizeDelta.x * chapterData.EpisodeDataList[normalWorldIndex].NormalAchievement / achievementMax), 0, 0);

			this.txtCurrentNormalAchievement.text = chapterData.EpisodeDataList[normalWorldIndex].NormalAchievement.ToString();
			this.txtMaxNormalAchievement.text = achievementMax.ToString();

			// Each threshold key is paired with its position: the label shows the key, and the box
			// opens once the achievement reaches it.
			foreach (var index in achievementMap.Keys.Select((v, i) => new { v, i }))
			{
				this.txtNormalAchievementList[index.i].text = index.v.ToString();
				if (index.v > chapterData.EpisodeDataList[normalWorldIndex].NormalAchievement)
				{
					this.imgNormalTreasureBoxList[index.i].sprite = spriteCloseTreasureBoxList[index.i];
				}
				else
				{
					this.imgNormalTreasureBoxList[index.i].sprite = spriteOpenTreasureBoxList[index.i];
				}
			}

			normalAchievementWrapper.SetActive(true);
		}

		/// <summary>
		/// Elite counterpart of SetNormalAchievement, using EliteMainStageLength and
		/// EliteAchievement.
		/// </summary>
		void SetEliteAchievement()
		{
			byte starIndex = (byte)chapterData.EpisodeDataList[eliteWorldIndex].EliteMainStageLength;
			Dictionary<ushort, byte> achievementMap = Constant.STAGE_NUM_TO_THRESHOLD_TO_EPISODE_RANK_REWARD_FREE_GEM_MAP[starIndex];

			int achievementMax = starIndex * 3;
			this.eliteAchievementBar.transform.localPosition = new Vector3(-(eliteAchievementBar.sizeDelta.x - eliteAchievementBar.sizeDelta.x * chapterData.EpisodeDataList[eliteWorldIndex].EliteAchievement / achievementMax), 0, 0);

			this.txtCurrentEliteAchievement.text = chapterData.EpisodeDataList[eliteWorldIndex].EliteAchievement.ToString();
			this.txtMaxEliteAchievement.text = achievementMax.ToString();

			foreach (var index in achievementMap.Keys.Select((v, i) => new { v, i }))
			{
				this.txtEliteAchievementList[index.i].text = index.v.ToString();

				if (index.v > chapterData.EpisodeDataList[eliteWorldIndex].EliteAchievement)
				{
					this.imgEliteTreasureBoxList[index.i].sprite = spriteCloseTreasureBoxList[index.i];
				}
				else
				{
					this.imgEliteTreasureBoxList[index.i].sprite = spriteOpenTreasureBoxList[index.i];
				}
			}

			eliteAchievementWrapper.SetActive(true);
		}

		void ShowClearStageEffect(int stageIndex)
		{
			byte starCount = 20;

			// When the tutorial step is ClearStoryStage_1_1_1, no modal opens. Otherwise the
			// reward modal opens with 20, true and 0.
			if (PlayerInfo.Instance.GetTutorialStep() == TutorialStep.ClearStoryStage_1_1_1)
			{
				return;
			}

			this.storyRewardModal.OpenModal(starCount, true, 0);
		}

		// 이번 스테이지 획득한 총 별 갯수가, 별 갯수 기준을 넘언을 때 체크
		bool CheckShowAchievementEffect()
		{
			uint lastStarCount = 0;
			byte mainStageCount = 0;

			// The query holds the star count from before the last stage, and -1 means no
			// comparison is pending.
			int lastStarCountQuery = UILoading.Instance.GetQuery("LastStoryAchievement");

			if (lastStarCountQuery < 0)
			{
				return false;
			}

			if (this.isNormalWorld)
			{
				lastStarCount = this.chapterData.EpisodeDataList[this.normalWorldIndex].NormalAchievement;
				mainStageCount = (byte)this.chapterData.EpisodeDataList[this.normalWorldIndex].NormalMainStageLength;
			}
			else
			{
				lastStarCount = this.chapterData.EpisodeDataList[this.eliteWorldIndex].EliteAchievement;
				mainStageCount = (byte)this.chapterData.EpisodeDataList[this.eliteWorldIndex].EliteMainStageLength;
			}

			Dictionary<ushort, byte> achievementMap = Constant.STAGE_NUM_TO_THRESHOLD_TO_EPISODE_RANK_REWARD_FREE_GEM_MAP[mainStageCount];

			int idx = 0;
			// Only the first threshold crossed in key order fires (before < key ≤ now), and
			// resetting the query stops any later one. With keys 3, 6, 9, a query of 2 and 9
			// stars, only 3 fires.
			foreach (ushort key in achievementMap.Keys)
			{
				// A copy of the position is made so the delayed callback gets this threshold's
				// index.
				int i = idx;
				if (lastStarCountQuery < key && lastStarCount >= key)
				{
					TweenNull.Add(this.gameObject, 0.11f)
					    .Then(() =>
					    {
							this.storyRewardModal.OpenModal(achievementMap[key], false, i);
					});
					UILoading.Instance.SetQuery("LastStoryAchievement", -1);
					return true;
				}
				idx++;
			}
			return false;
		}

		// 비기너 라벨이 있다면 체크
		bool CheckBeginnerReward()
		{
			// Only a status with CanReceiveStoryBeginnerReward can get this reward.
			if (!PlayerInfo.Instance.GetPlayerStatus().CanReceiveStoryBeginnerReward)
			{
				return false;
			}
			Dictionary<uint, uint> rewardMap = Constant.BEGINNER_STAGE_CLEAR_REWARD_FREE_GEM_STAGE_MAP;

			foreach (uint rewardData in rewardMap.Keys)
			{
				if (rewardData == this.chapterData.SelectedStageID)
				{
					TweenNull.Add(this.gameObject, 0.11f)
					    .Then(() =>
					    {
							this.storyRewardModal.OpenModal(rewardMap[rewardData], true, 0);
					});
					// Clearing SelectedStageID makes the reward fire once. It also changes the
					// stage ID that later SetEpisodeMap calls get.
					this.chapterData.SelectedStageID = 0;
					return true;
				}
			}
			return false;
		}
		#endregion

		#region PUBLIC

		/// <summary>
		/// Called by CreateMap with isLoad false when stage data already exists. isLoad true also
		/// shows the map objects of the page at the current world index, not the page at the given
		/// index.
		/// </summary>
		public void InitEpisodeMap(int index, bool isNormal ,bool isLoad)
		{
			var storyEpisode = isNormal ? this.normalEpisodeList[index] : this.eliteEpisodeList[index];
			var stageDataList = (isNormal) ? this.chapterData.EpisodeDataList[index].NormalStageDataList : this.chapterData.EpisodeDataList[index].EliteStageDataList;

			// Most subscriptions are tied to the panel with AddTo, so they end when CloseMap
			// destroys it.
			storyEpisode.OnStageClicked
				.Subscribe(stageData =>
				{
					this.blockOverlay.SetActive(false);
					this.OnSelectStage.OnNext(stageData);
				}).AddTo(storyEpisode);

			storyEpisode.OnReturnStage
				.Subscribe(stageData =>
				{
					this.OnReturnOpen.OnNext(stageData);
				}).AddTo(storyEpisode);

			storyEpisode.OnEpisodeClear
				.Subscribe(stageIndex =>
				{
					this.isClearEpisode = true;
					this.ShowClearStageEffect(stageIndex);
				})
				.AddTo(storyEpisode);

			storyEpisode.OnFirstClearMainStage
				.Subscribe(stageIndex =>
				{
					this.ShowClearStageEffect(stageIndex);
				})
				.AddTo(storyEpisode);

			// A first main-stage clear waits for the reward modal to close before moving on. Any
			// other new clear moves to the next stage at once.
			storyEpisode.OnClearNewStage
				.Subscribe(isFirstClearMainStage =>
				{
					this.blockOverlay.SetActive(true);
					if (isFirstClearMainStage)
					{
						this.isGoToNextStage = true;
					}
					else
					{
						storyEpisode.GoToNextStage();
					}
				})
				.AddTo(storyEpisode);

			storyEpisode.OnStartDefeatEffect
				.Subscribe(__ =>
				{
					this.blockOverlay.SetActive(true);
				});

			// The page gets the chapter's selected stage ID and the world's stage list.
			storyEpisode.SetEpisodeMap(this.chapterData.SelectedStageID, stageDataList);

			this.processing.SetActive(false);
			if (isNormal)
			{
				if (isLoad)
				{
					this.normalEpisodeList[this.normalWorldIndex].ShowMapObject();
				}
				this.SetNormalAchievement();
			}
			else
			{
				if (isLoad)
				{
					this.eliteEpisodeList[this.eliteWorldIndex].ShowMapObject();
				}
				this.SetEliteAchievement();
			}
		}

		/// <summary>
		/// Loads the prefab named after the episode ID, e.g. ID 12 gives
		/// "Story/NormalEpisode/Normal12". It parents the panel under the world and caches it at
		/// the current index, replacing any earlier entry.
		/// </summary>
		public void CreateMap(bool isInit = false)
		{
			if (this.isNormalWorld)
			{
				uint storyID = this.chapterData.EpisodeDataList[this.normalWorldIndex].ID;
				StoryEpisodePanel storyPanel = (StoryEpisodePanel)GameObject.Instantiate(Resources.Load<StoryEpisodePanel>(string.Format("Story/NormalEpisode/Normal{0}", storyID)));
				storyPanel.transform.SetParent(this.normalWorld.transform);
				storyPanel.transform.localScale = Vector3.one;
				storyPanel.transform.localPosition = Vector3.zero;

				this.normalEpisodeList[this.normalWorldIndex] = storyPanel;
				// When the panel reports its character is created, an init build reveals the world
				// through SwitchWorld. If no new stage was cleared, a pending threshold reward is
				// checked, and OnInitMap fires.
				storyPanel.OnCreateCharacter
					.Subscribe(isClearNewStage =>
					{
						if (isInit)
						{
							SwitchWorld(0, true);
						}
						if (!isClearNewStage)
						{
							this.CheckShowAchievementEffect();
						}
						this.OnInitMap.OnNext(true);
					})
					.AddTo(storyPanel.gameObject);

				// Without stage data the page stays empty until MovedToNormalWorld raises the load
				// event and InitEpisodeMap runs.
				if (this.chapterData.EpisodeDataList[this.normalWorldIndex].NormalStageDataList != null)
				{
					this.InitEpisodeMap(this.normalWorldIndex, true, false);
				}
			}
			else
			{
				// Elite counterpart, loading "Story/EliteEpisode/Elite{ID}" under eliteWorld.
				uint storyID = this.chapterData.EpisodeDataList[this.eliteWorldIndex].ID;
				StoryEpisodePanel storyPanel = (StoryEpisodePanel)GameObject.Instantiate(Resources.Load<StoryEpisodePanel>(string.Format("Story/EliteEpisode/Elite{0}", storyID)));
				storyPanel.transform.SetParent(this.eliteWorld.transform);
				storyPanel.transform.localScale = Vector3.one;
				storyPanel.transform.localPosition = Vector3.zero;

				this.eliteEpisodeList[this.eliteWorldIndex] = storyPanel;
				storyPanel.OnCreateCharacter
					.Subscribe(isClearNewStage =>
					{
						if (isInit)
						{
							SwitchWorld(1, true);
						}
						if (!isClearNewStage)
						{
							this.CheckShowAchievementEffect();
						}
						this.OnInitMap.OnNext(true);
					})
					.AddTo(storyPanel.gameObject);

				if (this.chapterData.EpisodeDataList[this.eliteWorldIndex].EliteStageDataList != null)
				{
					this.InitEpisodeMap(this.eliteWorldIndex, false, false);
				}
			}
		}

		/// <summary>
		/// Acts only on the current world's page, and the page must already be cached: a missing
		/// key makes the Dictionary indexer throw.
		/// </summary>
		public void HideMapObject()
		{
			if (this.isNormalWorld)
			{
				this.normalEpisodeList[this.normalWorldIndex].HideMapObject();
			}
			else
			{
				this.eliteEpisodeList[this.eliteWorldIndex].HideMapObject();
			}
		}

		public void ShowMapObject()
		{
			if (this.isNormalWorld)
			{
				this.normalEpisodeList[this.normalWorldIndex].ShowMapObject();
			}
			else
			{
				this.eliteEpisodeList[this.eliteWorldIndex].ShowMapObject();
			}
		}

		/// <summary>
		/// The index of the world not opened is set to the last episode open in that world, so with
		/// elite open for episodes 0 to 2 eliteWorldIndex becomes 2. If none is open, the old value
		/// stays.
		/// </summary>
		public void OpenMap(StoryController.ChapterData data, bool isNormal)
		{
			this.chapterData = data;
			this.isNormalWorld = isNormal;

			if (isNormal)
			{
				this.normalWorldIndex = data.SelectedEpisodeIndex;
				for (int i = 0, count = data.EpisodeDataList.Length; i < count; i++)
				{
					if (data.EpisodeDataList[i].IsOpenElite)
					{
						this.eliteWorldIndex = i;
					}
				}
			}
			else
			{
				this.eliteWorldIndex = data.SelectedEpisodeIndex;
				for (int i = 0, count = data.EpisodeDataList.Length; i < count; i++)
				{
					if (data.EpisodeDataList[i].IsOpenNormal)
					{
						this.normalWorldIndex = i;
					}
				}
			}

			// Prevent flicking
			this.normalWorld.SetActive(isNormal);
			this.eliteWorld.SetActive(!isNormal);

			// InitMap may load another scene in place of building the map, so the steps below
			// still run either way.
			this.InitMap();

			this.isOpen = true;
			this.gameObject.SetActive(true);
			BackButtonController.Instance.IsModalOpen(true);
		}

		/// <summary>
		/// Destroys every cached page in both worlds and starts new, empty caches. The indexes and
		/// chapterData stay as they were.
		/// </summary>
		public void CloseMap()
		{
			foreach(KeyValuePair<int, StoryEpisodePanel> map in this.normalEpisodeList)
			{
				GameObject.Destroy(map.Value.gameObject);
			}
			foreach(KeyValuePair<int, StoryEpisodePanel> map in this.eliteEpisodeList)
			{
				GameObject.Destroy(map.Value.gameObject);
			}

			this.normalEpisodeList = new Dictionary<int, StoryEpisodePanel>();
			this.eliteEpisodeList = new Dictionary<int, StoryEpisodePanel>();

			this.isOpen = false;
			this.gameObject.SetActive(false);
			BackButtonController.Instance.IsModalOpen(false);
		}
		#endregion
	}
}
