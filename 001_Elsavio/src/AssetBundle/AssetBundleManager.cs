/*
 * Downloads Unity AssetBundles listed in master data, keeps them cached by version, and serves
 * their assets either synchronously or as UniRx observables. _loadAll fetches the manifest first,
 * builds the parent and child dependency tables from it, and then loads every required bundle one
 * after another. Each loaded bundle goes through _cacheAssetBundleContainer, which indexes it by
 * bundle name and by a normalized asset-name key. The public loaders check Resources first when
 * the EditView config is on, and otherwise resolve a container through those maps. LoadAll or
 * LoadForFirstScene must run before the synchronous loaders and the unload methods, because those
 * depend on the loaded containers and on the dependency tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Cysanor.Extensions.Heam;
using LitJson;
using Elsavio.AssetBundle;
using Elsavio.Core.Game.AssetBundle;
using Elsavio.Core.Game.Sound;
using Response = Elsavio.Core.WebApi.Response;
using UniRx;
using UniLinq;
using UnityEngine;

namespace Elsavio.AssetBundle
{
#pragma warning disable
	public class AssetBundleManager
	{
		const string										LOAD_LOCAL_PREFABS_MENU						= "AssetBundles/Load from Local prefabs";
		/// <summary>
		/// The unload-ignore filters reuse these formats, so they must match the bundle names in
		/// the master data; for example characterId 12 gives "character/12" and fieldId 3 gives
		/// "field/prefabs/fp3".
		/// </summary>
		const string										CHARACTER_ASSET_BUNDLE_NAME_FORMAT			= "character/{0}";
		const string										FIELD_ASSET_BUNDLE_NAME_FORMAT				= "field/prefabs/fp{0}";
		const string										GAME_STORY_IMAGE_ASSET_BUNDLE_NAME_FORMAT	= "gamestory/image/gsi{0}";
		/// <summary>
		/// Applied to both the manifest download and each bundle download; on a timeout the
		/// download is retried after one second.
		/// </summary>
		const float											WWW_TIMEOUT									= 300f;	// sec
		/// <summary>
		/// Prefixes stripped case-insensitively from the paths a bundle reports, so the keys match
		/// the resource paths the public loaders build.
		/// </summary>
		readonly string[]									ASSETBUNDLE_ROOT							= new string[] { "Assets/Elsavio/AssetBundles/", "Assets/Elsavio/Resources/", };
		/// <summary>
		/// Null until _cacheAssetBundleManifest runs inside _loadAll; the bundle-set expansion in
		/// _loadAssetBundleContainersFromMemoryOrCacheOrDownload reads it.
		/// </summary>
		UnityEngine.AssetBundleManifest						_assetBundleManifest; 
		/// <summary>
		/// Loaded containers by bundle name; written only by _cacheAssetBundleContainer and emptied
		/// by _unload and UnloadAll.
		/// </summary>
		readonly Dictionary<string, AssetBundleContainer>	_assetBundleNameToAssetBundleContainerMap	= new Dictionary<string, AssetBundleContainer>();
		/// <summary>
		/// Normalized asset key to its container; when two bundles yield the same key, the first
		/// one registered wins.
		/// </summary>
		readonly Dictionary<string, AssetBundleContainer>	_assetNameToAssetBundleContainerMap			= new Dictionary<string, AssetBundleContainer>();
		/// <summary>
		/// Masters of loaded bundles, plus GameStoryImage masters that are registered without
		/// loading; _unload leaves entries here, so an unloaded bundle can still be fetched again
		/// by name.
		/// </summary>
		readonly Dictionary<string, Response.Master.AssetBundle> _assetBundleNameToMasterMap			= new Dictionary<string, Response.Master.AssetBundle>();
		/// <summary>
		/// In-flight shared loads, so that concurrent requests for one bundle join a single
		/// download; each entry is removed once its container is cached.
		/// </summary>
		readonly Dictionary<string, IObservable<AssetBundleContainer>> _assetBundleNameToObservableMap	= new Dictionary<string, IObservable<AssetBundleContainer>>();
		/// <summary>
		/// Bundle to all of its dependencies, as reported by the manifest.
		/// </summary>
		readonly Dictionary<string, string[]>				_dependParents								= new Dictionary<string, string[]>();
		/// <summary>
		/// Inverse of _dependParents: a bundle maps to every bundle that depends on it.
		/// </summary>
		readonly Dictionary<string, string[]>				_dependChildren								= new Dictionary<string, string[]>();
		/// <summary>
		/// Only these three sound types are mapped; any other SoundType makes the indexer in
		/// LoadAsyncAudioClips throw KeyNotFoundException.
		/// </summary>
		static readonly Dictionary<SoundType, ResourceType> SOUND_TYPE_TO_RESOURCE_TYPE_MAP = new Dictionary<SoundType, ResourceType> {
			{ SoundType.Bgm,	ResourceType.BGM },
			{ SoundType.SE,		ResourceType.SE },
			{ SoundType.Voice,	ResourceType.Voice },
		};

		// ロード済みのAssetBundleに含まれるインスタンスを取得する
		// E.g.) GameObject result = LoadFromItemAssetBundle<GameObject>(id);
		public T LoadFromItemAssetBundle<T>(UInt32 id) where T : UnityEngine.Object
		{
			// For id 5 the path is "Item/5"; the bundle lookup key becomes "i5" and the asset
			// itself is loaded by the name "5".
			string resourcePath = "Item/"+id;
			return _editViewingSync<T>(resourcePath, () => {
				return _loadAssetByResourceTypeAndAssetName<T>(ResourceType.Item, resourcePath);
			});
		}
		public T LoadFromCharacterThumbAssetBundle<T>(UInt32 characterId, UInt32 level) where T : UnityEngine.Object
		{
			// The level is padded to two digits, so character 104 at level 3 gives "10403" and at
			// level 12 gives "10412"; a level of 100 or more adds a third digit.
			string number = characterId.ToString() + string.Format("{0:00}", level);
			// The normalized lookup key gets the "ct" prefix, for example "ct10403".
			string resourcePath = "CharacterThumb/"+number;
			return _editViewingSync<T>(resourcePath, () => {
				return _loadAssetByResourceTypeAndAssetName<T>(ResourceType.CharacterThumb, resourcePath);
			});
		}
		public T LoadFromCharacterSkillButtonAssetBundle<T>(UInt32 characterId, UInt32 level) where T : UnityEngine.Object
		{
			string number = characterId.ToString() + string.Format("{0:00}", level);
			// The lookup key here gets the "csb" prefix, for example "csb10403".
			string resourcePath = "CharacterSkillButton/"+number;
			return _editViewingSync<T>(resourcePath, () => {
				return _loadAssetByResourceTypeAndAssetName<T>(ResourceType.CharacterSkillButton, resourcePath);
			});
		}
		public T LoadFromCharacterSkillAssetBundle<T>(UInt32 characterId, UInt32 level) where T : UnityEngine.Object
		{
			string number = characterId.ToString() + string.Format("{0:00}", level);
			// The lookup key here gets the "cs" prefix, for example "cs10403".
			string resourcePath = "CharacterSkill/"+number;
			return _editViewingSync<T>(resourcePath, () => {
				return _loadAssetByResourceTypeAndAssetName<T>(ResourceType.CharacterSkill, resourcePath);
			});
		}
		/// <summary>
		/// Branch order matters: "skillbutton_" also contains "skill", so it must be tested before
		/// the plain "skill" branch. The suffix is cut at a fixed length from the start of the
		/// name, so "thumb_5" gives level 5 and "skill2" gives level 2. A non-numeric remainder
		/// makes UInt32.Parse throw FormatException.
		/// </summary>
		public T LoadFromCharacterAssetBundle<T>(UInt32 characterId, string assetName) where T : UnityEngine.Object
		{
			if (assetName.Contains("thumb_"))
			{
				return LoadFromCharacterThumbAssetBundle<T>(characterId, UInt32.Parse(assetName.Substring("thumb_".Length)));
			}
			if (assetName.Contains("skillbutton_"))
			{
				return LoadFromCharacterSkillButtonAssetBundle<T>(characterId, UInt32.Parse(assetName.Substring("skillbutton_".Length)));
			}
			if (assetName.Contains("skill"))
			{
				return LoadFromCharacterSkillAssetBundle<T>(characterId, UInt32.Parse(assetName.Substring("skill".Length)));
			}
			return null; // その他は未対応
		}

		/// Character prefab を Async で読み込む.
		public IObservable<T> LoadAsyncFromCharacterPrefab<T>(UInt32 characterId, string assetName) where T : UnityEngine.Object
		{
			// For id 7 and "Character", the Resources path is "Character/7/Character" and the
			// bundle is "character/7"; the asset is loaded by its file name without extension.
			return _editViewingAsync<T>(_editViewingCharacterResourcesPath(characterId, assetName) +"/"+ assetName, () => {
				string assetBundleName = string.Format(CHARACTER_ASSET_BUNDLE_NAME_FORMAT, characterId);

				return _loadAssetByAssetBundleNameAndAssetNameAsync<T>(assetBundleName, assetName);
			});
		}
	
		/// Field prefab を Async で読み込む.
		public IObservable<GameObject> LoadAsyncFromFieldPrefab(UInt32 fieldId)
		{
			// For fieldId 3, this checks "Field/Prefabs/3/Field" in Resources before asset "Field"
			// in bundle "field/prefabs/fp3".
			return _editViewingAsync<GameObject>("Field/Prefabs/"+ fieldId +"/Field", () => {
				var assetBundleName = string.Format(FIELD_ASSET_BUNDLE_NAME_FORMAT, fieldId);
				var assetName = "Field";
				return _loadAssetByAssetBundleNameAndAssetNameAsync<GameObject>(assetBundleName, assetName);
			});
		}
	
		/// game story image を Async で読み込む.
		public IObservable<T> LoadAsyncFromGameStoryImageAssetBundle<T>(UInt32 imageId) where T : UnityEngine.Object
		{
			// For imageId 9, this loads asset "9" from "gamestory/image/gsi9". _loadAll only
			// registers these masters, so the bundle is downloaded here on demand, and its master
			// must already be registered.
			return _editViewingAsync<T>("GameStory/Image/" + imageId, () => {
				var assetBundleName = string.Format(GAME_STORY_IMAGE_ASSET_BUNDLE_NAME_FORMAT, imageId);
				var assetName = imageId.ToString();
				return _loadAssetByAssetBundleNameAndAssetNameAsync<T>(assetBundleName, assetName);
			});
		}

		// Soundパス指定で取得する
		public IObservable<AudioClip[]> LoadAsyncAudioClips(Elsavio.Core.Game.Sound.SoundType soundType, IEnumerable<string> audioClipPathes)
		{
			// WhenAll emits one array in the order of the input paths once every clip has
			// finished; a path whose bundle is missing adds a null element instead of failing the
			// batch.
			return Observable.WhenAll(audioClipPathes.Select(path => {
				string resourcePath = "Sound/"+ path;
				return _editViewingAsync<AudioClip>(resourcePath, () => {
					var pathPartials = path.Split('/');
					// For the path "Voice/104/104_01", the asset name is "104_01".
					var assetName = pathPartials[pathPartials.Length - 1];// (E.g. meigen, 104_01 etc.)
					// Sound keys keep only the lowercase file name, so two clips with the same
					// file name in different folders share one key.
					var assetBundleContainer = _getAssetBundleContainerByResourceTypeAndAssetName(SOUND_TYPE_TO_RESOURCE_TYPE_MAP[soundType], resourcePath);
					if (assetBundleContainer == null)
					{
						return Observable.Return((AudioClip)null);
					}

					return _loadAssetAsync<AudioClip>(assetName, assetBundleContainer.AssetBundle);
				});
			}));
		}

		/// Attribute prefab を Async で読み込む.
		public IObservable<T> LoadAsyncFromAttributePrefab<T>(string attributeName) where T : UnityEngine.Object
		{
			// For attribute "Fire", the path is "Attribute/Fire/Character".
			string resourcePath = "Attribute/"+ attributeName +"/Character";
			return _editViewingAsync<T>(resourcePath, () => {
				return _loadAssetByResourceTypeAndAssetNameAsync<T>(ResourceType.Other, resourcePath);
			});
		}

		/// Character effect を Async で読み込む.
		public IObservable<T> LoadAsyncFromCharacterEffectPrefab<T>(UInt32 prefabId) where T : UnityEngine.Object
		{
			string resourcePath = "CharacterEffect/"+ prefabId +"/CharacterEffect";
			return _editViewingAsync<T>(resourcePath, () => {
				return _loadAssetByResourceTypeAndAssetNameAsync<T>(ResourceType.Other, resourcePath);
			});
		}

		// 指定したリソースが存在すれば、それを返す
		T _editViewingSync<T>(string resourcePath, Func<T> selector) where T : UnityEngine.Object
		{
			// With EditView off, Resources is never consulted.
			if (GlobalContainer.Config.EditView == false)
			{
				return selector();
			}

			// Resources以下にあるかを確認
			var obj = Resources.Load<T>(resourcePath);
			// Resources.Load returns null when nothing is at the path, so the bundle load runs
			// instead.
			if (obj == null)
			{
				return selector();
			}

			// The warning makes each Resources substitution visible in the log.
			Debug.LogWarning("EditViewing = " + resourcePath);
			return obj;
		}

		// 指定したリソースが存在すれば、それを返す
		IObservable<T> _editViewingAsync<T>(string resourcePath, Func<IObservable<T>> selector) where T : UnityEngine.Object
		{
			if (GlobalContainer.Config.EditView == false)
			{
				return selector();
			}

			// Starting from Return(true) defers the Resources lookup until subscription rather
			// than running it when this method is called.
			return Observable.Return(true)
			.SelectMany(_ => MonoBehaviours.Loader.LoadObjectFromResourceAsync<T>(resourcePath))
			.SelectMany(editViewResult => {
				// A null result means there is no override, so only then does the bundle-based
				// selector run.
				if (editViewResult == null)
				{
					return selector();
				}
				else
				{
					Debug.LogWarning("EditViewing = " + resourcePath);
					return Observable.Return(editViewResult);
				}
			});
		}

		// Resouceのパスを取得
		string _editViewingCharacterResourcesPath(UInt32 id, string assetName)
		{
			// Maps an asset name to a Resources folder; for id 7, "Action1" gives
			// "Character/7/Battle". Like the sync dispatcher, this tests "skillbutton_" before
			// "skill". Unmatched names are logged and return null.
			if (assetName == "Character") {
				return "Character/" + id.ToString();
			}
			if (assetName == "UICharacter") {
				return "UICharacter/" + id.ToString();
			}
			if (assetName.Contains ("thumb_")) {
				return "Character/" + id.ToString ();
			}
			if (assetName.Contains ("skillbutton_")) {
				return "Character/" + id.ToString()+"/Battle";
			}
			if (assetName.Contains ("Action")) {
				return "Character/" + id.ToString() +"/Battle";
			}
			if (assetName.Contains ("Bullet")) {
				return "Character/" + id.ToString () + "/Battle";
			}
			if (assetName.Contains ("skill")) {
				return "UICharacter/" + id.ToString () + "/SkillIcon";
			}
			Debug.LogError ("_editViewingResourcesPath Make Failure " + assetName + " id " + id);
			return null;
		}

		T _loadAssetByAssetBundleNameAndAssetName<T>(string assetBundleName, string assetName) where T : UnityEngine.Object
		{
			var assetBundleContainer = _getAssetBundleContainerByAssetBundleName(assetBundleName);
			var loadResult = assetBundleContainer.AssetBundle.LoadAsset<T>(System.IO.Path.GetFileNameWithoutExtension(assetName));
			return loadResult;
		}

		/// <summary>
		/// The lookup uses the normalized key while LoadAsset uses the file name: "Item/5" looks up
		/// "i5" and then loads "5".
		/// </summary>
		T _loadAssetByResourceTypeAndAssetName<T>(ResourceType resourceType, string assetName) where T : UnityEngine.Object
		{
			AssetBundleContainer assetBundleContainer = _getAssetBundleContainerByResourceTypeAndAssetName(resourceType, assetName);
			if (assetBundleContainer == null)
			{
				return null;
			}
			var loadResult = assetBundleContainer.AssetBundle.LoadAsset<T>(System.IO.Path.GetFileNameWithoutExtension(assetName));
			return loadResult;
		}

		IObservable<T> _loadAssetByAssetBundleNameAndAssetNameAsync<T>(string assetBundleName, string assetName) where T : UnityEngine.Object
		{
			// Gets the container first, downloading it if needed, then loads the asset from it
			// asynchronously.
			return _getAssetBundleContainerByAssetBundleNameAsync(assetBundleName)
			.SelectMany(assetBundleContainer => _loadAssetAsync<T>(Path.GetFileNameWithoutExtension(assetName), assetBundleContainer.AssetBundle));
		}

		IObservable<T> _loadAssetByResourceTypeAndAssetNameAsync<T>(ResourceType resourceType, string assetName) where T : UnityEngine.Object
		{
			AssetBundleContainer assetBundleContainer = _getAssetBundleContainerByResourceTypeAndAssetName(resourceType, assetName);
			if (assetBundleContainer == null)
			{
				// A missing container yields a single null value instead of an error, so callers
				// such as WhenAll still complete.
				return Observable.Return((T)null);
			}
			return _loadAssetAsync<T>(Path.GetFileNameWithoutExtension(assetName), assetBundleContainer.AssetBundle);
		}

		IObservable<T> _loadAssetAsync<T>(string name, UnityEngine.AssetBundle assetBundle) where T : UnityEngine.Object
		{
			// Disposing the subscription requests cancellation through the token passed to the
			// coroutine.
			return Observable.FromMicroCoroutine <T>((observer, cancellationToken) => _loadAssetCoroutine<T>(name, assetBundle, observer, cancellationToken));
		}

		IEnumerator _loadAssetCoroutine<T>(string name, UnityEngine.AssetBundle assetBundle, IObserver<T> observer, UniRx.CancellationToken cancellationToken) where T : UnityEngine.Object
		{
			var request = assetBundle.LoadAssetAsync<T>(name);
			// Polls the request once per frame until it finishes or is cancelled.
			while (!request.isDone && !cancellationToken.IsCancellationRequested)
			{
				yield return null;
			}
			// A cancelled load ends without OnNext or OnCompleted.
			if (cancellationToken.IsCancellationRequested)
			{
				yield break;
			}
			// If the bundle holds no asset of that name and type, the asset is null, so null is
			// emitted.
			observer.OnNext((T)request.asset);
			observer.OnCompleted();
		}

		AssetBundleContainer _getAssetBundleContainerByAssetBundleName(string assetBundleName)
		{
			// Logs and returns null, so callers must handle the missing case.
			if (!_assetBundleNameToAssetBundleContainerMap.ContainsKey(assetBundleName))
			{
				Debug.LogError("assetBundle not found error assetBundleName = " + assetBundleName);
				return null;
			}
			return _assetBundleNameToAssetBundleContainerMap[assetBundleName];
		}

		AssetBundleContainer _getAssetBundleContainerByResourceTypeAndAssetName(ResourceType resourceType, string assetName)
		{
			// Builds the key the same way _cacheAssetBundleContainer does when it registers asset
			// names.
			string normalizedAssetName = _normalizeAssetName(resourceType, assetName);
			if (!_assetNameToAssetBundleContainerMap.ContainsKey(normalizedAssetName))
			{
				Debug.LogError("assetBundle not found error normalizedAssetName = " + normalizedAssetName);
				return null;
			}
			return _assetNameToAssetBundleContainerMap[normalizedAssetName];
		}
		
		IObservable<AssetBundleContainer> _getAssetBundleContainerByAssetBundleNameAsync(string assetBundleName)
		{
			// The indexer throws if no master is registered, so the bundle must have come from an
			// earlier _loadAll.
			var master = _assetBundleNameToMasterMap[assetBundleName];

			// Passes true so the bundles this one depends on are loaded alongside it.
			return _loadAssetBundleContainerFromMemoryOrCacheOrDownload(master, true);
		}

		public IObservable<AssetBundleManager> LoadForFirstScene(IProgress<ProgressStatus> progress = null)
		{
			return _loadAll(GlobalContainer.MasterManager.AssetBundleMaster.GetAssetBundlesByMaxGroup(Step.Minimum), progress);
		}

		public IObservable<AssetBundleManager> LoadAll(Step step, IProgress<ProgressStatus> progress = null)
		{
			return _loadAll(GlobalContainer.MasterManager.AssetBundleMaster.GetAssetBundlesByMaxGroup(step), progress);
		}

		IObservable<AssetBundleManager> _loadAll(Response.Master.AssetBundle[] assetBundleMasters, IProgress<ProgressStatus> progress = null)
		{
			// The manifest must be cached before the bundles load, because the bundle set is
			// expanded with _assetBundleManifest. Last waits for every sequential bundle load to
			// finish. Character and field bundles are then unloaded while their loaded objects are
			// kept, so they load again from download or cache on the next request.
			return _loadAssetBundleManifest()
			.Do(_cacheAssetBundleManifest)
			.SelectMany(_ => _loadAssetBundleContainersFromMemoryOrCacheOrDownload(assetBundleMasters, progress).Last())
			.Do(_ => UnloadAllCharacters(null, false))// キャラは毎回読み込み直す
			.Do(_ => UnloadAllFields(null, false)) // フィールドを読み直す必要がある
			.Select(_ => this);
		}

		/// <summary>
		/// Unloads with false, so objects already taken from the bundles survive. The in-flight map
		/// and the dependency tables are left untouched. CleanCache also clears Unity's download
		/// cache.
		/// </summary>
		public void UnloadAll(bool cleanCache = false)
		{
			foreach (var assetBundleContainer in _assetBundleNameToAssetBundleContainerMap.Values)
			{
				assetBundleContainer.AssetBundle.Unload(unloadAllLoadedObjects: false);
			}
			_assetBundleNameToAssetBundleContainerMap.Clear();
			_assetNameToAssetBundleContainerMap.Clear();
			_assetBundleNameToMasterMap.Clear();

			if (cleanCache)
			{
				Caching.CleanCache();
			}
		}

		void _unload(string assetBundleName, bool unloadAllLoadedObjects = true)
		{
			if (!_assetBundleNameToAssetBundleContainerMap.ContainsKey(assetBundleName))
			{
				return;
			}

			AssetBundleContainer assetBundleContainer = _assetBundleNameToAssetBundleContainerMap[assetBundleName];

			// The names are read before Unload, because the bundle cannot be queried after it is
			// unloaded.
			string[] assetNames = assetBundleContainer.AssetBundle.GetAllAssetNames();

			assetBundleContainer.AssetBundle.Unload(unloadAllLoadedObjects);

			_assetBundleNameToAssetBundleContainerMap.Remove(assetBundleName);

			// Keys are removed by the same normalized names that _cacheAssetBundleContainer stores,
			// and only where they still point at this container.
			foreach (var assetName in assetNames)
			{
				var normalizedAssetName = _normalizeBundledAssetName(assetBundleContainer, assetName);
				AssetBundleContainer registered;
				if (normalizedAssetName != null && _assetNameToAssetBundleContainerMap.TryGetValue(normalizedAssetName, out registered) && registered == assetBundleContainer)
				{
					_assetNameToAssetBundleContainerMap.Remove(normalizedAssetName);
				}
			}
		}

		public void UnloadCharacter(UInt32 characterId, bool unloadAllLoadedObjects = true)
		{
			string assetBundleName = string.Format(CHARACTER_ASSET_BUNDLE_NAME_FORMAT, characterId);
			_unload(assetBundleName, unloadAllLoadedObjects);

			// Also unloads every bundle that depends on this character's bundle. The indexer needs
			// the manifest tables and throws for a bundle the manifest does not list.
			foreach (var childAssetbundleName in _dependChildren[assetBundleName])
			{
				_unload(childAssetbundleName, unloadAllLoadedObjects);
			}
		}

		public void UnloadAllCharacters(IEnumerable<UInt32> ignoreCharacterIds, bool unloadAllLoadedObjects = true)
		{
			// Candidates come from the master map, so characters whose master was never registered
			// are not visited; _unload silently skips bundles that are not loaded.
			var masters = _assetBundleNameToMasterMap
				.Select(map => { return map.Value; })
				.Where(master => master.ResourceType == ResourceType.Character);

			if (ignoreCharacterIds != null)
			{
				masters = _ignoreIdsFromMasters(masters, ignoreCharacterIds, CHARACTER_ASSET_BUNDLE_NAME_FORMAT);
			}

			foreach (var master in masters)
			{
				string assetBundleName = _getAssetBundleName(master);
				_unload(assetBundleName, unloadAllLoadedObjects);
			}
		}

		public void UnloadAllFields(IEnumerable<UInt32> ignoreFieldIds, bool unloadAllLoadedObjects = true)
		{
			// Both field prefab and field sprite bundles are unloaded.
			var masters = _assetBundleNameToMasterMap
				.Select(map => { return map.Value; })
				.Where(master => master.ResourceType == ResourceType.FieldPrefab || master.ResourceType == ResourceType.FieldSprite);

			if (ignoreFieldIds != null)
			{
				masters = _ignoreIdsFromMasters(masters, ignoreFieldIds, FIELD_ASSET_BUNDLE_NAME_FORMAT);
			}

			foreach (var master in masters)
			{
				string assetBundleName = _getAssetBundleName(master);
				_unload(assetBundleName, unloadAllLoadedObjects);
			}
		}

		public void UnloadAllGameStoryImages(bool unloadAllLoadedObjects = true)
		{
			var masters = _assetBundleNameToMasterMap
				.Select(map => { return map.Value; })
				.Where(master => master.ResourceType == ResourceType.GameStoryImage);

			foreach (var master in masters)
			{
				string assetBundleName = _getAssetBundleName(master);
				_unload(assetBundleName, unloadAllLoadedObjects);
			}
		}

		IEnumerable<Response.Master.AssetBundle> _ignoreIdsFromMasters(IEnumerable<Response.Master.AssetBundle> masters, IEnumerable<UInt32> ignoreIds, string ignoreFormat)
		{
			// For ignoreIds {7}, the kept set is "character/7" plus all of its dependencies, so a
			// kept character also keeps the bundles it relies on. A name absent from
			// _dependParents makes the indexer throw.
			var ignoreBundleNames = ignoreIds.Distinct().Select(id => { return string.Format(ignoreFormat, id); });
			var masterBundleNames = ignoreBundleNames.SelectMany(bundleName => { return _dependParents[bundleName]; }).Distinct();
			ignoreBundleNames = ignoreBundleNames.Concat(masterBundleNames).Distinct();

			return masters.Where(master => {
				// A master is kept for unloading only if its bundle name differs from every
				// ignored name.
				return ignoreBundleNames.All(ignoreBundleName => { return master.BundleName != ignoreBundleName; });
			});
		}

		IObservable<UnityEngine.AssetBundleManifest> _loadAssetBundleManifest()
		{
			string assetBundleVersionHash = GlobalContainer.MasterManager.ConfigMaster.GetAssetBundleVersionHash();
			// The manifest bundle is named after the platform and sits under a root that also ends
			// with the platform, giving "{root}Android?hash=...".
			string url = _getRootUrl() + _getPlatformIdentifier() + string.Format("?hash={0}", assetBundleVersionHash);

			// assetbundleのmanifestをダウンロード
			IObservable<WWW> www = ObservableWWW.GetWWW(url)
			.Timeout(TimeSpan.FromSeconds(WWW_TIMEOUT))
			.OnErrorRetry((TimeoutException e) => {
				Debug.LogWarning("Retry loading assetBundleManifest: " + e.Message);
			}, TimeSpan.FromSeconds(1))
			.OnErrorRetry((WWWErrorException e) => {
				Debug.LogWarning("Retry loading assetBundleManifest: " + e.Message);
			}, TimeSpan.FromSeconds(1))
			;

			return www.Select(www_ => {
				// The manifest is read from the asset Unity names "AssetBundleManifest", and the
				// bundle is then unloaded with false so the manifest object stays usable.
				var assetBundleManifest = www_.assetBundle.LoadAsset<UnityEngine.AssetBundleManifest>("AssetBundleManifest");
				www_.assetBundle.Unload(false);
				return assetBundleManifest;
			});
		}

		IObservable<AssetBundleContainer> _loadAssetBundleContainersFromMemoryOrCacheOrDownload(Response.Master.AssetBundle[] assetBundleMasters, IProgress<ProgressStatus> progress = null)
		{
			var targetBundleNames = assetBundleMasters
				.Select(master => _getAssetBundleName(master));

			// GetAllDependencies includes indirect dependencies, so the combined list covers the
			// whole dependency closure before duplicates are removed.
			var dependentBundleNames = targetBundleNames
				.SelectMany(bandleName => _assetBundleManifest.GetAllDependencies(bandleName))
				;

			List<string> allBundleNames = targetBundleNames.Concat(dependentBundleNames).Distinct().ToList();

			// Every bundle name, including each dependency, must have a master here, or the
			// indexers below throw.
			var allAssetBundleMasters = GlobalContainer.MasterManager.AssetBundleMaster.GetAllAssetBundlesByBundleName();

			// GameStoryImageはここではロードせず、マスタだけ登録しておく
			var gameStoryBundleNames = allBundleNames.Where(bundleName => { return allAssetBundleMasters[bundleName].ResourceType == ResourceType.GameStoryImage; }).ToArray();
			foreach (var gameStoryBundleName in gameStoryBundleNames)
			{
				if (!_assetBundleNameToMasterMap.ContainsKey(gameStoryBundleName))
				{
					_assetBundleNameToMasterMap.Add(gameStoryBundleName, allAssetBundleMasters[gameStoryBundleName]);
				}
				allBundleNames.Remove(gameStoryBundleName);
			}

			// Taken after the GameStoryImage removal, so reports run from 1 of N to N of N over
			// the bundles actually loaded.
			uint totalCount = (uint)allBundleNames.Count();

			// Sorts by ResourceType enum value so that bundle kinds load in ascending enum order.
			var dependAssetBundleMasters = allBundleNames.Select(bandleName => allAssetBundleMasters[bandleName])
			.OrderBy(assetbunde => assetbunde.ResourceType);// 骨格のロード順が依存されているので， 最低限の順番をつけておく
			return dependAssetBundleMasters
			.Select((assetbunde, i) => {
				return _loadAssetBundleContainerFromMemoryOrCacheOrDownload(assetbunde)
				.Do(_ => {
					if (progress != null) {
						progress.Report (new ProgressStatus ((uint)(i + 1), totalCount));
					}
				});
			}).Concat();
		}

		/// <summary>
		/// Returns a container already in memory, joins a load already in flight, or starts a new
		/// shared download.
		/// </summary>
		IObservable<AssetBundleContainer> _loadAssetBundleContainerFromMemoryOrCacheOrDownload(Response.Master.AssetBundle assetBundleMaster, bool isCheckDependency = false, IProgress<float> progress = null)
		{
			string bundleName = _getAssetBundleName(assetBundleMaster);

			if (_assetBundleNameToAssetBundleContainerMap.ContainsKey(bundleName))
			{
				// memory
				return Observable.Return(_assetBundleNameToAssetBundleContainerMap[bundleName]);
			}
			else if (_assetBundleNameToObservableMap.ContainsKey(bundleName))
			{
				// かぶったらキャッシュしておいたものを
			}
			else
			{
				// cache router

				var observable = _loadAssetBundleContainerFromCacheOrDownload(assetBundleMaster, progress)
				.Do(abc => _cacheAssetBundleContainer(abc))
				.Publish()
				.RefCount();

				_assetBundleNameToObservableMap.Add(bundleName, observable);
			}

			if (isCheckDependency)
			{
				// Only dependencies with a registered master are loaded here, without their own
				// dependency check. The merged stream ends once all of them and this bundle
				// finish, and then the cached container is returned.
				string[] dependencies = _dependParents[bundleName];
				if (dependencies.Length > 0)
				{
					var observables = dependencies
						.Where(dependencieBundleName => _assetBundleNameToMasterMap.ContainsKey(dependencieBundleName))
						.Select(dependencieBundleName => _assetBundleNameToMasterMap[dependencieBundleName])
						.Select(master => _loadAssetBundleContainerFromMemoryOrCacheOrDownload(master))
						.ToList();

					observables.Add(_assetBundleNameToObservableMap[bundleName]);

					return Observable.Merge(observables)
						.Last()
						.Select(_ => _assetBundleNameToAssetBundleContainerMap[bundleName]);
				}
			}

			return _assetBundleNameToObservableMap[bundleName];
		}

		IObservable<AssetBundleContainer> _loadAssetBundleContainerFromCacheOrDownload(Response.Master.AssetBundle assetBundleMaster, IProgress<float> progress = null)
		{
			return _loadAssetBundleFromCacheOrDownload(assetBundleMaster, progress).Select(assetBundle => new AssetBundleContainer(assetBundleMaster, assetBundle));
		}

		IObservable<UnityEngine.AssetBundle> _loadAssetBundleFromCacheOrDownload(Response.Master.AssetBundle assetBundleMaster, IProgress<float> progress = null)
		{
			string bundleName = _getAssetBundleName(assetBundleMaster);
			string assetBundleVersionHash = GlobalContainer.MasterManager.ConfigMaster.GetAssetBundleVersionHash();
			// For bundle "character/7" at version 3, this yields
			// "{root}character/7?version=3&hash=...". Unity reuses a cached copy stored with that
			// version instead of downloading it again.
			string url = _getRootUrl() + bundleName + string.Format("?version={0}&hash={1}", assetBundleMaster.Version, assetBundleVersionHash);
			GlobalContainer.Logger.Debug(url);
			return ObservableWWW.LoadFromCacheOrDownload(url, (int)assetBundleMaster.Version, progress)
			.Timeout(TimeSpan.FromSeconds(WWW_TIMEOUT))
			.OnErrorRetry((TimeoutException e) => {
				Debug.LogWarning("timeout loading assetbundle " + bundleName + ": " + e.Message);
			}, TimeSpan.FromSeconds(1))
			.OnErrorRetry((WWWErrorException e) => {
				Debug.LogWarning("WWWError loading assetbundle " + bundleName + ": " + e.Message);
			}, TimeSpan.FromSeconds(1))
			;
		}

		void _cacheAssetBundleManifest(UnityEngine.AssetBundleManifest assetBundleManifest)
		{
			// Must run before any dependency lookup or unload that reads _dependParents or
			// _dependChildren.
			_assetBundleManifest = assetBundleManifest;

			foreach (var bundleName in assetBundleManifest.GetAllAssetBundles())
			{
				// 依存先を計算してキャッシュ 
				_dependParents[bundleName] = _assetBundleManifest.GetAllDependencies(bundleName);
			}

			// 子を計算してキャッシュ
			foreach (var bundleName in assetBundleManifest.GetAllAssetBundles())
			{
				// Scans every parent list for each bundle, so the cost grows with the square of
				// the bundle count.
				_dependChildren[bundleName] = _dependParents
							.Where(parent => parent.Value.Contains(bundleName))
							.Select(parent => parent.Key)
							.ToArrayWithOptimization()
							;
			}
		}

		string _normalizeBundledAssetName(AssetBundleContainer assetBundleContainer, string assetName)
		{
			// Strips a known root prefix, compared case-insensitively, so
			// "Assets/Elsavio/AssetBundles/Item/5.png" becomes "Item/5.png" before
			// normalizing, matching the resource paths the public loaders build.
			var str = assetName;
			// Roots are tried in order, and after one is stripped the next is compared against the
			// shortened string.
			for (var j = 0 ; j < ASSETBUNDLE_ROOT.Length ; j ++) {
				if (str.ToLower().IndexOf(ASSETBUNDLE_ROOT [j].ToLower ()) == 0) {
					str = str.Substring (ASSETBUNDLE_ROOT [j].Length);
				}
			}
			return _normalizeAssetName(assetBundleContainer.Master.ResourceType, str);
		}

		void _cacheAssetBundleContainer(AssetBundleContainer assetBundleContainer)
		{
			// The bundle-name entry is overwritten, while asset-name keys keep their first
			// registrant.
			_assetBundleNameToAssetBundleContainerMap[_getAssetBundleName(assetBundleContainer.Master)] = assetBundleContainer;
			foreach (var assetName in assetBundleContainer.AssetBundle.GetAllAssetNames())
			{
				var normalizedAssetName = _normalizeBundledAssetName(assetBundleContainer, assetName);
				// A null key means the resource type has no normalization, so that asset is not
				// indexed.
				if (normalizedAssetName != null && !_assetNameToAssetBundleContainerMap.ContainsKey(normalizedAssetName))
				{
					_assetNameToAssetBundleContainerMap.Add(normalizedAssetName, assetBundleContainer);
				}
			}
			{
				string bundleName = _getAssetBundleName(assetBundleContainer.Master);

				if (!_assetBundleNameToMasterMap.ContainsKey(bundleName))
				{
					_assetBundleNameToMasterMap.Add(bundleName, assetBundleContainer.Master);
				}

				// Removing the in-flight entry makes later requests take the in-memory path.
				if (_assetBundleNameToObservableMap.ContainsKey(bundleName))
				{
					_assetBundleNameToObservableMap.Remove(bundleName);
				}
			}
		}

		string _getRootUrl()
		{
			// Joins the base URL, the configured AssetBundle value (or a fixed default when it is
			// null), and the platform, ending with a slash.
			return string.Format("{0}{1}/{2}/", GlobalContainer.MasterManager.ConfigMaster.GetAssetBundleBaseUrl(), GlobalContainer.Config.AssetBundle != null ? GlobalContainer.Config.AssetBundle : "1.5.0", _getPlatformIdentifier());
		}

		string _getPlatformIdentifier()
		{
			string platformIdentifier = "Android";
			return platformIdentifier;
		}

		string _getAssetBundleName(Response.Master.AssetBundle assetBundleMaster)
		{
			return string.Format("{0}", assetBundleMaster.BundleName);
		}

		/// <summary>
		/// The prefixes keep types apart that share numbers, so item 10403 ("i10403") and thumb
		/// 10403 ("ct10403") differ. Character keys are the lowercase directory, so
		/// "Character/7/Character.prefab" gives "character/7". Any other type returns null.
		/// </summary>
		string _normalizeAssetName(ResourceType resourceType, string assetName)
		{
			if (resourceType == ResourceType.CharacterThumb)
			{
				// キャラクタThumbは小文字のみ登録されているので強制小文字化
				return "ct" + Path.GetFileNameWithoutExtension(assetName).ToLower();
			}
			if (resourceType == ResourceType.CharacterSkillButton)
			{
				return "csb" + Path.GetFileNameWithoutExtension(assetName).ToLower();
			}
			if (resourceType == ResourceType.CharacterSkill)
			{
				return "cs" + Path.GetFileNameWithoutExtension(assetName).ToLower();
			}
			if (resourceType == ResourceType.Item)
			{
				return "i" + Path.GetFileNameWithoutExtension(assetName).ToLower();
			}
			if (resourceType == ResourceType.BGM || resourceType == ResourceType.SE || resourceType == ResourceType.Voice)
			{
				// SoundEffect
				return Path.GetFileNameWithoutExtension(assetName).ToLower();
			}
			if (resourceType == ResourceType.Character)
			{
				// キャラクタのpath (E.g. Assets/Resources/Character/Player.prefab)
				return Path.GetDirectoryName(assetName).ToLower();
			}

			return null;
		}
		/// <summary>
		/// Pairs a loaded bundle with its master; the master's ResourceType decides how the
		/// bundle's asset names are normalized.
		/// </summary>
		class AssetBundleContainer
		{
			public Response.Master.AssetBundle Master;
			public UnityEngine.AssetBundle AssetBundle;

			public AssetBundleContainer(Response.Master.AssetBundle master, UnityEngine.AssetBundle assetBundle)
			{
				Master = master;
				AssetBundle = assetBundle;
			}
		}
	}
#pragma warning restore
}
