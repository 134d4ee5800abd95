// Stand-in of the game server's API (namespaces Life.VehicleSystem and Mirror), written from what
// the plugins call: a vehicle, a connection and the spawned network objects.
using System;
using System.Collections.Generic;
using System.Linq;
using Life;
using UnityEngine;

namespace Life.VehicleSystem
{
    public class Vehicle
    {
        public string plate;
        public int vehicleDbId;
        public float fuel;
        public float health;

        /// <summary>
        /// Tells the clients to move the vehicle; the server moves its own transform.
        /// </summary>
        public void RpcAddPosition(Vector3 offset)
        {
            Nova.server.Print("vehicle " + plate + ": clients move it by " + offset);
        }

        public void RpcFlip()
        {
            Nova.server.Print("vehicle " + plate + ": clients flip it");
        }

        public void Repair()
        {
            health = 100f;
        }
    }
}

namespace Mirror
{
    public class NetworkConnection { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SyncVarAttribute : Attribute
    {
        public string hook;
    }

    public static class NetworkServer
    {
        /// <summary>
        /// The objects in the world by network id.
        /// </summary>
        public static Dictionary<uint, NetworkIdentity> spawned = new Dictionary<uint, NetworkIdentity>();
    }

    public class NetworkIdentity
    {
        public uint netId;
        public Transform transform = new Transform();
        public List<object> components = new List<object>();

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }
}
