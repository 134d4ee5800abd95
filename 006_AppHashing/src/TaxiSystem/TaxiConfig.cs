namespace TaxiSystem
{
    /// <summary>
    /// The taxi plugin's settings file: where the taxi point stands and the range of the fare.
    /// </summary>
    public class TaxiConfig
    {
        public float xpoint;
        public float ypoint;
        public float zpoint;
        public int minMoney;
        public int maxMoney;
    }
}
