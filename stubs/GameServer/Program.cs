// Stand-in game server: the command line `--port N --data DIR` around StandInServer.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = Array.IndexOf(args, "--port") is var p && p >= 0 ? int.Parse(args[p + 1]) : 0;
            var data = Array.IndexOf(args, "--data") is var d && d >= 0 ? args[d + 1] : ".";
            using var server = StandInServer.Start(port, data);
            Console.WriteLine("Listening on http://127.0.0.1:" + server.Port + "/ with data from " + Path.GetFullPath(data));
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.Wait();
        }
    }
}
