/*
 * Runs the login scene, from the first splash to the point where the game leaves this scene. With
 * no session yet, it clears global state, plays a splash, logs in with a link auth token, stores
 * the player and session IDs, and preloads sounds. It then shows the title and buttons, loads all
 * data and the opening movie behind a progress bar, and enables the start button. With an existing
 * session it skips login and only shows the title, then enables the start button after a fixed
 * wait. Two subjects connect the steps: one links the end of the splash to login, the other links
 * the start decision to the scene change. Whether the login response carries a player status
 * decides the path: registered players go straight to the Main scene, new players go through the
 * terms panel and name registration to the tutorial battle.
 */
using System;
using UnityEngine;
using UniRx;
using Elsavio.Core.WebApi.Response.Account;
using Elsavio.Core.WebApi.Response.Players;
using Elsavio.Core.WebApi.Response.Master;
using Elsavio.UI;

namespace Elsavio.Login
{
    /// <summary>
    /// Subscriptions made with AddTo(this) are disposed with this component, for example when the
    /// Login scene is reloaded by a cache clear or a data transfer.
    /// </summary>
    public class LoginController : MonoBehaviour
    {
        /// <summary>
        /// Overlay shown while network or scene work is running; Awake hides it, and the login
        /// chain, registration and the Main load show it.
        /// </summary>
        [SerializeField] GameObject processing;

        // ロゴ
        [SerializeField] Animator animTitle;
        [SerializeField] Animator animLogo;
        [SerializeField] GameObject splashImg;
        /// <summary>
        /// Splash object faded in and out by _showSplash; it is shown only on the first Login scene
        /// after launch.
        /// </summary>
        [SerializeField] GameObject _splashCriWare;

        // スタートボタン
        [SerializeField] BtnCommon btnStartGame;
        [SerializeField] GameObject _tapToStart;

        // プレイヤー情報テキスト
        [SerializeField] UnityEngine.UI.Text txtID;
        [SerializeField] UnityEngine.UI.Text txtAppVersion;

        // ロード
        [SerializeField] GameObject _loadingBarContainer;
        [SerializeField] RectTransform _loadingBar;
        [SerializeField] UnityEngine.UI.Text _loadingType;
        [SerializeField] UnityEngine.UI.Text _loadedCurrent;

        // ボタン
        [SerializeField] GameObject _btnContainer;
        [SerializeField] BtnCommon _btnCacheClear;
        [SerializeField] BtnCommon _btnBackup;
        [SerializeField] BtnCommon _btnDataTransfer;
        [SerializeField] BtnCommon _btnOpening;
        [SerializeField] BtnCommon _btnPlayerDebug;
        [SerializeField] BtnCommon _btnMasterClear;

        //バトルチュートリアル移行、13歳以上アラートのモーダルの処理部分
        [SerializeField] TermsPanel termsPanel;

        // アニバーサリー返金施策表示ページ
        [SerializeField] RefundPanel refundPanel;

        [SerializeField] ChangeNamePanel changeNamePanel;

        [SerializeField] CacheClearConfirmPanel cacheClearConfirmPanel;

        /// <summary>
        /// Opened when the register response reports a name containing a prohibited word.
        /// </summary>
        [SerializeField] Elsavio.UI.AlertModal ngWordAlert;

        // LinkManager オーバーレイ
        [SerializeField] GameObject _linkManagerOverlay;

        /// <summary>
        /// Shown by Start when either Android permission is missing; the scene then stops setting
        /// itself up.
        /// </summary>
        [SerializeField] GameObject _permissionAccessErrorModal;

        /// <summary>
        /// Used both for the splash fades and for the fade-out of the rotating loading message.
        /// </summary>
        private const float FADE_SPLASH_TIME = 0.5f;
        /// <summary>
        /// The splash is held at full opacity for this long, so it takes about 0.5 + 2 + 0.5 = 3
        /// seconds before login begins.
        /// </summary>
        private const float SHOW_SPLASH_TIME = 2f;

