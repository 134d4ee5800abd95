// Example host: starts a server, loads the plugins from Plugins.dll beside it (their files go to
// the folder given as argument, by default plugins/ beside the host), then reads typed
// lines, one player or world action each, until "quit" or the end of the input.
using ExampleHost;

string pluginsPath = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "plugins"));
Host host = new Host(Console.Out);
Console.WriteLine("plugins folder: " + pluginsPath + "  (type help for the lines)");
host.Load(Path.Combine(AppContext.BaseDirectory, "Plugins.dll"), pluginsPath);
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit") host.Run(line);
