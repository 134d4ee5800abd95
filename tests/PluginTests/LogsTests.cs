/*
 * Tests a logs plugin that posts one embed per game event to the webhook address named for that
 * event in its config. Logged writes a config with the eleven addresses aimed at the receiver,
 * except those left off, before the Game starts. Fields takes the single embed posted to an
 * address and checks that its timestamp is UTC. Player builds the four fields the tests expect for
 * a player.
 */
using System.Text.Json;
using LifeDiscordLogs;
using LogsSystem;
using Newtonsoft.Json;
using TextResources;
using Xunit;

namespace PluginTests
{
    public class LogsTests
    {
        private static readonly string[] Addresses =
            { "connectLogs", "killLogs", "damageLogs", "deathLogs", "commandLogs", "SellDrugsLogs", "consumeDrugsLogs", "itemsLogs", "dropLogs", "moneyLogs", "terrainLogs" };

        /// <summary>
        /// Every address but the ones left off points at the local receiver.
        /// </summary>
        private static Game Logged(params string[] off)
        {
            string path = Directory.CreateTempSubdirectory("plugins").FullName;
            // The string-table parts form the folder and file name that the plugin reads its
            // config from.
            Directory.CreateDirectory(path + StringTable.GetString21());
            File.WriteAllText(path + StringTable.GetString21() + StringTable.GetString22(), JsonConvert.SerializeObject(
                Addresses.ToDictionary(a => a, a => off.Contains(a) ? StringTable.GetString05() : Game.Receiver.Base + "logs/" + a)));
            return new Game(path).Play("join Jean Dupont", "join Marie Curie");
        }

        /// <summary>
        /// The field values of the one embed posted to the address.
        /// </summary>
        private static string[] Fields(string address, string text = "")
        {
            using JsonDocument post = JsonDocument.Parse(Game.Receiver.Take("/logs/" + address, text));
            JsonElement embed = post.RootElement.GetProperty("embeds").EnumerateArray().Single();
            Assert.Equal(DateTimeKind.Utc, embed.GetProperty("timestamp").GetDateTime().Kind);
            return embed.GetProperty("fields").EnumerateArray().Select(f => f.GetProperty("value").GetString()).ToArray();
        }

        private static string[] Player(string name, int number, string eventText)
        {
            // For example, Player("Jean Dupont", 1, e) gives the name, "jean.dupont", the id with
            // 1 appended, and e, each after "» ".
            return new[] { "» " + name, "» " + name.ToLowerInvariant().Replace(' ', '.'), "» 7656119800000000" + number, "» " + eventText };
        }

        [Fact]
        public void Settings_are_written_off_on_first_start_rewritten_later_and_saved_compactly()
        {
            Game first = new Game();
            string file = first.PluginsPath + "/LifeDiscordLogs/config.json";
            // On first start every address key is written, indented.
            Assert.Equal(JsonConvert.SerializeObject(Addresses.ToDictionary(a => a, a => ""), Formatting.Indented), File.ReadAllText(file));

            // Only moneyLogs is given. The next start keeps it, adds the missing keys and rewrites
            // the file indented.
            File.WriteAllText(file, "{\"moneyLogs\":\"http://127.0.0.1:9/money\"}");
            new Game(first.PluginsPath);
            logsLSPLUGIN settings = JsonConvert.DeserializeObject<logsLSPLUGIN>(File.ReadAllText(file));
            Assert.Equal(("http://127.0.0.1:9/money", ""), (settings.moneyLogs, settings.killLogs));
            Assert.Contains("\n  \"killLogs\": \"\",", File.ReadAllText(file));

            // Save writes compact JSON to logsFilePath, unlike the indented start-up write.
            settings.Save();
            Assert.Equal(JsonConvert.SerializeObject(settings), File.ReadAllText(DiscordLogsPlugin.logsFilePath));

            // Settings that do not parse are left as they are, and every log stays off.
            string unparsed = "{\"killLogs\": \"http://127.0.0.1:9/kill\",";
            File.WriteAllText(file, unparsed);
            // Kill and death events with unparsed settings must not throw, and the file is left
            // unchanged.
            Game broken = new Game(first.PluginsPath).Play("join Jean Dupont", "join Marie Curie", "spawn 1", "kill 2 1", "death 2");
            Assert.DoesNotContain("exception: ArgumentNullException", broken.Output);
            Assert.Equal(unparsed, File.ReadAllText(file));
        }

