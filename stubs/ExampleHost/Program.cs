// Example host: starts a server, loads the plugins from Plugins.dll beside it (their files go to
// the folder given as argument, by default plugins/ beside the host), then reads typed
// lines, one player or world action each, until "quit" or the end of the input.
using ExampleHost;

// Requests go to this machine unless STUB_HTTP_BASE says otherwise (set empty, they go out as addressed).
if (Environment.GetEnvironmentVariable("STUB_HTTP_BASE") == null) Environment.SetEnvironmentVariable("STUB_HTTP_BASE", "http://127.0.0.1:8080");
string pluginsPath = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "plugins"));
Host host = new Host(Console.Out);
Console.WriteLine("plugins folder: " + pluginsPath + ", requests to " + Environment.GetEnvironmentVariable("STUB_HTTP_BASE") + "  (type help for the lines)");
host.Load(Path.Combine(AppContext.BaseDirectory, "Plugins.dll"), pluginsPath);
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit") host.Run(line);
