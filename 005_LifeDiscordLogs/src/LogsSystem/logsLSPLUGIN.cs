using System;
using System.IO;
using Newtonsoft.Json;
using TextResources;

namespace LogsSystem
{
    /// <summary>
    /// Webhook settings, one address per event type; each field name is also its JSON key, so
    /// renaming one orphans values in existing files. Each address starts switched off, and a key
    /// missing from the file keeps that value.
    /// </summary>
    [Serializable]
    public class logsLSPLUGIN
    {
        public string connectLogs = StringTable.GetString05();
        public string killLogs = StringTable.GetString05();
        public string damageLogs = StringTable.GetString05();
        public string deathLogs = StringTable.GetString05();
        public string commandLogs = StringTable.GetString05();
        public string SellDrugsLogs = StringTable.GetString05();
        public string consumeDrugsLogs = StringTable.GetString05();
        public string itemsLogs = StringTable.GetString05();
        public string dropLogs = StringTable.GetString05();
        public string moneyLogs = StringTable.GetString05();
        public string terrainLogs = StringTable.GetString05();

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
