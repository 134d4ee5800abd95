using System;
using System.IO;
using Newtonsoft.Json;

namespace LogsSystem
{
    /// <summary>
    /// Webhook settings, one address per event type; each field name is also its JSON key, so
    /// renaming one orphans values in existing files.
    /// </summary>
    [Serializable]
    public class logsLSPLUGIN
    {
        public string connectLogs;
        public string killLogs;
        public string damageLogs;
        public string deathLogs;
        public string commandLogs;
        public string SellDrugsLogs;
        public string consumeDrugsLogs;
        public string itemsLogs;
        public string dropLogs;
        public string moneyLogs;
        public string terrainLogs;

        /// <summary>
        /// Writes compact, unindented JSON, unlike LogSettings, and needs logsFilePath to have been
        /// set by LogSettings first.
        /// </summary>
        public void Save() {
            
            var json = JsonConvert.SerializeObject(this);
            File.WriteAllText(LifeDiscordLogs.DiscordLogsPlugin.logsFilePath, json);
        }
    }
}
