/*
 * Builds Unity UI Image components for banners by downloading PNG files relative to a base URI and
 * placing each on an Image loaded from a resource prefab. The public builders only form relative
 * paths, and every one ends in BuildUIImage. BuildUIImage downloads the texture, wraps it in a
 * sprite, loads the prefab and then assigns the sprite. The cache version goes on every request as
 * a query string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elsavio.MonoBehaviours;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.Banner
{
    public class BannerFactory
    {
        private readonly Uri _baseUri;
        private readonly string _cacheVersion;
        private const string UI_PREFAB_RESOURCE_PATH = "Banner/BannerUI";
        private const uint MAX_GACHA_BANNER_NUM = 5;

        public BannerFactory(Uri baseUri, string cacheVersion)
        {
            _baseUri = baseUri;
            _cacheVersion = cacheVersion;
        }

        public IObservable<Image[]> BuildGachaUIImage(uint gachaId)
        {
            var paths = new List<string>();
            // Always forms five paths. For example, gachaId 7 gives gacha/7_1.png through
            // gacha/7_5.png.
            for (var i = 1; i <= MAX_GACHA_BANNER_NUM; i++)
            {
                paths.Add(string.Format("gacha/{0}_{1}.png", gachaId, i));
            }
            return Observable.WhenAll(paths.Select(path => BuildUIImage(path)));
        }

        public IObservable<Image> BuildCampaignUIImage(uint campaignId)
        {
            return BuildUIImage(string.Format("campaign/{0}.png", campaignId));
        }

        public IObservable<Image> BuildInformationUIImage(string path)
        {
            return BuildUIImage(path + ".png");
        }

        public IObservable<Image> BuildEventUIImage(uint eventId)
        {
            return BuildUIImage(string.Format("event/{0}/main.png", eventId));
        }

        public IObservable<Image[]> BuildEventBoostCharacterUIImage(uint eventId, byte maxBoostCharacterNum)
        {
            var paths = new List<string>();
            // A maxBoostCharacterNum of 0 forms no paths.
            for (var i = 1; i <= maxBoostCharacterNum; i++)
            {
                paths.Add(string.Format("event/{0}/boost_character_{1}.png", eventId, i));
            }
            return Observable.WhenAll(paths.Select(path => BuildUIImage(path)));
        }

        public IObservable<Image> BuildUIImage(string path)
        {
            // A failed download becomes an empty sequence, so no Image is loaded or emitted for
            // that path and no error reaches the caller.
            return _buildSprite(path)
                .Catch((Exception ex) => Observable.Empty<Sprite>())
                .SelectMany(sprite => Loader.LoadComponentFromResourceAsync<Image>(UI_PREFAB_RESOURCE_PATH)
                    .Do(image =>
                    {
                        image.sprite = sprite;
                        // Sizes the Image to the sprite's pixel size.
                        image.SetNativeSize();
                    }));
        }

        private IObservable<Sprite> _buildSprite(string path)
        {
            return _loadTexture2D(path)
                .Select(texture =>
                {
                    // Uses the whole texture, with the pivot at the bottom-left corner.
                    return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                });
        }

        private IObservable<Texture2D> _loadTexture2D(string path)
        {
            // Resolved relative to the base, so if the base URI lacks a trailing slash, its last
            // path segment is replaced.
            var uri = new Uri(
                _baseUri, "banner/" + path + "?version=" + _cacheVersion);

            GlobalContainer.Logger.Debug(uri.AbsoluteUri);

            return ObservableWWW.GetWWW(uri.AbsoluteUri)
                .Select(www => www.textureNonReadable);
        }
    }
}
