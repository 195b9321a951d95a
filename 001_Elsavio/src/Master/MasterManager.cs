/*
 * Owns one instance of each master and loads chosen subsets of them in order. _load turns each
 * master into a deferred Load call, runs them one after another, reports progress after each, and
 * emits this manager once after the last completes. ClearCache asks every master to drop its
 * stored data and then replaces all instances with new ones.
 */
using System.Linq;
using UniRx;

namespace Elsavio.Master
{
    /// <summary>
    /// 各マスタの置き場。ConfigMaster を最初に読み、その MasterVersion で他のマスタをローカルキャッシュから引く。
    /// </summary>
    public class MasterManager
    {
        public ConfigMaster ConfigMaster { get; private set; }
        public AssetBundleMaster AssetBundleMaster { get; private set; }
        public CharacterMaster CharacterMaster { get; private set; }
        public ItemMaster ItemMaster { get; private set; }
        public LevelMaster LevelMaster { get; private set; }
        public SoundMaster SoundMaster { get; private set; }
        public TextMaster TextMaster { get; private set; }
        public HelpMaster HelpMaster { get; private set; }
        public GameStoryMaster GameStoryMaster { get; private set; }

        /// <summary>
        /// Masters exist from construction, so the properties are never null, even before any load.
        /// </summary>
        public MasterManager()
        {
            _createMasters();
        }

        /// <summary>
        /// ログイン前に要る ConfigMaster だけを読む。
        /// </summary>
        public IObservable<MasterManager> LoadMinimum()
        {
            // Passes no progress; the Do step skips reporting when progress is null.
            return _load(new IMaster[] { ConfigMaster }, null);
        }

        /// <summary>
        /// タイトル画面に要るマスタ (アセットバンドル、サウンド、テキスト) を読む。
        /// </summary>
        public IObservable<MasterManager> LoadForFirstScene()
        {
            return _load(new IMaster[] { ConfigMaster, AssetBundleMaster, SoundMaster, TextMaster }, null);
        }

        /// <summary>
        /// 全マスタを順に読み、読み終えるごとに (読んだ数, 全数) を報告する。
        /// </summary>
        public IObservable<MasterManager> LoadAll(IProgress<ProgressStatus> progress = null)
        {
            return _load(_all(), progress);
        }

        /// <summary>
        /// 端末に保存したマスタを消し、保持しているレスポンスも捨てる。次の読み込みはサーバから取る。
        /// </summary>
        public void ClearCache()
        {
            foreach (var master in _all())
            {
                master.ClearCache();
            }
            _createMasters();
        }

        private IObservable<MasterManager> _load(IMaster[] masters, IProgress<ProgressStatus> progress)
        {
            // Example: four masters give total 4, and reports (1,4) through (4,4) arrive as each
            // one finishes.
            var total = (uint)masters.Length;
            // Concat subscribes to each load only after the previous one completes, and Last waits
            // for all of them and emits once; an error in any load ends the chain, and an empty
            // array would make Last fail.
            return masters
                .Select((master, i) => Observable.Defer(() => master.Load(GlobalContainer.WebApiRequester)).Do(_ => {
                    if (progress != null) {
                        progress.Report(new ProgressStatus((uint)(i + 1), total));
                    }
                }))
                .Concat()
                .Last()
                .Select(_ => this);
        }

        private IMaster[] _all()
        {
            // This order fixes the load order and progress numbering for LoadAll, and the set of
            // masters ClearCache walks.
            return new IMaster[] {
                ConfigMaster, AssetBundleMaster, CharacterMaster, ItemMaster, LevelMaster,
                SoundMaster, TextMaster, HelpMaster, GameStoryMaster
            };
        }

        /// <summary>
        /// Replaces instances rather than resetting them; callers holding an old master keep the
        /// old object.
        /// </summary>
        private void _createMasters()
        {
            ConfigMaster = new ConfigMaster();
            AssetBundleMaster = new AssetBundleMaster();
            CharacterMaster = new CharacterMaster();
            ItemMaster = new ItemMaster();
            LevelMaster = new LevelMaster();
            SoundMaster = new SoundMaster();
            TextMaster = new TextMaster();
            HelpMaster = new HelpMaster();
            GameStoryMaster = new GameStoryMaster();
        }
    }
}
