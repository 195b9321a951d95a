/*
 * Checks three core services: the time handler's clock, server sync and timer; the random
 * generator's ranges; and the scene container's per-type caching. Only the time test builds a
 * Harness, because its timer fires only while the engine loop runs frames. The container test
 * clears the static SceneContainer first, so a registration left by another test cannot leak in.
 */
using System;
using System.Collections.Generic;
using Elsavio.Random;
using Elsavio.TimeUtil;
using UniRx;
using Xunit;

namespace Elsavio.Tests
{
    public class CoreTests
    {
        [Fact]
        public void TimeHandlerFollowsTheServerClockAndItsTimerFiresOnTheLoop()
        {
            using (new Harness())
            {
                var handler = new TimeHandler();
                // Whole seconds since the Unix epoch. The window of one second on either side
                // allows for a tick between this line and the handler's read.
                uint now = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                Assert.InRange(handler.UnixTime, now - 1, now + 1);
                handler.SynchronizeWithServerTime(1000000000u);
                // After syncing to 1000000000 the clock reads that value, or one more if a second
                // passed before the read.
                Assert.InRange(handler.UnixTime, 1000000000u, 1000000001u);

                var started = DateTime.UtcNow;
                var fired = new List<long>();
                handler.Timer(0.2f).Subscribe(fired.Add);
                // Subscribing does not fire the timer. It fires only once the loop below runs
                // frames.
                Assert.Empty(fired);
                Harness.RunUntil(() => fired.Count > 0);
                Assert.True(DateTime.UtcNow - started >= TimeSpan.FromSeconds(0.2));
            }
        }

        [Fact]
        public void RandomGeneratorStaysInRangeAndLotsOnlyFromItsTargets()
        {
            var random = new RandomGenerator();
            for (int i = 0; i < 200; i++)
            {
                Assert.InRange(random.GenerateInt(3), 0, 2);
                Assert.False(random.Lot(0f));
                Assert.Contains(random.Lot(new List<string> { "a", "b" }), new[] { "a", "b" });
            }
        }

        [Fact]
        public void ContainerBuildsOncePerTypeUntilClearedAndThrowsWithoutAFactory()
        {
            int built = 0;
            SceneContainer.Clear();
            SceneContainer.Register(() => { built++; return new object(); });
            var first = SceneContainer.Get<object>();
            Assert.Same(first, SceneContainer.Get<object>());
            Assert.Equal(1, built);
            SceneContainer.Clear();
            Assert.False(SceneContainer.Contains<object>());
            Assert.Throws<KeyNotFoundException>(() => SceneContainer.Get<object>());
        }
    }
}
