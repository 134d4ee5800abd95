/*
 * Runs a taxi job for players whose business has the TAXI activity, from the configured start
 * point through a pickup to a paid drop-off. Each time a character spawns, the player's ride state
 * is reset and a start checkpoint is placed at the position read from the JSON config. Entering
 * that checkpoint opens a panel whose buttons either start a ride or cancel the current one, and
 * the map id picks which table of coordinates is used. A ride chains two vehicle checkpoints: the
 * drop-off is only registered once the pickup is reached, and the fare, drawn when the ride
 * starts, is paid at the drop-off. CreateConfig must run before any checkpoint fires, because
 * every position and fare bound comes from taxiConfig.
 */
using Life;
using Life.UI;
using Life.BizSystem;
using Life.Network;
using Life.DB;
using UnityEngine;
using Life.CheckpointSystem;
using Life.VehicleSystem;
using Mirror;
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using System.Threading.Tasks;
using TaxiSystem;

namespace App.Hashing
{
    /// <summary>
    /// A server plugin that keeps all taxi state in memory, so rides in progress are not saved
    /// anywhere.
    /// </summary>
    class TaxiPlugin : Plugin
    {

        private LifeServer server;
        /// <summary>
        /// Keyed by the player's netId, and the only values the shown code writes are "startTaxi"
        /// (free to take a ride) and "CustomerInTaxi" (a ride has started).
        /// </summary>
        public Dictionary<uint, string> JobState;
        /// <summary>
        /// Static, so the path is shared by every instance of the plugin and is set only by
        /// CreateConfig.
        /// </summary>
        private static string directory;

        /// <summary>
        /// Built by plain string concatenation in CreateConfig, so any path separators have to be
        /// part of the SaveClass strings.
        /// </summary>
        public static string ConfigFilePath;
        /// <summary>
        /// Stays null until CreateConfig assigns it, and every fare bound and start position is
        /// read from it.
        /// </summary>
        private TaxiConfig taxiConfig;


        public TaxiPlugin(IGameAPI api) : base(api)
        {
            this.server = Nova.server;

        }

        public override void OnPluginInit()
        {
            base.OnPluginInit();
            // The config is loaded before the state dictionary exists, and both happen before any
            // player can spawn and trigger a checkpoint.
            CreateConfig();
            // Each driver has his own state, kept by his netId and set to "startTaxi" when his
            // character spawns, so one driver's ride neither blocks nor cancels another's.
            JobState = new Dictionary<uint, string>();
        }

        public override void OnPlayerSpawnCharacter(Player player, NetworkConnection conn, Characters character)
        {
            base.OnPlayerSpawnCharacter(player, conn, character);
            // The state is overwritten rather than added, so a player who respawns mid-ride goes
            // back to "startTaxi" even though the old ride's vehicle checkpoints are not removed
            // here.
            JobState[player.netId] = "startTaxi";
            // A new start checkpoint is created on every spawn, not once per player.
            CreateTaxiCheckpoint(player);
        }

