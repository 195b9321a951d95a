/*
 * Shows a fade-in modal for a stage that is not open yet. SetStageInfo fills the title, open days
 * and description from a StageData and then opens the panel. Opening and closing both run a
 * 0.1-second alpha tween and tell BackButtonController whether a modal is up. The isOpen flag is
 * set on open and cleared only after the fade-out ends, and it decides whether the shared
 * back-button signal closes this instance. Tapping the overlay or pressing back closes it.
 */
namespace Elsavio.UI
{
    using Elsavio.Core.WebApi.Response.Battle;
    using System;
    using UniLinq;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    public class NotOpenModal : MonoBehaviour
    {
        [SerializeField]
        private Text txtStageTitle;
        [SerializeField]
        private Text txtOpenDate;
        [SerializeField]
        private Text txtStageDescription;
        [SerializeField]
        private BtnCommon overlay;
        private bool isOpen;

        public NotOpenModal()
        {
        }

        private void Start()
        {
            this.overlay.OnEnableClick.Subscribe<int>(_ => this.CloseModal());
            this.overlay.OnPlaySE.Subscribe<bool>(_ => SoundController.Instance.PlaySE(2001003));
            // Every subscribed modal hears the back-button signal, so the isOpen filter keeps a
            // hidden instance from reacting. AddTo ties the subscription's lifetime to this
            // component.
            BackButtonController.Instance.OnCloseModal.Where<bool>(_ => this.isOpen).Subscribe<bool>(_ => {
                this.CloseModal();
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);
        }

        public void SetStageInfo(StageData data)
        {
            Elsavio.Localization.LocalizationManager localizationManager = GlobalContainer.LocalizationManager;
            string openDayOfWeek = string.Empty;
            // Each day adds its localized name padded by a space on both sides. Monday then Friday
            // gives " <Monday>  <Friday> ", with two spaces between names. An empty array leaves
            // the date text empty.
            foreach (System.DayOfWeek week in data.OpenDayOfWeeks)
            {
                string str = string.Empty;
                switch (week)
                {
                    case System.DayOfWeek.Sunday:
                        str = localizationManager.GetText("UI.Noun.Sunday");
                        break;

                    case System.DayOfWeek.Monday:
                        str = localizationManager.GetText("UI.Noun.Monday");
                        break;

                    case System.DayOfWeek.Tuesday:
                        str = localizationManager.GetText("UI.Noun.Tuesday");
                        break;

                    case System.DayOfWeek.Wednesday:
                        str = localizationManager.GetText("UI.Noun.Wednesday");
                        break;

                    case System.DayOfWeek.Thursday:
                        str = localizationManager.GetText("UI.Noun.Thursday");
                        break;

                    case System.DayOfWeek.Friday:
                        str = localizationManager.GetText("UI.Noun.Friday");
                        break;

                    case System.DayOfWeek.Saturday:
                        str = localizationManager.GetText("UI.Noun.Saturday");
                        break;
                }
                openDayOfWeek = openDayOfWeek + " " + str + " ";
            }
            this.txtOpenDate.text = openDayOfWeek;
            // Title is a localization key prefix, while Description is shown exactly as given.
            this.txtStageTitle.text = localizationManager.GetText(data.Title + ".Name");
            this.txtStageDescription.text = data.Description;
            this.OpenModal();
        }

        public void OpenModal()
        {
            this.isOpen = true;
            base.gameObject.SetActive(true);
            TweenA.Add(base.gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        public void CloseModal()
        {
            // Clearing isOpen, deactivating the object and notifying the controller all wait until
            // the fade to zero alpha has finished.
            TweenA.Add(base.gameObject, 0.1f, 0f).Then(delegate {
                this.isOpen = false;
                base.gameObject.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }

        public class StageData
        {
            public string Title;
            public string Description;
            public System.DayOfWeek[] OpenDayOfWeeks;
        }
    }
}