        // 次の処理を始める時間
        private const float WAIT_BEFORE_SHOW_BUTTON = 3.05f;

        private const string TEXT_KEY_FORMAT = "GlobalModal.LoadGauge.{0}.Message";

        // ロード時に表示するコメントを取得するためのキーのフォーマット
        private const string LOAD_TEXT_KEY_FORMAT = "Title.LoadMessage{0}";
        /// <summary>
        /// Defaults to true, so when a session already exists and no login happens, every
        /// registered-player button is shown and start goes to Main; only a login response can
        /// change it.
        /// </summary>
        private bool _hasRegisteredAtLogin = true;
        /// <summary>
        /// Emits once the splash has faded out, or at once when the splash is skipped, and starts
        /// the login chain.
        /// </summary>
        private UniRx.Subject<bool> _onExitedSplashSubject = new UniRx.Subject<bool>();
        /// <summary>
        /// Emits when the player should leave the scene: false from a registered player's start
        /// tap, true after a successful name registration; _startGame ignores the value.
        /// </summary>
        private UniRx.Subject<bool> _onStartSubject = new UniRx.Subject<bool>();

        /// <summary>
        /// 1800 seconds, that is 30 minutes, per download attempt of the opening movie.
        /// </summary>
        private const float WWW_MOVIE_TIMEOUT = 1800f;

        /// <summary>
        /// Refund end time as seconds since the Unix epoch, so it can be compared directly with
        /// TimeHandler.UnixTime.
        /// </summary>
        private double serviceEndTime;
        /// <summary>
        /// Set on the first accepted start tap so further taps are filtered out; terms cancellation
        /// clears it again.
        /// </summary>
        private bool _hasStarted;

        // シーンが残っていると、アニメーションが動かなくなってしまったため、シーンを強制的に再読込させる処理
        private bool _isReloadScene;

        /// <summary>
        /// Hides every optional element before Start runs, leaving only the splash image; the show
        /// methods turn elements back on as loading progresses.
        /// </summary>
        private void Awake()
        {
            processing.SetActive(false);
            splashImg.SetActive(true);
            _splashCriWare.SetActive(false);
            _tapToStart.SetActive(false);
            _loadingBarContainer.SetActive(false);
            _btnCacheClear.gameObject.SetActive(false);
            _btnBackup.gameObject.SetActive(false);
            _btnDataTransfer.gameObject.SetActive(false);
            _btnOpening.gameObject.SetActive(false);
            // Beyond being hidden, the opening button is disabled here and becomes clickable only
            // in _showTapButton.
            _btnOpening.SetEnable(false);
            _btnPlayerDebug.gameObject.SetActive(false);
            _btnMasterClear.gameObject.SetActive(false);
            _linkManagerOverlay.SetActive(false);
            _permissionAccessErrorModal.SetActive(false);
        }

