/*
 * Sets up one episode tile for normal or elite mode. SetEpisodePiece tints and enables the tile
 * when the episode is open in that mode, then switches on the new, clear, perfect, tribe emblem
 * and beginner reward markers. Start forwards a tile click as OnSelectEpisode with the episode
 * index. Pressing the lock button sends the unlock conditions stored by the last SetEpisodePiece
 * and the lock's world position, and releasing it sends OnReleaseLock. Markers are only ever
 * switched on, so their hidden state comes from the prefab.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UniRx;

namespace Elsavio.UI
{
    public class StoryEpisodePiece : MonoBehaviour
    {
        public Subject<int> OnSelectEpisode = new Subject<int>();
        /// <summary>
        /// Keys are "episodes" for the previous episode IDs and "characters" for the needed
        /// character IDs. The arrays stay null until SetEpisodePiece has run.
        /// </summary>
        public Subject<Dictionary<string, uint[]>> OnShowOpenCondition = new Subject<Dictionary<string, uint[]>>();
        public Subject<Vector2> OnTouchLock = new Subject<Vector2>();
        public Subject<bool> OnReleaseLock = new Subject<bool>();

        [SerializeField] BtnCommon btnEpisode;
        [SerializeField] Image imgCharacter;
        [SerializeField] Image frame;
        [SerializeField] Image ribbon;
        [SerializeField] GameObject iconNew;
        [SerializeField] GameObject labelClear;
        [SerializeField] GameObject labelPerfect;
        [SerializeField] GameObject openLineLock;
        [SerializeField] GameObject openLineUnlock;
        [SerializeField] GameObject clearLineLock;
        [SerializeField] GameObject clearLineUnlock;
        [SerializeField] GameObject notClearObj;
        [SerializeField] GameObject beginnerRewardObj;
        [SerializeField] BtnCommon btnLock;
        /// <summary>
        /// Set per tile in the inspector; it chooses the sprite, independent of the episode data.
        /// </summary>
        [SerializeField] uint characterID;
        /// <summary>
        /// Values are 1-based indices into iconEmblemList.
        /// </summary>
        [SerializeField] int[] enableTribeList;
        [SerializeField] GameObject[] iconEmblemList;
        [SerializeField] GameObject enableTribeWrapper;

        private uint[] previousEpisodeIDList;
        private uint[] necessaryCharacterIDList;

        void Start()
        {
            btnEpisode.OnEnableClick.Subscribe((index) => {
                OnSelectEpisode.OnNext(index);
            });
            btnEpisode.OnPlaySE.Subscribe(_ => {
                SoundController.Instance.PlaySE((uint)ConstantSE.SE.BTN_067);
            });

            // btnLock is optional; without it the lock events never fire.
            if (btnLock != null)
            {
                btnLock.OnEnableTouch.Subscribe((index) =>
                {
                    OnShowOpenCondition.OnNext(new Dictionary<string, uint[]> { {"episodes", previousEpisodeIDList}, {"characters", necessaryCharacterIDList} });
                    OnTouchLock.OnNext(btnLock.transform.position);
                });
                btnLock.OnEnableRelease.Subscribe((index) =>
                {
                    OnReleaseLock.OnNext(true);
                });
            }
        }

        /// <summary>
        /// isNormal selects which of data's open, clear and achievement fields apply.
        /// </summary>
        public void SetEpisodePiece(StoryController.EpisodeData data, bool isNormal)
        {
            // The id set here is the index later emitted by OnSelectEpisode.
            btnEpisode.id = data.Index;
            previousEpisodeIDList = data.previousEpisodeIDList;
            necessaryCharacterIDList = data.NecessaryCharacterIDList;

            // Returned directly from the character's asset bundle, so the sprite is set before the
            // method goes on.
            imgCharacter.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(characterID, "skillbutton_1");

            if ((isNormal && data.IsOpenNormal) || (!isNormal && data.IsOpenElite))
            {
                // Open tiles get plain white colors and null materials, replacing whatever
                // materials the prefab assigned.
                frame.color = new Color(1, 1, 1);
                imgCharacter.color = new Color(1, 1, 1);
                ribbon.color = new Color(1, 1, 1);
                frame.material = null;
                imgCharacter.material = null;
                ribbon.material = null;
                btnEpisode.SetEnable(true);

                // openLineUnlock must be assigned whenever openLineLock is; the clear lines follow
                // the same pairing.
                if(openLineLock != null)
                {
                    openLineLock.SetActive(false);
                    openLineUnlock.SetActive(true);
                }

                if (isNormal)
                {
                    // No achievement yet marks the episode as new.
                    if(data.NormalAchievement == 0)
                    {
                        iconNew.SetActive(true);
                    }

                    if (data.IsClearNormal)
                    {
                        // Perfect when the achievement reaches its maximum, e.g. 9 of 9; any lower
                        // value shows the plain clear label.
                        if (data.NormalAchievement == data.NormalMaxAchievement)
                        {
                            labelPerfect.SetActive(true);
                        }
                        else
                        {
                            labelClear.SetActive(true);
                        }
                        if (clearLineLock != null)
                        {
                            clearLineLock.SetActive(false);
                            clearLineUnlock.SetActive(true);
                        }

                        // Only normal mode hides notClearObj on clear.
                        if (notClearObj != null)
                        {
                            notClearObj.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (data.EliteAchievement == 0)
                    {
                        iconNew.SetActive(true);
                    }

                    if (data.IsClearElite)
                    {
                        if (data.EliteAchievement == data.EliteMaxAchievement)
                        {
                            labelPerfect.SetActive(true);
                        }
                        else
                        {
                            labelClear.SetActive(true);
                        }
                        if (clearLineLock != null)
                        {
                            clearLineLock.SetActive(false);
                            clearLineUnlock.SetActive(true);
                        }
                    }
                }
            }

            if(enableTribeList.Length > 0)
            {
                foreach(int index in enableTribeList)
                {
                    // An entry of 3 turns on iconEmblemList[2].
                    iconEmblemList[index - 1].SetActive(true);
                }
                enableTribeWrapper.SetActive(true);
            }

            // The beginner reward shows on any tile not cleared in the current mode, open or not,
            // and takes the place of notClearObj.
            if (PlayerInfo.Instance.GetPlayerStatus().CanReceiveStoryBeginnerReward)
            {
                if ((isNormal && !data.IsClearNormal) || (!isNormal && !data.IsClearElite))
                {
                    if (beginnerRewardObj != null)
                    {
                        beginnerRewardObj.SetActive(true);

                        if (notClearObj != null)
                        {
                            notClearObj.SetActive(false);
                        }
                    }
                }
            }
        }
    }
}
