using System.Net;
using System.Net.Sockets;
using System.Text;
using ExampleHost;
using Life.Network;
using Xunit;

// The plugins share the server's static state, as in the game, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PluginTests
{
    /// <summary>
    /// A server with the plugins loaded by the example host's loader, in a fresh plugins folder,
    /// with every HTTP request sent to the local receiver.
    /// </summary>
    public sealed class Game
    {
        public static readonly Receiver Receiver = new Receiver();
        private readonly StringWriter output = new StringWriter();
        public readonly Host Host;
        public readonly string PluginsPath;

        public Game(string pluginsPath = null)
        {
            Environment.SetEnvironmentVariable("STUB_HTTP_BASE", Receiver.Base);
            Receiver.Clear();
            PluginsPath = pluginsPath ?? Directory.CreateTempSubdirectory("plugins").FullName;
            Host = new Host(output);
            Host.Load(Path.Combine(AppContext.BaseDirectory, "Plugins.dll"), PluginsPath);
        }

        public Game Play(params string[] lines)
        {
            foreach (string line in lines) Host.Run(line);
            return this;
        }

        public Player this[int number] => Host.Server.Players.First(p => p.netId == number);

        public string Output
        {
            get { lock (Host.Server.Out) return output.ToString(); }
        }

        /// <summary>
        /// Waits up to the given seconds for the output to hold the text.
        /// </summary>
        public void WaitFor(string text, double seconds = 5)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!Output.Contains(text) && DateTime.UtcNow < end) Thread.Sleep(20);
            Assert.Contains(text, Output);
        }

        /// <summary>
        /// The output printed from now on.
        /// </summary>
        public Func<string> Mark()
        {
            int from = Output.Length;
            return () => Output.Substring(from);
        }
    }

    /// <summary>
    /// A local HTTP receiver on 127.0.0.1 that keeps every post and answers with Status.
    /// </summary>
    public sealed class Receiver
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<(string Path, string Body)> posts = new List<(string, string)>();
        public readonly string Base;
        public volatile int Status = 204;

        public Receiver()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Base = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Base);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    HttpListenerContext context = await listener.GetContextAsync();
                    string body = await new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEndAsync();
                    lock (posts)
                    {
                        posts.Add((context.Request.Url.AbsolutePath, body));
                        Monitor.PulseAll(posts);
                    }
                    context.Response.StatusCode = Status;
                    context.Response.Close();
                }
            });
        }

        /// <summary>
        /// Waits up to five seconds for a post to the path (null: any) whose body holds the text, and
        /// takes it.
        /// </summary>
        public string Take(string path, string text = "")
        {
            DateTime end = DateTime.UtcNow.AddSeconds(5);
            lock (posts)
            {
                while (true)
                {
                    int found = posts.FindIndex(p => (path == null || p.Path == path) && p.Body.Contains(text));
                    if (found >= 0)
                    {
                        string body = posts[found].Body;
                        posts.RemoveAt(found);
                        return body;
                    }
                    TimeSpan left = end - DateTime.UtcNow;
                    Assert.True(left > TimeSpan.Zero, "nothing posted to " + path + " holding " + text);
                    Monitor.Wait(posts, left);
                }
            }
        }

        public void Clear()
        {
            lock (posts) posts.Clear();
        }

        /// <summary>
        /// Asserts that nothing reaches the path within half a second.
        /// </summary>
        public void Quiet(string path)
        {
            Thread.Sleep(500);
            lock (posts) Assert.DoesNotContain(posts, p => p.Path.StartsWith(path));
        }
    }
}
