/*
 * Serves game stories by ID from a dictionary built from the master response on first request,
 * then reused.
 */
using System.Collections.Generic;
using UnityEngine;
using Elsavio.Core.WebApi.Response.Master;

using UniLinq;

namespace Elsavio.Master
{
    public class GameStoryMaster : AbstractMaster<GameStoryMasterResponse>
    {
        private Dictionary<uint, GameStory> _gameStoryCache;

        public GameStory GetGameStory(uint gameStoryId)
        {
            _setCacheIfNeed();
            // An unknown ID throws KeyNotFoundException rather than returning null.
            return _gameStoryCache[gameStoryId];
        }

        private void _setCacheIfNeed()
        {
            if (_gameStoryCache != null)
            {
                return;
            }

            _gameStoryCache = _response.GameStories.ToDictionary(gameStory => gameStory.ID);
        }
    }
}