        public void CreateTaxiCheckpoint(Player player)
        {
            // The position is read from taxiConfig when the checkpoint is built, so config changes
            // only affect checkpoints created after they are loaded.
            var checkpoint = new NCheckpoint(player.netId, new Vector3(taxiConfig.xpoint, taxiConfig.ypoint, taxiConfig.zpoint), (c) =>
            {
                // Nova.mapId is read each time the checkpoint fires. 1 uses the LIC coordinate
                // table, 0 uses the Mainland table, and for any other value entering the
                // checkpoint does nothing.
                if (Nova.mapId == 1)
                {
                    UIPanel UI = new UIPanel("Taxi", UIPanel.PanelType.Text);
                    // A player with no business gets no panel and no message. Only a player who
                    // has a business without the TAXI activity is told access is refused.
                    if (player.HasBiz())
                    {
                        if (HasActivityInBiz(player, Life.BizSystem.Activity.Type.TAXI))
                        {
                            // The indexer throws KeyNotFoundException if the player has no entry.
                            // Spawning always writes one before the checkpoint exists, so this
                            // normally holds.
                            if (JobState[player.netId] == "startTaxi")
                            {
                                UI.SetText("Vous pouvez devenir taximan.");
                                UI.AddButton("Prendre un courrier", (ui) =>
                                {
                                    TaxiTakeACustomer(player, ui);
                                });
                            }
                            // The two state checks are independent ifs, and at most one of them
                            // matches. For any other state value the panel shows only the close
                            // button.
                            if (JobState[player.netId] == "CustomerInTaxi")
                            {
                                UI.SetText("Un client est dans votre taxi, voulez-vous retourner en ville ?");
                                UI.AddButton("Retourner au point de départ", (ui) =>
                                {
                                    GiveBackCustomer(player, ui);
                                });
                            }
                            // The close button is added in every state, so even a panel with no
                            // ride buttons can be dismissed.
                            UI.AddButton("Fermer", (ui) =>
                            {
                                CloseTaxi(player, ui);
                            });
                            player.ShowPanelUI(UI);
                        }
                        else
                        {
                            player.SendText("Vous n'avez pas accès à cette activité.");
                        }
                    }
                }
                else if (Nova.mapId == 0)
                {
                    // Mirrors the branch above line for line, except that its buttons call the
                    // Mainland versions of the ride and cancel methods.
                    UIPanel UI = new UIPanel("Taxi", UIPanel.PanelType.Text);
                    if (player.HasBiz())
                    {
                        if (HasActivityInBiz(player, Life.BizSystem.Activity.Type.TAXI))
                        {
                            if (JobState[player.netId] == "startTaxi")
                            {
                                UI.SetText("Vous pouvez devenir taximan.");
                                UI.AddButton("Prendre un courrier", (ui) =>
                                {
                                    TaxiTakeACustomerMainland(player, ui);
                                });
                            }
                            if (JobState[player.netId] == "CustomerInTaxi")
                            {
                                UI.SetText("Un client est dans votre taxi, voulez-vous retourner en ville ?");
                                UI.AddButton("Retourner au point de départ", (ui) =>
                                {
                                    GiveBackCustomerMainland(player, ui);
                                });
                            }
                            UI.AddButton("Fermer", (ui) =>
                            {
                                CloseTaxi(player, ui);
                            });
                            player.ShowPanelUI(UI);
                        }
                        else
                        {
                            player.SendText("Vous n'avez pas accès à cette activité.");
                        }
                    }
                }
            });
            player.CreateCheckpoint(checkpoint);
        }

        /// <summary>
        /// Maps a key string to a fixed position by comparing it with each SaveClass.licN value in
        /// turn, where the first match wins. For example, a key equal to SaveClass.lic3 returns
        /// (298.6515, 44.99786, 447.0741).
        /// </summary>
        private Vector3 GetPossibleCheckpointsLIC(string destinationCoordinates)
        {
            switch (destinationCoordinates)
            {
                case string s when s == SaveClass.lic1:
                    return new Vector3(312.8691f, 44.99786f, 690.3967f);
                case string s when s == SaveClass.lic2:
                    return new Vector3(361.6969f, 44.99786f, 515.3685f);
                case string s when s == SaveClass.lic3:
                    return new Vector3(298.6515f, 44.99786f, 447.0741f);
                case string s when s == SaveClass.lic4:
                    return new Vector3(84.18003f, 44.99786f, 457.963f);
                case string s when s == SaveClass.lic5:
                    return new Vector3(85.82389f, 44.99786f, 451.1812f);
                case string s when s == SaveClass.lic6:
                    return new Vector3(289.6821f, 44.99786f, 707.6288f);
                case string s when s == SaveClass.lic7:
                    return new Vector3(287.7602f, 44.99786f, 717.0107f);
                case string s when s == SaveClass.lic8:
                    return new Vector3(124.5067f, 44.99786f, 536.7104f);
                case string s when s == SaveClass.lic9:
                    return new Vector3(287.5131f, 44.99786f, 390.5784f);
                case string s when s == SaveClass.lic10:
                    return new Vector3(359.5663f, 44.99786f, 680.0062f);
                case string s when s == SaveClass.lic11:
                    return new Vector3(354.3053f, 44.99786f, 683.6157f);
                case string s when s == SaveClass.lic12:
                    return new Vector3(301.3232f, 44.99786f, 483.21f);
                case string s when s == SaveClass.lic13:
                    return new Vector3(297.8127f, 44.99786f, 431.6927f);
                case string s when s == SaveClass.lic14:
                    return new Vector3(400.7821f, 44.99786f, 339.5987f);
                case string s when s == SaveClass.lic15:
                    return new Vector3(427.9955f, 44.99786f, 299.9588f);
                case string s when s == SaveClass.lic16:
                    return new Vector3(623.4423f, 44.99786f, 131.4314f);
                case string s when s == SaveClass.lic17:
                    return new Vector3(708.6535f, 50.00305f, 328.9987f);
                case string s when s == SaveClass.lic18:
                    return new Vector3(894.8658f, 50.00305f, 606.1672f);
                case string s when s == SaveClass.lic19:
                    return new Vector3(716.7604f, 50.00305f, 614.8651f);
                case string s when s == SaveClass.lic20:
                    return new Vector3(845.0067f, 44.99786f, 933.9012f);
                // A key that matches no entry, null included, yields Vector3.zero, and the ride
                // methods then place that checkpoint at the world origin.
                default:
                    return Vector3.zero;
            }
        }

