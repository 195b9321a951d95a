/*
 * Slides a top line bar down into place and back up out of view for the game-story UI, and reports
 * skip-button presses. WipeIn and WipeOut each return an observable that emits true once and
 * completes when the DOTween move ends. WipeIn shows the object first and WipeOut hides it
 * afterwards. A skip press plays a sound and signals the subject handed out by the latest
 * GetOnClickSkipButtonObservable call, at most once per WipeIn.
 */
using System;
using DG.Tweening;
using Elsavio.MonoBehaviours;
using UniRx;
using UnityEngine;

namespace Elsavio.UI.GameStory
{
    public class TopContainer : Elsavio.MonoBehaviours.MonoBehaviour
    {
        [SerializeField]
        private RectTransform _topLine;
        private Vector2 _linePosition;
        private Vector2 _lineHidePosition;
        private Subject<bool> _onClickSkipButtonSubject = new Subject<bool>();
        private bool _isSkipClick = false;

        private void Awake()
        {
            base.Awake();
            // Both positions are captured in Awake, before any wipe moves the line, so the resting
            // spot is the laid-out one.
            _linePosition = _topLine.anchoredPosition;
            // The hidden spot is one full rect height higher: a line resting at (0,-50) with
            // height 120 hides at (0,70).
            _lineHidePosition = _topLine.anchoredPosition + Vector2.up * _topLine.rect.height;
            SetActive(false);
        }

        public IObservable<bool> GetOnClickSkipButtonObservable()
        {
            // Each call replaces the subject, so only the newest observer gets skip events.
            // Earlier subscribers get nothing more and are never completed.
            var subject = new Subject<bool>();
            _onClickSkipButtonSubject = subject;
            return subject.AsObservable();
        }

        public IObservable<bool> WipeIn(float lineMoveDuration)
        {
            var onCompleteSubject = new Subject<bool>();

            SetActive(true);
            // Resetting the flag here allows exactly one skip per wipe-in.
            _isSkipClick = false;
            // Snaps to the hidden spot before tweening, so every WipeIn starts from above, even if
            // the line was mid-move.
            _topLine.anchoredPosition = _lineHidePosition;
            _topLine.DOAnchorPos(_linePosition, lineMoveDuration)
                .OnComplete(() =>
                            {
                                onCompleteSubject.OnNext(true);
                                onCompleteSubject.OnCompleted();
                            });

            return onCompleteSubject.AsObservable();
        }

        public IObservable<bool> WipeOut(float lineMoveDuration)
        {
            var onCompleteSubject = new Subject<bool>();

            _topLine.DOAnchorPos(_lineHidePosition, lineMoveDuration)
                .OnComplete(() =>
                            {
                                onCompleteSubject.OnNext(true);
                                onCompleteSubject.OnCompleted();
                                // The object is hidden only after emitting, so subscribers run
                                // while it is still active.
                                SetActive(false);
                            });
            return onCompleteSubject.AsObservable();
        }

        public void OnClickSkipButton()
        {
            // Taps after the first within one wipe are ignored, so the sound and the event fire
            // once.
            if (_isSkipClick)
            {
                return;
            }

            _isSkipClick = true;
            // The empty subscription only drives the Play call; AddTo ends it when this component
            // is destroyed.
            GlobalContainer.SoundManager.Play(2001002u, string.Empty).Subscribe(_ =>
            {
            }).AddTo(this);
            _onClickSkipButtonSubject.OnNext(true);
        }

        /// <summary>
        /// Only the skip subject is released here; a later GetOnClickSkipButtonObservable call
        /// creates a new one.
        /// </summary>
        public override void Dispose()
        {
            if (_onClickSkipButtonSubject != null)
            {
                _onClickSkipButtonSubject.Dispose();
                _onClickSkipButtonSubject = null;
            }
        }
    }
}
