// Stand-in game server: answers /api/<Path> with DIR/<Path>.json as msgpack and other paths with DIR's files; no game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using MsgPack;

namespace GameServer
{
    public record ReceivedRequest(string Method, string Path, List<KeyValuePair<string, string>> Fields, Dictionary<string, string> Headers)
    {
        public string Field(string name) => Fields.FirstOrDefault(f => f.Key == name).Value;
    }

    public sealed class StandInServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<ReceivedRequest> _requests = new List<ReceivedRequest>();
        private readonly string _root;

        private StandInServer(int port, string dataDir)
        {
            Port = port;
            _root = Path.GetFullPath(dataDir).TrimEnd(Path.DirectorySeparatorChar);
        }

        public int Port { get; }

        public IReadOnlyList<ReceivedRequest> Requests
        {
            get { lock (_requests) { return _requests.ToArray(); } }
        }

        // Port 0 takes a free one.
        public static StandInServer Start(int port, string dataDir)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            var server = new StandInServer(port, dataDir);
            server._listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server._listener.Start();
            new Thread(server.Listen) { IsBackground = true }.Start();
            return server;
        }

        public void Stop() => _listener.Close();

        public void Dispose() => Stop();

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                // A request still being answered when the listener closes fails quietly.
                ThreadPool.QueueUserWorkItem(_ => { try { Handle(context); } catch (Exception) { } });
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var path = Uri.UnescapeDataString(request.Url.AbsolutePath);
                var fields = ParseFields(request.Url.Query.TrimStart('?'));
                if (request.HasEntityBody)
                {
                    using var reader = new StreamReader(request.InputStream, request.ContentEncoding);
                    fields.AddRange(ParseFields(reader.ReadToEnd()));
                }
                var headers = request.Headers.AllKeys.ToDictionary(k => k, k => request.Headers[k], StringComparer.OrdinalIgnoreCase);
                lock (_requests)
                {
                    _requests.Add(new ReceivedRequest(request.HttpMethod, path, fields, headers));
                }
                Console.WriteLine(request.HttpMethod + " " + path + string.Concat(fields.Select(f => " " + f.Key + "=" + f.Value)));
                var isApi = path.StartsWith("/api/");
                var file = Find(isApi ? path.Substring(5) + ".json" : path.TrimStart('/'));
                if (file == null)
                {
                    response.StatusCode = 404;
                    return;
                }
                var body = isApi ? Pack(file) : File.ReadAllBytes(file);
                response.ContentType = isApi ? "application/x-msgpack" : "application/octet-stream";
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine("Failed: " + e.Message);
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }

        private static List<KeyValuePair<string, string>> ParseFields(string text) =>
            text.Split('&', StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split('=', 2))
                .Select(kv => new KeyValuePair<string, string>(WebUtility.UrlDecode(kv[0]), kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : ""))
                .ToList();

        private string Find(string relative)
        {
            var full = Path.GetFullPath(Path.Combine(_root, relative));
            return full.StartsWith(_root + Path.DirectorySeparatorChar) && File.Exists(full) ? full : null;
        }

        // The file in the envelope {Content, GlobalError: nil, ServerUnixTime}, or as it is when it has a GlobalError;
        // ServerUnixTime is always this machine's clock, whatever the file holds.
        private static byte[] Pack(string file)
        {
            var node = JsonNode.Parse(File.ReadAllText(file));
            var envelope = node is JsonObject o && o.ContainsKey("GlobalError") ? o : new JsonObject { ["Content"] = node, ["GlobalError"] = null };
            envelope["ServerUnixTime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var stream = new MemoryStream();
            PackJson(Packer.Create(stream), envelope);
            return stream.ToArray();
        }

        // Objects as maps, arrays as arrays, integral numbers as integers, other numbers as float64.
        private static void PackJson(Packer packer, JsonNode node)
        {
            if (node is JsonObject map)
            {
                packer.PackMapHeader(map.Count);
                foreach (var (name, value) in map)
                {
                    packer.PackString(name);
                    PackJson(packer, value);
                }
            }
            else if (node is JsonArray array)
            {
                packer.PackArrayHeader(array.Count);
                foreach (var item in array)
                {
                    PackJson(packer, item);
                }
            }
            else if (node == null)
            {
                packer.PackNull();
            }
            else if (node.GetValueKind() == JsonValueKind.String)
            {
                packer.PackString(node.GetValue<string>());
            }
            else if (node.GetValueKind() != JsonValueKind.Number)
            {
                packer.Pack(node.GetValue<bool>());
            }
            else if (node.AsValue().TryGetValue(out long signed))
            {
                packer.Pack(signed);
            }
            else if (node.AsValue().TryGetValue(out ulong unsigned))
            {
                packer.Pack(unsigned);
            }
            else
            {
                packer.Pack(node.GetValue<double>());
            }
        }
    }
}
