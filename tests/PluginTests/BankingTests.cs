/*
 * Tests a business billing command and a start-up status report. Shop makes player 1 a member of
 * business 1 and gives player 2 1000 in the bank. Bill finds the command by its description among
 * the server's commands, sends it as chat, types the amount and presses button 1. The payer then
 * answers with button 1 to sign or button 2 to refuse.
 */
using System.Text.Json;
using Life;
using Messages;
using Xunit;

namespace PluginTests
{
    public class BankingTests
    {
        /// <summary>
        /// Jean (player 1) is a member of business 1, Marie (player 2) stands next to him.
        /// </summary>
        private static Game Shop()
        {
            // The business starts with 0 in its bank, as the refusal test shows.
            Game game = new Game().Play("join Jean Dupont", "join Marie Curie", "biz 1", "setbiz 1 1", "bank 2 1000");
            return game;
        }

        private static string Bill(Game game, int biller, string amount)
        {
            // Single fails the test if no command, or more than one, has this description.
            string command = game.Host.Server.commands.Single(c => c.description == StringTable.Text12()).fullCommandName;
            game.Play("say " + biller + " " + command, "type " + biller + " " + amount, "button " + biller + " 1");
            return command;
        }

        [Fact]
        public void Payer_signs_the_bill_and_the_business_is_credited_and_saved()
        {
            Game game = Shop();
            Bill(game, 1, "300");
            game.Play("button 2 1");

            // After a 300 bill the payer has 1000 - 300 = 700 left. The business has 300, and
            // savedBank shows it was saved.
            Assert.Equal(700, game[2].character.Bank);
            Assert.Equal(300, game[1].biz.Bank);
            Assert.Equal(300, game[1].biz.savedBank);
            Assert.Contains("[Marie Curie] text: " + StringTable.Text25() + 300 + StringTable.Text26(), game.Output);
            Assert.Contains("[Jean Dupont] text: " + StringTable.Text27() + "Marie Curie" + StringTable.Text28() + 300 + StringTable.Text26(), game.Output);
        }

        [Fact]
        public void Bill_beyond_the_bank_or_refused_moves_nothing_and_tells_both()
        {
            Game game = Shop();
            // 5000 is more than the payer's 1000, so signing moves nothing and both players are
            // told.
            Bill(game, 1, "5000");
            game.Play("button 2 1");
            Assert.Contains("[Marie Curie] text: " + StringTable.Text29() + 5000 + StringTable.Text30(), game.Output);
            Assert.Contains("[Jean Dupont] text: " + StringTable.Text31() + "Marie Curie" + StringTable.Text32() + 5000 + StringTable.Text33(), game.Output);

            Bill(game, 1, "50");
            // Button 2 refuses the bill and closes the payer's panel.
            game.Play("button 2 2");
            Assert.Contains("[Marie Curie] text: " + StringTable.Text34() + 50 + StringTable.Text26(), game.Output);
            Assert.Contains("[Jean Dupont] text: " + StringTable.Text31() + "Marie Curie" + StringTable.Text35() + 50 + StringTable.Text26(), game.Output);
            Assert.Null(game[2].panel);
            Assert.Equal(1000, game[2].character.Bank);
            Assert.Equal(0, game[1].biz.Bank);
        }

        [Fact]
        public void Billing_is_refused_without_business_neighbour_or_valid_amount()
        {
            Game game = Shop();
            // Player 2 is in no business, so a bill from player 2 is refused and no panel opens.
            Bill(game, 2, "10");
            Assert.Contains("[Marie Curie] notification (Warning): " + StringTable.Text14() + " - " + StringTable.Text20(), game.Output);
            Assert.Null(game[2].panel);

            foreach (string amount in new[] { "abc", "-5" })
            {
                // Mark limits each check to the output of one amount, so the first warning cannot
                // satisfy the second.
                Func<string> printed = game.Mark();
                Bill(game, 1, amount);
                Assert.Contains("[Jean Dupont] notification (Warning): " + StringTable.Text14() + " - " + StringTable.Text21(), printed());
                Assert.Null(game[2].panel);
            }

            // With player 2 moved away there is no neighbour to bill, and the bank is untouched.
            game.Play("move 2 100 0 0");
            Bill(game, 1, "10");
            Assert.Contains("[Jean Dupont] text: " + StringTable.Text19(), game.Output);
            Assert.Equal(1000, game[2].character.Bank);
        }

        [Fact]
        public void Status_report_posts_the_server_names_once_at_start_and_logs_the_result()
        {
            // Take with a null path accepts the report posted to any path.
            Game game = new Game();
            using JsonDocument report = JsonDocument.Parse(Game.Receiver.Take(null, "\"username\""));
            JsonElement fields = report.RootElement.GetProperty("embeds")[0].GetProperty("fields");
            Assert.Equal(Nova.serverInfo.serverListName, fields[0].GetProperty("value").GetString());
            Assert.Equal(Nova.serverInfo.serverName, fields[1].GetProperty("value").GetString());
            game.WaitFor("log: " + StringTable.Text13());
        }

        [Fact]
        public void Failed_status_report_is_logged_and_start_up_goes_on()
        {
            // The receiver answers 500 so the report fails. The finally block restores 204 for the
            // other tests.
            Game.Receiver.Status = 500;
            try
            {
                Game game = new Game();
                game.WaitFor("error: " + StringTable.Text14());
                // Another plugin still loads after the failed report, so start-up goes on.
                Assert.Contains("plugin loaded: CasinoRobbery.CasinoRobbery", game.Output);
            }
            finally
            {
                Game.Receiver.Status = 204;
            }
        }
    }
}
