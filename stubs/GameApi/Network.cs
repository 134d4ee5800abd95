// Stand-in of the game server's API (namespaces Life.Network and Life.DB), written from what the
// plugins call: the server with its players and events, a player with his checkpoints and client
// setup, and his stored records.
using System;
using System.Collections.Generic;
using System.IO;
using Life.BizSystem;
using Life.CheckpointSystem;
using Life.DB;
using Life.UI;
using Life.VehicleSystem;
using Mirror;
using UnityEngine;

namespace Life.Network
{
    /// <summary>
    /// The server: its players, its chat commands and the events that plugins subscribe to. What
    /// players get is written to Out.
    /// </summary>
    public class LifeServer
    {
        public List<Player> Players = new List<Player>();
        public List<SChatCommand> commands = new List<SChatCommand>();
        public TextWriter Out = Console.Out;

        public Action<Player> OnPlayerSpawnCharacterEvent;
        public Action<Player, Player> OnPlayerKillPlayerEvent;
        public Action<Player, Player, int> OnPlayerDamagePlayerEvent;
        public Action<Player, SChatCommand> OnPlayerUseCommandEvent;
        public Action<Player, int, int> OnPlayerSellDrugsEvent;
        public Action<Player> OnPlayerConsumeDrugEvent;
        public Action<Player, int, int, int> OnPlayerReceiveItemEvent;
        public Action<Player, int, int, int> OnPlayerDropItemEvent;
        public Action<Player, double, string> OnPlayerMoneyEvent;
        public Action<Player, int, double> OnPlayerBuyTerrainEvent;

        public void CreateInter(string title, string text, Vector3 position, int serviceId, Player player)
        {
            Print("alert to service " + serviceId + ": " + title + " - " + text + " at " + position + " (" + player.GetFullName() + ")");
        }

        public void SendMessageToAll(string message)
        {
            Print("to all: " + message);
        }

        public void Print(string line)
        {
            lock (Out)
            {
                Out.WriteLine(line);
                Out.Flush();
            }
        }
    }

    public class NotificationManager
    {
        public enum Type { Info, Warning }
    }

    /// <summary>
    /// A connected player with his character and account.
    /// </summary>
    public class Player
    {
        /// <summary>
        /// The distance within which GetClosestPlayer finds another player.
        /// </summary>
        public const float ClosestPlayerRange = 5f;

        public LifeServer server;
        public uint netId;
        public ulong steamId;
        public Characters character = new Characters();
        public Account account = new Account();
        public float Health = 100f;
        public float Hunger = 100f;
        public float Thirst = 100f;
        public bool isSick;
        public Activity.Type activity;
        public UIPanel panel;
        /// <summary>
        /// The network id of the vehicle the player sits in, 0 on foot.
        /// </summary>
        public uint vehicleId;
        public PlayerSetup setup;
        public List<NCheckpoint> checkpoints = new List<NCheckpoint>();
        public List<NVehicleCheckpoint> vehicleCheckpoints = new List<NVehicleCheckpoint>();
        /// <summary>
        /// What the last Save stored.
        /// </summary>
        public Characters savedCharacter;
        public Account savedAccount;

        public Player()
        {
            setup = new PlayerSetup(this);
        }

        public Biz biz
        {
            get
            {
                Biz found;
                return Nova.biz.bizs.TryGetValue(character.BizId, out found) ? found : null;
            }
        }

        public Vector3 position
        {
            get { return new Vector3(character.LastPosX, character.LastPosY, character.LastPosZ); }
        }

        public bool IsAdmin
        {
            get { return account.adminLevel > 0; }
        }

        public bool HasBiz()
        {
            return biz != null;
        }

        public string GetFullName()
        {
            return character.Firstname + " " + character.Lastname;
        }

        public Activity.Type GetActivity()
        {
            return activity;
        }

        /// <summary>
        /// The nearest other player within ClosestPlayerRange, or null.
        /// </summary>
        public Player GetClosestPlayer(bool value)
        {
            Player closest = null;
            float best = ClosestPlayerRange;
            foreach (Player other in server.Players)
            {
                float distance = Vector3.Distance(position, other.position);
                if (other != this && distance <= best)
                {
                    closest = other;
                    best = distance;
                }
            }
            return closest;
        }

