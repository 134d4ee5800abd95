using Xunit;

namespace PluginTests
{
    public class CasinoTests
    {
        [Fact]
        public void Diamond_miner_takes_the_stake_and_pays_each_of_its_three_outcomes()
        {
            Game game = new Game().Play("join Jean Dupont", "money 1 1000000");
            HashSet<double> seen = new HashSet<double>();
            // Spins until all three money changes have been seen, or 400 spins. Net of the 1000
            // stake, the changes are +9000, +4000 and -1000.
            for (int spin = 0; spin < 400 && seen.Count < 3; spin++)
            {
                double before = game[1].character.Money;
                game.Play("key 1 F11", "line 1 1", "line 1 1");
                Assert.Equal("Diamond Miner", game[1].panel.title);
                seen.Add(game[1].character.Money - before);
            }
            Assert.Equal(new HashSet<double> { 9000, 4000, -1000 }, seen);
        }

        [Fact]
        public void Diamond_miner_under_1000_on_hand_alerts_and_closes_the_list()
        {
            // 999 is one short of the stake, so the money stays untouched.
            Game game = new Game().Play("join Jean Dupont", "money 1 999", "key 1 F11", "line 1 1", "line 1 1");
            Assert.Contains("[Jean Dupont] notification (Info): Alerte - Il te faut 1000 € sur toi pour jouer à cette machine.", game.Output);
            Assert.Null(game[1].panel);
            Assert.Equal(999, game[1].character.Money);
        }
    }
}