        // ログイン要求 & ロード
        private void Start()
        {
            // Allows both landscape orientations and forbids both portrait ones, then lets the
            // device rotate within that set.
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
            Screen.orientation = ScreenOrientation.AutoRotation;


            // The end time is converted to UTC before the epoch is subtracted, so the result is in
            // the same seconds-since-epoch units as UnixTime.
            serviceEndTime = (Core.Game.Refund.Constant.REFUND_END_TIME.ToUniversalTime() - Constant.UNIX_EPOCH).TotalSeconds;
            // After the end time only the end message is shown, and because of the early return no
            // buttons or panels are wired.
            if(GlobalContainer.TimeHandler.UnixTime > serviceEndTime)
            {
                refundPanel.ShowEndMessage();
                return;
            }



            // Both permissions are checked through Android Java classes, and both must be granted
            // to continue.
            var isPermitGetAccounts = _checkPermission("android.permission.GET_ACCOUNTS");
            var isPermitWriteExternal = _checkPermission("android.permission.WRITE_EXTERNAL_STORAGE");

            if (!isPermitGetAccounts || !isPermitWriteExternal) 
            {
                _permissionAccessErrorModal.SetActive(true);
                return;
            }


            // A null session means this process has not logged in yet, so the full login path
            // runs.
            if(GlobalContainer.SessionID == null)
            {
                GlobalContainer.Clear();

                // On each splash-exit signal: show the processing overlay, load the minimum global
                // data, get a link token and post the login, then hand the response to
                // _onAuthenticateWithBackendServer.
                _onExitedSplashSubject
                    .AsObservable()
                    .Do(_ => processing.SetActive(true))
                        .SelectMany(_ => GlobalContainer.LoadMinimum())
                        .SelectMany(_ => _loginWithLinkAccount())
                        .SelectMany(response => _onAuthenticateWithBackendServer(response))
                            .Subscribe()
                                .AddTo(this);

                // _isAfterLaunch is static, so the splash and advertising setup happen only on the
                // first Login scene in the process; later loads of this scene skip the splash.
                if (_isAfterLaunch)
                {
                    _isAfterLaunch = false;
                    GlobalContainer.AdvertisingManager.Initialize();
                    _onStartSubject
                        .AsObservable()
                            .Subscribe(_ => { // 通知がタッチされたかどうかではなく、「このアプリの初回起動かどうか」でよい
                                var notificationManager = GlobalContainer.NotificationManager;
                            })
                                .AddTo(this);

                    _showSplash();
                }
                else
                {
                    // The login subscription above already exists, so this call starts login right
                    // away.
                    _onExitedSplashSubject.OnNext(true);
                }
            }
            else
            {
                // With an existing session no login runs: the title and buttons appear immediately
                // and the start button after 3.05 seconds.
                _showTopImage();
                _showButton();
                GlobalContainer.TimeHandler.Timer(WAIT_BEFORE_SHOW_BUTTON)
                    .Subscribe(_ =>
                    {
                        _showTapButton();
                    });
            }

            // Records this scene in the loading history only when a UILoading instance exists.
            if (UILoading.Instance != null)
            {
                UILoading.Instance.AddHistory("Login");
            }

            _onStartSubject
                .AsObservable()
                    .Subscribe(_ => _startGame())
                        .AddTo(this);

            // Taps are ignored once _hasStarted is set, so a start tap is acted on only once until
            // the terms panel is cancelled.
            btnStartGame.OnEnableClick
            .Where(_ => !_hasStarted)
                .Subscribe(_ => _onStartButtonEnableClick());

            btnStartGame.OnPlaySE
                .Subscribe(_ => SoundController.Instance.PlaySE(2001005));

            // The cache is not cleared here; the confirmation panel's decide event at the end of
            // Start does that.
            _btnCacheClear.OnEnableClick
                .Subscribe(_ => cacheClearConfirmPanel.OpenCacheClearConfirm());

            _btnCacheClear.OnPlaySE
                .Subscribe(_ => SoundController.Instance.PlaySE(2001001));

            // マスターデータをクリアする
            _btnMasterClear.OnEnableClick
                .Subscribe(_ =>
                {
                    // After the master data is cleared, the Login scene is reloaded so the data is
                    // loaded again.
                    GlobalContainer.ClearMaster();
                    UnityEngine.SceneManagement.SceneManager.LoadScene("Login");
                });

            // The moment event shows the link overlay at tap time, before the click event starts
            // the provider connection, whose callback hides it again.
            _btnBackup.OnEnableClickMoment
                .Subscribe(_ =>
                {
                    _setLActiveWithLinkManagerOverlayObject(true);
                })
                .AddTo(this);

            _btnBackup.OnEnableClick
                .Subscribe(
                    _ =>
                    {
                        GlobalContainer.LinkManager.AuthenticationHandler
                                .ConnectLinkAuthTokenWithProvider(() =>
                                {
                                    _setLActiveWithLinkManagerOverlayObject(false);
                                });
                    },
                    ex => 
                    {
                    })
                .AddTo(this);

            _btnBackup.OnPlaySE
                .Subscribe(_ => SoundController.Instance.PlaySE(2001001));

            _btnDataTransfer.OnEnableClickMoment
                .Subscribe(_ =>
                {
                        _setLActiveWithLinkManagerOverlayObject(true);
                })
                .AddTo(this);

            // SelectMany starts a restore for each click. CatchIgnore logs a failure, hides the
            // overlay and ends that restore without a value, so the click stream stays alive and
            // no reload is requested. A successful restore only sets _isReloadScene; Update
            // performs the reload.
            _btnDataTransfer.OnEnableClick
                .SelectMany(_ => 
                {                    
                    return GlobalContainer.LinkManager.AuthenticationHandler
                        .RestoreLinkAuthToken(() =>
                        {
                            _setLActiveWithLinkManagerOverlayObject(false);
                        })
                        .CatchIgnore((Exception ex) =>
                        {
                            Debug.LogWarning("RestoreLinkAuthToken failed : " + ex.Message);
                            _setLActiveWithLinkManagerOverlayObject(false);
                        });
                })
                .Subscribe(
                    _ =>
                    {
                        _isReloadScene = true;
                    },
                    ex =>
                    {
                    })
                .AddTo(this);

            _btnDataTransfer.OnPlaySE
                .Subscribe(_ => SoundController.Instance.PlaySE(2001001));

            // First() handles only the first click. The movie scene is set to return to Login and
            // is given false for asset bundle loading.
            _btnOpening.OnEnableClick
                .First()
                    .Subscribe(_ =>
                    {
                        OpeningMovieController.setIsLoadAssetBundle(false);
                        OpeningMovieController.setAfterOpeningMovieSceneName("Login");
                        UnityEngine.SceneManagement.SceneManager.LoadScene("OpeningMovie");
                    });

            _btnOpening.OnPlaySE
                .Subscribe(_ => SoundController.Instance.PlaySE(2001005));

            // Closing the terms moves a new player on to choosing a name.
            termsPanel.OnCloseTerms
                .Subscribe(_ => changeNamePanel.OpenChangeNamePanel());

            // Cancelling the terms lets the player tap start again.
            termsPanel.OnCancelTerms
                .Subscribe(_ => 
                {
                    _hasStarted = false;
                    _showTapButton();
                });

            // A chosen name is posted for registration; the processing overlay stays up until the
            // response arrives.
            changeNamePanel.OnDecideName
                .Subscribe(name => 
                {
                    processing.SetActive(true);
                    _register(name)
                        .Subscribe(res =>
                        {
                            // On an error the name panel stays open so the player can try again;
                            // the prohibited-word alert opens only when that flag is set.
                            if (res.Error != null)
                            {
                                if (res.Error.IncludingNgWordInName)
                                {
                                    ngWordAlert.OnOpen();
                                }
                                processing.SetActive(false);
                                return;
                            }

                            // After a successful registration _hasRegisteredAtLogin is still
                            // false, so _startGame sends the new player to the tutorial battle.
                            _onStartSubject.OnNext(true);
                            changeNamePanel.CloseChangeNamePanel();
                        })
                            .AddTo(this);
                });

            cacheClearConfirmPanel.OnDecideCacheClear
                .Subscribe(_ =>
                {
                    _reloadScene();
                });
        }

