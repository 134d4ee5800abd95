/*
 * Opens a casino menu for a player who presses F11, and from it a machine list where the Diamond
 * Miner tab charges 1000 € and pays out at random. Each F11 press builds fresh panels whose
 * handlers capture the pressing player, so every choice acts on that player's money and screen.
 * The outcome of each play goes into one instance field shared by all players and overwritten on
 * every play. The other menu and machine tabs only close the panel they sit on.
 */
using Life;
using Life.Network;
using Life.UI;
using UnityEngine;

namespace CasinoMachine
{
    public class CasinoMachine : Plugin
    {
        /// <summary>
        /// Holds the latest Diamond Miner draw, from 1 to 11; it is read only right after being set
        /// in the same handler.
        /// </summary>
        private int win_or_loose_random;

        /// <summary>
        /// Passes the game API to the base plugin.
        /// </summary>
        public CasinoMachine(Life.IGameAPI aPI) : base(aPI) { }

        public override void OnPluginInit()
        {
            base.OnPluginInit();
            Debug.Log("Casino Robbery est prêt !");
        }

        public override void OnPlayerInput(Player player, KeyCode keyCode, bool onUI)
        {
            base.OnPlayerInput(player, keyCode, onUI);
            // Checked whether or not the key press came while a UI was open.
            if (keyCode == KeyCode.F11)
            {
                UIPanel panel_machine = new UIPanel("Machines du Casino", UIPanel.PanelType.Tab);
                panel_machine.SetTitle("Machines du Casino");
                panel_machine.AddTabLine("Diamond Miner - 1000 €", (ui) =>
                {
                    // The stake is taken before the draw and any payout is added on top, so a
                    // jackpot nets +9000 €, the mini jackpot +4000 € and a loss −1000 €.
                    if (player.character.Money >= 1_000)
                    {
                        player.character.Money -= 1000;
                        // The integer overload excludes the upper bound, so the draw is 1 to 11:
                        // jackpot 1 in 11, mini jackpot 1 in 11, loss 9 in 11.
                        win_or_loose_random = UnityEngine.Random.RandomRange(1, 12);
                        if (win_or_loose_random == 1)
                        {
                            UIPanel win = new UIPanel("Diamond Miner", UIPanel.PanelType.Text);
                            win.SetTitle("Diamond Miner");
                            win.SetText("Tu as gagné le JackPot, tu as donc reçue de la machine 10000 €");
                            player.AddMoney(10000, "Diamond Miner - Jackpot");
                            win.AddButton("Fermer", resultUi => player.ClosePanel(resultUi));
                            player.ShowPanelUI(win);
                        } else if (win_or_loose_random == 2)
                        {
                            UIPanel win_minijackpot = new UIPanel("Diamond Miner", UIPanel.PanelType.Text);
                            win_minijackpot.SetTitle("Diamond Miner");
                            win_minijackpot.SetText("Tu as gagné le mini JackPot, tu as donc reçue de la machine 5000 €");
                            player.AddMoney(5000, "Diamond Miner - Mini Jackpot");
                            win_minijackpot.AddButton("Fermer", resultUi => player.ClosePanel(resultUi));
                            player.ShowPanelUI(win_minijackpot);
                        } else
                        {
                            UIPanel loose_panel = new UIPanel("Diamond Miner", UIPanel.PanelType.Text);
                            loose_panel.SetTitle("Diamond Miner");
                            loose_panel.SetText("Tu as perdue !");
                            loose_panel.AddButton("Fermer", resultUi => player.ClosePanel(resultUi));
                            player.ShowPanelUI(loose_panel);
                        }
                    } else
                    {
                        // With too little money nothing is deducted and the machine panel is
                        // closed.
                        player.Notify("Alerte", "Il te faut 1000 € sur toi pour jouer à cette machine.");
                        player.ClosePanel(ui);
                    }
                });
                panel_machine.AddTabLine("Aligne la thune", (ui) =>
                {
                    player.ClosePanel(ui);
                });
                panel_machine.AddTabLine("Quitte ou Double", (ui) =>
                {
                    player.ClosePanel(ui);
                });
                panel_machine.AddTabLine("Tout ou Rien", (ui) =>
                {
                    player.ClosePanel(ui);
                });
                panel_machine.AddButton("Fermer", ui => player.ClosePanel(ui));
                // Built after the machine panel because the Machines tab handler refers to it.
                UIPanel panel = new UIPanel("Menu du Casino", UIPanel.PanelType.Tab);
                panel.SetTitle("Menu du Casino");
                panel.AddTabLine("Machines", (ui) =>
                {
                    // Shows the machine panel without closing this menu first.
                    player.ShowPanelUI(panel_machine);
                });
                panel.AddTabLine("Roue de la Chance", (ui) =>
                {
                    player.ClosePanel(ui);
                });
                panel.AddTabLine("Chevaux", (ui) =>
                {
                    player.ClosePanel(ui);
                });
                panel.AddTabLine("Gestion", (ui) =>
                {
                    player.ClosePanel(ui);
                });
                panel.AddButton("Fermer", ui => player.ClosePanel(ui));
                player.ShowPanelUI(panel);
            }

        }

    }

}