        /// <summary>
        /// Same lookup as GetPossibleCheckpointsLIC, but against the SaveClass.licNM keys and the
        /// Mainland positions, some of which have negative z.
        /// </summary>
        private Vector3 GetPossibleCheckpointsLICMainland(string destinationCoordinates)
        {
            switch (destinationCoordinates)
            {
                case string s when s == SaveClass.lic1M:
                    return new Vector3(524.6516f, 49.93969f, 196.5359f);
                case string s when s == SaveClass.lic2M:
                    return new Vector3(21.42315f, 46.89007f, 596.4735f);
                case string s when s == SaveClass.lic3M:
                    return new Vector3(503.5968f, 49.97609f, 561.6777f);
                case string s when s == SaveClass.lic4M:
                    return new Vector3(300.0466f, 49.50253f, 1056.34f);
                case string s when s == SaveClass.lic5M:
                    return new Vector3(349.7097f, 49.9921f, 873.6239f);
                case string s when s == SaveClass.lic6M:
                    return new Vector3(928.1697f, 49.98119f, 599.9197f);
                case string s when s == SaveClass.lic7M:
                    return new Vector3(694.1198f, 50.00305f, 274.9019f);
                case string s when s == SaveClass.lic8M:
                    return new Vector3(372.1817f, 50.00305f, 958.8021f);
                case string s when s == SaveClass.lic9M:
                    return new Vector3(458.2594f, 49.95422f, 1760.462f);
                case string s when s == SaveClass.lic10M:
                    return new Vector3(340.3996f, 50.00305f, 783.6599f);
                case string s when s == SaveClass.lic11M:
                    return new Vector3(353.4021f, 44.98566f, -1339.279f);
                case string s when s == SaveClass.lic12M:
                    return new Vector3(183.7347f, 41.86583f, -493.4525f);
                case string s when s == SaveClass.lic13M:
                    return new Vector3(-73.23983f, 34.51138f, -529.3479f);
                case string s when s == SaveClass.lic14M:
                    return new Vector3(243.4838f, 44.98566f, -1279.753f);
                case string s when s == SaveClass.lic15M:
                    return new Vector3(152.7654f, 49.98918f, 769.0911f);
                case string s when s == SaveClass.lic16M:
                    return new Vector3(1338.241f, 52.56668f, 1553.938f);
                case string s when s == SaveClass.lic17M:
                    return new Vector3(388.612f, 50.00305f, 689.3428f);
                case string s when s == SaveClass.lic18M:
                    return new Vector3(404.2221f, 49.50253f, 1213.036f);
                case string s when s == SaveClass.lic19M:
                    return new Vector3(742.9205f, 50.00305f, 686.2944f);
                case string s when s == SaveClass.lic20M:
                    return new Vector3(575.3407f, 50.00305f, 952.1215f);
                default:
                    return Vector3.zero;
            }
        }

        /// <summary>
        /// Checks the business for the activity and returns true at the first match. It returns
        /// false if there is no business or if the activity list has no match.
        /// </summary>
        private bool HasActivityInBiz(Player player, Life.BizSystem.Activity.Type type)
        {
            if (!player.HasBiz()) return false;
            foreach (Life.BizSystem.Activity.Type activity in Nova.biz.GetBizActivities(player.biz.Id))
            {
                if (activity == type) return true;
            }
            return false;
        }


