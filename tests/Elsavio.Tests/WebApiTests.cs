/*
 * Checks the web API requester end to end against the harness server and against HeldListener.
 * HeldListener is a local HTTP listener that holds each answer until the test releases it. The
 * tests cover the headers and fields each request carries, the rule that a request goes out only
 * after the one before it is answered, and the panels that global errors and failures open. They
 * also check how Cancel and Retry on those panels end or resend a request, and the decoding of
 * encrypted answers checked by a hash header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Cysanor.Security;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.FrameWork;
using Elsavio.Datas.Request;
using Elsavio.GlobalModal;
using MsgPack.Serialization;
using UniRx;
using Xunit;

namespace Elsavio.Tests
{
    public class WebApiTests
    {
        [Fact]
        public void GetAndPostCarryHeadersAndFieldsAndGiveBackTheContent()
        {
            using (var h = new Harness())
            {
                // CheckAlive is answered with the bare content, while CheckSpeed's answer spells
                // out the Content and GlobalError envelope. Either way, the subscriber gets just
                // the content.
                h.Answer("FrameWork/CheckAlive", "{'Alive': true}").Answer("FrameWork/CheckSpeed", "{'Content': {'Success': true}, 'GlobalError': null}");
                var server = h.Server;
                GlobalContainer.SetPlayerIDAndSessionID(12, "the-session");
                GlobalContainer.SetMasterVersion("m-3");

                // Collect subscribes and gathers the values; nothing arrives until the engine loop
                // runs below.
                var got = Harness.Collect(GlobalContainer.WebApiRequester.Get<PlayerStatusIDRequest, CheckAliveResponse>("FrameWork/CheckAlive", new PlayerStatusIDRequest { ID = 5 }));
                var posted = Harness.Collect(GlobalContainer.WebApiRequester.Post<PlayerStatusIDRequest, CheckSpeedResponse>("FrameWork/CheckSpeed", new PlayerStatusIDRequest { ID = 9 }));
                Harness.RunUntil(() => got.Count == 1 && posted.Count == 1);

                Assert.True(got[0].Alive);
                Assert.True(posted[0].Success);
                var get = h.Requests("FrameWork/CheckAlive").Single();
                Assert.Equal("GET", get.Method);
                Assert.Equal("5", get.Field("ID"));
                // The session, master version and device headers come from the GlobalContainer
                // state set above.
                Assert.Equal("the-session", get.Headers["x-elsavio-session-id"]);
                Assert.Equal("m-3", get.Headers["x-elsavio-master-version"]);
                // The device identifier header reads "Android" under the harness.
                Assert.Equal("Android", get.Headers["x-device-unique-identifier"]);
                var post = h.Requests("FrameWork/CheckSpeed").Single();
                Assert.Equal("POST", post.Method);
                Assert.Equal("9", post.Field("ID"));
                // Each answer refreshes the TimeHandler, so after the two replies its Unix time
                // must fall within the last two seconds.
                var now = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                Assert.InRange(GlobalContainer.TimeHandler.UnixTime, now - 2, now);
            }
        }

        /// <summary>A loopback listener whose answers the test hands out one by one.</summary>
        private sealed class HeldListener : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            /// <summary>
            /// Starts at zero, so every request waits until Release is called.
            /// </summary>
            private readonly SemaphoreSlim _release = new SemaphoreSlim(0);
            /// <summary>
            /// Records each request's query string in arrival order. It is locked because the
            /// listener thread adds to it while the test reads it.
            /// </summary>
            public readonly List<string> Received = new List<string>();

            public HeldListener(int port, Func<HttpListenerContext, byte[]> answer)
            {
                _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                _listener.Start();
                // Points the requester at this listener, so every later request comes here instead
                // of the harness server.
                GlobalContainer.Config.SetWebApiHost("http://127.0.0.1:" + port);
                // Handles one request at a time on a background thread. The next GetContext runs
                // only after the current answer is written, so the test controls each reply.
                // Closing the listener makes GetContext throw, and one of the catches ends the
                // loop.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var context = _listener.GetContext();
                            lock (Received) Received.Add(context.Request.Url.Query);
                            // The request is recorded before the thread waits. Count therefore
                            // shows a request as received while its answer is still held.
                            _release.Wait();
                            byte[] body = answer(context);
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                        }
                    }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();
            }

            public int Count { get { lock (Received) return Received.Count; } }
            /// <summary>
            /// Lets n answers through. Extra releases are kept by the semaphore for later requests.
            /// </summary>
            public void Release(int n = 1) { _release.Release(n); }
            public void Dispose() { _listener.Close(); }
        }

        /// <summary>
        /// Packs a CheckAlive envelope with MsgPack, in the binary form the listener sends back.
        /// ServerUnixTime is set to 1.
        /// </summary>
        private static byte[] Envelope(bool alive)
        {
            var stream = new MemoryStream();
            SerializationContext.Default.GetSerializer<ServerResponse<CheckAliveResponse>>().Pack(stream, new ServerResponse<CheckAliveResponse> { Content = new CheckAliveResponse { Alive = alive }, ServerUnixTime = 1 });
            return stream.ToArray();
        }

        [Fact]
        public void RequestsGoOneAtATimeInCallOrder()
        {
            // It uses the harness server's port plus one, so it does not clash with the harness
            // server.
            using (var h = new Harness())
            using (var held = new HeldListener(h.Server.Port + 1, _ => Envelope(true)))
            {
                var order = new List<int>();
                for (int i = 0; i < 3; i++)
                {
                    int n = i;
                    // All three calls are made before any answer, and each callback records its
                    // index.
                    GlobalContainer.WebApiRequester.Get<PlayerStatusIDRequest, CheckAliveResponse>("FrameWork/CheckAlive", new PlayerStatusIDRequest { ID = (uint)n })
                        .Subscribe(_ => order.Add(n));
                }
                for (int i = 0; i < 3; i++)
                {
                    // Waits until request i has arrived.
                    Harness.RunUntil(() => held.Count == i + 1);
                    // Runs the engine a further 0.2 seconds with answer i still held. If a later
                    // request were sent early, it would show up in held.Count here.
                    UnityEngine.EngineLoop.Run(0.2);
                    Assert.Equal(i + 1, held.Count);
                    // Only the answers already released have reached their subscribers.
                    Assert.Equal(i, order.Count);
                    held.Release();
                }
                Harness.RunUntil(() => order.Count == 3);
                Assert.Equal(new[] { 0, 1, 2 }, order);
                Assert.Equal(new[] { "?ID=0", "?ID=1", "?ID=2" }, held.Received);
            }
        }

        [Fact]
        public void GlobalErrorsOpenTheirPanelCancelEndsTheRequestAndRetrySendsItAgain()
        {
            using (var h = new Harness())
            {
                // A maintenance error with no content.
                h.Answer("FrameWork/CheckAlive", "{'Content': null, 'GlobalError': {'UnderMaintenance': true, 'MaintenanceOpenedAt': 1, 'MaintenanceClosedAt': 2, 'OfficialWebsiteUrl': 'u'}}");
                var server = h.Server;
                var errors = new List<Exception>();
                // Errors from the request go to the same list across every request in this test.
                var got = Harness.Collect(GlobalContainer.WebApiRequester.Get<CheckAliveResponse>("FrameWork/CheckAlive"), errors);
                Harness.Shown<MaintenancePanel>();
                // Cancel on the maintenance panel ends the request with an error and no value.
                GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent { Command = GlobalModalCommand.Cancel });
                Harness.RunUntil(() => errors.Count == 1);
                Assert.Empty(got);

                // Each other global error flag opens its own panel, and Cancel closes it.
                foreach (var error in new[] { "InvalidAppVersion", "InvalidMasterVersion", "SessionNotFound" })
                {
                    h.Answer("FrameWork/CheckAlive", "{'GlobalError': {'" + error + "': true}}");
                    Harness.Collect(GlobalContainer.WebApiRequester.Get<CheckAliveResponse>("FrameWork/CheckAlive"), errors);
                    if (error == "InvalidAppVersion") Harness.Shown<InvalidAppVersionPanel>();
                    else if (error == "InvalidMasterVersion") Harness.Shown<InvalidMasterVersionPanel>();
                    else Harness.Shown<InvalidSessionPanel>();
                    GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent { Command = GlobalModalCommand.Cancel });
                }

                // Removing the stored answer leaves the server with nothing to reply, which opens
                // the system error panel.
                File.Delete(Path.Combine(h.DataDir, "FrameWork/CheckAlive.json"));
                got = Harness.Collect(GlobalContainer.WebApiRequester.Get<CheckAliveResponse>("FrameWork/CheckAlive"), errors);
                Harness.Shown<SystemErrorPanel>();
                // The count before Retry lets the check below prove that Retry sends exactly one
                // more request.
                int sent = h.Requests("FrameWork/CheckAlive").Count();
                h.Answer("FrameWork/CheckAlive", "{'Alive': true}");
                // The answer is restored first, so the resent request succeeds and reaches the
                // subscriber from the failed call.
                Harness.Find<SystemErrorPanel>().Retry();
                Harness.RunUntil(() => got.Count == 1);
                Assert.True(got[0].Alive);
                Assert.Equal(sent + 1, h.Requests("FrameWork/CheckAlive").Count());
            }
        }

        [Fact]
        public void AnEncryptedAnswerIsDecodedAndOneWithAWrongHashIsRefused()
        {
            using (var h = new Harness())
            {
                var hasher = new HashComputer();
                var body = new MemoryStream();
                // The envelope is encrypted with a key derived from the hash of "token-1", the
                // same token the listener sends back in its header.
                new Cryptography(128).EncryptBinary(Envelope(true), hasher.ComputeHash("token-1"), body);
                byte[] sealedBody = body.ToArray();
                // The first answer carries the true hash of the encrypted body, and the second a
                // hash that doesn't match it. The queue is read once per request, on the listener
                // thread.
                var hashes = new Queue<string>(new[] { hasher.ComputeHash(sealedBody), "0bad" });
                // It is not in a using block, so it is disposed at the end of the test.
                var held = new HeldListener(h.Server.Port + 1, context =>
                {
                    context.Response.Headers["X-CRYPTO-TOKEN"] = "token-1";
                    context.Response.Headers["X-CRYPTO-HASH"] = hashes.Dequeue();
                    return sealedBody;
                });
                // Both answers are released at once, so neither request waits.
                held.Release(2);
                var errors = new List<Exception>();
                var got = Harness.Collect(GlobalContainer.WebApiRequester.Get<CheckAliveResponse>("FrameWork/CheckAlive", false), errors);
                Harness.RunUntil(() => got.Count == 1);
                Assert.True(got[0].Alive);

                // The same body arrives with the wrong hash and is refused. That opens the system
                // error panel, and Cancel ends the request with an error.
                Harness.Collect(GlobalContainer.WebApiRequester.Get<CheckAliveResponse>("FrameWork/CheckAlive", false), errors);
                Harness.Shown<SystemErrorPanel>();
                GlobalContainer.GlobalModalHandler.Close(new GlobalModalEvent { Command = GlobalModalCommand.Cancel });
                Harness.RunUntil(() => errors.Count == 1);
                held.Dispose();
            }
        }
    }
}
