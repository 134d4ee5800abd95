/*
 * Tests drive an admin staff menu plugin through the Game harness and check saved records, chat
 * output and webhook posts. Staff builds a server with an admin of a given level, an optional
 * nearby player and a config aimed at the local receiver. Act walks the menu with chat, tab and
 * button commands. Log then takes the matching post from the receiver and fails after five seconds
 * if none arrives. Each test uses one sub-panel, then lowers the admin level or moves the
 * neighbour away to reach the refusals. Every Game constructor clears the receiver, so posts from
 * earlier tests cannot satisfy Log.
 */
using App.Resources;
using Mirror;
using Newtonsoft.Json;
using Xunit;

namespace PluginTests
{
    public class AdminToolsTests
    {
        /// <summary>
        /// Jean (player 1) is an admin of the level given, Marie (player 2) stands next to him unless
        /// he is alone; the config posts to the local receiver unless left at its first-start value.
        /// </summary>
        private static Game Staff(int level, bool alone = false, bool webhook = true)
        {
            // The config must exist before the Game loads the plugins. Without it the plugin
            // writes its first-start value, and the webhook: false case relies on that value to
            // keep posting off.
            string path = Directory.CreateTempSubdirectory("plugins").FullName;
            if (webhook)
            {
                Directory.CreateDirectory(path + "/AdminTools");
                // The address is Receiver.Base plus "admin", so posts arrive at the path "/admin",
                // which is what Log and Quiet look for.
                File.WriteAllText(path + "/AdminTools/config.json", "{\"AdminToolsWebhookURL\":\"" + Game.Receiver.Base + "admin\"}");
            }
            // Player 2 counts as the nearest player until the alone case moves it to (50, 0, 0).
            Game game = new Game(path).Play("join Jean Dupont", "join Marie Curie", "admin 1 " + level);
            return alone ? game.Play("move 2 50 0 0") : game;
        }

        /// <summary>
        /// Opens the menu, highlights and selects the sub-panel and the action, and confirms the
        /// input when one is given.
        /// </summary>
        private static void Act(Game game, int panel, int action, string input = null)
        {
            // Each of panel and action is picked by highlighting its tab line and pressing button
            // 2. For example, Act(game, 1, 1, "4") chooses the first sub-panel and its first
            // action, then types 4.
            game.Play("say 1 " + StringTable.GetString13(), "tab 1 " + panel, "button 1 2", "tab 1 " + action, "button 1 2");
            // Actions called without input stop after selection. Tests use this for actions that
            // ask for nothing and to reach a refusal before any input would be asked.
            if (input != null) game.Play("type 1 " + input, "button 1 2");
        }

        private static string Log(Game game, string format, params object[] values)
        {
            // The steamId fills {0} and the admin's name fills {1}, and the extra values follow
            // from {2}. JsonConvert.ToString quotes and escapes the message as it appears inside
            // the JSON body. Take searches every kept post, so the Log calls need not follow the
            // order of the actions.
            return Game.Receiver.Take("/admin", StringTable.GetString62() + JsonConvert.ToString(string.Format(format, new object[] { game[1].steamId, "Jean Dupont" }.Concat(values).ToArray())) + StringTable.GetString63());
        }

        private static int Count(string text, string part)
        {
            // Splitting yields one piece more than there are matches: "x a x" split on "x" gives
            // three pieces, so the count is 2.
            return text.Split(part).Length - 1;
        }

        [Fact]
        public void Config_is_written_on_first_start_and_read_back_later()
        {
            // With no path the Game gets a fresh folder, so the plugin finds no config and writes
            // its first-start one.
            Game first = new Game();
            string file = first.PluginsPath + "/AdminTools/config.json";
            Assert.Equal("{\"AdminToolsWebhookURL\":\"" + StringTable.GetString5() + "\"}", File.ReadAllText(file));
            // The second start reads this indented file and writes it back compactly with the same
            // address.
            File.WriteAllText(file, "{\n  \"AdminToolsWebhookURL\": \"http://127.0.0.1:9/admin\"\n}");
            new Game(first.PluginsPath);
            Assert.Equal("{\"AdminToolsWebhookURL\":\"http://127.0.0.1:9/admin\"}", File.ReadAllText(file));
        }

