/*
 * Plays a story scene by reading the chosen story's lines from the master, wiping the top bar in,
 * then showing one localized line per tap. When the lines run out or skip is pressed, it wipes the
 * bar out and loads the previous scene. lineIndex and isEnd keep taps from acting before the first
 * line or after the end.
 */
using Elsavio.Core.WebApi.Response.Master;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI.GameStory
{
    /// <summary>
    /// シーン "GameStory" の根。StoryMap がクエリ "GameStoryID" で選んだゲームストーリーを
    /// ゲームストーリーマスタから引き、上の帯 (TopContainer) を出してから台詞を一行ずつ見せる。
    /// 画面のタップで次の行へ進み、最後の行の次かスキップで帯を下げて前のシーンへ戻る。
    /// </summary>
    public class GameStoryController : MonoBehaviour
    {
        private const float WIPE_DURATION = 0.3f;

        [SerializeField] TopContainer topContainer;
        [SerializeField] Text txtMessage;
        [SerializeField] BtnCommon btnNext;

        GameStoryMessage[] messages;
        int lineIndex = -1;
        bool isEnd;

        void Start()
        {
            messages = GlobalContainer.MasterManager.GameStoryMaster.GetGameStory((uint)UILoading.Instance.GetQuery("GameStoryID")).Messages;
            // The query is removed once read, so it does not carry over to later scenes.
            UILoading.Instance.RemoveQuery("GameStoryID");
            txtMessage.text = string.Empty;
            topContainer.GetOnClickSkipButtonObservable().Subscribe(_ => End()).AddTo(this);
            btnNext.OnEnableClick.Where(_ => lineIndex >= 0).Subscribe(_ => ShowLine(lineIndex + 1)).AddTo(this);
            topContainer.WipeIn(WIPE_DURATION).Subscribe(_ => ShowLine(0)).AddTo(this);
            UILoading.Instance.HideLoading();
        }

        void ShowLine(int index)
        {
            if (index >= messages.Length)
            {
                End();
                return;
            }
            lineIndex = index;
            txtMessage.text = GlobalContainer.LocalizationManager.GetText(messages[index].TextKey);
        }

        void End()
        {
            // Skip and the final tap can both reach End, so only the first call wipes out and
            // loads a scene.
            if (isEnd)
            {
                return;
            }
            isEnd = true;
            topContainer.WipeOut(WIPE_DURATION).Subscribe(_ => UILoading.Instance.LoadScene(UILoading.Instance.GetPreviousHistory()));
        }
    }
}
