/*
 * Builds an in-game admin menu for a server plugin. On init it loads or creates a JSON settings
 * file that holds a webhook URL, then registers a chat command whose handler opens a tabbed menu
 * for admins. The menu's tabs edit character and account fields, restore health, hunger and
 * thirst, and nudge, right, repair, refuel or stow vehicles. Most player tabs act on the player
 * nearest the admin at the moment the menu opened, or on the admin when nobody was near. After
 * most changes, a log line is formatted, wrapped as JSON and POSTed to the configured webhook
 * unless the URL still equals the default. The result is written to the Unity log.
 */
using System;
using System.IO;
using System.Text;
using App.Resources;
using BestHTTP;
using UnityEngine;
using Life;
using Life.DB;
using Life.InventorySystem;
using Life.Network;
using Life.PermissionSystem;
using Life.UI;
using Life.VehicleSystem;
using Mirror;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AdminTools
{
    /// <summary>
    /// Plugin entry class. The host builds it with its game API, then calls OnPluginInit, which
    /// loads the settings and registers the command that opens the menu.
    /// </summary>
    public class AdminTools : Plugin
    {
        /// <summary>
        /// Hands the game API to the Plugin base. Nothing else is set up here; the settings and the
        /// command wait for OnPluginInit.
        /// </summary>
        public AdminTools(IGameAPI api) : base(api)
        {

        }
        #region Logs
        [SyncVar(hook = "OnFly")] public bool isFlying;
        [SyncVar(hook = "OnVanish")] public bool isVanished;
        #endregion
        /// <summary>
        /// Folder that holds the settings file. LoadConfig builds it from the host's pluginsPath
        /// and creates it when it is absent.
        /// </summary>
        private static string PluginsFolder;
        /// <summary>
        /// Full path of the settings file, built by LoadConfig. It is static so that
        /// logsLSPLUGIN.Save, a method on a different object, can write to the same file. Save
        /// therefore depends on LoadConfig having run first.
        /// </summary>
        public static string ConfPath;

        #region Config
        /// <summary>
        /// Settings object that Json.NET serializes and deserializes as a whole. Its public field
        /// becomes a JSON property of the same name, so renaming the field changes the file format
        /// and would drop values from files already on disk.
        /// </summary>
        public class logsLSPLUGIN
        {
            /// <summary>
            /// Field initializer used for new objects and for files that lack the property. Every
            /// webhook check in the menu compares the live value to this same table entry, so a URL
            /// left at the default means no request is sent.
            /// </summary>
            public string AdminToolsWebhookURL = StringTable.GetString5();

            /// <summary>
            /// Overwrites the whole file with this object's current state. It relies on the static
            /// ConfPath, so it only writes to the right place after LoadConfig has set that path.
            /// </summary>
            public void Save()
            {
                string convertedJson = JsonConvert.SerializeObject(this);
                File.WriteAllText(ConfPath, convertedJson);
            }

        }
        /// <summary>
        /// Settings shared by all menu handlers. They read it when a button is clicked, not when
        /// the menu is built, so an edit that LoadConfig picks up is seen by the next click. It
        /// stays null until OnPluginInit calls LoadConfig.
        /// </summary>
        logsLSPLUGIN _configtxt;

        /// <summary>
        /// Ensures the folder and file exist, then fills _configtxt. There are three outcomes: no
        /// file, so a default is written and used; a readable file, so it is parsed and written
        /// back; or an exception inside the try, which is logged while the in-memory object keeps
        /// the default.
        /// </summary>
        private void LoadConfig()
        {
            // Plain concatenation with no separator added, so the table entries must carry their
            // own path separators for the folder and file to land inside pluginsPath.
            PluginsFolder = pluginsPath + StringTable.GetString11();
            ConfPath = PluginsFolder + StringTable.GetString12();
            // CreateDirectory also creates any missing parent folders. The check only skips a call
            // that would do nothing anyway.
            if (!Directory.Exists(PluginsFolder))
            {
                Directory.CreateDirectory(PluginsFolder);
            }

            // First run. A default object is saved so that admins have a file to edit. The early
            // return means the fresh defaults stay in use until LoadConfig runs again.
            if (!File.Exists(ConfPath))
            {
                _configtxt = new logsLSPLUGIN { AdminToolsWebhookURL = StringTable.GetString5() };
                string convertedJson = JsonConvert.SerializeObject(_configtxt);
                File.WriteAllText(ConfPath, convertedJson);
                return;
            }

            // The read is outside the try block. An I/O error here leaves this method through an
            // exception instead of reaching the catch below.
            string json = File.ReadAllText(ConfPath);
            try
            {
                _configtxt = new logsLSPLUGIN();
                // Deserializing replaces the instance created just above, whose webhook value is
                // the default that turns posting off.
                _configtxt = JsonConvert.DeserializeObject<logsLSPLUGIN>(json);
                // Writing the parsed object back rewrites the file in Json.NET's own form. A
                // property missing from the file comes back with the initializer default, so later
                // runs always find every field.
                string updatedJson = JsonConvert.SerializeObject(_configtxt);
                File.WriteAllText(ConfPath, updatedJson);
            }
            catch (Exception ex)
            {
                // A read or parse error is logged and the file is left untouched. No default
                // object is written in this case; the one in memory keeps posting off.
                Debug.Log(ex.Message);
                Debug.LogException(ex);
            }
        }
        #endregion


        #region menu
        /// <summary>
        /// The host calls this once at startup. LoadConfig has to come first because the command
        /// registered next opens menus whose handlers read _configtxt.
        /// </summary>
        public override void OnPluginInit()
        {
            LoadConfig();
            // The same table entry is passed as the first and third argument. The lambda forwards
            // the typed arguments to ATOpen, which ignores them. Register makes the command
            // available in chat.
            new SChatCommand(StringTable.GetString13(), StringTable.GetString14(), StringTable.GetString13(), (player, args) => ATOpen(player, args)).Register();
        }
        /// <summary>
        /// Builds a new set of panels on every call and shows the home tab. Every handler is a
        /// closure over this call's player and nearPlayer, so two admins, or two openings by one
        /// admin, never share panel state.
        /// </summary>
        private void ATOpen(Player player, string[] args)
        {
            // The menu is built only for admins; others get a single refusal text. Several tabs
            // add a stricter account.adminLevel check on top of this.
            if (player.IsAdmin)
            {
                // Home tab plus five section tabs. The home tab's lines open the section tabs by
                // calling ShowPanelUI with the matching panel.
                UIPanel menu = new UIPanel(StringTable.GetString15(), UIPanel.PanelType.Tab);
                UIPanel playerPanel = new UIPanel(StringTable.GetString16(), UIPanel.PanelType.Tab);
                UIPanel adminPanel = new UIPanel(StringTable.GetString17(), UIPanel.PanelType.Tab);
                UIPanel survivalPanel = new UIPanel(StringTable.GetString18(), UIPanel.PanelType.Tab);
                UIPanel vehiclePanel = new UIPanel(StringTable.GetString19(), UIPanel.PanelType.Tab);
                UIPanel serverPanel = new UIPanel(StringTable.GetString20(), UIPanel.PanelType.Tab);

                // Resolved once, when the menu opens. Every later click acts on this same player,
                // even if that player has walked away or someone else is now closer. When it is
                // null, the player tabs fall back to the admin.
                var nearPlayer = player.GetClosestPlayer(true);


                #region Global
                //Page d'accueil 
                menu.AddTabLine(StringTable.GetString21(), _ =>
                {
                    player.ShowPanelUI(playerPanel);
                });
                //Fermeture du menu d'accueil
                player.ClosePanel(menu);


                // Each home line just swaps the visible panel. No permission is checked here; the
                // section tab lines do their own checks.
                menu.AddTabLine(StringTable.GetString22(), _ =>
                {
                    player.ShowPanelUI(adminPanel);
                });
                menu.AddTabLine(StringTable.GetString23(), _ =>
                {
                    player.ShowPanelUI(survivalPanel);
                });
                menu.AddTabLine(StringTable.GetString24(), _ =>
                {
                    player.ShowPanelUI(vehiclePanel);
                });
                #endregion

                // Business-id tab. It has no level check beyond the menu's admin gate. The input
                // panel's title names the nearby player, or the admin when nobody was near, so it
                // matches the branch taken on confirm.
                playerPanel.AddTabLine(StringTable.GetString25(), panel =>
                {
                    UIPanel panelBiz = new UIPanel(StringTable.GetString69() + (nearPlayer == null ? player.GetFullName() : nearPlayer.GetFullName()), UIPanel.PanelType.Input)
                        .SetInputPlaceholder(StringTable.GetString70())
                        .AddButton(StringTable.GetString47(), cancel => player.ClosePanel(cancel))
                        .AddButton(StringTable.GetString71(), input =>
                        {
                            // The text must parse as an int. Parse throws on anything else, such
                            // as "12a" or an empty box, before any field changes and before any
                            // panel is closed.
                            int intInput = Int32.Parse(input.inputText);

                            // Here panel is the player tab panel that owned the clicked line, not
                            // the input panel. The input panel is closed at the end of this
                            // handler.
                            player.ClosePanel(panel);

                            // The null test picks the target using the player captured at menu
                            // open, the same value the panel title used.
                            if (nearPlayer == null)
                            {

                                player.SendText(StringTable.GetString133() + intInput.ToString() + StringTable.GetString134());
                                // With no nearby player, the business id is set on the admin's own
                                // character, which is then saved like every other character edit.
                                player.character.BizId = intInput;
                                player.Save();
                                // The webhook block runs only when the saved URL differs from the
                                // default. With the default in place the change still happens, but
                                // nothing is sent.
                                if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                {
                                    string message = String.Format(StringTable.GetString135(), player.steamId, player.GetFullName(), intInput);
                                    // The formatted message, quoted and escaped as a JSON string, is
                                    // placed between two fixed fragments to build the request body.
                                    // The steam id, the admin's name and the entered value fill
                                    // the placeholders in that order.
                                    string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                    // new Uri needs an absolute address, so the configured text
                                    // must be a full URL. The callback runs when BestHTTP finishes
                                    // the request and only logs success or the response message;
                                    // the game change is never undone.
                                    HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                    {
                                        if (response.IsSuccess)
                                        {
                                            Debug.Log(StringTable.GetString52());
                                        }
                                        else
                                        {

                                            Debug.LogError(StringTable.GetString53() + response.Message);

                                        }
                                    });
                                    // A fixed header name and value from the string table, added
                                    // before Send so that it goes out with the body.
                                    request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                    // The JSON body is sent as UTF-8 bytes set directly on
                                    // RawData, so BestHTTP does no form encoding.
                                    request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                    // Send queues the request and returns at once. The chat
                                    // messages and the save above have already happened and do not
                                    // wait for the webhook.
                                    request.Send();

                                }


                            }
                            else
                            {
                                // The admin and the target each receive their own message. The
                                // target's text reuses the same fragments the admin sees in the
                                // self branch.
                                player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString136() + intInput.ToString() + StringTable.GetString134());
                                nearPlayer.SendText(StringTable.GetString133() + intInput.ToString() + StringTable.GetString134());
                                // The nearby player's character is saved right after the change.
                                nearPlayer.character.BizId = intInput;
                                nearPlayer.Save();

                                if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                {
                                    // For actions on another player the format gets four values in
                                    // this order: the admin's steam id, the admin's name, the
                                    // target's name, then the new value.
                                    string message = string.Format(StringTable.GetString137(), player.steamId, player.GetFullName(), nearPlayer.GetFullName(), intInput);
                                    string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                    HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                    {
                                        if (response.IsSuccess)
                                        {
                                            Debug.Log(StringTable.GetString52());
                                        }
                                        else
                                        {

                                            Debug.LogError(StringTable.GetString53() + response.Message);

                                        }
                                    });
                                    request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                    request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                    request.Send();

                                }
                            }
                            // Closes the input panel. Together with the earlier close of the tab
                            // panel, both panels are gone after a successful edit.
                            player.ClosePanel(input);

                        });
                    player.ShowPanelUI(panelBiz);
                });

                // Phone-number tab. Unlike the business-id tab, its level check runs only when
                // Confirm is clicked, so any admin can open the input panel.
                playerPanel.AddTabLine(StringTable.GetString26(), panel =>
                {
                    UIPanel panelNumber = new UIPanel(StringTable.GetString72() + (nearPlayer == null ? player.GetFullName() : nearPlayer.GetFullName()), UIPanel.PanelType.Input)
                        .SetInputPlaceholder(StringTable.GetString73())
                        .AddButton(StringTable.GetString47(), cancel => player.ClosePanel(cancel))
                        .AddButton(StringTable.GetString71(), input =>
                        {
                            // Level 1 or more is required. Failing this check sends the refusal
                            // text, but the tab panel is still closed below.
                            if (player.account.adminLevel >= 1)
                            {
                                // The number is kept as raw text. Nothing is parsed or trimmed, so
                                // any string, including an empty one, is stored as the phone
                                // number.
                                string inputString = input.inputText;
                                if (nearPlayer == null)
                                {
                                    player.character.PhoneNumber = inputString;
                                    player.Save();
                                    player.SendText(StringTable.GetString138() + inputString);
                                    player.ClosePanel(input);
                                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                    {

                                        string message = string.Format(StringTable.GetString139(), player.steamId, player.GetFullName(), inputString);
                                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                        {
                                            if (response.IsSuccess)
                                            {
                                                Debug.Log(StringTable.GetString52());
                                            }
                                            else
                                            {

                                                Debug.LogError(StringTable.GetString53() + response.Message);

                                            }
                                        });
                                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                        request.Send();

                                    }
                                }
                                else
                                {
                                    // The target's character is changed and saved first. The
                                    // target is told next, then the admin.
                                    nearPlayer.character.PhoneNumber = inputString;
                                    nearPlayer.Save();
                                    nearPlayer.SendText(StringTable.GetString140() + inputString);
                                    player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString141() + inputString);
                                    player.ClosePanel(input);
                                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                    {
                                        string message = string.Format(StringTable.GetString142(), player.steamId, player.GetFullName(), nearPlayer.GetFullName(), inputString);
                                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                        {
                                            if (response.IsSuccess)
                                            {
                                                Debug.Log(StringTable.GetString52());
                                            }
                                            else
                                            {

                                                Debug.LogError(StringTable.GetString53() + response.Message);

                                            }
                                        });
                                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                        request.Send();

                                    }
                                }
                            }
                            else
                            {
                                // Refusal for a level that is too low. The input panel stays open
                                // in this path; only the tab panel is closed on the next line.
                                player.SendText(StringTable.GetString77());
                            }
                            // Runs in both the allowed and the refused path, so the player tab
                            // panel is closed after any Confirm.
                            player.ClosePanel(panel);
                        });
                    player.ShowPanelUI(panelNumber);
                });

                #region Admin
                // Admin-level tab. It needs exactly level 5 and a nearby player, so an admin can
                // never change their own level here. Each failed condition sends its own text, and
                // the input panel is not opened.
                adminPanel.AddTabLine(StringTable.GetString27(), panel =>
                {
                    if (player.account.adminLevel == 5)
                    {
                        if (nearPlayer != null)
                        {
                            UIPanel panelAdminLevel = new UIPanel(String.Format(StringTable.GetString74() + nearPlayer.GetFullName()), UIPanel.PanelType.Input)
                                .SetInputPlaceholder(StringTable.GetString75())
                                .AddButton(StringTable.GetString47(), cancel => player.ClosePanel(cancel))
                                .AddButton(StringTable.GetString71(), input =>
                                {
                                    // Any integer is accepted and saved as the target's level,
                                    // with no range check. For example, 7 is stored as 7, and 0 is
                                    // stored even though the menu's level checks look for values
                                    // from 1 to 5.
                                    nearPlayer.account.adminLevel = Int32.Parse(input.inputText);
                                    nearPlayer.Save();
                                    // The admin tab panel is closed, the admin and the target are
                                    // told the raw input text, and then the input panel is closed.
                                    player.ClosePanel(panel);
                                    player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString143() + input.inputText);
                                    nearPlayer.SendText(StringTable.GetString144() + input.inputText);
                                    player.ClosePanel(input);
                                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                    {
                                        string message = string.Format(StringTable.GetString145(), player.steamId, player.GetFullName(), nearPlayer.GetFullName(), input.inputText);
                                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                        {
                                            if (response.IsSuccess)
                                            {
                                                Debug.Log(StringTable.GetString52());
                                            }
                                            else
                                            {

                                                Debug.LogError(StringTable.GetString53() + response.Message);

                                            }
                                        });
                                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                        request.Send();

                                    }
                                });
                            player.ShowPanelUI(panelAdminLevel);
                            return;
                        }
                        player.SendText(StringTable.GetString76());
                        return;
                    }
                    player.SendText(StringTable.GetString77());
                });

                // Admin-pin tab. It has the same gates as the admin-level tab: exactly level 5, a
                // nearby player is required, and the admin's own pin cannot be set here.
                adminPanel.AddTabLine(StringTable.GetString28(), _ =>
                {
                    if (player.account.adminLevel == 5)
                    {
                        if (nearPlayer != null)
                        {
                            UIPanel panelAdminPin = new UIPanel(String.Format(StringTable.GetString78() + nearPlayer.GetFullName()), UIPanel.PanelType.Input)
                                .SetInputPlaceholder(StringTable.GetString79())
                                .AddButton(StringTable.GetString47(), cancel => player.ClosePanel(cancel))
                                .AddButton(StringTable.GetString71(), input =>
                                {

                                    // The pin is stored as the entered text. It is then echoed in
                                    // chat to both players and passed as the fourth value of the
                                    // webhook message.
                                    nearPlayer.account.adminPin = input.inputText;
                                    nearPlayer.Save();
                                    player.ClosePanel(input);
                                    //Notification
                                    player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString81() + input.inputText);
                                    nearPlayer.SendText(StringTable.GetString82() + input.inputText);
                                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                    {
                                        string message = string.Format(StringTable.GetString83(), player.steamId, player.GetFullName(), nearPlayer.GetFullName(), input.inputText);
                                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                        {
                                            if (response.IsSuccess)
                                            {
                                                Debug.Log(StringTable.GetString52());
                                            }
                                            else
                                            {

                                                Debug.LogError(StringTable.GetString53() + response.Message);

                                            }
                                        });
                                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                        request.Send();

                                    }

                                });
                            player.ShowPanelUI(panelAdminPin);
                            return;
                        }
                        player.SendText(StringTable.GetString76());
                        return;
                    }
                    player.SendText(StringTable.GetString77());
                });
                #endregion

                // Heal tab. It has no level check beyond the menu's admin gate and needs no input.
                survivalPanel.AddTabLine(StringTable.GetString29(), _ =>
                {
                    if (nearPlayer != null)
                    {
                        // Health is set straight on the player object with no Save call in this
                        // handler, unlike the character and account edits in the player tabs.
                        nearPlayer.Health = 100;
                        player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString84());
                        nearPlayer.SendText(StringTable.GetString85());
                        if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                        {

                            string message = string.Format(StringTable.GetString86(), player.steamId, player.GetFullName(), nearPlayer.GetFullName());
                            string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                            HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                            {
                                if (response.IsSuccess)
                                {
                                    Debug.Log(StringTable.GetString52());
                                }
                                else
                                {

                                    Debug.LogError(StringTable.GetString53() + response.Message);

                                }
                            });
                            request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                            request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                            request.Send();

                        }
                        // Stops here so that the self-heal branch below does not also run for the
                        // admin.
                        return;
                    }
                    // With nobody nearby, the admin heals themselves, and the log message carries
                    // only the admin's steam id and name.
                    player.Health = 100;
                    player.SendText(StringTable.GetString87());
                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                    {

                        string message = String.Format(StringTable.GetString88(), player.steamId, player.GetFullName());
                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                        {
                            if (response.IsSuccess)
                            {
                                Debug.Log(StringTable.GetString52());
                            }
                            else
                            {

                                Debug.LogError(StringTable.GetString53() + response.Message);

                            }
                        });
                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                        request.Send();

                    }

                });

                // Feed tab. It sets hunger and thirst together to 100, using the same target rule
                // and the same absence of a Save call as the heal tab.
                survivalPanel.AddTabLine(StringTable.GetString30(), _ =>
                {
                    if (nearPlayer != null)
                    {
                        nearPlayer.Hunger = 100;
                        nearPlayer.Thirst = 100;
                        player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString89());
                        nearPlayer.SendText(StringTable.GetString90());
                        if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                        {

                            string message = string.Format(StringTable.GetString91(), player.steamId, player.GetFullName(), nearPlayer.GetFullName());
                            string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                            HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                            {
                                if (response.IsSuccess)
                                {
                                    Debug.Log(StringTable.GetString52());
                                }
                                else
                                {

                                    Debug.LogError(StringTable.GetString53() + response.Message);

                                }
                            });
                            request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                            request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                            request.Send();

                        }
                        return;
                    }
                    player.Hunger = 100;
                    player.Thirst = 100;
                    player.SendText(StringTable.GetString92());
                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                    {

                        string message = String.Format(StringTable.GetString93(), player.steamId, player.GetFullName());
                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                        {
                            if (response.IsSuccess)
                            {
                                Debug.Log(StringTable.GetString52());
                            }
                            else
                            {

                                Debug.LogError(StringTable.GetString53() + response.Message);

                            }
                        });
                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                        request.Send();

                    }

                });

                // Level 4 or more is required. The check runs on click, before any target is
                // chosen, so a lower admin is refused whether or not someone is nearby.
                survivalPanel.AddTabLine(StringTable.GetString31(), _ =>
                {
                    if (player.account.adminLevel >= 4)
                    {
                        if (nearPlayer != null)
                        {
                            // Sets both needs to 9999, far above the 100 used by the feed tab.
                            nearPlayer.Hunger = 9999;
                            nearPlayer.Thirst = 9999;
                            player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString94());
                            nearPlayer.SendText(StringTable.GetString95());
                            if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                            {

                                string message = string.Format(StringTable.GetString96(), player.steamId, player.GetFullName(), nearPlayer.GetFullName());
                                string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                {
                                    if (response.IsSuccess)
                                    {
                                        Debug.Log(StringTable.GetString52());
                                    }
                                    else
                                    {

                                        Debug.LogError(StringTable.GetString53() + response.Message);

                                    }
                                });
                                request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                request.Send();

                            }
                            return;
                        }
                        // The self branch uses the same 9999 values. The return below keeps
                        // control from falling through to the refusal text.
                        player.Hunger = 9999;
                        player.Thirst = 9999;
                        player.SendText(StringTable.GetString97());
                        if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                        {

                            string message = string.Format(StringTable.GetString98(), player.steamId, player.GetFullName());
                            string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                            HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                            {
                                if (response.IsSuccess)
                                {
                                    Debug.Log(StringTable.GetString52());
                                }
                                else
                                {

                                    Debug.LogError(StringTable.GetString53() + response.Message);

                                }
                            });
                            request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                            request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                            request.Send();

                        }
                        return;
                    }
                    player.SendText(StringTable.GetString77());

                });

                // Cure tab. It clears the sickness flag on the nearby player or on the admin, with
                // no level check beyond the menu's admin gate and no Save call.
                survivalPanel.AddTabLine(StringTable.GetString32(), _ =>
                {
                    if (nearPlayer != null)
                    {
                        nearPlayer.isSick = false;
                        player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString99());
                        nearPlayer.SendText(StringTable.GetString100());
                        if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                        {

                            string message = String.Format(StringTable.GetString86(), player.steamId, player.GetFullName(), nearPlayer.GetFullName());
                            string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                            HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                            {
                                if (response.IsSuccess)
                                {
                                    Debug.Log(StringTable.GetString52());
                                }
                                else
                                {

                                    Debug.LogError(StringTable.GetString53() + response.Message);

                                }
                            });
                            request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                            request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                            request.Send();

                        }
                        return;
                    }
                    // Self branch. It uses its own message and log format with two placeholders:
                    // the steam id and the admin's name.
                    player.isSick = false;
                    player.SendText(StringTable.GetString101());
                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                    {

                        string message = String.Format(StringTable.GetString102(), player.steamId, player.GetFullName());
                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                        {
                            if (response.IsSuccess)
                            {
                                Debug.Log(StringTable.GetString52());
                            }
                            else
                            {

                                Debug.LogError(StringTable.GetString53() + response.Message);

                            }
                        });
                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                        request.Send();

                    }

                });

                // Driving-points tab. The input panel opens for any admin; the level 3 check
                // happens on Confirm. Because the tab lambda ignores its panel argument, the
                // player tab panel stays open.
                playerPanel.AddTabLine(StringTable.GetString33(), _ =>
                {
                    UIPanel panelPoint = new UIPanel(StringTable.GetString103() + (nearPlayer == null ? player.GetFullName() : nearPlayer.GetFullName()), UIPanel.PanelType.Input)
                        .SetInputPlaceholder(StringTable.GetString104())
                        .AddButton(StringTable.GetString47(), cancel => player.ClosePanel(cancel))
                        .AddButton(StringTable.GetString71(), input =>
                        {
                            // Level 3 or more is required. When refused, neither the input panel
                            // nor the tab panel is closed; only the refusal text is sent.
                            if (player.account.adminLevel >= 3)
                            {
                                if (nearPlayer != null)
                                {

                                    // The input must parse as an int, or Parse throws before the
                                    // target changes. The saved value replaces the old count
                                    // rather than adding to it, so entering 12 sets the count to
                                    // 12.
                                    nearPlayer.character.PermisPoints = Int32.Parse(input.inputText);
                                    nearPlayer.Save();
                                    player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString105() + input.inputText + StringTable.GetString106());
                                    nearPlayer.SendText(StringTable.GetString107() + input.inputText + StringTable.GetString108());
                                    player.ClosePanel(input);
                                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                    {

                                        string message = String.Format(StringTable.GetString109(), player.steamId, player.GetFullName(), nearPlayer.GetFullName(), input.inputText);
                                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                        {
                                            if (response.IsSuccess)
                                            {
                                                Debug.Log(StringTable.GetString52());
                                            }
                                            else
                                            {

                                                Debug.LogError(StringTable.GetString53() + response.Message);

                                            }
                                        });
                                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                        request.Send();

                                    }
                                    return;

                                }
                                // Reached only when nobody was near at menu open, because the
                                // nearby branch returns. The admin's own count is replaced and
                                // saved.
                                player.character.PermisPoints = Int32.Parse(input.inputText);
                                player.Save();
                                player.SendText(StringTable.GetString107() + input.inputText + StringTable.GetString108());
                                player.ClosePanel(input);
                                if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                {

                                    string message = String.Format(StringTable.GetString110(), player.steamId, player.GetFullName(), input.inputText);
                                    string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                    HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                    {
                                        if (response.IsSuccess)
                                        {
                                            Debug.Log(StringTable.GetString52());
                                        }
                                        else
                                        {

                                            Debug.LogError(StringTable.GetString53() + response.Message);

                                        }
                                    });
                                    request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                    request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                    request.Send();

                                }
                                return;


                            }
                            player.SendText(StringTable.GetString77());
                        });
                    player.ShowPanelUI(panelPoint);
                });

                // Licence tab. It needs level 3 or more and no input: the flag is set to true and
                // saved, and there is no branch that sets it to false.
                playerPanel.AddTabLine(StringTable.GetString34(), _ =>

                {
                    if (player.account.adminLevel >= 3)
                    {
                        if (nearPlayer != null)
                        {

                            nearPlayer.character.PermisB = true;
                            nearPlayer.Save();
                            player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString111());
                            nearPlayer.SendText(StringTable.GetString112());
                            if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                            {
                                string message = String.Format(StringTable.GetString113(), player.steamId, player.GetFullName(), nearPlayer.GetFullName());
                                string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                {
                                    if (response.IsSuccess)
                                    {
                                        Debug.Log(StringTable.GetString52());
                                    }
                                    else
                                    {

                                        Debug.LogError(StringTable.GetString53() + response.Message);

                                    }
                                });
                                request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                request.Send();

                            }
                            return;


                        }
                        // Self branch. It is reached when no nearby player was captured. It saves
                        // the admin's character and logs with the two-placeholder format.
                        player.character.PermisB = true;
                        player.Save();
                        player.SendText(StringTable.GetString114());
                        if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                        {
                            string message = String.Format(StringTable.GetString115(), player.steamId, player.GetFullName());
                            string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                            HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                            {
                                if (response.IsSuccess)
                                {
                                    Debug.Log(StringTable.GetString52());
                                }
                                else
                                {

                                    Debug.LogError(StringTable.GetString53() + response.Message);

                                }
                            });
                            request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                            request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                            request.Send();

                        }
                        return;

                    }
                    player.SendText(StringTable.GetString77());
                });

                // First-name tab. The input panel opens for any admin; level 3 or more is checked
                // on Confirm.
                playerPanel.AddTabLine(StringTable.GetString35(), panel =>
                {
                    UIPanel panelPrenom = new UIPanel(StringTable.GetString116() + (nearPlayer == null ? player.GetFullName() : nearPlayer.GetFullName()), UIPanel.PanelType.Input)
                        .SetInputPlaceholder(StringTable.GetString117())
                        .AddButton(StringTable.GetString47(), cancel => player.ClosePanel(cancel))
                        .AddButton(StringTable.GetString71(), input =>
                        {
                            if (player.account.adminLevel >= 3)
                            {
                                string firstName = input.inputText;

                                if (nearPlayer == null)
                                {

                                    // Here the webhook request is built and sent before the name
                                    // is changed, the reverse of most tabs. The log line records
                                    // the entered name, not the old one.
                                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                    {
                                        string message = string.Format(StringTable.GetString146(), player.steamId, player.GetFullName(), firstName);
                                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                        {
                                            if (response.IsSuccess)
                                            {
                                                Debug.Log(StringTable.GetString52());
                                            }
                                            else
                                            {

                                                Debug.LogError(StringTable.GetString53() + response.Message);

                                            }
                                        });
                                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                        request.Send();

                                    }
                                    // The name is stored exactly as typed, with no trimming or
                                    // length check, then saved.
                                    player.character.Firstname = firstName;
                                    player.Save();
                                    player.SendText(StringTable.GetString147() + firstName);
                                    player.ClosePanel(input);
                                }
                                else
                                {

                                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                    {
                                        string message = string.Format(StringTable.GetString148(), player.steamId, player.GetFullName(), nearPlayer.GetFullName(), firstName);
                                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                        {
                                            if (response.IsSuccess)
                                            {
                                                Debug.Log(StringTable.GetString52());
                                            }
                                            else
                                            {

                                                Debug.LogError(StringTable.GetString53() + response.Message);

                                            }
                                        });
                                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                        request.Send();

                                    }
                                    // The target's first name is replaced and saved. The target's
                                    // own message and the admin's message both show the new value.
                                    nearPlayer.character.Firstname = firstName;
                                    nearPlayer.Save();
                                    nearPlayer.SendText(StringTable.GetString149() + firstName);
                                    player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString150() + firstName);
                                    player.ClosePanel(input);
                                }

                            }
                            else
                            {
                                player.SendText(StringTable.GetString77());

                            }
                            // Closes the player tab panel after both the allowed and the refused
                            // path. The input panel is closed only on success.
                            player.ClosePanel(panel);
                        });
                    player.ShowPanelUI(panelPrenom);
                });

                // Last-name tab. It mirrors the first-name tab: level 3 or more on Confirm, the
                // webhook sent before the change, and the name stored exactly as typed.
                playerPanel.AddTabLine(StringTable.GetString36(), panel =>
                {
                    UIPanel panelNom = new UIPanel(StringTable.GetString118() + (nearPlayer == null ? player.GetFullName() : nearPlayer.GetFullName()), UIPanel.PanelType.Input)
                        .SetInputPlaceholder(StringTable.GetString119())
                        .AddButton(StringTable.GetString47(), cancel => player.ClosePanel(cancel))
                        .AddButton(StringTable.GetString71(), input =>
                        {
                            if (player.account.adminLevel >= 3)
                            {
                                string lastName = input.inputText;
                                if (nearPlayer == null)
                                {

                                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                    {
                                        string message = string.Format(StringTable.GetString151(), player.steamId, player.GetFullName(), lastName);
                                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                        {
                                            if (response.IsSuccess)
                                            {
                                                Debug.Log(StringTable.GetString52());
                                            }
                                            else
                                            {

                                                Debug.LogError(StringTable.GetString53() + response.Message);

                                            }
                                        });
                                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                        request.Send();

                                    }
                                    // Self branch: the admin's own last name is replaced and
                                    // saved.
                                    player.character.Lastname = lastName;
                                    player.Save();
                                    player.SendText(StringTable.GetString152() + lastName);
                                    player.ClosePanel(input);
                                }
                                else
                                {

                                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                    {
                                        string message = string.Format(StringTable.GetString153(), player.steamId, player.GetFullName(), nearPlayer.GetFullName(), lastName);
                                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                        {
                                            if (response.IsSuccess)
                                            {
                                                Debug.Log(StringTable.GetString52());
                                            }
                                            else
                                            {

                                                Debug.LogError(StringTable.GetString53() + response.Message);

                                            }
                                        });
                                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                        request.Send();

                                    }
                                    // Nearby branch: the target's last name is replaced and saved,
                                    // then both players are told.
                                    nearPlayer.character.Lastname = lastName;
                                    nearPlayer.Save();
                                    nearPlayer.SendText(StringTable.GetString154() + lastName);
                                    player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString155() + lastName);
                                    player.ClosePanel(input);
                                }

                            }
                            else
                            {
                                player.SendText(StringTable.GetString77());

                            }
                            player.ClosePanel(panel);
                        });
                    player.ShowPanelUI(panelNom);
                });

                // Character-level tab. Unlike the points and name tabs, level 5 is checked before
                // the input panel is built, so lower admins never see it.
                playerPanel.AddTabLine(StringTable.GetString37(), _ =>
                {
                    if (player.account.adminLevel == 5)
                    {
                        UIPanel panelLevel = new UIPanel(StringTable.GetString120() + (nearPlayer == null ? player.GetFullName() : nearPlayer.GetFullName()), UIPanel.PanelType.Input)
                            .SetInputPlaceholder(StringTable.GetString121())
                            .AddButton(StringTable.GetString47(), cancel => player.ClosePanel(cancel))
                            .AddButton(StringTable.GetString71(), input =>
                            {
                                // The nearby player captured at menu open is used when there is
                                // one. Otherwise control falls through to the self branch after
                                // this block.
                                if (nearPlayer != null)
                                {

                                    // The input must parse as an int. The value replaces the level
                                    // outright, and any integer, including negatives, is stored.
                                    nearPlayer.character.Level = Int32.Parse(input.inputText);
                                    nearPlayer.Save();
                                    player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString122() + input.inputText + StringTable.GetString123());
                                    nearPlayer.SendText(StringTable.GetString124() + input.inputText + StringTable.GetString123());
                                    player.ClosePanel(input);
                                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                    {
                                        string message = string.Format(StringTable.GetString125(), player.steamId, player.GetFullName(), nearPlayer.GetFullName(), input.inputText);
                                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                        {
                                            if (response.IsSuccess)
                                            {
                                                Debug.Log(StringTable.GetString52());
                                            }
                                            else
                                            {

                                                Debug.LogError(StringTable.GetString53() + response.Message);

                                            }
                                        });
                                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                        request.Send();

                                    }
                                    return;

                                }
                                // Self branch. Because the tab lambda ignores its panel argument,
                                // the player tab panel stays open here; only the input panel
                                // closes.
                                player.character.Level = Int32.Parse(input.inputText);
                                player.Save();
                                player.SendText(StringTable.GetString124() + input.inputText + StringTable.GetString123());
                                player.ClosePanel(input);
                                if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                {
                                    string message = string.Format(StringTable.GetString126(), player.steamId, player.GetFullName(), input.inputText);
                                    string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                    HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                    {
                                        if (response.IsSuccess)
                                        {
                                            Debug.Log(StringTable.GetString52());
                                        }
                                        else
                                        {

                                            Debug.LogError(StringTable.GetString53() + response.Message);

                                        }
                                    });
                                    request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                    request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                    request.Send();

                                }

                            });
                        player.ShowPanelUI(panelLevel);

                        return;
                    }

                    player.SendText(StringTable.GetString77());
                });

                // XP tab. It has the same shape as the level tab: exactly level 5 before the panel
                // opens, int input, nearby player or self.
                playerPanel.AddTabLine(StringTable.GetString38(), _ =>
                {
                    if (player.account.adminLevel == 5)
                    {
                        UIPanel panelXP = new UIPanel(StringTable.GetString127() + (nearPlayer == null ? player.GetFullName() : nearPlayer.GetFullName()), UIPanel.PanelType.Input)
                            .SetInputPlaceholder(StringTable.GetString128())
                            .AddButton(StringTable.GetString47(), cancel => player.ClosePanel(cancel))
                            .AddButton(StringTable.GetString71(), input =>
                            {
                                if (nearPlayer != null)
                                {

                                    // The entered value replaces XP rather than adding to it. For
                                    // example, an XP of 300 with 50 entered becomes 50.
                                    nearPlayer.character.XP = Int32.Parse(input.inputText);
                                    nearPlayer.Save();
                                    player.SendText(StringTable.GetString80() + nearPlayer.GetFullName() + StringTable.GetString105() + input.inputText + StringTable.GetString129());
                                    nearPlayer.SendText(StringTable.GetString107() + input.inputText + StringTable.GetString130());
                                    player.ClosePanel(input);
                                    if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                    {
                                        string message = string.Format(StringTable.GetString131(), player.steamId, player.GetFullName(), nearPlayer.GetFullName(), input.inputText);
                                        string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                        HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                        {
                                            if (response.IsSuccess)
                                            {
                                                Debug.Log(StringTable.GetString52());
                                            }
                                            else
                                            {

                                                Debug.LogError(StringTable.GetString53() + response.Message);

                                            }
                                        });
                                        request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                        request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                        request.Send();

                                    }
                                    return;

                                }
                                player.character.XP = Int32.Parse(input.inputText);
                                player.Save();
                                player.SendText(StringTable.GetString107() + input.inputText + StringTable.GetString130());
                                player.ClosePanel(input);
                                if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                                {
                                    string message = string.Format(StringTable.GetString132(), player.steamId, player.GetFullName(), input.inputText);
                                    string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                                    HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                                    {
                                        if (response.IsSuccess)
                                        {
                                            Debug.Log(StringTable.GetString52());
                                        }
                                        else
                                        {

                                            Debug.LogError(StringTable.GetString53() + response.Message);

                                        }
                                    });
                                    request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                                    request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                                    request.Send();

                                }

                            });
                        player.ShowPanelUI(panelXP);

                        return;
                    }

                    player.SendText(StringTable.GetString77());
                });

                #region Vehicule
                //Actions rapides
                vehiclePanel.AddTabLine(StringTable.GetString39(), _ =>
                {
                    // Quick-move line. IsAdmin is checked again at click time; a false result ends
                    // the handler with no message. Vehicle moves send no webhook log.
                    if (player.IsAdmin)
                    {
                        // An id of 0 means the admin is not in a vehicle. Any other value is used
                        // as a key into Mirror's table of spawned objects.
                        uint id = player.GetVehicleId();
                        if (id > 0) //Si le joueur est dans un véhicule !
                        {
                            // The offset is sent to clients through the vehicle's RPC, and the
                            // server transform is moved by the same vector. transform.forward has
                            // length 1, so a vehicle at (10, 0, 5) facing +x ends at (11, 0, 5).
                            Mirror.NetworkServer.spawned[id].GetComponent<Vehicle>().RpcAddPosition(Mirror.NetworkServer.spawned[id].transform.forward);
                            Mirror.NetworkServer.spawned[id].transform.position = Mirror.NetworkServer.spawned[id].transform.position + Mirror.NetworkServer.spawned[id].transform.forward;

                            player.SendText(StringTable.GetString54());
                        }
                        else
                            player.SendText(StringTable.GetString55());
                    }
                });

                vehiclePanel.AddTabLine(StringTable.GetString40(), _ =>
                {
                    if (player.IsAdmin)
                    {

                        uint id = player.GetVehicleId();
                        if (id > 0) //Si le joueur est dans un véhicule !
                        {
                            // The negated forward vector moves the vehicle one unit backwards on
                            // both the clients and the server.
                            Mirror.NetworkServer.spawned[id].GetComponent<Vehicle>().RpcAddPosition(-Mirror.NetworkServer.spawned[id].transform.forward);
                            Mirror.NetworkServer.spawned[id].transform.position = Mirror.NetworkServer.spawned[id].transform.position - Mirror.NetworkServer.spawned[id].transform.forward;

                            player.SendText(StringTable.GetString56());
                        }
                        else
                            player.SendText(StringTable.GetString55());
                    }
                });

                vehiclePanel.AddTabLine(StringTable.GetString41(), _ =>
                {
                    if (player.IsAdmin)
                    {
                        uint id = player.GetVehicleId();
                        if (id > 0) //Si le joueur est dans un véhicule !
                        {
                            // transform.right moves the vehicle one unit to its own right,
                            // whichever way it faces.
                            Mirror.NetworkServer.spawned[id].GetComponent<Vehicle>().RpcAddPosition(Mirror.NetworkServer.spawned[id].transform.right);
                            Mirror.NetworkServer.spawned[id].transform.position = Mirror.NetworkServer.spawned[id].transform.position + Mirror.NetworkServer.spawned[id].transform.right;

                            player.SendText(StringTable.GetString57());
                        }
                        else
                            player.SendText(StringTable.GetString55());
                    }
                });

                vehiclePanel.AddTabLine(StringTable.GetString42(), _ =>
                {
                    if (player.IsAdmin)
                    {
                        uint id = player.GetVehicleId();
                        if (id > 0) //Si le joueur est dans un véhicule !
                        {
                            // The negated right vector moves the vehicle one unit to its own left.
                            Mirror.NetworkServer.spawned[id].GetComponent<Vehicle>().RpcAddPosition(-Mirror.NetworkServer.spawned[id].transform.right);
                            Mirror.NetworkServer.spawned[id].transform.position = Mirror.NetworkServer.spawned[id].transform.position - Mirror.NetworkServer.spawned[id].transform.right;

                            player.SendText(StringTable.GetString58());
                        }
                        else
                            player.SendText(StringTable.GetString55());
                    }
                });


                vehiclePanel.AddTabLine(StringTable.GetString43(), _ =>
                {
                    if (player.IsAdmin)
                    {
                        uint id = player.GetVehicleId();
                        if (id > 0) //Si le joueur est dans un véhicule !
                        {
                            // Righting line. The clients are told through the vehicle's flip RPC,
                            // while the server transform is reset directly.
                            Mirror.NetworkServer.spawned[id].GetComponent<Vehicle>().RpcFlip();
                            // Euler(0, 0, 0) is the identity rotation, so the heading is lost as
                            // well as the roll. A car facing south ends up facing world +z.
                            Mirror.NetworkServer.spawned[id].transform.rotation = Quaternion.Euler(Vector3.zero);
                            // The lift of two units up, applied after the reset, keeps the righted
                            // vehicle from starting inside the ground. A vehicle at y = 0.5 ends
                            // at y = 2.5.
                            Mirror.NetworkServer.spawned[id].transform.position += Vector3.up * 2;

                            player.SendText(StringTable.GetString59());
                        }
                        else
                            player.SendText(StringTable.GetString55());
                    }
                });



                vehiclePanel.AddTabLine(StringTable.GetString44(), _ =>
                {
                    // Picks the closest vehicle within the 10f range passed here. It is not
                    // limited to the vehicle the admin is sitting in, and the menu's admin gate is
                    // the only permission check.
                    var vh = player.GetClosestVehicle(10f);
                    if (vh != null)
                    {
                        // Repair is delegated to the vehicle. The plate is read afterwards only to
                        // fill the third placeholder of the log message.
                        vh.Repair();
                        player.SendText(StringTable.GetString60());

                        if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                        {
                            var message = string.Format(StringTable.GetString61(), player.steamId, player.GetFullName(), vh.plate);
                            string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                            HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                            {
                                if (response.IsSuccess)
                                {
                                    Debug.Log(StringTable.GetString52());
                                }
                                else
                                {

                                    Debug.LogError(StringTable.GetString53() + response.Message);

                                }
                            });
                            request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                            request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                            request.Send();

                        }
                    }
                    else
                        player.SendText(StringTable.GetString64());
                });

                vehiclePanel.AddTabLine(StringTable.GetString45(), _ =>
                {
                    var vh = player.GetClosestVehicle(10f);
                    if (vh != null)
                    {
                        // Fuel is set to 100 whatever its previous value was. No save call follows
                        // in this handler.
                        vh.fuel = 100;
                        player.SendText(StringTable.GetString65());


                        if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                        {
                            var message = string.Format(StringTable.GetString66(), player.steamId, player.GetFullName(), vh.plate);
                            string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                            HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>
                            {
                                if (response.IsSuccess)
                                {
                                    Debug.Log(StringTable.GetString52());
                                }
                                else
                                {

                                    Debug.LogError(StringTable.GetString53() + response.Message);

                                }
                            });
                            request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                            request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                            request.Send();

                        }
                    }
                    else
                        player.SendText(StringTable.GetString64());
                });

                vehiclePanel.AddTabLine(StringTable.GetString46(), _ =>
                {
                    var vh = player.GetClosestVehicle(10f);
                    // A vehicle with no database id, such as one not stored in the database, gets
                    // the same "no vehicle" text as when nothing is in range.
                    if (vh != null && vh.vehicleDbId > 0)
                    {
                        // Stowing is done by database id through the game's vehicle storage. The
                        // local vh reference is still used below to read the plate for the log.
                        Life.Nova.VehicleStorage.StowVehicle(vh.vehicleDbId);
                        player.SendText(StringTable.GetString67());


                        if (_configtxt.AdminToolsWebhookURL != StringTable.GetString5())
                        {
                            var message = string.Format(StringTable.GetString68(), player.steamId, player.GetFullName(), vh.plate);
                            string jsonfinal = StringTable.GetString62() + JsonConvert.ToString(message) + StringTable.GetString63();
                            HTTPRequest request = new HTTPRequest(new Uri(_configtxt.AdminToolsWebhookURL), HTTPMethods.Post, (req, response) =>

                            {
                                if (response.IsSuccess)
                                {
                                    Debug.Log(StringTable.GetString52());
                                }
                                else
                                {

                                    Debug.LogError(StringTable.GetString53() + response.Message);

                                }
                            });
                            request.AddHeader(StringTable.GetString9(), StringTable.GetString10());
                            request.RawData = Encoding.UTF8.GetBytes(jsonfinal);
                            request.Send();

                        }
                    }
                    else
                        player.SendText(StringTable.GetString64());
                });


                #endregion

                // Each panel gets the same pair of buttons: one closes the panel, the other
                // selects the highlighted tab line and so runs its handler.
                menu.AddButton(StringTable.GetString47(), panel => player.ClosePanel(panel));
                menu.AddButton(StringTable.GetString48(), panel => panel.SelectTab());
                playerPanel.AddButton(StringTable.GetString47(), panel => player.ClosePanel(panel));
                playerPanel.AddButton(StringTable.GetString48(), panel => panel.SelectTab());
                adminPanel.AddButton(StringTable.GetString47(), panel => player.ClosePanel(panel));
                adminPanel.AddButton(StringTable.GetString48(), panel => panel.SelectTab());
                survivalPanel.AddButton(StringTable.GetString47(), panel => player.ClosePanel(panel));
                survivalPanel.AddButton(StringTable.GetString48(), panel => panel.SelectTab());
                vehiclePanel.AddButton(StringTable.GetString47(), panel => player.ClosePanel(panel));
                vehiclePanel.AddButton(StringTable.GetString48(), panel => panel.SelectTab());
                serverPanel.AddButton(StringTable.GetString47(), panel => player.ClosePanel(panel));
                serverPanel.AddButton(StringTable.GetString48(), panel => panel.SelectTab());

                // The menu is shown last, once every line and button is attached, so that the
                // admin sees the complete home tab.
                player.ShowPanelUI(menu);//affiche la page d'accueil du menu !
            }
            else
            {
                // Non-admins get this text and no panel is built.
                player.SendText(StringTable.GetString49());
            }
        }


        #endregion
    }

}