        [Fact]
        public void Each_event_posts_one_embed_to_its_own_address()
        {
            // One command per event kind, each posting to its own address.
            Game game = Logged().Play("spawn 1", "kill 2 1", "damage 2 1 25", "death 2", "say 1 /admin", "sell 1 3 10", "consume 1",
                "receive 1 7 3 2", "drop 1 7 1 2", "pay 1 500 Salaire", "terrain 1 12 25000");
            Assert.Equal(Player("Jean Dupont", 1, StringTable.GetString23()), Fields("connectLogs"));
            // A kill or damage embed holds the attacker's four fields and the victim's first
            // three, since the "x" event text is cut off by [..3], and then a closing line.
            Assert.Equal(Player("Jean Dupont", 1, StringTable.GetString24()).Concat(Player("Marie Curie", 2, "x")[..3]).Append(StringTable.GetString27() + "Jean Dupont"), Fields("killLogs"));
            Assert.Equal(Player("Jean Dupont", 1, string.Format(StringTable.GetString28(), 25)).Concat(Player("Marie Curie", 2, "x")[..3]).Append(string.Format(StringTable.GetString31(), 25)), Fields("damageLogs"));
            Assert.Equal(Player("Marie Curie", 2, StringTable.GetString11()), Fields("deathLogs"));
            Assert.Equal(Player("Jean Dupont", 1, StringTable.GetString32() + "/admin"), Fields("commandLogs"));
            // For the remaining events only the fourth field, the event text, is checked.
            Assert.Equal("» Drogue de type 3 vendue, quantité 10.", Fields("SellDrugsLogs")[3]);
            Assert.Equal("» " + StringTable.GetString34(), Fields("consumeDrugsLogs")[3]);
            Assert.Equal("» Emplacement 2 : objet 7 reçu, quantité 3.", Fields("itemsLogs")[3]);
            Assert.Equal("» Emplacement 2 : objet 7 jeté, quantité 1.", Fields("dropLogs")[3]);
            Assert.Equal("» " + string.Format(StringTable.GetString37(), 500, "Salaire"), Fields("moneyLogs")[3]);
            Assert.Equal("» " + string.Format(StringTable.GetString38(), 12, 25000), Fields("terrainLogs")[3]);
        }

        [Fact]
        public void An_address_left_off_posts_nothing_and_prizes_paid_by_other_parts_are_logged()
        {
            // Kill and death are off. The loop plays the machine until money rises above the
            // start, which is a prize paid by the casino code.
            Game game = Logged("killLogs", "deathLogs").Play("kill 2 1", "death 2", "money 1 1000000");
            while (game[1].character.Money <= 1000000) game.Play("key 1 F11", "line 1 1", "line 1 1");
            // The filter picks the money post that names the machine, out of the ones from the
            // payments.
            Assert.Contains("(Diamond Miner - ", Fields("moneyLogs", "Diamond Miner")[3]);
            // Quiet waits half a second and checks that nothing reached the addresses left off.
            Game.Receiver.Quiet("/logs/killLogs");
            Game.Receiver.Quiet("/logs/deathLogs");
        }

        [Fact]
        public void Server_list_post_sends_its_embed_once_at_start()
        {
            new Game();
            using JsonDocument post = JsonDocument.Parse(Game.Receiver.Take(null, "\"content\":\"" + StringTable.GetString01()));
            // The embed's three fields are the two server names and a string-table value.
            JsonElement fields = post.RootElement.GetProperty("embeds")[0].GetProperty("fields");
            Assert.Equal(new[] { Life.Nova.serverInfo.serverListName, Life.Nova.serverInfo.serverName, StringTable.GetString00() },
                fields.EnumerateArray().Select(f => f.GetProperty("value").GetString()));
        }
    }
}
