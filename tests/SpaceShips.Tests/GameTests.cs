using System.Text.RegularExpressions;
using Xunit;

namespace SpaceShips.Tests
{
    public class GameTests
    {
        const string Ship = "(Истребитель|Линкор|Авианосец)";

        [Fact]
        public void Start_reads_the_settings_and_shows_the_legend()
        {
            using var game = new Game("");
            string screen = game.NextPrompt();
            Assert.Contains("И = Истребитель\nЛ = Линкор\nА = Авианосец\n", screen);
        }

        [Fact]
        public void Every_round_both_shipyards_build_and_a_line_that_names_no_ship_does_nothing()
        {
            using var game = new Game("");
            for (int move = 0; move < 4; move++)
            {
                game.NextPrompt();
                game.Type("x");
            }
            string screen = game.WaitFor("Ход: Player - 1", 3);
            Assert.Equal(5, Regex.Matches(screen, "Player - 1: Построил " + Ship + "\nPlayer - 2: Построил " + Ship + "\n").Count);
            Assert.Equal(4, Regex.Matches(screen, Game.Prompt + "(Player - 1: |И = )").Count);
        }
    }
}
