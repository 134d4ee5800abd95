// Stand-in of the game server's API (namespace Life.CheckpointSystem), written from what the plugins
// call: a player's checkpoint, and one that only a vehicle enters. The server runs the action when
// the player comes within range (see the example host).
using System;
using UnityEngine;

namespace Life.CheckpointSystem
{
    public class NCheckpoint
    {
        public uint netId;
        public Vector3 position;
        public Action<NCheckpoint> action;

        public NCheckpoint(uint netId, Vector3 position, Action<NCheckpoint> action)
        {
            this.netId = netId;
            this.position = position;
            this.action = action;
        }
    }

    public class NVehicleCheckpoint
    {
        public uint netId;
        public Vector3 position;
        public Action<NVehicleCheckpoint, uint> action;

        public NVehicleCheckpoint(uint netId, Vector3 position, Action<NVehicleCheckpoint, uint> action)
        {
            this.netId = netId;
            this.position = position;
            this.action = action;
        }
    }
}
