// Stand-in of the engine's API (namespace UnityEngine), written from what the plugins call:
// vectors, the log, key codes and random numbers.
using System;
using Life;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    /// <summary>
    /// The server log; it goes where the server writes what players get.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Write("log: " + message);
        }

        public static void LogError(object message)
        {
            Write("error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Write("exception: " + exception);
        }

        private static void Write(string line)
        {
            if (Nova.server != null) Nova.server.Print(line);
            else Console.WriteLine(line);
        }
    }

    public enum KeyCode { W, F11 }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// A whole number from min up to max, max excluded.
        /// </summary>
        public static int RandomRange(int min, int max)
        {
            lock (random) return random.Next(min, max);
        }
    }
}
