/*
 * Holds the taxi plugin's folder and file names and the keys of its destination tables as
 * compile-time constants, with no state and no code.
 */
namespace TaxiSystem
{
    /// <summary>
    /// The taxi plugin's file places and destination keys. Customer n (1 to 9) is picked up at
    /// lic{n} and dropped at lic{n+10}; the island and mainland tables are read with the same keys.
    /// </summary>
    public static class SaveClass
    {
        /// <summary>
        /// Starts with a slash, as taxiConfig does, so both join to a base folder by plain
        /// concatenation: plugins/Taxi/config.json.
        /// </summary>
        public const string main = "/Taxi";
        public const string taxiConfig = "/config.json";
        /// <summary>
        /// Both this and locationtravel are formats for one number: with 3, locationclient gives
        /// lic3 and locationtravel gives lic13. With 10 they give lic10 and lic110, and lic110 is
        /// not one of the keys below.
        /// </summary>
        public const string locationclient = "lic{0}";
        public const string locationtravel = "lic1{0}";
        public const string lic1 = "lic1";
        public const string lic2 = "lic2";
        public const string lic3 = "lic3";
        public const string lic4 = "lic4";
        public const string lic5 = "lic5";
        public const string lic6 = "lic6";
        public const string lic7 = "lic7";
        public const string lic8 = "lic8";
        public const string lic9 = "lic9";
        public const string lic10 = "lic10";
        public const string lic11 = "lic11";
        public const string lic12 = "lic12";
        public const string lic13 = "lic13";
        public const string lic14 = "lic14";
        public const string lic15 = "lic15";
        public const string lic16 = "lic16";
        public const string lic17 = "lic17";
        public const string lic18 = "lic18";
        public const string lic19 = "lic19";
        public const string lic20 = "lic20";
        /// <summary>
        /// The M keys are the same strings, not new ones: a const may name another const, so
        /// changing lic1 changes lic1M as well.
        /// </summary>
        public const string lic1M = lic1;
        public const string lic2M = lic2;
        public const string lic3M = lic3;
        public const string lic4M = lic4;
        public const string lic5M = lic5;
        public const string lic6M = lic6;
        public const string lic7M = lic7;
        public const string lic8M = lic8;
        public const string lic9M = lic9;
        public const string lic10M = lic10;
        public const string lic11M = lic11;
        public const string lic12M = lic12;
        public const string lic13M = lic13;
        public const string lic14M = lic14;
        public const string lic15M = lic15;
        public const string lic16M = lic16;
        public const string lic17M = lic17;
        public const string lic18M = lic18;
        public const string lic19M = lic19;
        public const string lic20M = lic20;
    }
}
