/*
 * Writes entries to LocalStorage and reads them back. A read succeeds only when the version
 * matches, when the first constructor argument matches the one used to write, and before the
 * lifetime has run out. Clear drops an entry at once.
 */
using System;
using System.Threading;
using Elsavio.Cache;
using Xunit;

namespace Elsavio.Tests
{
    public class CacheTests
    {
        public class Saved
        {
            public string Name { get; set; }
            public uint[] Ids { get; set; }
        }

        [Fact]
        public void AnEntryIsReadBackOnlyForItsVersionUntilItExpiresOrIsCleared()
        {
            using (new Harness())
            {
                var storage = new LocalStorage(5, true);
                storage.Set("k", new Saved { Name = "n", Ids = new uint[] { 1, 2 } }, "v1", TimeSpan.FromMinutes(1));
                var read = new LocalStorage(5).GetReferenceType<Saved>("k", "v1");
                Assert.Equal("n", read.Name);
                Assert.Equal(new uint[] { 1, 2 }, read.Ids);
                Assert.Null(storage.GetReferenceType<Saved>("k", "v2"));
                // An instance made with 6 does not see the entry written under 5.
                Assert.Null(new LocalStorage(6).GetReferenceType<Saved>("k", "v1"));

                storage.Set("v", 42, null, null);
                // Stored with a null version, the value reads back even when a version is asked
                // for.
                Assert.Equal(42, storage.GetValueType<int>("v", "any"));
                Assert.True(storage.Clear("v"));
                Assert.Null(storage.GetValueType<int>("v"));

                storage.Set("short", new Saved { Name = "s" }, "v1", TimeSpan.FromMilliseconds(200));
                Assert.NotNull(storage.GetReferenceType<Saved>("short", "v1"));
                Thread.Sleep(300);
                Assert.Null(storage.GetReferenceType<Saved>("short", "v1"));
            }
        }
    }
}
