/*
 * Tests a casino vault robbery that a player starts with the W key. Casino puts the robber at the
 * vault coordinates and adds the requested number of officers on LawEnforcement duty. A robbery
 * alerts services 1, 11 and 14 and pays after timed checks of where the robber stands. It is
 * refused during another robbery, during the cooldown, with too few officers, for an officer or
 * outside the vault.
 */
using Xunit;

namespace PluginTests
{
    public class RobberyTests
    {
        private const string Vault = "333 57 1830";

        /// <summary>
        /// A robber (player 1) in the vault and as many officers on duty as asked.
        /// </summary>
        private static Game Casino(int officers)
        {
            Game game = new Game().Play("join Jean Dupont", "move 1 " + Vault);
            // The officers take player numbers from 2 upward, which is why activity uses i + 2.
            for (int i = 0; i < officers; i++) game.Play("join Agent " + i, "activity " + (i + 2) + " LawEnforcement");
            return game;
        }

        [Fact]
        public void Robbery_pays_by_where_the_robber_stands_after_60_and_120_seconds()
        {
            // Three separate games run the same robbery, so each end position is timed on its own.
            Game stays = Casino(2), leavesLate = Casino(2), leavesEarly = Casino(2);
            foreach (Game game in new[] { stays, leavesLate, leavesEarly }) game.Play("key 1 W");
            foreach (int service in new[] { 1, 11, 14 })
                Assert.Contains("alert to service " + service + ": Casino - Alarme Silencieuse - Braquage en cours au casino ! at (333, 57, 1830) (Jean Dupont)", stays.Output);
            stays.Play("key 1 W");
            Assert.Contains("Un braquage est déjà en cours.", stays.Output);

            // leavesEarly leaves before the 60-second check and gets a quarter of 30000, which is
            // 7500.
            leavesEarly.Play("wait 30", "move 1 0 0 0");
            leavesEarly.WaitFor("Tu n'es plus dans le coffre, tu ne reçois donc que un quart de l'agent.", 35);
            Assert.Equal(7500, leavesEarly[1].character.Money);
            // leavesLate leaves after the 60-second check but before the 120-second one, so it
            // gets half, 15000. stays gets the full 30000.
            leavesLate.Play("move 1 0 0 0");
            stays.WaitFor("Récupération de l'argent terminé !", 60);
            leavesLate.WaitFor("Tu n'es plus dans le coffre, tu ne reçois donc que la moitié de l'agent.");
            Assert.Equal(30000, stays[1].character.Money);
            Assert.Equal(15000, leavesLate[1].character.Money);

            // After a finished robbery, the next one waits out the cooldown.
            stays.Play("key 1 W");
            Assert.Contains("Tu dois attendre 10 minutes entre chaque braquage.", stays.Output);
        }

        [Fact]
        public void Robbery_is_refused_on_duty_with_too_few_officers_and_outside_the_vault()
        {
            // One officer is too few, so two are needed, as in the other test.
            Game game = Casino(1).Play("key 1 W");
            Assert.Contains("Il n'y a pas assez de forces de l'ordre en service pour commencer un braquage.", game.Output);
            // Player 3 is on duty, and a player on duty cannot start a robbery.
            game.Play("join Agent X", "activity 3 LawEnforcement", "key 3 W");
            Assert.Contains("Tu es actuallement en tant que force de l'ordre", game.Output);
            // Moving 4.2 units along x puts the robber outside the vault.
            game.Play("move 1 337.2 57 1830", "key 1 W");
            Assert.Contains("Tu dois être à l'intérieur du coffre fort du casino pour pouvoir le braquer.", game.Output);
            // None of the refused attempts sent an alert.
            Assert.DoesNotContain("alert to service", game.Output);
        }
    }
}
