// Stand-in of the engine's API (namespace UnityEngine), written from what the plugins call:
// vectors, rotations, transforms, the log, key codes, numbers and an inspector attribute.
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

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    /// <summary>
    /// A rotation.
    /// </summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>
        /// Turns by z degrees about the z axis, then x about the x axis, then y about the y axis.
        /// </summary>
        public static Quaternion Euler(Vector3 euler)
        {
            return Times(Times(Turn(0, euler.y, 0), Turn(euler.x, 0, 0)), Turn(0, 0, euler.z));
        }

        private static Quaternion Turn(float x, float y, float z)
        {
            double half = (x + y + z) * Math.PI / 360;
            float sin = (float)Math.Sin(half);
            return new Quaternion(x != 0 ? sin : 0, y != 0 ? sin : 0, z != 0 ? sin : 0, (float)Math.Cos(half));
        }

        private static Quaternion Times(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        /// <summary>
        /// The vector turned by the rotation.
        /// </summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        private static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    /// <summary>
    /// An object's place in the world; forward and right follow its rotation.
    /// </summary>
    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(Vector3.zero);

        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

        public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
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

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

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
