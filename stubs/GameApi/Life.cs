// Stand-in of the game server's API (namespace Life), written from what the plugins call: the
// plugin base class, the static entry points of the server and chat commands.
using System;
using System.Collections.Generic;
using Life.BizSystem;
using Life.DB;
using Life.Network;
using Mirror;
using UnityEngine;

namespace Life
{
    /// <summary>
    /// Handed to every plugin by the program that loads it; the plugins call nothing on it.
    /// </summary>
    public interface IGameAPI { }

    /// <summary>
    /// Base class of a plugin. The server creates each subclass with an IGameAPI, sets pluginsPath,
    /// calls OnPluginInit, then the hooks below as players act.
    /// </summary>
    public class Plugin
    {
        public string pluginsPath;

        public Plugin(IGameAPI api) { }

        public virtual void OnPluginInit() { }

        public virtual void OnPlayerInput(Player player, KeyCode keyCode, bool onUI) { }

        public virtual void OnPlayerSpawnCharacter(Player player, NetworkConnection conn, Characters character) { }

        public virtual void OnPlayerDeath(Player player) { }
    }

    /// <summary>
    /// The running server, as the plugins reach it.
    /// </summary>
    public static class Nova
    {
        public static LifeServer server;
        public static ServerInfo serverInfo = new ServerInfo();
        public static BizManager biz = new BizManager();
        public static int mapId;
        /// <summary>
        /// The player whose character this game instance shows; a server has none.
        /// </summary>
        public static Player character;

        public static class VehicleStorage
        {
            /// <summary>
            /// Takes the vehicle with this database id out of the world; whoever sat in it is on foot.
            /// </summary>
            public static void StowVehicle(int vehicleDbId)
            {
                foreach (Mirror.NetworkIdentity spawned in new List<Mirror.NetworkIdentity>(Mirror.NetworkServer.spawned.Values))
                {
                    Life.VehicleSystem.Vehicle vehicle = spawned.GetComponent<Life.VehicleSystem.Vehicle>();
                    if (vehicle == null || vehicle.vehicleDbId != vehicleDbId) continue;
                    Mirror.NetworkServer.spawned.Remove(spawned.netId);
                    foreach (Player player in server.Players)
                        if (player.vehicleId == spawned.netId) player.vehicleId = 0;
                    server.Print("vehicle " + vehicle.plate + " stowed");
                }
            }
        }
    }

    public class ServerInfo
    {
        public string serverListName;
        public string serverName;
    }

    /// <summary>
    /// A chat command: typed as its full name followed by arguments, it runs its action.
    /// </summary>
    public class SChatCommand
    {
        public string fullCommandName;
        public string description;
        public string usage;
        public Action<Player, string[]> action;

        public SChatCommand(string name, string description, string usage, Action<Player, string[]> action)
        {
            fullCommandName = name.StartsWith("/") ? name : "/" + name;
            this.description = description;
            this.usage = usage;
            this.action = action;
        }

        public void Register()
        {
            Nova.server.commands.Add(this);
        }
    }
}

namespace Life.BizSystem
{
    public class Activity
    {
        public enum Type { None, LawEnforcement, TAXI }
    }

    public static class Devise
    {
        public static class French
        {
            public static class Franc
            {
                public const string Name = "Franc";
            }
        }
    }

    /// <summary>
    /// A business record; Save keeps a copy that a check can read back.
    /// </summary>
    public class Biz
    {
        public int Id;
        public double Bank;
        public List<Activity.Type> activities = new List<Activity.Type>();
        public double savedBank;

        public void Save()
        {
            savedBank = Bank;
        }
    }

    /// <summary>
    /// The server's businesses.
    /// </summary>
    public class BizManager
    {
        public Dictionary<int, Biz> bizs = new Dictionary<int, Biz>();

        public List<Activity.Type> GetBizActivities(int bizId)
        {
            Biz found;
            return bizs.TryGetValue(bizId, out found) ? found.activities : new List<Activity.Type>();
        }
    }
}
