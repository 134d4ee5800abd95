// Example host: does the game server's part for the plugins. It loads the plugin assembly as the
// game does and turns typed lines into player and world actions; what players get is printed.
using System.Reflection;
using System.Text.Json;
using Life;
using Life.BizSystem;
using Life.CheckpointSystem;
using Life.Network;
using Life.UI;
using Life.VehicleSystem;
using Mirror;
using UnityEngine;

namespace ExampleHost
{
    public class Host
    {
        class HostApi : IGameAPI { }

        public const string Help = @"lines (p: a player's number, from 1; v: a vehicle's number, from 101):
  join <first> <last>              a player joins
  spawn <p>                        the player's character spawns
  money <p> <amount>               set the money on hand
  bank <p> <amount>                set the bank balance
  biz <id> [activity ...]          create a business (activities: TAXI, LawEnforcement)
  setbiz <p> <id>                  make the player a member of a business (0: none)
  activity <p> <activity>          set the activity on duty (None, LawEnforcement, TAXI)
  admin <p> <level> [pin]          set the admin level (0: not admin) and PIN
  state <p> <health> <hunger> <thirst> <sick>  set the survival state (sick: true, false)
  move <p> <x> <y> <z>             move a player (and the vehicle he sits in), unless frozen;
                                   he enters his checkpoints within 3 (vehicle ones only seated)
  vehicle <x> <y> <z> [yaw] [dbId] [plate]  spawn a vehicle (fuel 50, health 50)
  seat <p> <v>                     seat the player in a vehicle (0: on foot)
  vehicles                         list the vehicles
  map <id>                         set the map (0 mainland, 1 island)
  say <p> <text>                   chat; /name args runs a command
  commands                         list the registered commands
  key <p> <key>                    press a key (W, F11)
  tab <p> <n>                      highlight tab line n of the open panel
  line <p> <n>                     activate tab line n of the open panel
  button <p> <n>                   press button n of the open panel
  type <p> <text>                  type into the open input panel
  kill <victim> <culprit>          a player kills another
  damage <victim> <culprit> <n>    a player hurts another by n
  death <p>                        a player dies
  sell <p> <drugType> <amount>     a player sells drugs
  consume <p>                      a player takes drugs
  receive <p> <itemId> <qty> <slot>  a player receives an item
  drop <p> <itemId> <qty> <slot>   a player drops an item
  pay <p> <amount> <reason>        the server pays a player money
  terrain <p> <id> <price>         a player buys land
  show <p>                         show a player's state
  wait <seconds>                   let time pass
  quit";

        public const float CheckpointRange = 3f;

        public readonly LifeServer Server = new LifeServer();
        public readonly List<Plugin> Plugins = new List<Plugin>();
        private uint nextNetId = 1;
        private uint nextVehicleId = 101;

        public Host(TextWriter output)
        {
            Server.Out = output;
            Nova.server = Server;
            Nova.biz = new BizManager();
            NetworkServer.spawned.Clear();
            Nova.mapId = 0;
            Nova.serverInfo.serverListName = "Serveur d'exemple";
            Nova.serverInfo.serverName = "Exemple RP";
        }

