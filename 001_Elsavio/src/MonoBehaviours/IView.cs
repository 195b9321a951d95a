/*
 * Disposable view with a 2D position that can be set directly or animated. Move and
 * MoveWithOnNextBasedXPosition return bool streams, and separate calls stop, suspend and resume
 * movement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Grid;
using UniRx;

namespace Elsavio.MonoBehaviours
{
    public interface IView : IDisposable, IMonoBehaviour
    {
        Vector2 GetPosition();
        void SetPosition(Vector2 position);
        IObservable<bool> Move(Vector2 position, float duration);
        IObservable<bool> MoveWithOnNextBasedXPosition(IEnumerable<Vector2> positions, float duration);
        void StopMove();
        void SuspendMove();
        void ResumeMove();
    }
}