        [Fact]
        public void Staff_menu_opens_for_an_admin_and_is_refused_to_others()
        {
            // Admin level 1 is enough to open the menu.
            Game game = Staff(1).Play("say 1 " + StringTable.GetString13());
            Assert.Equal(StringTable.GetString15(), game[1].panel.title);
            // The four tab lines are the sub-panels that Act numbers 1 to 4.
            Assert.Equal(new[] { StringTable.GetString21(), StringTable.GetString22(), StringTable.GetString23(), StringTable.GetString24() },
                game[1].panel.tabLines.Select(line => line.text));
            // Player 2 has no admin level, so it gets a refusal text and no panel.
            game.Play("say 2 " + StringTable.GetString13());
            Assert.Contains("[Marie Curie] text: " + StringTable.GetString49(), game.Output);
            Assert.Null(game[2].panel);
        }

        [Fact]
        public void Player_records_of_the_nearest_player_are_changed_saved_told_and_logged()
        {
            Game game = Staff(5);
            // At level 5 the actions change the nearest player's record. savedCharacter shows each
            // change was saved, not only set.
            Act(game, 1, 1, "4");
            Assert.Equal(4, game[2].savedCharacter.BizId);
            Act(game, 1, 2, "0611");
            Act(game, 1, 3, "8");
            Act(game, 1, 4);
            Act(game, 1, 7, "2");
            Act(game, 1, 8, "50");
            Act(game, 1, 5, "Anne");
            Act(game, 1, 6, "Martin");
            // The tuple shows what each action of sub-panel 1 changed: business, phone, permit
            // points, permit B, level, XP, first name and last name.
            Life.DB.Characters saved = game[2].savedCharacter;
            Assert.Equal((4, "0611", 8, true, 2, 50, "Anne", "Martin"), (saved.BizId, saved.PhoneNumber, saved.PermisPoints, saved.PermisB, saved.Level, saved.XP, saved.Firstname, saved.Lastname));
            // The phone change is told to both players: the target sees the new number, and the
            // admin sees the target's name and the number.
            Assert.Contains("[Marie Curie] text: " + StringTable.GetString140() + "0611", game.Output);
            Assert.Contains("[Jean Dupont] text: " + StringTable.GetString80() + "Marie Curie" + StringTable.GetString141() + "0611", game.Output);
            Log(game, StringTable.GetString137(), "Marie Curie", 4);
            Log(game, StringTable.GetString113(), "Marie Curie");
            // The rename is logged under the old name.
            Log(game, StringTable.GetString148(), "Marie Curie", "Anne");
            // After the first-name change the target is "Anne Curie", so the last-name log uses
            // that name.
            Log(game, StringTable.GetString153(), "Anne Curie", "Martin");
        }

        [Fact]
        public void Player_records_fall_back_to_the_admin_alone_and_need_the_admin_level()
        {
            Game game = Staff(2, alone: true);
            // With nobody near, the business and phone actions apply to the admin himself.
            Act(game, 1, 1, "4");
            Assert.Equal(4, game[1].savedCharacter.BizId);
            Act(game, 1, 2, "0622");
            Assert.Equal("0622", game[1].savedCharacter.PhoneNumber);
            // The admin's own phone change uses its own format and takes only the number.
            Log(game, StringTable.GetString139(), "0622");
            Act(game, 1, 3, "8");
            Act(game, 1, 4);
            Act(game, 1, 5, "Anne");
            Act(game, 1, 6, "Martin");
            Act(game, 1, 7);
            Act(game, 1, 8);
            // At level 2 each of the six remaining actions prints the same refusal, and none of
            // them changes the records checked next.
            Assert.Equal(6, Count(game.Output, "[Jean Dupont] text: " + StringTable.GetString77()));
            Assert.Equal((0, false, "Jean Dupont", 0, 0), (game[1].character.PermisPoints, game[1].character.PermisB, game[1].GetFullName(), game[1].character.Level, game[1].character.XP));

            // Raising the level to 5 lets the XP action apply to the admin alone.
            game.Play("admin 1 5");
            Act(game, 1, 8, "40");
            Assert.Equal(40, game[1].savedCharacter.XP);
            Assert.Contains("[Jean Dupont] text: " + StringTable.GetString107() + "40" + StringTable.GetString130(), game.Output);
        }

