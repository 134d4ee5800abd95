/*
 * Turns game server events into Discord webhook posts, with one configurable address per event
 * type. At plugin start LogSettings loads or creates a JSON settings file into logsSettingsFile,
 * and only then are the handlers attached to the server's events; OnPlayerDeath is reached through
 * an override instead. Each handler formats a short event text and returns quietly when its
 * address still holds the off value. Otherwise it builds one embed from the player's full name,
 * account username, Steam id and the event text, serialises it and posts it asynchronously,
 * logging the outcome in the request callback. GiveItemToPlayer and ReadAdminCharacterName read UI
 * and character state and take no part in the logging path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Life;
using Life.Network;
using Life.DB;
using SQLibrary;
using Life.Level;
using Life.PeaSystem;
using System.IO;
using Mirror;
using UnityEngine;
using System.Windows;
using Life.CheckSystem;
using Life.AchievementSystem;
using Life.InventorySystem;
using Life.VehicleSystem;
using Life.Chat;
using Life.BizSystem;
using Life.Tour;
using Life.Customization;
using Life.PermissionSystem;
using Life.CompanySystem;
using Life.WeaponSystem;
using Life.UI;
using Life.EmoteSystem;
using Life.EmailSystem;
using Life.Animation;
using Life.PlantSystem;
using Life.Network.Systems;
using Life.SurveySystem;
using Life.BoardSystem;
using Life.ModerationSystem;
using Life.AI;
using Life.Interactions;
using TMPro;
using Life.PermissionSystem.FactionSystem;
using Life.PermissionSystem.SubsidiarySystem;
using Life.PermissionSystem.GroupSystem;
using System.Linq.Expressions;
using BestHTTP;
using UnityEngine.Networking;
using Object = System.Object;
using Newtonsoft.Json;
using TextResources;

namespace LifeDiscordLogs
{
    class DiscordLogsPlugin : Plugin
    {
        /// <summary>
        /// Captured in the constructor; OnPluginInit attaches every event handler to this instance,
        /// so the handlers follow whatever Nova.server held when the plugin was constructed.
        /// </summary>
        private Life.Network.LifeServer server;
        private Life.Network.LifeServer Server;
        /// <summary>
        /// Supplies the character id read by ReadAdminCharacterName and the first name put into the
        /// GiveItemToPlayer announcement.
        /// </summary>
        public Life.UI.AdminPlayer adminPlayer;
        /// <summary>
        /// HeaderAttribute only labels the following fields in the Unity inspector and has no
        /// effect at run time.
        /// </summary>
        [Header("Give Item")]
        public TMPro.TMP_Dropdown itemDropdown;
        /// <summary>
        /// Parsed as an int by GiveItemToPlayer, so text that is not a whole number throws there.
        /// </summary>
        public TMPro.TMP_InputField amountInput;
        public TMPro.TMP_InputField extraInput;


        private System.Collections.Generic.List<Item> listItemGlobal = new System.Collections.Generic.List<Item>();
        /// <summary>
        /// GiveItemToPlayer indexes this list with itemDropdown.value, so its order must match the
        /// dropdown's option order; a selection past the end of the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private System.Collections.Generic.List<Item> listItemGlobalB = new System.Collections.Generic.List<Item>();


        /// <summary>
        /// Settings folder, built by LogSettings as pluginsPath plus a string-table suffix.
        /// </summary>
        private static string m_PluginsDir;
        /// <summary>
        /// Full path of the settings file; it is static and public so logsLSPLUGIN.Save can write
        /// the same file without a plugin instance, and it stays null until LogSettings runs.
        /// </summary>
        public static string logsFilePath;
        /// <summary>
        /// Null until LogSettings runs; every handler dereferences it. A failed settings load
        /// leaves it with every address switched off.
        /// </summary>
        LogsSystem.logsLSPLUGIN logsSettingsFile;

        /// <summary>
        /// Nova.server is read at construction, before OnPluginInit, and the event subscriptions
        /// later use this captured value.
        /// </summary>
        public DiscordLogsPlugin(IGameAPI aPI) : base(aPI)
        {
            server = Nova.server;
        }
        public override void OnPlayerSpawnCharacter(Player player, NetworkConnection conn, Characters character)
        {
            base.OnPlayerSpawnCharacter(player, conn, character);
        }

        /// <summary>
        /// LogSettings must run before the subscriptions below, because every handler dereferences
        /// logsSettingsFile on its first event.
        /// </summary>
        public override void OnPluginInit()
        {
            base.OnPluginInit();
            LogSettings();
            Server = Nova.server;
            // Each += adds another delegate, so running OnPluginInit a second time would attach
            // every handler again and post each event twice.
            this.server.OnPlayerSpawnCharacterEvent += PlayerCharacterSpawn;
            this.server.OnPlayerKillPlayerEvent += KillUserLogs;
            this.server.OnPlayerDamagePlayerEvent += DamageUserLogs;
            this.server.OnPlayerUseCommandEvent += CmdUserLogs;
            this.server.OnPlayerSellDrugsEvent += SellDrugsUserLogs;
            this.server.OnPlayerConsumeDrugEvent += ConsumeDrugsLogs;
            this.server.OnPlayerReceiveItemEvent += ItemUserLogs;
            this.server.OnPlayerDropItemEvent += DropUserLogs;
            this.server.OnPlayerMoneyEvent += PlayerMoneyLogs;
            this.server.OnPlayerBuyTerrainEvent += PlayerTerrainLogs;

        }
        /// <summary>
        /// The death hook passes only the dead player, so the cause is a fixed text; killer details
        /// reach Discord through KillUserLogs instead.
        /// </summary>
        public override void OnPlayerDeath(Player player)
        {
            base.OnPlayerDeath(player);

            string cause = StringTable.GetString11();
            // The string comparison is by value, so any text other than the off value, including a
            // mistyped one, counts as an address; text that is not an absolute URI makes new Uri
            // throw below and nothing is sent.
            if (logsSettingsFile.deathLogs != StringTable.GetString05()) { 
            // Newtonsoft turns these anonymous-type property names into the JSON keys name, value
            // and inline that Discord's embed field schema expects, so renaming them changes the
            // payload Discord receives.
            var field1 = new { name = StringTable.GetString12(), value = StringTable.GetString13()+ player.GetFullName(), inline = false };
            var field2 = new { name = StringTable.GetString14(), value = StringTable.GetString13()+ player.account.username, inline = false};
            var field3 = new { name = StringTable.GetString15(), value = StringTable.GetString16()+ player.account.steamId, inline = false };
            var field4 = new { name = StringTable.GetString17(), value = StringTable.GetString16()+ cause, inline = false };


            // The timestamp comes from UtcNow, so it does not shift with the server's time zone;
            // Discord shows the embed time from this value.
            var webhook = new { title = StringTable.GetString18(), color = 3447003, fields = new[] { field1, field2, field3, field4 }, timestamp = DateTime.UtcNow.ToString(StringTable.GetString19()) };

            // The webhook body takes embeds as an array; every post in this class sends exactly
            // one embed.
            var payload = new { embeds = new[] { webhook } };
            var jsonPayload = JsonConvert.SerializeObject(payload);

            // The callback runs after the request completes; on failure the fixed event text goes
            // to the console so the lost entry can still be seen there.
            var request = new HTTPRequest(new Uri(logsSettingsFile.deathLogs), HTTPMethods.Post, (req, resp) =>
            {
                if (resp != null && resp.IsSuccess)
                {
                    Debug.Log(StringTable.GetString39());
                }
                else
                {
                    Console.WriteLine(StringTable.GetString41()+cause);
                }
            });

            request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

            // add raw json data
            request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

            // send the request
            request.Send();
            }
        }
        /// <summary>
        /// A missing file is created with every address off, so a fresh install posts nothing until
        /// addresses are filled in; an existing file is parsed and written back in normalised form.
        /// </summary>
        private void LogSettings()
        {
            // Both paths are built by plain concatenation, so the string-table parts must carry
            // their own path separators.
            m_PluginsDir = this.pluginsPath + StringTable.GetString21();
            logsFilePath = m_PluginsDir + StringTable.GetString22();
            if (!Directory.Exists(m_PluginsDir))
            {
                Directory.CreateDirectory(m_PluginsDir);
            }
            if (!File.Exists(logsFilePath))
            {
                // Every address is set explicitly to the off value, the same value the class
                // fields start with.
                logsSettingsFile = new LogsSystem.logsLSPLUGIN()
                {
                    connectLogs = StringTable.GetString05(),
                    killLogs = StringTable.GetString05(),
                    damageLogs = StringTable.GetString05(),
                    deathLogs = StringTable.GetString05(),
                    commandLogs = StringTable.GetString05(),
                    SellDrugsLogs = StringTable.GetString05(),
                    consumeDrugsLogs = StringTable.GetString05(),
                    itemsLogs = StringTable.GetString05(),
                    dropLogs = StringTable.GetString05(),
                    moneyLogs = StringTable.GetString05(),
                    terrainLogs = StringTable.GetString05()
                };
                // Written indented, with one key per line.
                var json = JsonConvert.SerializeObject(logsSettingsFile, Formatting.Indented);
                File.WriteAllText(logsFilePath, json);

            }
            else
            {
                // The read happens outside the try, so an unreadable file throws out of
                // LogSettings and OnPluginInit instead of being logged and skipped.
                string logsSettings = File.ReadAllText(logsFilePath);
                try
                {
                    // This instance, with every address off, is replaced by the deserialised
                    // one and only stays when parsing fails.
                    logsSettingsFile = new LogsSystem.logsLSPLUGIN();
                    // Keys missing from the file keep the off value that the class starts with.
                    logsSettingsFile = JsonConvert.DeserializeObject<LogsSystem.logsLSPLUGIN>(logsSettings);
                    // Writing back adds any keys the file lacked and drops keys the class does not
                    // have, since Newtonsoft ignores unknown members by default; a file holding
                    // only killLogs comes back with all eleven keys, ten of them off.
                    var rewrite = JsonConvert.SerializeObject(logsSettingsFile, Formatting.Indented);
                    File.WriteAllText(logsFilePath, rewrite);


                }
                catch (Exception ex)
                {
                    // Both the message and the full exception with its stack trace go to the Unity
                    // log.
                    Debug.Log(ex.Message);
                    Debug.LogException(ex);
                    // On a parse error the file is left untouched and the plugin keeps running
                    // with every log off.
                    return;
                }

            }
        }

        public void ReadAdminCharacterName()
        {
            // A character id of 0 skips reading the name.
            if (adminPlayer.characterId != 0)
            {
                string firstName = Nova.character.character.Firstname;


            }
        }
        /// <summary>
        /// Announces an item grant to every player: it picks the item at the dropdown's position in
        /// listItemGlobalB, parses and clamps the amount, and formats both with Nova's current
        /// character first name and the admin's first name.
        /// </summary>
        public void GiveItemToPlayer(Player Player)
        {

            Item item = this.listItemGlobalB[this.itemDropdown.value];
            // Clamp keeps the amount within 1..999999999: "0" becomes 1, "-5" becomes 1 and "42"
            // stays 42, while non-numeric text or a value beyond int range throws in int.Parse
            // before clamping.
            int itemAmount = UnityEngine.Mathf.Clamp(int.Parse(this.amountInput.text), 1, 999999999);
            // string.Format renders item through its ToString.
            Nova.server.SendMessageToAll(string.Format(StringTable.GetString20(), Nova.character.character.Firstname, item, itemAmount, adminPlayer.firstname));

        }

        /// <summary>
        /// Attached to OnPlayerSpawnCharacterEvent, so a post goes to the connect address on each
        /// character spawn.
        /// </summary>
        private void PlayerCharacterSpawn(Player player)
        {
            // A fixed event text; the time of the spawn is carried by the embed timestamp.
            string connectLog = StringTable.GetString23();
            if (logsSettingsFile.connectLogs != StringTable.GetString05())
            {
                // Fields one to three identify the player by full name, account username and Steam
                // id, and field four carries the event text; the single-player handlers below
                // share this layout.
                var field1 = new { name = StringTable.GetString12(), value = StringTable.GetString13() + player.GetFullName(), inline = false };
                var field2 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + player.account.username, inline = false };
                var field3 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + player.account.steamId, inline = false };
                var field4 = new { name = StringTable.GetString17(), value = StringTable.GetString16() + connectLog, inline = false };


                var webhook = new { title = StringTable.GetString18(), color = 3447003, fields = new[] { field1, field2, field3, field4 }, timestamp = DateTime.UtcNow.ToString(StringTable.GetString19()) };

                var payload = new { embeds = new[] { webhook } };
                var jsonPayload = JsonConvert.SerializeObject(payload);

                var request = new HTTPRequest(new Uri(logsSettingsFile.connectLogs), HTTPMethods.Post, (req, resp) =>
                {
                    if (resp != null && resp.IsSuccess)
                    {
                        Debug.Log(StringTable.GetString39());
                    }
                    else
                    {
                        // The closure captures connectLog, so the failure line reports the same
                        // text that was put into the embed.
                        Console.WriteLine(StringTable.GetString41()+connectLog);
                    }
                });

                request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

                // add raw json data
                request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

                // send the request
                request.Send();
            }
        }
        /// <summary>
        /// Builds one embed of eight fields: four for the culprit, then four for the victim, headed
        /// by GetString25 and GetString26.
        /// </summary>
        private void KillUserLogs(Player victim, Player culprit)
        {
            string killLog = StringTable.GetString24();


            if (logsSettingsFile.killLogs != StringTable.GetString05())
            {
                var field1 = new { name = StringTable.GetString25(), value = StringTable.GetString13() + culprit.GetFullName(), inline = false };
                var field2 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + culprit.account.username, inline = false };
                var field3 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + culprit.account.steamId, inline = false };
                var field4 = new { name = StringTable.GetString17(), value = StringTable.GetString16() + killLog, inline = false };
                var field5 = new { name = StringTable.GetString26(), value = StringTable.GetString13() + victim.GetFullName(), inline = false };
                var field6 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + victim.account.username, inline = false };
                var field7 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + victim.account.steamId, inline = false };
                // The victim half's event field names the culprit, so the killer appears in both
                // halves of the embed.
                var field8 = new { name = StringTable.GetString17(), value = StringTable.GetString27() + culprit.GetFullName(), inline = false };


                var webhook = new { title = StringTable.GetString18(), color = 3447003, fields = new[] { field1, field2, field3, field4, field5, field6, field7, field8 }, timestamp = DateTime.UtcNow.ToString(StringTable.GetString19()) };

                var payload = new { embeds = new[] { webhook } };
                var jsonPayload = JsonConvert.SerializeObject(payload);

                // The kill address is used only for kills; damage and death posts have their own
                // addresses.
                var request = new HTTPRequest(new Uri(logsSettingsFile.killLogs), HTTPMethods.Post, (req, resp) =>
                {
                    if (resp != null && resp.IsSuccess)
                    {
                        Debug.Log(StringTable.GetString39());
                    }
                    else
                    {
                        Console.WriteLine(StringTable.GetString41()+killLog);
                    }
                });

                request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

                // add raw json data
                request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

                // send the request
                request.Send();
            }
        }
        private void DamageUserLogs(Player victim, Player culprit, int damage)
        {
            // Damage feeds two templates: damageLog for the culprit half and the console fallback,
            // and GetString31 for the victim half. With a damage of 25, both are formatted with
            // the value 25.
            string damageLog = string.Format(StringTable.GetString28(), damage);


            if (logsSettingsFile.damageLogs != StringTable.GetString05())
            {
                var field1 = new { name = StringTable.GetString29(), value = StringTable.GetString13() + culprit.GetFullName(), inline = false };
                var field2 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + culprit.account.username, inline = false };
                var field3 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + culprit.account.steamId, inline = false };
                var field4 = new { name = StringTable.GetString17(), value = StringTable.GetString16() + damageLog, inline = false };
                var field5 = new { name = StringTable.GetString30(), value = StringTable.GetString13() + victim.GetFullName(), inline = false };
                var field6 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + victim.account.username, inline = false };
                var field7 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + victim.account.steamId, inline = false };
                var field8 = new { name = StringTable.GetString17(), value = string.Format(StringTable.GetString31(), damage), inline = false };

                var webhook = new { title = StringTable.GetString18(), color = 3447003, fields = new[] { field1, field2, field3, field4, field5, field6, field7, field8 }, timestamp = DateTime.UtcNow.ToString(StringTable.GetString19()) };

                var payload = new { embeds = new[] { webhook } };
                var jsonPayload = JsonConvert.SerializeObject(payload);

                var request = new HTTPRequest(new Uri(logsSettingsFile.damageLogs), HTTPMethods.Post, (req, resp) =>
                {
                    if (resp != null && resp.IsSuccess)
                    {
                        Debug.Log(StringTable.GetString39());
                    }
                    else
                    {
                        Console.WriteLine(StringTable.GetString41()+damageLog);
                    }
                });

                request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

                // add raw json data
                request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

                // send the request
                request.Send();
            }
        }
        // Log commande
        private void CmdUserLogs(Player player, SChatCommand command)
        {
            // Logs only the command's full name after a fixed prefix, posted to the command
            // address on each command a player runs.
            string cmdLog = StringTable.GetString32() + command.fullCommandName;
            if (logsSettingsFile.commandLogs != StringTable.GetString05())
            {
                var field1 = new { name = StringTable.GetString12(), value = StringTable.GetString13() + player.GetFullName(), inline = false };
                var field2 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + player.account.username, inline = false };
                var field3 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + player.account.steamId, inline = false };
                var field4 = new { name = StringTable.GetString17(), value = StringTable.GetString16() + cmdLog, inline = false };

                var webhook = new { title = StringTable.GetString18(), color = 3447003, fields = new[] { field1, field2, field3, field4 }, timestamp = DateTime.UtcNow.ToString(StringTable.GetString19()) };

                var payload = new { embeds = new[] { webhook } };
                var jsonPayload = JsonConvert.SerializeObject(payload);

                var request = new HTTPRequest(new Uri(logsSettingsFile.commandLogs), HTTPMethods.Post, (req, resp) =>
                {
                    if (resp != null && resp.IsSuccess)
                    {
                        Debug.Log(StringTable.GetString39());
                    }
                    else
                    {
                        Console.WriteLine(StringTable.GetString41()+cmdLog);
                    }
                });

                request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

                // add raw json data
                request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

                // send the request
                request.Send();
            }
        }
        private void SellDrugsUserLogs(Player Player, int drugType, int drugAmount)
        {
            // drugType and drugAmount go into the template as raw ints; nothing here maps the type
            // number to a drug name.
            string sellDrugsLog = string.Format(StringTable.GetString33(), drugType, drugAmount);


            if (logsSettingsFile.SellDrugsLogs != StringTable.GetString05())
            {
                var field1 = new { name = StringTable.GetString12(), value = StringTable.GetString13() + Player.GetFullName(), inline = false };
                var field2 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + Player.account.username, inline = false };
                var field3 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + Player.account.steamId, inline = false };
                var field4 = new { name = StringTable.GetString17(), value = StringTable.GetString16() + sellDrugsLog, inline = false };

                var webhook = new { title = StringTable.GetString18(), color = 3447003, fields = new[] { field1, field2, field3, field4 }, timestamp = DateTime.UtcNow.ToString(StringTable.GetString19()) };

                var payload = new { embeds = new[] { webhook } };
                var jsonPayload = JsonConvert.SerializeObject(payload);

                var request = new HTTPRequest(new Uri(logsSettingsFile.SellDrugsLogs), HTTPMethods.Post, (req, resp) =>
                {
                    if (resp != null && resp.IsSuccess)
                    {
                        Debug.Log(StringTable.GetString39());
                    }
                    else
                    {
                        Console.WriteLine(StringTable.GetString41() + sellDrugsLog);
                    }
                });

                request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

                // add raw json data
                request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

                // send the request
                request.Send();
            }
        }

        private void ConsumeDrugsLogs(Player Player)
        {
            // The consume event passes only the player, so the text is fixed and does not say
            // which drug was taken.
            string consumeDrug = StringTable.GetString34();


            if (logsSettingsFile.consumeDrugsLogs != StringTable.GetString05())
            {
                var field1 = new { name = StringTable.GetString12(), value = StringTable.GetString13() + Player.GetFullName(), inline = false };
                var field2 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + Player.account.username, inline = false };
                var field3 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + Player.account.steamId, inline = false };
                var field4 = new { name = StringTable.GetString17(), value = StringTable.GetString16() + consumeDrug, inline = false };

                var webhook = new { title = StringTable.GetString18(), color = 3447003, fields = new[] { field1, field2, field3, field4 }, timestamp = DateTime.UtcNow.ToString(StringTable.GetString19()) };

                var payload = new { embeds = new[] { webhook } };
                var jsonPayload = JsonConvert.SerializeObject(payload);

                var request = new HTTPRequest(new Uri(logsSettingsFile.consumeDrugsLogs), HTTPMethods.Post, (req, resp) =>
                {
                    if (resp != null && resp.IsSuccess)
                    {
                        Debug.Log(StringTable.GetString39());
                    }
                    else
                    {
                        Console.WriteLine(StringTable.GetString41() + consumeDrug);
                    }
                });

                request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

                // add raw json data
                request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

                // send the request
                request.Send();
            }
        }
        private void ItemUserLogs(Player player, int itemId, int itemQty, int invSlot)
        {
            // The format arguments run invSlot, itemId, itemQty, not the parameter order:
            // receiving 3 of item 12 into slot 5 formats (5, 12, 3).
            string itemLog = string.Format(StringTable.GetString35(), invSlot, itemId, itemQty);

            if (logsSettingsFile.itemsLogs != StringTable.GetString05())
            {
                var field1 = new { name = StringTable.GetString12(), value = StringTable.GetString13() + player.GetFullName(), inline = false };
                var field2 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + player.account.username, inline = false };
                var field3 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + player.account.steamId, inline = false };
                var field4 = new { name = StringTable.GetString17(), value = StringTable.GetString16() + itemLog, inline = false };

                var webhook = new { title = StringTable.GetString18(), color = 3447003, fields = new[] { field1, field2, field3, field4 }, timestamp = DateTime.UtcNow.ToString(StringTable.GetString19()) };

                var payload = new { embeds = new[] { webhook } };
                var jsonPayload = JsonConvert.SerializeObject(payload);

                var request = new HTTPRequest(new Uri(logsSettingsFile.itemsLogs), HTTPMethods.Post, (req, resp) =>
                {
                    if (resp != null && resp.IsSuccess)
                    {
                        Debug.Log(StringTable.GetString39());
                    }
                    else
                    {
                        Console.WriteLine(StringTable.GetString41() + itemLog);
                    }
                });

                request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

                // add raw json data
                request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

                // send the request
                request.Send();
            }
        }
        private void DropUserLogs(Player Player, int itemId, int itemQty, int invSlot)
        {
            // Uses the same argument order as ItemUserLogs; only the template and the target
            // address differ.
            string dropLog = string.Format(StringTable.GetString36(), invSlot, itemId, itemQty);


            if (logsSettingsFile.dropLogs != StringTable.GetString05())
            {
                var field1 = new { name = StringTable.GetString12(), value = StringTable.GetString13() + Player.GetFullName(), inline = false };
                var field2 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + Player.account.username, inline = false };
                var field3 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + Player.account.steamId, inline = false };
                var field4 = new { name = StringTable.GetString17(), value = StringTable.GetString16() + dropLog, inline = false };


                var webhook = new { title = StringTable.GetString18(), color = 3447003, fields = new[] { field1, field2, field3, field4 }, timestamp = DateTime.UtcNow.ToString(StringTable.GetString19()) };

                var payload = new { embeds = new[] { webhook } };
                var jsonPayload = JsonConvert.SerializeObject(payload);

                var request = new HTTPRequest(new Uri(logsSettingsFile.dropLogs), HTTPMethods.Post, (req, resp) =>
                {
                    if (resp != null && resp.IsSuccess)
                    {
                        Debug.Log(StringTable.GetString39());
                    }
                    else
                    {
                        Console.WriteLine(StringTable.GetString41() + dropLog);
                    }
                });

                request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

                // add raw json data
                request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

                // send the request
                request.Send();
            }
        }
        private void PlayerMoneyLogs(Player player, double amount, string cause)
        {
            // amount is a double formatted under the server's current culture, so its decimal
            // separator follows that locale; cause is the text the money event supplies.
            string moneyLog = string.Format(StringTable.GetString37(), amount, cause);


            if (logsSettingsFile.moneyLogs != StringTable.GetString05())
            {
                var field1 = new { name = StringTable.GetString12(), value = StringTable.GetString13() + player.GetFullName(), inline = false };
                var field2 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + player.account.username, inline = false };
                var field3 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + player.account.steamId, inline = false };
                var field4 = new { name = StringTable.GetString17(), value = StringTable.GetString16() + moneyLog, inline = false };


                var webhook = new { title = StringTable.GetString18(), color = 3447003, fields = new[] { field1, field2, field3, field4 }, timestamp = DateTime.UtcNow.ToString(StringTable.GetString19()) };

                var payload = new { embeds = new[] { webhook } };
                var jsonPayload = JsonConvert.SerializeObject(payload);

                var request = new HTTPRequest(new Uri(logsSettingsFile.moneyLogs), HTTPMethods.Post, (req, resp) =>
                {
                    if (resp != null && resp.IsSuccess)
                    {
                        Debug.Log(StringTable.GetString39());
                    }
                    else
                    {
                        Console.WriteLine(StringTable.GetString41() + moneyLog);
                    }
                });

                request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

                // add raw json data
                request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

                // send the request
                request.Send();
            }
        }
        private void PlayerTerrainLogs(Player player, int terrainID, double terrainPrice)
        {
            // terrainID is formatted as an int and terrainPrice as a double, also under the
            // current culture.
            string terrainLog = string.Format(StringTable.GetString38(), terrainID, terrainPrice);


            if (logsSettingsFile.terrainLogs != StringTable.GetString05())
            {
                var field1 = new { name = StringTable.GetString12(), value = StringTable.GetString13() + player.GetFullName(), inline = false };
                var field2 = new { name = StringTable.GetString14(), value = StringTable.GetString13() + player.account.username, inline = false };
                var field3 = new { name = StringTable.GetString15(), value = StringTable.GetString16() + player.account.steamId, inline = false };
                var field4 = new { name = StringTable.GetString17(), value = StringTable.GetString16() + terrainLog, inline = false };


                var webhook = new { title = StringTable.GetString18(), color = 3447003, fields = new[] { field1, field2, field3, field4 }, timestamp = DateTime.UtcNow.ToString(StringTable.GetString19()) };

                var payload = new { embeds = new[] { webhook } };
                var jsonPayload = JsonConvert.SerializeObject(payload);

                var request = new HTTPRequest(new Uri(logsSettingsFile.terrainLogs), HTTPMethods.Post, (req, resp) =>
                {
                    if (resp != null && resp.IsSuccess)
                    {
                        Debug.Log(StringTable.GetString39());
                    }
                    else
                    {
                        Console.WriteLine(StringTable.GetString41() + terrainLog);
                    }
                });

                request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

                // add raw json data
                request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

                // send the request
                request.Send();
            }
        }
    }
}
