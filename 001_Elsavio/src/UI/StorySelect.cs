/*
 * Lets the player page through chapters and pick an episode. Chapters are registered with
 * CreateChapterPanel, and each ShowChapter call clamps the page index, redraws the chapter texts
 * and arrow buttons, and rebuilds the episode pieces from the hidden template. A piece's selection
 * becomes a dictionary on OnSelectStory, carrying the chapter index, the episode index the piece
 * reports and the world flag.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// チャプターとエピソードの選択。作られたチャプターを左右のボタンでめくり、表示中のチャプターの
    /// エピソードを一つずつ StoryEpisodePiece で並べる。エピソードを選ぶと OnSelectStory に
    /// "Chapter" (チャプターの番号)、"Episode" (エピソードの番号)、"IsNormal" (ノーマルなら 0、裏なら 1) を流す。
    /// </summary>
    public class StorySelect : MonoBehaviour
    {
        public Subject<Dictionary<string, int>> OnSelectStory = new Subject<Dictionary<string, int>>();

        [SerializeField] Text txtChapterName;
        [SerializeField] Text txtChapterDescription;
        [SerializeField] BtnCommon btnPrevChapter;
        [SerializeField] BtnCommon btnNextChapter;
        [SerializeField] StoryEpisodePiece episodePiece;

        readonly List<StoryController.ChapterData> chapterList = new List<StoryController.ChapterData>();
        readonly List<StoryEpisodePiece> pieceList = new List<StoryEpisodePiece>();
        int currentIndex;
        bool isNormal = true;

        void Awake()
        {
            // The template itself stays hidden; only its clones under the same parent are shown.
            episodePiece.gameObject.SetActive(false);
            btnPrevChapter.OnEnableClick.Subscribe(_ => ShowChapter(currentIndex - 1)).AddTo(this);
            btnNextChapter.OnEnableClick.Subscribe(_ => ShowChapter(currentIndex + 1)).AddTo(this);
            btnPrevChapter.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001002)).AddTo(this);
            btnNextChapter.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001002)).AddTo(this);
        }

        public void CreateChapterPanel(StoryController.ChapterData data)
        {
            chapterList.Add(data);
        }

        public void SetDefaultChapterPanel(uint chapterID)
        {
            // FindIndex gives -1 for an unknown ID, which ShowChapter clamps to 0, so the first
            // chapter is shown.
            ShowChapter(chapterList.FindIndex(c => c.ID == chapterID));
        }

        public void OpenStorySelect(uint episodeID)
        {
            gameObject.SetActive(true);
            ShowChapter(currentIndex);
        }

        public void CloseStorySelect()
        {
            gameObject.SetActive(false);
        }

        public void SwitchWorld(bool isNormal)
        {
            // Only stores the flag; pieces already shown keep the old value until the next
            // ShowChapter rebuilds them.
            this.isNormal = isNormal;
        }

        void ShowChapter(int index)
        {
            // Clamps to the valid range: with 3 chapters, 5 becomes 2 and -1 becomes 0. At least
            // one chapter must be registered, since with none the index becomes 0 and reading the
            // list throws.
            currentIndex = Math.Max(0, Math.Min(index, chapterList.Count - 1));
            var chapter = chapterList[currentIndex];
            txtChapterName.text = chapter.Name;
            txtChapterDescription.text = chapter.Description;
            btnPrevChapter.gameObject.SetActive(currentIndex > 0);
            btnNextChapter.gameObject.SetActive(currentIndex < chapterList.Count - 1);

            foreach (var piece in pieceList)
            {
                Destroy(piece.gameObject);
            }
            pieceList.Clear();
            foreach (var episode in chapter.EpisodeDataList)
            {
                var piece = Instantiate(episodePiece, episodePiece.transform.parent);
                piece.gameObject.SetActive(true);
                piece.SetEpisodePiece(episode, isNormal);
                // AddTo(piece) ties the subscription to the clone, so destroying the old pieces
                // above also drops their handlers.
                piece.OnSelectEpisode.Subscribe(episodeIndex => OnSelectStory.OnNext(new Dictionary<string, int>
                {
                    { "Chapter", chapter.Index }, { "Episode", episodeIndex }, { "IsNormal", isNormal ? 0 : 1 },
                })).AddTo(piece);
                pieceList.Add(piece);
            }
        }
    }
}
