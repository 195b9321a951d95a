/*
 * Disposable object that can be switched active and attached to or detached from another
 * IMonoBehaviour as its parent.
 */
using System;
using UnityEngine;

namespace Elsavio.MonoBehaviours
{
    public interface IMonoBehaviour : IDisposable
    {
        bool SetActive(bool active);
        void SetParent(IMonoBehaviour parent, bool worldPositionStays);
        void RemoveParent();
    }
}