        [Fact]
        public void Admin_rights_of_the_nearest_player_need_level_5_and_a_neighbour()
        {
            Game game = Staff(5);
            // Sub-panel 2 sets the nearest player's admin level and pin at level 5, and both are
            // saved.
            Act(game, 2, 1, "3");
            Act(game, 2, 2, "1234");
            Assert.Equal((3, "1234"), (game[2].savedAccount.adminLevel, game[2].savedAccount.adminPin));
            Log(game, StringTable.GetString145(), "Marie Curie", "3");
            Log(game, StringTable.GetString83(), "Marie Curie", "1234");

            // At level 4 both actions are refused. The earlier level-5 actions printed no refusal,
            // so the count is exactly 2.
            game.Play("admin 1 4");
            Act(game, 2, 1);
            Act(game, 2, 2);
            Assert.Equal(2, Count(game.Output, "[Jean Dupont] text: " + StringTable.GetString77()));
            // At level 5 with nobody near, the admin-rights action refuses rather than falling
            // back to the admin, whose level stays 5.
            game.Play("admin 1 5", "move 2 50 0 0");
            Act(game, 2, 1);
            Assert.Contains("[Jean Dupont] text: " + StringTable.GetString76(), game.Output);
            Assert.Equal(5, game[1].account.adminLevel);
        }

        [Fact]
        public void Survival_heals_feeds_and_cures_the_nearest_player_or_the_admin_alone()
        {
            // Player 2 starts with low values and the sick flag set, so every survival action has
            // something to restore.
            Game game = Staff(4).Play("state 2 10 5 5 true");
            Act(game, 3, 1);
            // Actions 1 and 4 together bring health to 100 and clear sickness.
            Act(game, 3, 4);
            Assert.Equal((100f, false), (game[2].Health, game[2].isSick));
            Act(game, 3, 2);
            Assert.Equal((100f, 100f), (game[2].Hunger, game[2].Thirst));
            // Action 2 sets hunger and thirst to 100, and action 3 raises them to 9999.
            Act(game, 3, 3);
            Assert.Equal((9999f, 9999f), (game[2].Hunger, game[2].Thirst));
            Log(game, StringTable.GetString96(), "Marie Curie");

            // With player 2 moved away, the same actions apply to the admin.
            game.Play("move 2 50 0 0", "state 1 10 5 5 true");
            Act(game, 3, 1);
            Act(game, 3, 4);
            Act(game, 3, 2);
            Assert.Equal((100f, false, 100f, 100f), (game[1].Health, game[1].isSick, game[1].Hunger, game[1].Thirst));
            // At level 3 action 3 is refused and hunger stays at 100, while actions 1, 2 and 4
            // worked at level 4.
            game.Play("admin 1 3");
            Act(game, 3, 3);
            Assert.Contains("[Jean Dupont] text: " + StringTable.GetString77(), game.Output);
            Assert.Equal(100f, game[1].Hunger);
        }

