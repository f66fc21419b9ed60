extern alias server;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ValsaTor.Tests
{
    /// <summary>
    /// The game server stand-in, started in this process on a free 127.0.0.1 port with its own
    /// update folder; the game's settings are pointed at it as the host's --server does.
    /// </summary>
    public sealed class TestServer : System.IDisposable
    {
        private readonly HttpListener listener;
        public readonly string Url;
        public readonly string UpdateFolder;

        public TestServer(string minAppVersion = null)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            UpdateFolder = Path.Combine(TestGame.Root, "server-" + port);
            Directory.CreateDirectory(UpdateFolder);
            listener = server::GameServer.Program.Start(port, UpdateFolder, minAppVersion);
        }

        /// <summary>Points the running game's settings and update URLs at this server.</summary>
        public void Use()
        {
            Program.Configure(new System.Collections.Generic.Dictionary<string, string> { { "server", Url } });
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
