/*
 * Feeling-icon view for story characters. Each variant takes an ICharacterView, a
 * StoryCharacterEmotionType, a Direction and an optional new Direction.
 */
using Elsavio.BattleScene;
using Elsavio.MonoBehaviours;
using Elsavio.Core.Game.GameStory;
using Elsavio.Grid;
using UnityEngine;

namespace Elsavio.UI.GameStory
{
    public interface IFeelingEffectView : IMonoBehaviour, IView
    {
        void PlayOwnFeelingIconAnimation (ICharacterView ichracterView, StoryCharacterEmotionType emotionType, Direction characterDirection, 
            Direction? changeCharacterDirection);
        /// <summary>
        /// Differs from the own variant only by an added optional StoryLayoutType.
        /// </summary>
        void PlayEnemyFeelingIconAnimation (ICharacterView ichracterView, StoryCharacterEmotionType emotionType, Direction characterDirection, 
            Direction? changeCharacterDirection, StoryLayoutType? _storyLayoutType);
        void DisableFeelingIcon ();
    }
}
