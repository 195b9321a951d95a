using System.Collections.Generic;
using System.Linq;
using UniRx;
using Xunit;

namespace Elsavio.Tests
{
    public class ArenaTests
    {
        private static List<T> Collect<T>(UniRx.IObservable<T> source)
        {
            var values = new List<T>();
            source.Subscribe(values.Add);
            return values;
        }

        [Fact]
        public void ChangeDeckPostsTheIds()
        {
            using (var h = new Harness())
            {
                h.Answer("Arena/ChangeDeck", "{'PlayerArena': {'Name': 'me', 'DeckCharacters': [{'CharacterID': 101, 'Level': 3}]}}");
                var server = h.Server;
                var changed = Collect(GlobalContainer.RepositoryManager.PlayerArenaRepository.ChangeDeck(new uint[] { 7, 3 }));
                Harness.RunUntil(() => changed.Count == 1);
                Assert.Equal(new[] { "7", "3" }, h.Requests("Arena/ChangeDeck").Single().Fields.Where(f => f.Key == "PlayerCharacterIDs").Select(f => f.Value));
                Assert.Equal(101u, changed[0].PlayerArena.DeckCharacters[0].CharacterID);
            }
        }
    }
}