        /// <summary>
        /// Clears the cache and reloads the Login scene; used by the cache clear confirmation and
        /// by Update after a data transfer.
        /// </summary>
        private void _reloadScene()
        {
            GlobalContainer.ClearCache();
            UnityEngine.SceneManagement.SceneManager.LoadScene("Login");
        }

        /// <summary>
        /// Returns a function that posts a form to the given path and parses a LoginResponse; both
        /// login methods build their request through it.
        /// </summary>
        private Func<WWWForm, UniRx.IObservable<LoginResponse>> _postBackendServer(string path)
        {
            return (WWWForm form) => GlobalContainer.WebApiRequester.Post<LoginResponse>(path, form, true);
        }

        /// <summary>
        /// On an error response nothing else in this method runs: it emits a single false, the
        /// title is not shown, and the overlay set by the login chain stays active.
        /// </summary>
        private UniRx.IObservable<bool> _onAuthenticateWithBackendServer(LoginResponse response)
        {
            if (response.Error == null)
            {
                GlobalContainer.AdvertisingManager.RelatePlayerID(response.PlayerID);

                GlobalContainer.LinkManager.PurchaseHandler.RestoreProducts().Subscribe(
                    ps => 
                    {
                    },
                    ex =>
                    {
                    });

                // The player and session IDs are stored before any of the loading below starts.
                GlobalContainer.SetPlayerIDAndSessionID(response.PlayerID, response.SessionID);

                // A response with no player status marks a new player who must accept the terms
                // and choose a name.
                _hasRegisteredAtLogin = (response.PlayerStatus != null);

                _ResetProgress();

                // The type notifier resets the bar and picks a new message each time a new kind of
                // data starts loading; master and asset bundle progress move the same bar.
                var loadProgress = new UniRx.ScheduledNotifier<System.Type>();
                loadProgress.Subscribe(this._onProgressLoadType);

                var masterLoadProgress = new UniRx.ScheduledNotifier<ProgressStatus>();
                masterLoadProgress.Subscribe(this._onProgressLoadStatus);

                var assetBundleLoadProgress = new UniRx.ScheduledNotifier<ProgressStatus>();
                assetBundleLoadProgress.Subscribe(this._onProgressLoadStatus);

                // Registered players load the Standalone asset bundle step, new players the
                // FirstScene step.
                var step = _hasRegisteredAtLogin ? Core.Game.AssetBundle.Step.Standalone : Core.Game.AssetBundle.Step.FirstScene;
                // Order of work: first-scene data, sound setup and preloading, then title and
                // buttons, a 3.05 second wait, the loading bar, all remaining data, the opening
                // movie, and finally the start button. The stream ends by emitting true.
                return GlobalContainer.LoadForFirstScene()
                    .SelectMany(_ => GlobalContainer.SoundManager.SetUp(1f, 1f, 1f))
                    .SelectMany(_ => GlobalContainer.SoundManager.PreloadSounds(new uint[] {
                        1001002, // 010_タイトル画面用BGM
                        2001001, // SE100_アイコン共通タップ
                        2001005, // SE102_ボタン共通タップ
                        2001034  // チュートリアルバトルに入るときのSE
                    }))
                    .Do(_ =>
                    {
                        processing.SetActive(false);
                        _showTopImage();
                        _showButton();
                    })
                    .Delay(TimeSpan.FromSeconds(WAIT_BEFORE_SHOW_BUTTON))
                    .Do(_ => _showLoading())
                    .SelectMany(_ => GlobalContainer.LoadAll(step, loadProgress, masterLoadProgress, assetBundleLoadProgress))
                    .SelectMany(_ => _loadOpeningMovie())
                    .Do(_ =>
                    {
                        _hideLoading();
                        _showTapButton(); 
                    })
                    .Select(_ => true);
            }

            return UniRx.Observable.Return<bool>(false);
        }