        private void TaxiTakeACustomer(Player player, UIPanel ui)
        {
            System.Random random = new System.Random();
            // Random.Next excludes its upper bound, so the index is between 1 and 9 inclusive.
            int aleaCustomer = random.Next(1, 10);
            // The fare is fixed here, before the ride starts, and paid unchanged at drop-off. With
            // the default bounds 30 and 200 it ranges from 30 to 199, and Next throws
            // ArgumentOutOfRangeException if minMoney is greater than maxMoney.
            int montantRandom = random.Next(taxiConfig.minMoney, taxiConfig.maxMoney);
            // The same index is formatted into the pickup template and the destination template,
            // so each index selects a matched pair of positions from one table.
            Vector3 customerCheck = GetPossibleCheckpointsLIC(String.Format(SaveClass.locationclient, aleaCustomer));
            Vector3 destinationCheck = GetPossibleCheckpointsLIC(String.Format(SaveClass.locationtravel, aleaCustomer));
            // The drop-off checkpoint sits at destinationCheck and pays the fare. It is only
            // registered from inside the pickup checkpoint's callback, so the fare cannot be
            // collected before the pickup.
            var destinationCheckpoint = new NVehicleCheckpoint(player.netId, destinationCheck, async (c, a) =>
            {
                // The player is frozen and the checkpoint destroyed before the wait, so entering
                // it again during the 5 seconds cannot run the callback a second time.
                player.setup.NetworkisFreezed = true;
                player.setup.TargetShowCenterText("", $"Bienvenue, vous avez pris le client. Veuillez rester immobile le temps du chargement.\n Dirigez vous vers la destination finale.", 5);
                player.DestroyVehicleCheckpoint(c);
                player.setup.TargetDisableNavigation();

                await Task.Delay(5000);
                player.setup.NetworkisFreezed = false;
                // The state goes back to "startTaxi" only after the 5 second delay, so until then
                // the start panel still offers only the cancel button.
                JobState[player.netId] = "startTaxi";
                // The fare is paid in francs, using the amount captured when the ride was created.
                player.AddMoney(montantRandom, Life.BizSystem.Devise.French.Franc.Name);
                player.SendText("Le client a été déposé, vous avez gagné" + montantRandom.ToString() + " francs.");
                player.SendText("Votre collègue de l'auto-école des Selrevio vous souhaite une bonne journée.");
            });

            // The pickup checkpoint sits at customerCheck. It is the one registered first, in the
            // lines below.
            var customerCheckpoint = new NVehicleCheckpoint(player.netId, customerCheck, async (c, a) =>
            {
                // Freezing for 5 seconds before the drop-off is registered means the driver cannot
                // reach the destination before it exists.
                player.setup.NetworkisFreezed = true;
                player.setup.TargetShowCenterText("", "Vous êtes le bienvenue. Veuillez rester immobile le temps du chargement.", 5);
                player.DestroyVehicleCheckpoint(c);
                await Task.Delay(5000);
                player.setup.NetworkisFreezed = false;
                player.setup.TargetDisableNavigation();
                // The drop-off checkpoint object already exists, and only now is it handed to the
                // player, which gives the fixed pickup-then-drop-off order.
                player.CreateVehicleCheckpoint(destinationCheckpoint);
                player.setup.TargetSetGPSTarget(destinationCheck);
                player.SendText("Direction la destination finale.");
            });

            player.ClosePanel(ui);
            player.SendText("Direction le point de départ du client.");
            player.CreateVehicleCheckpoint(customerCheckpoint);
            player.setup.TargetSetGPSTarget(customerCheck);
            // The state changes only after the pickup checkpoint and GPS target are set, and from
            // then on the start panel offers cancelling instead of a new ride.
            JobState[player.netId] = "CustomerInTaxi";
            player.ClosePanel(ui);
        }

        private void GiveBackCustomer(Player player, UIPanel ui)
        {
            // Removing every vehicle checkpoint removes whichever of the pickup or drop-off is
            // active, so a cancelled ride can never pay out.
            player.DestroyAllVehicleCheckpoint();
            player.setup.TargetDisableNavigation();
            // The state is reset at once, so the next visit to the start panel can start a new
            // ride.
            JobState[player.netId] = "startTaxi";
            player.ClosePanel(ui);
            player.SendText("Une annulation sera appliquée les prochaines fois si vous vous êtes déplacez pour rien.");
        }

        private void CloseTaxi(Player player, UIPanel ui)
        {
            player.ClosePanel(ui);
        }