        /// <summary>
        /// Creates every Plugin subclass of the assembly, public or not, then starts each one.
        /// </summary>
        public void Load(string assemblyPath, string pluginsPath)
        {
            Assembly assembly = Assembly.LoadFrom(assemblyPath);
            foreach (Type type in assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Plugin)) && !t.IsAbstract).OrderBy(t => t.FullName))
            {
                Guard(() =>
                {
                    Plugin plugin = (Plugin)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { new HostApi() }, null);
                    plugin.pluginsPath = pluginsPath;
                    Plugins.Add(plugin);
                    Server.Print("plugin loaded: " + type.FullName);
                    plugin.OnPluginInit();
                });
            }
        }

        /// <summary>
        /// Runs one typed line. Any exception, the plugins' included, is printed and the host goes on.
        /// </summary>
        public void Run(string line)
        {
            Nova.server = Server;
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length > 0) Guard(() => Do(w));
        }

        private void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Server.Print("exception: " + e.GetType().Name + ": " + e.Message);
            }
        }

        private void Do(string[] w)
        {
            // The lines whose help names a player first take his number.
            Player p = Help.Contains("\n  " + w[0] + " <p>") || Help.Contains("\n  " + w[0] + " <victim>") ? FindPlayer(w[1]) : null;
            switch (w[0])
            {
                case "help": Server.Print(Help); break;
                case "join": Join(w[1], w[2]); break;
                case "spawn":
                    foreach (Plugin plugin in Plugins) Guard(() => plugin.OnPlayerSpawnCharacter(p, new NetworkConnection(), p.character));
                    Server.OnPlayerSpawnCharacterEvent?.Invoke(p);
                    break;
                case "money": p.character.Money = D(w[2]); break;
                case "bank": p.character.Bank = D(w[2]); break;
                case "biz":
                    Nova.biz.bizs[int.Parse(w[1])] = new Biz { Id = int.Parse(w[1]), activities = w.Skip(2).Select(Enum.Parse<Activity.Type>).ToList() };
                    break;
                case "setbiz": p.character.BizId = int.Parse(w[2]); break;
                case "activity": p.activity = Enum.Parse<Activity.Type>(w[2]); break;
                case "admin":
                    p.account.adminLevel = int.Parse(w[2]);
                    if (w.Length > 3) p.account.adminPin = w[3];
                    break;
                case "state":
                    p.Health = F(w[2]);
                    p.Hunger = F(w[3]);
                    p.Thirst = F(w[4]);
                    p.isSick = bool.Parse(w[5]);
                    break;
                case "move": Move(p, new Vector3(F(w[2]), F(w[3]), F(w[4]))); break;
                case "vehicle": SpawnVehicle(w); break;
                case "map": Nova.mapId = int.Parse(w[1]); break;
                case "seat":
                    p.vehicleId = uint.Parse(w[2]);
                    if (p.vehicleId > 0) Move(p, NetworkServer.spawned[p.vehicleId].transform.position);
                    break;
                case "vehicles":
                    foreach (NetworkIdentity spawned in NetworkServer.spawned.Values)
                    {
                        Vehicle vehicle = spawned.GetComponent<Vehicle>();
                        Server.Print("vehicle " + spawned.netId + " " + vehicle.plate + " (db " + vehicle.vehicleDbId + "): at " + spawned.transform.position
                            + ", forward " + spawned.transform.forward + ", fuel " + vehicle.fuel + ", health " + vehicle.health);
                    }
                    break;
                case "say": Say(p, w.Skip(2).ToArray()); break;
                case "commands":
                    foreach (SChatCommand command in Server.commands) Server.Print("command: " + command.fullCommandName + " - " + command.description);
                    break;
                case "key":
                    KeyCode key = Enum.Parse<KeyCode>(w[2]);
                    foreach (Plugin plugin in Plugins) Guard(() => plugin.OnPlayerInput(p, key, false));
                    break;
                case "tab":
                    p.panel.selectedTab = int.Parse(w[2]) - 1;
                    p.Print("highlighted: " + p.panel.tabLines[p.panel.selectedTab].text);
                    break;
                case "line": p.panel.tabLines[int.Parse(w[2]) - 1].action(p.panel); break;
                case "button": p.panel.buttons[int.Parse(w[2]) - 1].action(p.panel); break;
                case "type": p.panel.inputText = string.Join(" ", w.Skip(2)); break;
                case "kill": Server.OnPlayerKillPlayerEvent?.Invoke(p, FindPlayer(w[2])); break;
                case "damage":
                    p.Health -= int.Parse(w[3]);
                    Server.OnPlayerDamagePlayerEvent?.Invoke(p, FindPlayer(w[2]), int.Parse(w[3]));
                    break;
                case "death":
                    p.Health = 0;
                    foreach (Plugin plugin in Plugins) Guard(() => plugin.OnPlayerDeath(p));
                    break;
                case "sell": Server.OnPlayerSellDrugsEvent?.Invoke(p, int.Parse(w[2]), int.Parse(w[3])); break;
                case "consume": Server.OnPlayerConsumeDrugEvent?.Invoke(p); break;
                case "receive": Server.OnPlayerReceiveItemEvent?.Invoke(p, int.Parse(w[2]), int.Parse(w[3]), int.Parse(w[4])); break;
                case "drop": Server.OnPlayerDropItemEvent?.Invoke(p, int.Parse(w[2]), int.Parse(w[3]), int.Parse(w[4])); break;
                case "pay": p.AddMoney(D(w[2]), string.Join(" ", w.Skip(3))); break;
                case "terrain": Server.OnPlayerBuyTerrainEvent?.Invoke(p, int.Parse(w[2]), D(w[3])); break;
                case "show": Show(p); break;
                case "wait": Thread.Sleep(TimeSpan.FromSeconds(D(w[1]))); break;
                default: Server.Print("unknown line; type help"); break;
            }
        }

        private static float F(string number)
        {
            return (float)D(number);
        }

        private static double D(string number)
        {
            return double.Parse(number, System.Globalization.CultureInfo.InvariantCulture);
        }

        private Player FindPlayer(string number)
        {
            return Server.Players.FirstOrDefault(p => p.netId.ToString() == number) ?? throw new ArgumentException("no player " + number);
        }

        private void Join(string first, string last)
        {
            Player player = new Player { server = Server, netId = nextNetId++ };
            player.character.Firstname = first;
            player.character.Lastname = last;
            player.account.username = (first + "." + last).ToLowerInvariant();
            player.steamId = player.account.steamId = 76561198000000000UL + player.netId;
            Server.Players.Add(player);
            Server.Print("player " + player.netId + " joined: " + player.GetFullName());
        }

        private void Move(Player player, Vector3 to)
        {
            if (player.setup.NetworkisFreezed)
            {
                player.Print("is frozen and cannot move");
                return;
            }
            Vector3 from = player.position;
            player.character.LastPosX = to.x;
            player.character.LastPosY = to.y;
            player.character.LastPosZ = to.z;
            if (player.vehicleId > 0) NetworkServer.spawned[player.vehicleId].transform.position = to;
            player.Print("at " + to);
            foreach (NCheckpoint checkpoint in player.checkpoints.ToList())
                if (Enters(from, to, checkpoint.position)) checkpoint.action(checkpoint);
            foreach (NVehicleCheckpoint checkpoint in player.vehicleCheckpoints.ToList())
                if (player.vehicleId > 0 && Enters(from, to, checkpoint.position)) checkpoint.action(checkpoint, player.vehicleId);
        }

        private static bool Enters(Vector3 from, Vector3 to, Vector3 checkpoint)
        {
            return Vector3.Distance(to, checkpoint) <= CheckpointRange && Vector3.Distance(from, checkpoint) > CheckpointRange;
        }

        private void SpawnVehicle(string[] w)
        {
            // Vehicle netIds come from this host's own counter, starting at 101, and the identity
            // is put into NetworkServer.spawned by hand, unlike Mirror, where the server assigns
            // the netId and fills that dictionary when an object is spawned; players here take
            // their numbers from a second counter that starts at 1.
            NetworkIdentity spawned = new NetworkIdentity { netId = nextVehicleId++ };
            spawned.transform.position = new Vector3(F(w[1]), F(w[2]), F(w[3]));
            spawned.transform.rotation = Quaternion.Euler(new Vector3(0, w.Length > 4 ? F(w[4]) : 0, 0));
            Vehicle vehicle = new Vehicle { vehicleDbId = w.Length > 5 ? int.Parse(w[5]) : 0, plate = w.Length > 6 ? w[6] : "AA-" + spawned.netId, fuel = 50, health = 50 };
            spawned.components.Add(vehicle);
            NetworkServer.spawned[spawned.netId] = spawned;
            Server.Print("vehicle " + spawned.netId + " spawned: " + vehicle.plate);
        }

        private void Say(Player player, string[] words)
        {
            SChatCommand command = words.Length > 0 ? Server.commands.FirstOrDefault(c => c.fullCommandName == words[0]) : null;
            if (command != null)
            {
                Server.OnPlayerUseCommandEvent?.Invoke(player, command);
                command.action(player, words.Skip(1).ToArray());
            }
            else if (words.Length > 0 && words[0].StartsWith('/')) Server.Print("unknown command " + words[0]);
            else player.Print("says: " + string.Join(" ", words));
        }

        private void Show(Player player)
        {
            JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };
            Server.Print("player " + player.netId + ": activity " + player.activity + ", panel " + (player.panel?.title ?? "none") + ", vehicle " + player.vehicleId
                + ", health " + player.Health + ", hunger " + player.Hunger + ", thirst " + player.Thirst + ", sick " + player.isSick);
            Server.Print("  character " + JsonSerializer.Serialize(player.character, fields));
            Server.Print("  account " + JsonSerializer.Serialize(player.account, fields));
            if (player.savedCharacter != null)
                Server.Print("  saved " + JsonSerializer.Serialize(player.savedCharacter, fields) + " " + JsonSerializer.Serialize(player.savedAccount, fields));
            if (player.biz != null) Server.Print("  business " + player.biz.Id + ": bank " + player.biz.Bank + ", saved bank " + player.biz.savedBank);
        }
    }
}