        /// <summary>
        /// Moves the bar back to an x offset of 0, clears the message and shows 0 percent.
        /// </summary>
        private void _ResetProgress()
        {
            _loadingBar.anchoredPosition = new Vector2(0, 0);
            _loadingType.text = string.Empty;
            _loadedCurrent.text = "0";
        }

        private void _onProgressLoadType(Type type)
        {
            _ResetProgress();
            _showLoadingText();
        }

        private void _onProgressLoadStatus(ProgressStatus progressStatus)
        {
            // The bar is shifted in proportion to progress: with a width of 600 and 30 of 120
            // done, it moves to 600 * 30 / 120 = 150.
            float width = _loadingBar.sizeDelta.x * progressStatus.Current / progressStatus.Max;
            _loadingBar.anchoredPosition = new Vector2(width, 0);

            // Same ratio as a whole percentage: 30 / 120 * 100 = 25, shown as "25".
            _loadedCurrent.text = Mathf.RoundToInt(((float)progressStatus.Current / (float)progressStatus.Max) * 100f).ToString();
        }

        // ローディング中に表示ランダムコメント

        private void _showLoadingText()
        {
            //         コメント1～26
            int no = UnityEngine.Random.Range(1, 27);
            // int Random.Range excludes its upper bound, so no is 1 to 26; for example, 5 gives
            // the key Title.LoadMessage5.
            string key = string.Format(LOAD_TEXT_KEY_FORMAT, no);
            _loadingType.text = GlobalContainer.LocalizationManager.GetText(key);

            // Pausing the running tweens first keeps a single message loop going. The text then
            // waits 7 seconds, fades from alpha 1 to 0 over 0.5 seconds and calls this method
            // again, so a new message appears about every 7.5 seconds.
            _loadingType.gameObject.PauseTweens();
            TweenA.Add(_loadingType.gameObject, FADE_SPLASH_TIME, 0).Delay(7).From(1).EaseOutCubic().Then(() =>
                {
                    _showLoadingText();
                });
        }

