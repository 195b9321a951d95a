/*
 * Wraps Google Play Games sign-in, the achievements UI and achievement unlocking behind one
 * instance whose flags keep these calls in order. AutoSignIn configures and activates the platform
 * once, then starts authentication. The sign-in callback unlocks the tutorial achievement and, if
 * ShowAchievements was waiting, either opens the UI or ends the wait. ShowAchievements returns a
 * Subject-backed observable that _afterShowAchievementsUI fires once with the sign-in state and
 * then completes. Achievements are reported at full progress and remembered per id, so a success
 * is not reported again.
 */
namespace Elsavio.Social
{
	using UnityEngine;
	using GooglePlayGames;
	using GooglePlayGames.BasicApi;
	using System.Collections.Generic;
	using UniRx;

	/// <summary>
	/// GooglePlayGameService 関連の処理を行うクラス.
	/// </summary>
	public class GooglePlayGameServiceManager {
		private const double 	ACHIEVEMENT_PROGRESS_MIN 			= 0d;				// 実績ステータス下限.
		private const double	ACHIEVEMENT_PROGRESS_MAX 			= 100d;				// 実績ステータス上限.

		/// <summary>
		/// Set by the first AutoSignIn call, so the platform is configured and activated at most
		/// once per instance; later calls do nothing.
		/// </summary>
		private bool 			_isInitialize 						= false;			// 初期化済.
		/// <summary>
		/// True from an Authenticate call until _signInCallback runs; it stops ShowAchievements
		/// from starting a second sign-in while one is pending.
		/// </summary>
		private bool 			_isAuthenticating 					= false;			// 認証中.
		/// <summary>
		/// Guards ShowAchievements against reentry and tells _signInCallback whether to open the UI
		/// after sign-in; it is cleared in _afterShowAchievementsUI.
		/// </summary>
		private bool			_isShowingAchievements				= false;			// 実績表示中.
		/// <summary>
		/// Created by each accepted ShowAchievements call and nulled after it emits, so each caller
		/// gets one value followed by completion.
		/// </summary>
		private Subject<bool>	_onHideAchievements					= null;				// 実績(アチーブメント)UI非表示通知.
		/// <summary>
		/// Progress per achievement id; only a successful report writes 100, so a failed report
		/// leaves 0 and the next call retries.
		/// </summary>
		private Dictionary<string, double> _completedAchievements 	= new Dictionary<string, double>();	// 達成済みの実績.

		/// <summary>
		/// Initializes a new instance of the <see cref="GooglePlayGameServiceManager"/> class.
		/// </summary>
		public GooglePlayGameServiceManager() {
		}

		/// <summary>
		/// サインインを試みる
		/// </summary>
		public void AutoSignIn() {
			if( this._isInitialize == false ) {
				var configBuilder = new PlayGamesClientConfiguration.Builder();
				var config = configBuilder.Build();
				PlayGamesPlatform.InitializeInstance( config );

				PlayGamesPlatform.DebugLogEnabled	= true;
				PlayGamesPlatform.Activate();

				this._isInitialize	= true;
				this._isAuthenticating	= true;
				PlayGamesPlatform.Instance.Authenticate( this._signInCallback, true );
			}
		}

		/// <summary>
		/// サインインコールバック
		/// </summary>
		/// <param name="success">Success.</param>
		private void _signInCallback( bool success ) {
			this._isAuthenticating = false;

			// 未取得のアチーブメントを獲得状態に.
			this.CompleteAchievementTutorial();

			// 認証完了時にアチーブメントUIを呼び出しているなら、アチーブメントUIを表示させる.
			if( this._isShowingAchievements ) {
				// The UI opens only on success; on failure a waiting observer is notified at once
				// and receives false from IsAuthenticated.
				if ( success ) {
					// アチーブメントUIを表示する
					PlayGamesPlatform.Instance.ShowAchievementsUI( status => {
						this._afterShowAchievementsUI();
					});
				} else if( this._onHideAchievements != null ) {
					this._afterShowAchievementsUI();
				}
			}
		}

