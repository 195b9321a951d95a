/*
 * Plays the opening movie full screen, then loads the scene chosen beforehand. The static setters
 * store the caller's choices and must be called before this scene starts. The movie path is built
 * from persistent data and the config master's version hash.
 */
using System.IO;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// オープニング動画のシーン。呼び出し側は遷移前に、アセットバンドルを読むかと動画の後に行くシーンを決める。
    /// 動画は端末の OpeningMovie フォルダに、コンフィグマスターの版ハッシュを名前にして一つだけ置く
    /// (版が変われば別の名前になり、ログイン時に取り直される)。
    /// </summary>
    public class OpeningMovieController : MonoBehaviour
    {
        /// <summary>
        /// Static, so the values survive the scene change until Start reads them.
        /// </summary>
        private static bool _isLoadAssetBundle;
        private static string _afterOpeningMovieSceneName;

        public static void setIsLoadAssetBundle(bool isLoadAssetBundle)
        {
            _isLoadAssetBundle = isLoadAssetBundle;
        }

        public static void setAfterOpeningMovieSceneName(string sceneName)
        {
            _afterOpeningMovieSceneName = sceneName;
        }

        /// <summary>
        /// 動画を全画面で再生し (再生中は端末が止まる)、終われば決めておいたシーンへ進む。
        /// </summary>
        void Start()
        {
            // The next line runs only after playback returns, so the scene load follows the movie.
            Handheld.PlayFullScreenMovie(getOpeningMoviePath());
            UnityEngine.SceneManagement.SceneManager.LoadScene(_afterOpeningMovieSceneName);
        }

        public static string getOpeningMoviePath()
        {
            var directory = Path.Combine(Application.persistentDataPath, "OpeningMovie");
            // The file is named by the version hash, for example
            // <persistentDataPath>/OpeningMovie/<hash>.mp4.
            return Path.Combine(directory, GlobalContainer.MasterManager.ConfigMaster.GetOpeningMovieVersionHash() + ".mp4");
        }
    }
}