        // 動画が存在しない場合はプログレスを表示して、ダウンロードする

        private UniRx.IObservable<bool> _loadOpeningMovie()
        {
            // If the movie file is already on disk, nothing is downloaded and true is emitted at
            // once.
            var moviePath = OpeningMovieController.getOpeningMoviePath();
            if(System.IO.File.Exists(moviePath))
            {
                return UniRx.Observable.Return<bool>(true);
            }

            _ResetProgress();
            _showLoadingText();

            var wwwProgress = new UniRx.ScheduledNotifier<float>();
            wwwProgress.Subscribe(progress =>
            {
                // WWW progress from 0 to 1 is shown out of 100, rounded up: 0.423 becomes 43 of
                // 100.
                _onProgressLoadStatus(new ProgressStatus((uint)Math.Ceiling(progress * 100), 100));
            });

            // The caller waits on this subject, which emits exactly once, true on success or false
            // on failure, and then completes.
            var onWwwSubject = new UniRx.Subject<bool>();

            // Each attempt times out after 1800 seconds. Timeouts and WWW errors are logged and
            // retried after 1 second each, with no count passed to OnErrorRetry; any other error
            // reaches the error callback.
            UniRx.ObservableWWW
                .GetWWW(GlobalContainer.MasterManager.ConfigMaster.GetOpeningMovieUrl(), null, wwwProgress)
                .Timeout(TimeSpan.FromSeconds(WWW_MOVIE_TIMEOUT))
                .OnErrorRetry((TimeoutException e) => 
                {
                    Debug.LogWarning("timeout loading openingMovie : " + e.Message);
                }, TimeSpan.FromSeconds(1))
                .OnErrorRetry((UniRx.WWWErrorException e) => 
                {
                    Debug.LogWarning("WWWError loading openingMovie : " + e.Message);
                }, TimeSpan.FromSeconds(1))
                .Subscribe((www) => 
                    {
                        // Creates the movie directory if it is missing; otherwise deletes every
                        // file in it, so only the new movie is left.
                        var directoryPath = System.IO.Path.GetDirectoryName(moviePath);
                        if(System.IO.Directory.Exists(directoryPath) == false) {
                            System.IO.Directory.CreateDirectory(directoryPath);
                        }
                        else
                        {
                            var files =  System.IO.Directory.GetFiles(directoryPath);
                            foreach (var file in files) 
                            {
                                System.IO.File.Delete(file);                                
                            }
                        }

                        System.IO.File.WriteAllBytes(moviePath, www.bytes);
                        onWwwSubject.OnNext(true);
                        onWwwSubject.OnCompleted();
                    },
                    (err) =>
                    {
                        //エラーの場合は再生成しない。forget して一応スタートはできるようにする
                        onWwwSubject.OnNext(false);
                        onWwwSubject.OnCompleted();
                    });

            return onWwwSubject;
        }