        /// <summary>
        /// The nearest spawned vehicle within range, or null.
        /// </summary>
        public Vehicle GetClosestVehicle(float range)
        {
            Vehicle closest = null;
            float best = range;
            foreach (NetworkIdentity spawned in NetworkServer.spawned.Values)
            {
                Vehicle vehicle = spawned.GetComponent<Vehicle>();
                float distance = Vector3.Distance(position, spawned.transform.position);
                if (vehicle != null && distance <= best)
                {
                    closest = vehicle;
                    best = distance;
                }
            }
            return closest;
        }

        public uint GetVehicleId()
        {
            return vehicleId;
        }

        /// <summary>
        /// Stores the character and the account.
        /// </summary>
        public void Save()
        {
            savedCharacter = character.Copy();
            savedAccount = account.Copy();
        }

        /// <summary>
        /// Prints what this player gets, under his name.
        /// </summary>
        public void Print(string what)
        {
            server.Print("[" + GetFullName() + "] " + what);
        }

        public void SendText(string text)
        {
            Print("text: " + text);
        }

        public void Notify(string title, string text, NotificationManager.Type type = NotificationManager.Type.Info, float duration = 3f)
        {
            Print("notification (" + type + "): " + title + " - " + text);
        }

        /// <summary>
        /// Shows the panel in place of the one open.
        /// </summary>
        public void ShowPanelUI(UIPanel shown)
        {
            panel = shown;
            Print("panel:" + Environment.NewLine + shown);
        }

        public void ClosePanel(UIPanel closed)
        {
            if (panel == closed)
            {
                panel = null;
                Print("panel closed: " + closed.title);
            }
        }

        public void AddMoney(double amount, string reason)
        {
            character.Money += amount;
            if (server.OnPlayerMoneyEvent != null) server.OnPlayerMoneyEvent(this, amount, reason);
        }

        public void AddBankMoney(double amount)
        {
            character.Bank += amount;
        }

        public void CreateCheckpoint(NCheckpoint checkpoint)
        {
            checkpoints.Add(checkpoint);
            Print("checkpoint at " + checkpoint.position);
        }

        public void CreateVehicleCheckpoint(NVehicleCheckpoint checkpoint)
        {
            vehicleCheckpoints.Add(checkpoint);
            Print("vehicle checkpoint at " + checkpoint.position);
        }

        public void DestroyVehicleCheckpoint(NVehicleCheckpoint checkpoint)
        {
            vehicleCheckpoints.Remove(checkpoint);
        }

        public void DestroyAllVehicleCheckpoint()
        {
            vehicleCheckpoints.Clear();
        }
    }

    /// <summary>
    /// What the server sets on a player's own client.
    /// </summary>
    public class PlayerSetup
    {
        private readonly Player player;
        private bool freezed;

        public PlayerSetup(Player player)
        {
            this.player = player;
        }

        /// <summary>
        /// A frozen player cannot move.
        /// </summary>
        public bool NetworkisFreezed
        {
            get { return freezed; }
            set
            {
                freezed = value;
                player.Print(value ? "frozen" : "free to move");
            }
        }

        public void TargetShowCenterText(string title, string text, float duration)
        {
            player.Print("centre text: " + title + " " + text);
        }

        public void TargetDisableNavigation()
        {
            player.Print("GPS off");
        }

        public void TargetSetGPSTarget(Vector3 target)
        {
            player.Print("GPS target: " + target);
        }
    }
}

namespace Life.DB
{
    /// <summary>
    /// A player's character record.
    /// </summary>
    public class Characters
    {
        public string Firstname;
        public string Lastname;
        public double Money;
        public double Bank;
        public int BizId;
        public float LastPosX;
        public float LastPosY;
        public float LastPosZ;
        public string PhoneNumber;
        public int PermisPoints;
        public bool PermisB;
        public int Level;
        public int XP;

        public Characters Copy()
        {
            return (Characters)MemberwiseClone();
        }
    }

    public class Account
    {
        public string username;
        public ulong steamId;
        public int adminLevel;
        public string adminPin;

        public Account Copy()
        {
            return (Account)MemberwiseClone();
        }
    }
}
