/*
 * Base for on-screen parts. It wraps GameObject activation, reparenting and destruction behind
 * IMonoBehaviour.
 */
namespace Elsavio.MonoBehaviours
{
    /// <summary>
    /// ゲーム内の画面部品の基底。表示切替と親子付けを IMonoBehaviour として公開する。
    /// </summary>
    public class MonoBehaviour : UnityEngine.MonoBehaviour, IMonoBehaviour
    {
        protected void Awake()
        {
        }

        /// <summary>
        /// 表示状態が変わったときに true を返す。
        /// </summary>
        public bool SetActive(bool active)
        {
            // Compares against activeSelf before setting, so calling SetActive(true) on an already
            // active object returns false.
            var changed = gameObject.activeSelf != active;
            gameObject.SetActive(active);
            return changed;
        }

        public void SetParent(IMonoBehaviour parent, bool worldPositionStays)
        {
            // The parent must really be a Component, or the cast throws InvalidCastException.
            transform.SetParent(((UnityEngine.Component)parent).transform, worldPositionStays);
        }

        public void RemoveParent()
        {
            // Passing null moves the object to the scene root.
            transform.SetParent(null);
        }

        public virtual void Dispose()
        {
            // Unity destroys the object at the end of the frame, not immediately.
            Destroy(gameObject);
        }
    }
}