        /// <summary>
        /// Posts the chosen name to Player/Register and returns the response unchanged; the caller
        /// checks Error.
        /// </summary>
        private UniRx.IObservable<RegisterResponse> _register(string name)
        {
            var form = new WWWForm();
            form.AddField("name", name);

            return GlobalContainer.WebApiRequester
                .Post<RegisterResponse>("Player/Register", form, true);
        }

        // スプラッシュ表示

        private void _showSplash()
        {
            // Hides the processing overlay, fades the splash in over 0.5 seconds, holds it 2
            // seconds, fades it out over 0.5 seconds, then signals the end of the splash, which
            // starts login.
            processing.SetActive(false);
            _splashCriWare.SetActive(true);

            TweenA.Add(_splashCriWare, FADE_SPLASH_TIME, 1).From(0).Then(() =>
            {
                TweenA.Add(_splashCriWare, FADE_SPLASH_TIME, 0).Delay(SHOW_SPLASH_TIME).Then(() =>
                {
                    _onExitedSplashSubject.OnNext(true);
                });
            });
        }

        // ロゴ表示

        private void _showTopImage()
        {
            // 右下の表示
            txtAppVersion.text = "1.5.0";
            // On the login path this shows the ID stored from the login response.
            txtID.text = GlobalContainer.PlayerID.ToString();

            // The start button and its tap image stay hidden until the refund list response
            // decides whether they appear.
            btnStartGame.gameObject.SetActive(false);
            _tapToStart.GetComponent<UnityEngine.UI.Image>().enabled = false;

            // The end time is checked again here; once it has passed only the end message is
            // shown.
            if (GlobalContainer.TimeHandler.UnixTime > serviceEndTime)
            {
                refundPanel.ShowEndMessage();
            }
            else
            {
                Elsavio.Refund.WebApiRequester.List()
                    .Do(res =>
                    {
                        // Start becomes visible only when the list answers with an error flagged
                        // IsBeforeRefund; any other answer fades out the loading bar and passes
                        // the response to the refund panel.
                        if(res.Error != null && res.Error.IsBeforeRefund)
                        {
                            btnStartGame.gameObject.SetActive(true);
                            _tapToStart.GetComponent<UnityEngine.UI.Image>().enabled = true;
                        }
                        else
                        {
                            TweenA.Add(_loadingBarContainer, 0.1f, 0);
                            refundPanel.SetRefundData(res);
                        }
                    })
                        .Subscribe();
            }

            // The splash image fades out over 0.3 seconds after a 0.2 second delay and is then
            // deactivated.
            TweenA.Add(splashImg, 0.3f, 0).Delay(0.2f).Then(() =>
            {
                splashImg.SetActive(false);
            });

            animTitle.enabled = true;
            animLogo.enabled = true;

            // Title music and sound are played only when a SoundController instance exists.
            if(SoundController.Instance != null)
            {
                SoundController.Instance.LoadSetting();
                SoundController.Instance.StopBGM();
                SoundController.Instance.PlayBGM(1001002); // 010_タイトル画面用BGM
                SoundController.Instance.PlaySE(2001034); // チュートリアルバトルに入るときのSE
            }
        }

        // データバックアップ、オープニング動画

        private void _showButton()
        {
            // Data transfer is always offered. Cache clear, backup and opening are shown only to
            // registered players, and the debug buttons also require a debug build.
            _btnDataTransfer.gameObject.SetActive(true);

            if (_hasRegisteredAtLogin)
            {
                _btnCacheClear.gameObject.SetActive(true);
                _btnBackup.gameObject.SetActive(true);


                _btnOpening.gameObject.SetActive(true);
            }

            if (UnityEngine.Debug.isDebugBuild && _hasRegisteredAtLogin)
            {
                _btnPlayerDebug.gameObject.SetActive(true);

                // ボタンを押すとマスターデータがクリアされる
                _btnMasterClear.gameObject.SetActive(true);
            }
        }

        // ロード中表示

        private void _showLoading()
        {
            _loadingBarContainer.SetActive(true);
        }

