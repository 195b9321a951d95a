/*
 * Hides itself in Awake and shows itself with a fade when opened for a cleared episode. The close
 * button hides it, then emits OnCloseClearEpisodePanel so the caller can continue.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// エピソードをクリアしたときの演出。チャプター・エピソード番号と名前を見せ、閉じると OnCloseClearEpisodePanel。
    /// </summary>
    public class ClearEpisodePanel : MonoBehaviour
    {
        public Subject<bool> OnCloseClearEpisodePanel = new Subject<bool>();

        [SerializeField] Text txtEpisodeNo;
        [SerializeField] Text txtEpisodeName;
        [SerializeField] GameObject normalLabel;
        [SerializeField] GameObject eliteLabel;
        [SerializeField] BtnCommon btnClose;

        void Awake()
        {
            // The panel is deactivated before the event fires, so listeners see it closed.
            btnClose.OnEnableClick.Subscribe(_ =>
            {
                gameObject.SetActive(false);
                OnCloseClearEpisodePanel.OnNext(true);
            }).AddTo(this);
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003)).AddTo(this);
            // Starts hidden until OpenClearEpisodePanel is called.
            gameObject.SetActive(false);
        }

        public void OpenClearEpisodePanel(int chapterNo, int episodeNo, string episodeName, bool isNormal)
        {
            // Chapter 2, episode 5 shows "2-5".
            txtEpisodeNo.text = chapterNo + "-" + episodeNo;
            txtEpisodeName.text = episodeName;
            // Exactly one of the normal and elite labels is visible.
            normalLabel.SetActive(isNormal);
            eliteLabel.SetActive(!isNormal);
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.2f, 1f).From(0f);
        }
    }
}
