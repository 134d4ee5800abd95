/*
 * Runs a timed casino vault robbery on the game server when a player presses W. OnPlayerInput
 * checks, in order: the player is not on law-enforcement duty, ten minutes have passed since the
 * last robbery ended, no robbery is running, at least two law-enforcement players are online, and
 * the player stands inside the vault box. It then raises alerts, marks a robbery as running and
 * waits two 60-second delays, checking the player's position after each. The payout depends on
 * when the player was found outside: 30000, 15000 or 7500. The robbery flag and last robbery time
 * are instance fields, so they are shared by every player.
 */
using System;
using Life;
using Life.Network;
using Life.BizSystem;
using Life.NotificationManager;
using UnityEngine;
using System.Threading.Tasks;
namespace CasinoRobbery
{
    public class CasinoRobbery : Plugin
    {
        /// <summary>
        /// Set only when a robbery pays out, so the cooldown counts from the end of a robbery, not
        /// its start.
        /// </summary>
        private DateTime lastRobberyTime;
        /// <summary>
        /// True from the alerts until the payout, blocking a second robbery from starting while one
        /// is running.
        /// </summary>
        private bool braquage = false;
        private bool readyToRob = false;
        public CasinoRobbery(IGameAPI aPI) : base(aPI)
        {

        }
        public override void OnPluginInit()
        {
            // Starting lastRobberyTime ten minutes back makes the first robbery allowed at once,
            // since 10 >= 10 passes the cooldown check.
            base.OnPluginInit();
            Debug.Log("Casino Robbery est prêt !");
            // Initialisation de lastRobberyTime
            lastRobberyTime = DateTime.Now.AddMinutes(-10);

        }

        /// <summary>
        /// The handler is async void, so each await hands control back to the server, and other
        /// input events keep running during the robbery delays.
        /// </summary>
        public override async void OnPlayerInput(Player player, KeyCode keyCode, bool onUI)
        {
            base.OnPlayerInput(player, keyCode, onUI);
            if (keyCode == KeyCode.W)
            {
                if (player.GetActivity() == Activity.Type.LawEnforcement)
                {
                    player.Notify("Alerte", "Tu es actuallement en tant que force de l'ordre, tu ne peux donc pas braquer le casino.", NotificationManager.Type.Info, 5);
                    return;
                }
                else if ((DateTime.Now - lastRobberyTime).TotalMinutes >= 10)
                {
                    if (!braquage)
                    {
                        // Counts every online player on law-enforcement duty, e.g. two officers
                        // make the count 2, which meets the threshold below.
                        int lawEnforcementCount = 0;
                        foreach (Player p in Nova.server.Players)
                        {
                            if (p.GetActivity() == Activity.Type.LawEnforcement)
                            {
                                lawEnforcementCount++;
                            }
                        }

                        if (lawEnforcementCount >= 2)
                        {
                            // Axis-aligned box around the vault, bounds inclusive; the same box is
                            // rechecked after each delay, so all three must change together.
                            if (player.character.LastPosX <= 337.1279 && player.character.LastPosX >= 328.6164 && player.character.LastPosY <= 59.398339 && player.character.LastPosY >= 56.07001 && player.character.LastPosZ <= 1835.126 && player.character.LastPosZ >= 1828.099)
                            {
                                // The same alert at the robber's starting position is sent three
                                // times, differing only in the fourth argument.
                                Nova.server.CreateInter("Casino - Alarme Silencieuse", "Braquage en cours au casino !", new Vector3(player.character.LastPosX, player.character.LastPosY, player.character.LastPosZ), 1, player);
                                Nova.server.CreateInter("Casino - Alarme Silencieuse", "Braquage en cours au casino !", new Vector3(player.character.LastPosX, player.character.LastPosY, player.character.LastPosZ), 11, player);
                                Nova.server.CreateInter("Casino - Alarme Silencieuse", "Braquage en cours au casino !", new Vector3(player.character.LastPosX, player.character.LastPosY, player.character.LastPosZ), 14, player);
                                // Set before the first await, so a W press from anyone during the
                                // delays reaches the "already in progress" message.
                                braquage = true;
                                player.Notify("Alerte", "à partir de maintenant tu as l'obligation de rester dans le coffre pendant 2 minutes pour récupéré ton argent.", NotificationManager.Type.Info, 5);
                                // Position is sampled only at these two moments, so a player who
                                // leaves and returns between checks still counts as having stayed.
                                await Task.Delay(TimeSpan.FromSeconds(60));
                                if (player.character.LastPosX <= 337.1279 && player.character.LastPosX >= 328.6164 && player.character.LastPosY <= 59.398339 && player.character.LastPosY >= 56.07001 && player.character.LastPosZ <= 1835.126 && player.character.LastPosZ >= 1828.099)
                                {
                                    player.Notify("Infos", "Plus que 1 minute.", NotificationManager.Type.Info, 5);
                                    await Task.Delay(TimeSpan.FromSeconds(60));
                                    if (player.character.LastPosX <= 337.1279 && player.character.LastPosX >= 328.6164 && player.character.LastPosY <= 59.398339 && player.character.LastPosY >= 56.07001 && player.character.LastPosZ <= 1835.126 && player.character.LastPosZ >= 1828.099)
                                    {
                                        player.Notify("Infos", "Récupération de l'argent terminé !", NotificationManager.Type.Info, 5);
                                        // Full payout: the player was inside the box at both
                                        // checks, 60 and 120 seconds after the start.
                                        player.AddMoney(30000, "Braquage du casino réussi.");
                                        braquage = false;
                                        readyToRob = false;
                                        lastRobberyTime = DateTime.Now;
                                    }
                                    else
                                    {
                                        player.Notify("Infos", "Tu n'es plus dans le coffre, tu ne reçois donc que la moitié de l'agent.", NotificationManager.Type.Info, 5);
                                        // Half payout: inside at 60 seconds, outside at 120.
                                        player.AddMoney(15000, "Braquage du casino à moitié réussi.");
                                        braquage = false;
                                        readyToRob = false;
                                        lastRobberyTime = DateTime.Now;
                                    }
                                }
                                else
                                {
                                    player.Notify("Infos", "Tu n'es plus dans le coffre, tu ne reçois donc que un quart de l'agent.", NotificationManager.Type.Info, 5);
                                    // Quarter payout, 7500 of 30000: outside already at the
                                    // 60-second check.
                                    player.AddMoney(7500, "Braquage du casino à moitié réussi.");
                                    braquage = false;
                                    readyToRob = false;
                                    // Each of the three outcomes resets the same state, so the
                                    // next robbery becomes possible ten minutes after this payout.
                                    lastRobberyTime = DateTime.Now;
                                }
                            }
                            else
                            {
                                // No state changes here, so the player can move into the vault and
                                // press W again at once.
                                player.Notify("Alerte", "Tu dois être à l'intérieur du coffre fort du casino pour pouvoir le braquer.", NotificationManager.Type.Info, 5);
                            }
                        }
                        else
                        {
                            player.Notify("Alerte", "Il n'y a pas assez de forces de l'ordre en service pour commencer un braquage.", NotificationManager.Type.Info, 5);
                        }
                        
                    }
                    else
                    {
                        player.Notify("Alerte", "Un braquage est déjà en cours.", NotificationManager.Type.Info, 5);
                    }
                }
                else
                {
                    // Reached when less than ten minutes have passed, e.g. a robbery that ended
                    // 9.5 minutes ago gives 9.5 < 10.
                    player.Notify("Alerte", "Tu dois attendre 10 minutes entre chaque braquage.", NotificationManager.Type.Info, 5);
                }
            }
        }

    }
}