        /// <summary>
        /// Identical to TaxiTakeACustomer, except that positions come from the Mainland table. The
        /// index range, fare bounds, checkpoint chaining and state changes work the same way.
        /// </summary>
        private void TaxiTakeACustomerMainland(Player player, UIPanel ui)
        {
            System.Random random = new System.Random();
            int aleaCustomer = random.Next(1, 10);
            int montantRandom = random.Next(taxiConfig.minMoney, taxiConfig.maxMoney);
            Vector3 customerCheck = GetPossibleCheckpointsLICMainland(String.Format(SaveClass.locationclient, aleaCustomer));
            Vector3 destinationCheck = GetPossibleCheckpointsLICMainland(String.Format(SaveClass.locationtravel, aleaCustomer));
            var destinationCheckpoint = new NVehicleCheckpoint(player.netId, destinationCheck, async (c, a) =>
            {
                player.setup.NetworkisFreezed = true;
                player.setup.TargetShowCenterText("", $"Bienvenue, vous avez pris le client. Veuillez rester immobile le temps du chargement.\n Dirigez vous vers la destination finale.", 5);
                player.DestroyVehicleCheckpoint(c);
                player.setup.TargetDisableNavigation();
                await Task.Delay(5000);
                player.setup.NetworkisFreezed = false;
                JobState[player.netId] = "startTaxi";
                player.AddMoney(montantRandom, Life.BizSystem.Devise.French.Franc.Name);
                player.SendText("Le client a été déposé, vous avez gagné" + montantRandom.ToString() + " francs.");
                player.SendText("Votre collègue de l'auto-école des Selrevio vous souhaite une bonne journée.");
            });

            var customerCheckpoint = new NVehicleCheckpoint(player.netId, customerCheck, async (c, a) =>
            {
                player.setup.NetworkisFreezed = true;
                player.setup.TargetShowCenterText("", "Vous êtes le bienvenue. Veuillez rester immobile le temps du chargement.", 5);
                player.DestroyVehicleCheckpoint(c);
                await Task.Delay(5000);
                player.setup.NetworkisFreezed = false;
                player.setup.TargetDisableNavigation();
                player.CreateVehicleCheckpoint(destinationCheckpoint);
                player.setup.TargetSetGPSTarget(destinationCheck);
                player.SendText("Direction la destination finale.");
            });

            player.ClosePanel(ui);
            player.SendText("Direction le point de départ du client.");
            player.CreateVehicleCheckpoint(customerCheckpoint);
            player.setup.TargetSetGPSTarget(customerCheck);
            JobState[player.netId] = "CustomerInTaxi";
            player.ClosePanel(ui);
        }

        /// <summary>
        /// Same cancel steps as GiveBackCustomer. It is kept separate only because the Mainland
        /// panel branch calls it.
        /// </summary>
        private void GiveBackCustomerMainland(Player player, UIPanel ui)
        {
            player.DestroyAllVehicleCheckpoint();
            player.setup.TargetDisableNavigation();
            JobState[player.netId] = "startTaxi";
            player.ClosePanel(ui);
            player.SendText("Une annulation sera appliquée les prochaines fois si vous vous êtes déplacez pour rien.");
        }

        private void CreateConfig()
        {
            // Creates the folder if needed, so the config file can be written on first start.
            directory = pluginsPath + SaveClass.main;
            ConfigFilePath = directory + SaveClass.taxiConfig;
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);

            // On first start the defaults are written to disk: the start point (502.8217,
            // 50.00305, 356.3318) and fare bounds of 30 and 200.
            if (!File.Exists(ConfigFilePath))
            {
                taxiConfig = new TaxiConfig()
                {
                    xpoint = 502.8217f,
                    ypoint = 50.00305f,
                    zpoint = 356.3318f,
                    minMoney = 30,
                    maxMoney = 200
                };

                var json = JsonConvert.SerializeObject(taxiConfig);
                File.WriteAllText(ConfigFilePath, json);

            }
            else
            {
                // The read is outside the try block, so an unreadable file throws out of
                // CreateConfig and so out of OnPluginInit.
                var jsonString = File.ReadAllText(ConfigFilePath);
                try
                {
                    // If deserialization then throws, taxiConfig keeps this fresh instance, and
                    // the error is only logged.
                    taxiConfig = new TaxiConfig();
                    taxiConfig = JsonConvert.DeserializeObject<TaxiConfig>(jsonString);
                    // The parsed config is serialized and written back, so the file on disk always
                    // ends up in the serializer's own layout.
                    var jsonStringUpdate = JsonConvert.SerializeObject(taxiConfig);
                    File.WriteAllText(ConfigFilePath, jsonStringUpdate);
                }
                catch (Exception e)
                {
                    Debug.Log(e.Message);
                    Debug.LogException(e);
                }
            }
        }
    }
}