        // ロード中非表示

        private void _hideLoading()
        {
            _loadingBarContainer.SetActive(false);
        }

        // ボタン表示

        private void _showTapButton()
        {
            // Also enables the opening button, which has been disabled since Awake.
            _tapToStart.SetActive(true);
            _btnOpening.SetEnable(true);
            btnStartGame.SetEnable(true);
        }

        // ボタン非表示

        private void _hideTapButton()
        {
            _tapToStart.SetActive(false);
        }

        /// <summary>
        /// Registered players start at once through _onStartSubject; new players see the terms
        /// panel first.
        /// </summary>
        private void _onStartButtonEnableClick()
        {
            _hasStarted = true;
            _hideTapButton();

            if (_hasRegisteredAtLogin)
            {
                _onStartSubject.OnNext(false);
            }
            else
            {
                // 初バトルの前に警告パネルを出す
                termsPanel.OpenTerms();
            }
        }

        // チュートリアルバトル開始

        private void _startGame()
        {
            // The game start is tracked for both kinds of player.
            GlobalContainer.AdvertisingManager.TrackGameStart();

            // New players go to the tutorial battle with the title music stopped; registered
            // players load the Main scene behind the processing overlay.
            if(!_hasRegisteredAtLogin)
            {
                processing.SetActive(false);
                SoundController.Instance.StopBGM();

                BattleScene.Bridge.Transition.TransitToTutorialBattle();
            }
            else
            {
                processing.SetActive(true);
                UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
            }
        }

        // newUDID で sessionID を発行する

        private UniRx.IObservable<LoginResponse> _loginWithElsavioAccount()
        {
            var form = new WWWForm();
            form.AddField("deviceIdentifier", "Android");

            return _postBackendServer("Account/LoginWithElsavioAccount")(form);
        }

        // linkAuth で sessionID を発行する

        private UniRx.IObservable<LoginResponse> _loginWithLinkAccount()
        {
            // Gets a link auth token and posts it to LoginWithLinkAccount; the login chain in
            // Start uses this method.
            return GlobalContainer.LinkManager.AuthenticationHandler.GetLinkAuthToken()
                .SelectMany(linkAuthToken =>
                {
                    var form = new WWWForm();
                    form.AddField("linkAuthToken", linkAuthToken);

                    return _postBackendServer("Account/LoginWithLinkAccount")(form);
                });
        }

        /// <summary>
        /// The overlay is toggled only on Android and iPhone players; on other platforms the call
        /// does nothing.
        /// </summary>
        private void _setLActiveWithLinkManagerOverlayObject(bool active)
        {
        
            if(Application.platform != RuntimePlatform.Android &&
                Application.platform != RuntimePlatform.IPhonePlayer)
            {
                return;
            }

            _linkManagerOverlay.SetActive(active);
        }

        /// <summary>
        /// Being static, the flag survives scene reloads for the life of the process.
        /// </summary>
        private static bool _isAfterLaunch = true;

        private bool _checkPermission(string permissionName)
        {
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ) )
            {
                using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    using (AndroidJavaClass contextCompat = new AndroidJavaClass( "android.support.v4.content.ContextCompat" ) )
                    {
                        // checkSelfPermission returns 0 when the permission is granted.
                        int permissionCheck = contextCompat.CallStatic<int>("checkSelfPermission", currentActivity, permissionName );

                        if( permissionCheck == 0 ) {
                            return true;// 成功
                        }
                    }
                }
            }

            // Any other result counts as not granted.
            return false;// 失敗
        }

        public void OnApplicationQuitClick()
        {
            // Quits only on Android; on other platforms the click does nothing.
            if(Application.platform == RuntimePlatform.Android)
            {
                Application.Quit();
            }
        }

        private void Update() {

            // Set after a successful data transfer. The flag is cleared before reloading so the
            // reload runs once, on the next Update.
            if (_isReloadScene)
            {
                _isReloadScene = false;
                _reloadScene();
            }
        }
    }
}
