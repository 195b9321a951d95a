/*
 * Lets the player type a name and emits it on decide. The decide button is enabled only while the
 * input is non-empty. Closing fades the panel out, and only when the fade ends does it clear the
 * open flag, hide the object, and tell BackButtonController that the child modal closed. The back
 * button closes it only while it is open.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 名前入力。決定で入力した名前を OnDecideName に流す (空の間は決定できない)。送信と結果の扱いは呼び出し側で、
    /// 成功したら呼び出し側が CloseChangeNamePanel を呼ぶ。閉じるボタンと戻るボタン (子モーダル) でも閉じる。
    /// </summary>
    public class ChangeNamePanel : MonoBehaviour
    {
        [SerializeField] InputField inputName;
        [SerializeField] BtnCommon btnDecide;
        [SerializeField] BtnCommon btnClose;

        public Subject<string> OnDecideName = new Subject<string>();

        /// <summary>
        /// Guards the back-button handler, which fires for any child modal, so a closed panel
        /// ignores it.
        /// </summary>
        private bool _isOpen;

        private void Start()
        {
            // Every edit re-checks emptiness, so an empty name can never be decided.
            inputName.onValueChanged.AddListener(text => btnDecide.SetEnable(text != string.Empty));

            btnDecide.OnEnableClick.Subscribe(_ => OnDecideName.OnNext(inputName.text));
            btnDecide.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001005));

            btnClose.OnEnableClick.Subscribe(_ => CloseChangeNamePanel());
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));

            // Plays the close sound here because this path does not go through btnClose's
            // OnPlaySE.
            BackButtonController.Instance.OnCloseModalChild.Subscribe(_ =>
            {
                if (!_isOpen) return;
                CloseChangeNamePanel();
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);
        }

        public void OpenChangeNamePanel()
        {
            _isOpen = true;
            // Setting the text may not raise onValueChanged when it is already empty, so the
            // button is also disabled explicitly on the next line.
            inputName.text = string.Empty;
            btnDecide.SetEnable(false);
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
        }

        public void CloseChangeNamePanel()
        {
            // The open flag stays true until the fade ends, so a back press during the fade starts
            // another close.
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                _isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsModalChildOpen(false);
            });
        }
    }
}