        [Fact]
        public void Vehicle_moves_shift_the_seated_vehicle_along_its_own_axes_and_flip_it_upright()
        {
            // The vehicle spawns at (10, 0, 5), turned 90 degrees, as network object 101, and
            // player 1 sits in it.
            Game game = Staff(1).Play("vehicle 10 0 5 90", "seat 1 101");
            UnityEngine.Transform vehicle = NetworkServer.spawned[101].transform;
            // Turned 90 degrees, the vehicle's own forward is world +x, so action 1 moves it from
            // (10, 0, 5) to (11, 0, 5).
            Act(game, 4, 1);
            Assert.Equal("(11, 0, 5)", vehicle.position.ToString());
            // Action 3 moves it along its own right axis, which is world -z here: (11, 0, 5)
            // becomes (11, 0, 4).
            Act(game, 4, 3);
            Assert.Equal("(11, 0, 4)", vehicle.position.ToString());
            Act(game, 4, 2);
            // Actions 2 and 4 undo actions 1 and 3, which brings the vehicle back to (10, 0, 5).
            Act(game, 4, 4);
            Assert.Equal("(10, 0, 5)", vehicle.position.ToString());
            // Action 5 lifts the vehicle by 2 and resets its turn, so its forward becomes world
            // +z.
            Act(game, 4, 5);
            Assert.Equal(("(10, 2, 5)", "(0, 0, 1)"), (vehicle.position.ToString(), vehicle.forward.ToString()));

            // Out of the vehicle, the move is refused.
            game.Play("seat 1 0");
            Act(game, 4, 1);
            Assert.Contains("[Jean Dupont] text: " + StringTable.GetString55(), game.Output);
        }

        [Fact]
        public void Vehicle_service_repairs_refuels_and_stows_the_closest_vehicle_with_a_database_id()
        {
            // The vehicle has database id 7 and plate AB-123, and it is the closest one to the
            // admin.
            Game game = Staff(1).Play("vehicle 3 0 0 0 7 AB-123");
            Life.VehicleSystem.Vehicle vehicle = NetworkServer.spawned[101].GetComponent<Life.VehicleSystem.Vehicle>();
            Act(game, 4, 6);
            Act(game, 4, 7);
            Assert.Equal((100f, 100f), (vehicle.health, vehicle.fuel));
            // Stowing despawns object 101 and logs the plate.
            Act(game, 4, 8);
            Assert.False(NetworkServer.spawned.ContainsKey(101));
            Log(game, StringTable.GetString68(), "AB-123");

            // With no vehicle left, action 6 prints the refusal. The new vehicle 102 has database
            // id 0, so stowing it prints the same refusal and leaves it spawned.
            Act(game, 4, 6);
            game.Play("vehicle 3 0 0 0 0");
            Act(game, 4, 8);
            Assert.Equal(2, Count(game.Output, "[Jean Dupont] text: " + StringTable.GetString64()));
            Assert.True(NetworkServer.spawned.ContainsKey(102));
        }

        [Fact]
        public void Staff_log_posts_one_json_body_per_action_and_nothing_while_off()
        {
            Game game = Staff(1);
            Act(game, 3, 1);
            // The body is valid JSON whose "content" is exactly the formatted message.
            using (System.Text.Json.JsonDocument body = System.Text.Json.JsonDocument.Parse(Log(game, StringTable.GetString86(), "Marie Curie")))
                Assert.Equal(string.Format(StringTable.GetString86(), game[1].steamId, "Jean Dupont", "Marie Curie"), body.RootElement.GetProperty("content").GetString());
            // The plugin's log line is awaited, because the post may be printed after the action
            // returns.
            game.WaitFor("log: " + StringTable.GetString52());

            // With the first-start config the action still heals the player, but nothing is
            // posted.
            Game off = Staff(1, webhook: false).Play("state 2 10 5 5 false");
            Act(off, 3, 1);
            Assert.Equal(100f, off[2].Health);
            // A config that does not parse is left as it is, and posting stays off.
            string file = off.PluginsPath + "/AdminTools/config.json", unparsed = "{\"AdminToolsWebhookURL\":";
            File.WriteAllText(file, unparsed);
            // The new Game reads the same folder and finds a truncated config.
            Game broken = new Game(off.PluginsPath).Play("join Jean Dupont", "join Marie Curie", "admin 1 1", "state 2 10 5 5 false");
            Act(broken, 3, 1);
            Assert.DoesNotContain("exception: ArgumentNullException", broken.Output);
            Assert.Equal((100f, unparsed), (broken[2].Health, File.ReadAllText(file)));
            // Both later games cleared the receiver when they started, so this checks that none of
            // them posted to "/admin" within half a second.
            Game.Receiver.Quiet("/admin");
        }
    }
}
