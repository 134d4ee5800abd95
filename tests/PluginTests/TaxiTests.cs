/*
 * Tests a taxi activity plugin. Its config gives the taxi point and a fare range, and it offers
 * customers to members of a TAXI business who drive into that point. Driver sets up the map,
 * business, taxi vehicle 101 and the driver at the point. Ride accepts a customer, then follows
 * the single vehicle checkpoint first to the pickup and then to the drop-off. It returns the money
 * after the ride as the fare, which assumes the driver starts with none.
 */
using System.Globalization;
using Newtonsoft.Json;
using TaxiSystem;
using UnityEngine;
using Xunit;

namespace PluginTests
{
    public class TaxiTests
    {
        private const string TaxiPoint = "502.8 50 356.3";

        /// <summary>
        /// Jean (player 1), a member of a business with the TAXI activity, spawns on the map given and
        /// drives his taxi (vehicle 101) into the taxi point.
        /// </summary>
        private static Game Driver(int map)
        {
            return new Game().Play("map " + map, "biz 1 TAXI", "join Jean Dupont", "setbiz 1 1", "spawn 1",
                "vehicle 490 50 356", "seat 1 101", "move 1 " + TaxiPoint);
        }

        private static string At(Vector3 position)
        {
            // The invariant culture keeps dots as decimal separators, so the "move" command parses
            // the coordinates in any locale.
            return string.Join(" ", new[] { position.x, position.y, position.z }.Select(c => c.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Takes a customer, drives to the pickup and the drop-off; returns both and the fare.
        /// </summary>
        private static (Vector3 Pickup, Vector3 DropOff, double Fare) Ride(Game game)
        {
            game.Play("button 1 1");
            Vector3 pickup = game[1].vehicleCheckpoints.Single().position;
            Assert.Contains("[Jean Dupont] GPS target: " + pickup, game.Output);
            game.Play("move 1 " + At(pickup));
            // Up to six seconds is allowed for the plugin to report the customer aboard and move
            // the checkpoint.
            game.WaitFor("Direction la destination finale.", 6);
            Vector3 dropOff = game[1].vehicleCheckpoints.Single().position;
            Assert.Contains("[Jean Dupont] GPS target: " + dropOff, game.Output);
            game.Play("move 1 " + At(dropOff));
            game.WaitFor("Le client a été déposé", 6);
            return (pickup, dropOff, game[1].character.Money);
        }

        [Fact]
        public void Config_is_written_with_the_defaults_and_read_back_later()
        {
            Game first = new Game();
            string file = first.PluginsPath + SaveClass.main + SaveClass.taxiConfig;
            // First start writes the default point and fare bounds as compact JSON.
            Assert.Equal("{\"xpoint\":502.8217,\"ypoint\":50.00305,\"zpoint\":356.3318,\"minMoney\":30,\"maxMoney\":200}", File.ReadAllText(file));
            File.WriteAllText(file, "{ \"xpoint\": 10, \"ypoint\": 0, \"zpoint\": 20, \"minMoney\": 5, \"maxMoney\": 6 }");
            Game later = new Game(first.PluginsPath).Play("join Jean Dupont", "spawn 1");
            // A player who spawns sees the checkpoint at the edited point, so the file was read
            // back.
            Assert.Equal("(10, 0, 20)", later[1].checkpoints.Single().position.ToString());
            // The edited file is kept as written and is not replaced with the defaults.
            Assert.Equal(5, JsonConvert.DeserializeObject<TaxiConfig>(File.ReadAllText(file)).minMoney);
        }

        [Fact]
        public void Taxi_run_on_the_island_picks_up_drops_off_and_pays_the_fare()
        {
            Game game = Driver(1);
            Assert.Equal("Vous pouvez devenir taximan.", game[1].panel.text);
            (Vector3 pickup, Vector3 dropOff, double fare) = Ride(game);
            // The island table's customers 1 to 9 and their drop-offs stand at this height or 50.
            Assert.Equal(44.99786f, pickup.y);
            Assert.NotEqual(pickup, dropOff);
            // The fare falls within the default bounds of 30 and 200.
            Assert.InRange(fare, 30, 199);
            // The driver is not left frozen after the ride.
            Assert.False(game[1].setup.NetworkisFreezed);
            // Leaving the point and entering it again offers a new customer.
            game.Play("move 1 0 0 0", "move 1 " + TaxiPoint);
            Assert.Equal("Vous pouvez devenir taximan.", game[1].panel.text);
        }

        [Fact]
        public void Taxi_run_on_the_mainland_uses_the_mainland_table()
        {
            (Vector3 pickup, Vector3 dropOff, double fare) = Ride(Driver(0));
            // A pickup away from the island height shows the mainland table was used.
            Assert.NotEqual(44.99786f, pickup.y);
            Assert.NotEqual(Vector3.zero, pickup);
            Assert.NotEqual(Vector3.zero, dropOff);
            Assert.InRange(fare, 30, 199);
        }

        [Fact]
        public void Customer_given_back_clears_the_checkpoints_and_a_business_without_taxi_has_no_access()
        {
            // Jean has accepted a customer, while Marie joins the same business and enters the
            // point.
            Game game = Driver(1).Play("button 1 1", "join Marie Curie", "setbiz 2 1", "spawn 2", "move 2 " + TaxiPoint);
            // Each driver has his own ride: Marie is offered a customer while Jean drives his.
            Assert.Equal("Vous pouvez devenir taximan.", game[2].panel.text);
            // Re-entering the point with a customer aboard asks whether to return to town.
            game.Play("move 1 0 0 0", "move 1 " + TaxiPoint);
            Assert.Equal("Un client est dans votre taxi, voulez-vous retourner en ville ?", game[1].panel.text);
            // Answering yes clears the checkpoints, turns off the GPS and restores the usual
            // offer.
            game.Play("button 1 1");
            Assert.Empty(game[1].vehicleCheckpoints);
            Assert.Contains("[Jean Dupont] GPS off", game.Output);
            game.Play("move 1 0 0 0", "move 1 " + TaxiPoint);
            Assert.Equal("Vous pouvez devenir taximan.", game[1].panel.text);

            // Business 2 has no TAXI activity, so its member is refused and gets no panel.
            game.Play("biz 2", "join Paul Martin", "setbiz 3 2", "spawn 3", "move 3 " + TaxiPoint);
            Assert.Contains("[Paul Martin] text: Vous n'avez pas accès à cette activité.", game.Output);
            Assert.Null(game[3].panel);
        }
    }
}
