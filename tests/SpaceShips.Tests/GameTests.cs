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

        [Fact]
        public void A_side_wins_only_when_all_three_of_the_other_sides_ships_are_destroyed()
        {
            using (var game = new Game("<fighter_HP>0</fighter_HP>"))
            {
                for (int move = 0; move < 4; move++)
                {
                    game.NextPrompt();
                    game.Type("x");
                }
                Assert.DoesNotContain("Победил", game.WaitFor("Ход: Player - 1", 3));
            }
            using (var game = new Game("<fighter_HP>0</fighter_HP><battleship_HP>0</battleship_HP><Aircraft_carrier_HP>0</Aircraft_carrier_HP>"))
            {
                game.NextPrompt();
                game.Type("x");
                game.NextPrompt();
                game.Type("x");
                Assert.Contains(Game.Prompt + "!!!Победил - Player2!!!\n", game.WaitFor("Победил"));
            }
        }
    }
}
