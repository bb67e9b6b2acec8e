/*
 * Runs the built game through the Game helper with chosen settings and checks its printed output.
 * Each test feeds a constants block, reads what player 2's shipyard built from the screen, and
 * types that ship's first letter to aim a hit or types a line that names no ship. Negative damage
 * values turn hits into mending, so which side falls shows which ship was hit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace SpaceShips.Tests
{
    public class GameTests
    {
        /// <summary>
        /// The capture group holds the ship's full name, which Hit and Letter use as it stands.
        /// </summary>
        const string Ship = "(Истребитель|Линкор|Авианосец)";

        /// <summary>
        /// With every HP at 0, each side's ships start destroyed unless something raises their HP.
        /// </summary>
        const string NoShipStanding = "<fighter_HP>0</fighter_HP><battleship_HP>0</battleship_HP><Aircraft_carrier_HP>0</Aircraft_carrier_HP>";

        // Every HP 0 and a negative damage for each ship: a hit that lands mends the ship it hits,
        // so the side it hits is still standing when the round ends, and the other side is destroyed.
        const string Mending = NoShipStanding
            + "<fighter_MinDamage>-30</fighter_MinDamage><fighter_MaxDamage>-30</fighter_MaxDamage>"
            + "<battleship_MinDamage>-40</battleship_MinDamage><battleship_MaxDamage>-40</battleship_MaxDamage>"
            + "<Aircraft_MinDamage>-60</Aircraft_MinDamage><Aircraft_MaxDamage>-60</Aircraft_MaxDamage>";

        /// <summary>
        /// The lines the game prints for a hit under Mending, keyed by ship name; the sign shows
        /// the negative damage being applied.
        /// </summary>
        static readonly Dictionary<string, string> Hit = new Dictionary<string, string>
        {
            ["Истребитель"] = "Нанес удар истребителю = -30\n",
            ["Линкор"] = "Нанес удар линкору = -40\n",
            ["Авианосец"] = "Нанес удар авианосцу = -60\n",
        };

        /// <summary>
        /// Takes the last match, so a screen holding several rounds gives player 2's latest build.
        /// </summary>
        static string BuiltByPlayer2(string screen) => Regex.Matches(screen, "Player - 2: Построил " + Ship).Last().Groups[1].Value;

        /// <summary>
        /// The first letter matches the legend's key for that ship.
        /// </summary>
        static string Letter(string ship) => ship.Substring(0, 1);

        [Fact]
        public void Start_reads_the_settings_and_shows_the_legend()
        {
            // An empty GameConstants element and a missing file must both reach the prompt with
            // the legend.
            foreach (string settings in new[] { "", null })
            {
                using var game = new Game(settings);
                string screen = game.NextPrompt();
                Assert.Contains("И = Истребитель\nЛ = Линкор\nА = Авианосец\n", screen);
            }
        }

        [Fact]
        public void Every_round_both_shipyards_build_and_a_line_that_names_no_ship_does_nothing()
        {
            using var game = new Game("");
            game.PassMoves(4);
            // Four passed moves leave the third turn of player 1 starting, and by then five build
            // pairs have been printed.
            string screen = game.WaitFor("Ход: Player - 1", 3);
            Assert.Equal(5, Regex.Matches(screen, "Player - 1: Построил " + Ship + "\nPlayer - 2: Построил " + Ship + "\n").Count);
            // Each of the four prompts is followed directly by a build line or the legend, so "x"
            // printed nothing.
            Assert.Equal(4, Regex.Matches(screen, Game.Prompt + "(Player - 1: |И = )").Count);
        }

        [Fact]
        public void A_build_takes_5_HP_from_the_other_sides_ship_of_its_kind()
        {
            // Each ship has 5 HP, and player 2's hits mend player 1's ships: player 2's builds can't destroy them,
            // and player 2's ships go once player 1's shipyard has built each kind.
            using var game = new Game("<fighter_HP>5</fighter_HP><battleship_HP>5</battleship_HP><Aircraft_carrier_HP>5</Aircraft_carrier_HP>"
                + "<fighter_MinDamage>-1000</fighter_MinDamage><fighter_MaxDamage>-1000</fighter_MaxDamage>"
                + "<battleship_MinDamage>-1000</battleship_MinDamage><battleship_MaxDamage>-1000</battleship_MaxDamage>"
                + "<Aircraft_MinDamage>-1000</Aircraft_MinDamage><Aircraft_MaxDamage>-1000</Aircraft_MaxDamage>");
            string screen = game.NextPrompt();
            // The screen accumulates all output, so a win shown in any earlier round ends the
            // loop; 20 rounds caps a game that never ends.
            for (int round = 0; round < 20 && !screen.Contains("Победил"); round++)
            {
                game.Type("x");
                // Player 2 aims at player 1's ship of the kind it just built; at -1000 damage that
                // mends the ship instead of harming it.
                game.Type(Letter(BuiltByPlayer2(game.NextPrompt())));
                screen = game.NextPrompt();
            }
            Assert.Contains("!!!Победил - Player1!!!", screen);
        }

        [Fact]
        public void Player_1_hits_the_ship_player_2_just_built_and_its_damage_comes_off()
        {
            using var game = new Game(Mending);
            string built = BuiltByPlayer2(game.NextPrompt());
            game.Type(Letter(built));
            string screen = game.NextPrompt();
            Assert.Contains("Ход: Player - 1\n" + Game.Prompt + Hit[built], screen);
            game.Type(Letter(BuiltByPlayer2(screen)));
            Assert.DoesNotContain("Победил", game.WaitFor("Ход: Player - 1", 2));
        }

        [Fact]
        public void Player_2_hits_player_1s_ship_and_another_letter_misses()
        {
            using var game = new Game(Mending);
            string built = BuiltByPlayer2(game.NextPrompt());
            // Any other kind is chosen, so the shot finds no target and prints "No".
            game.Type(Letter(Hit.Keys.First(ship => ship != built)));
            string screen = game.NextPrompt();
            Assert.Contains(Game.Prompt + "No\n", screen);
            built = BuiltByPlayer2(screen);
            game.Type(Letter(built));
            Assert.Contains("Ход: Player - 2\n" + Game.Prompt + Hit[built] + "!!!Победил - Player1!!!\n", game.WaitFor("Победил"));
        }

        [Fact]
        public void A_side_wins_only_when_all_three_of_the_other_sides_ships_are_destroyed()
        {
            // Only the fighter starts at 0 HP, so no side has lost all three ships.
            using (var game = new Game("<fighter_HP>0</fighter_HP>"))
            {
                game.PassMoves(4);
                Assert.DoesNotContain("Победил", game.WaitFor("Ход: Player - 1", 3));
            }
            using (var game = new Game(NoShipStanding))
            {
                game.PassMoves(2);
                Assert.Contains(Game.Prompt + "!!!Победил - Player2!!!\n", game.WaitFor("Победил"));
            }
            using (var game = new Game(NoShipStanding, terminal: true))
            {
                game.PassMoves(2);
                game.WaitFor("Победил");
                // In a terminal the game waits for a key after a win; the newline from an empty
                // line is that key.
                game.Type("");
                Assert.True(game.Ended(), "the game goes on after a win and a key");
            }
        }
    }
}
