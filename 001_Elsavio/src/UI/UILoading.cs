/*
 * Lives as one persistent object reached through Instance, which creates it on first use and keeps
 * it across scene loads. LoadScene records the scene being left, fades the loading image in and
 * then loads; the next scene fades it out with HideLoading. The history list and the query
 * dictionary live on the same object, so they survive scene changes until cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Elsavio.UI
{
    /// <summary>
    /// シーン遷移の窓口 (シーンをまたいで一つ)。読み込み画面を出して遷移し、次のシーンが HideLoading で消す。
    /// 履歴には離れたシーンの名前を積み、GetPreviousHistory は直前にいたシーン (無ければ空文字) を返す。
    /// クエリはシーン間で受け渡す整数で、無いキーは -1。
    /// </summary>
    public class UILoading : MonoBehaviour
    {
        [SerializeField] GameObject loadingImage;

        private const float FADE_TIME = 0.2f;

        private static UILoading _instance;
        private readonly List<string> _history = new List<string>();
        private readonly Dictionary<string, int> _query = new Dictionary<string, int>();

        public static UILoading Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("UILoading");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<UILoading>();
                }
                return _instance;
            }
        }

        private void Awake()
        {
            loadingImage.SetActive(false);
        }

        public void LoadScene(string sceneName)
        {
            // Recorded before loading, so after a move from Main to Story the last entry, and
            // therefore GetPreviousHistory, is "Main".
            AddHistory(SceneManager.GetActiveScene().name);
            loadingImage.SetActive(true);
            // The load starts only when the 0.2 s fade-in completes.
            TweenA.Add(loadingImage, FADE_TIME, 1f).From(0f).Then(() => SceneManager.LoadScene(sceneName));
        }

        public void AddHistory(string sceneName)
        {
            _history.Add(sceneName);
        }

        public string GetPreviousHistory()
        {
            return _history.Count == 0 ? string.Empty : _history[_history.Count - 1];
        }

        public void HideLoading()
        {
            // Returns at once when the image is already hidden, so an extra call starts no fade.
            if (!loadingImage.activeSelf)
            {
                return;
            }
            TweenA.Add(loadingImage, FADE_TIME, 0f).Then(() => loadingImage.SetActive(false));
        }

        public void HideLoadingImmediately()
        {
            loadingImage.PauseTweens();
            loadingImage.SetActive(false);
        }

        public void SetQuery(string key, int value)
        {
            _query[key] = value;
        }

        public int GetQuery(string key)
        {
            int value;
            return _query.TryGetValue(key, out value) ? value : -1;
        }

        public void RemoveQuery(string key)
        {
            _query.Remove(key);
        }

        public void ClearQuery()
        {
            _query.Clear();
        }
    }
}
