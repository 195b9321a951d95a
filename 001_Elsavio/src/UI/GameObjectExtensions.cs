/*
 * Adds GetActive to GameObject, returning its own active flag even when a parent is inactive.
 */
using UnityEngine;

namespace Elsavio.UI
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// 自身が表示中かどうか (親の状態は見ない)。
        /// </summary>
        public static bool GetActive(this GameObject gameObject)
        {
            return gameObject.activeSelf;
        }
    }
}
