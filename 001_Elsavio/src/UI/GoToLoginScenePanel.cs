/*
 * Confirmation panel whose OK button plays the tap sound, closes the panel and loads the Login
 * scene through the loading screen.
 */
using UniRx;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// タイトル (Login) に戻るかの確認。OK で読み込み画面を通って Login へ。
    /// </summary>
    public class GoToLoginScenePanel : PlayerStatusChildPanel
    {
        [SerializeField] BtnCommon btnOK;

        protected override void Start()
        {
            base.Start();
            btnOK.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001));
            btnOK.OnEnableClick.Subscribe(_ =>
            {
                // The panel closes before the scene load begins.
                Close();
                UILoading.Instance.LoadScene("Login");
            });
        }

        public void OpenPanel()
        {
            Open();
        }
    }
}