		/// <summary>
		/// 実績(アチーブメント)UI表示後に行う処理.
		/// </summary>
		private void _afterShowAchievementsUI() {
			this._isShowingAchievements = false;		

			if( this._onHideAchievements != null ) {			
				// Emits the current sign-in state rather than the UI status, then completes and
				// drops the subject so a later ShowAchievements creates a fresh one.
				this._onHideAchievements.OnNext( this.IsAuthenticated() );
				this._onHideAchievements.OnCompleted();

				this._onHideAchievements = null;
			}		
		}

		/// <summary>
		/// サインイン認証結果を取得する.
		/// </summary>
		/// <returns><c>true</c>, if authenticated was ised, <c>false</c>otherwise.</returns>
		public bool IsAuthenticated() {
			return PlayGamesPlatform.Instance.IsAuthenticated();
		}


		/// <summary>
		/// 実績(アチーブメント)UIを表示させる.
		/// Google PlayGameServiceのサインインが行われていなければ、ログイン画面を表示させる.
		/// サインイン完了後にアチーブメントUIを表示する.
		/// </summary>
		/// <returns>実績UIを閉じた時にサインイン状態を通知する Observable. 表示中なら null.</returns>
		public IObservable<bool> ShowAchievements() {
			// 表示中なら何もしない.
			if( this._isShowingAchievements ) {
				return null;
			}

			// Set before branching, so if a sign-in is already pending neither branch runs here
			// and _signInCallback opens the UI when it finishes.
			this._isShowingAchievements	= true;
			if( this.IsAuthenticated() ) {
				PlayGamesPlatform.Instance.ShowAchievementsUI(status => {
					this._afterShowAchievementsUI();
				});

			} else if( !this._isAuthenticating ) {		// サインイン認証が行われていなければ、サインイン画面を表示する.
				this._isAuthenticating = true;
				PlayGamesPlatform.Instance.Authenticate( this._signInCallback );
			}

			this._onHideAchievements = new Subject<bool>();
			return this._onHideAchievements.AsObservable();
		}

		/// <summary>
		/// 実績(アチーブメント)の獲得状態をセットする.
		/// </summary>
		/// <param name="achievementId">Achievement identifier.</param>
		private void _completeAchievement( string achievementId ) {
			// サインイン中かどうかをチェック.
			if( !IsAuthenticated() ) {
				return;
			}

			// 登録されていなければ0で初期化.
			if( !this._completedAchievements.ContainsKey( achievementId ) ) {
				// Unknown ids start at 0 so the indexer below can read the entry without a
				// KeyNotFoundException.
				this._completedAchievements.Add( achievementId, 0d );
			}

			// 取得済みなら何もしない.
			if ( this._completedAchievements[ achievementId ] >= ACHIEVEMENT_PROGRESS_MAX ) {
				return;
			}

			// Reports 100 through Unity's Social API, which Activate points at Play Games. For
			// example, the first call for an id adds 0 and reports; on success it stores 100, so a
			// second call returns at the check above.
			UnityEngine.Social.ReportProgress( achievementId, ACHIEVEMENT_PROGRESS_MAX, success => {
				if( success ) {
					this._completedAchievements[ achievementId ] = ACHIEVEMENT_PROGRESS_MAX;
				}
			} );
		}

		/// <summary>
		/// アチーブメント：【チュートリアル】女将がオール出す
		/// </summary>
		public void CompleteAchievementTutorial() {
			this._completeAchievement( "YOUR_ACHIEVEMENT_ID_TUTORIAL" );
		}

		/// <summary>
		///	アチーブメント：【ショップ】女将さんお久しぶりです
		/// </summary>
		public void CompleteAchievementShop() {
			this._completeAchievement( "YOUR_ACHIEVEMENT_ID_SHOP" );
		}

		/// <summary>
		///	アチーブメント：【メン募集】女将が人手募集
		/// </summary>
		public void CompleteAchievementLevelUp() {
			this._completeAchievement( "YOUR_ACHIEVEMENT_ID_LEVELUP" );
		}

		/// <summary>
		///	アチーブメント：【ご挨拶】メンボがお礼を言いに来た
		/// </summary>
		public void CompleteAchievementGreeting() {
			this._completeAchievement( "YOUR_ACHIEVEMENT_ID_GREETING" );
		}

		/// <summary>
		///	アチーブメント：【期待の新人】新人が生意気
		/// </summary>
		public void CompleteAchievementArena() {
			this._completeAchievement( "YOUR_ACHIEVEMENT_ID_ARENA" );
		}
	}
}
