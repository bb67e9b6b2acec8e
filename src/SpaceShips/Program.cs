/*
 * Runs a two-player console battle whose state lives in static fields of Program: hit-point
 * counters per player and ship class, loaded from GameConstants1.xml or its defaults, plus the
 * shared players and ship values. Each round, Main calls Player.Hit for both sides. Each Hit
 * builds a random ship class through a Shipyard factory, whose constructor takes 5 points from the
 * opponent's matching counter and leaves the roll in ship. A player then types a ship letter, and
 * the matching Weapon method deals random damage only if the letter agrees with that roll. After
 * both turns, Main checks whether one side's counters are all at or below zero.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

namespace SpaceShips
{
    class Program
    {
        public static GameConstants gc = new GameConstants();
        public static XmlSerializer formatter = new XmlSerializer(typeof(GameConstants));
        /// <summary>
        /// OpenOrCreate makes an empty file when none exists, which the next line treats as a
        /// request for the defaults.
        /// </summary>
        public static FileStream fs = new FileStream("GameConstants1.xml", FileMode.OpenOrCreate);
        /// <summary>
        /// Static fields initialize in textual order, so gc1 needs formatter and fs above it, and
        /// the HP counters below rely on gc1. A non-empty file that is not valid XML for
        /// GameConstants makes Deserialize throw while Program's type initializer runs.
        /// </summary>
        public static GameConstants gc1 = fs.Length == 0 ? gc : (GameConstants)formatter.Deserialize(fs);

        /// <summary>
        /// Reset to 0 whenever FighterHit.Hit builds a ship.
        /// </summary>
        public static int P1shipTime = 0;
        public static int P2shipTime = 0;
        /// <summary>
        /// Number of the player whose Hit is running; Player.Hit sets it before the ship
        /// constructors read it to pick whose counters to reduce.
        /// </summary>
        public static int players;
        /// <summary>
        /// Last rolled ship class: 0 fighter, 1 battleship, 2 carrier. Written by FighterHit.Hit
        /// and read by every attack method.
        /// </summary>
        static int ship;
        /// <summary>
        /// Per-player hit points, where the suffix 1 or 2 is the owning player; reduced by ship
        /// construction and by attacks.
        /// </summary>
        public static int playerFighter_1 = gc1.fighter_HP;
        public static int playerBattleship_1 = gc1.battleship_HP;
        public static int playerAircraft_carrier_1 = gc1.Aircraft_carrier_HP;
        public static int playerFighter_2 = gc1.fighter_HP;
        public static int playerBattleship_2 = gc1.battleship_HP;
        public static int playerAircraft_carrier_2 = gc1.Aircraft_carrier_HP;

        /// <summary>
        /// Marker base with no members; the ship classes matter only for their constructor side
        /// effects.
        /// </summary>
        abstract class Ships { }
        /// <summary>
        /// Factory method base: each subclass's Create builds one ship class, and that is when its
        /// constructor's effect happens.
        /// </summary>
        abstract class Shipyard
        {
            public abstract Ships Create();
        }
        class FighterCreate : Shipyard
        {
            public override Ships Create() { return new Fighter(); }
        }
        class BattleshipCreate : Shipyard
        {
            public override Ships Create() { return new Battleship(); }
        }
        class Aircraft_carrierCreate : Shipyard
        {
            public override Ships Create() { return new Aircraft_carrier(); }
        }

        /// <summary>
        /// For example, with players == 1, building a fighter prints a message and drops
        /// playerFighter_2 from 100 to 95; any players value other than 1 or 2 does nothing.
        /// </summary>
        class Fighter : Ships
        {
            public Fighter()
            {
                if (players == 1)
                {
                    Console.WriteLine("Построил Истребитель");
                    playerFighter_2 -= 5;
                }
                if (players == 2)
                {
                    Console.WriteLine("Построил Истребитель");
                    playerFighter_1 -= 5;
                }
            }
        }

        /// <summary>
        /// Same pattern on the battleship counters.
        /// </summary>
        class Battleship : Ships
        {
            public Battleship()
            {
                if (players == 1)
                {
                    Console.WriteLine("Построил Линкор");
                    playerBattleship_2 -= 5;
                }
                if (players == 2)
                {
                    Console.WriteLine("Построил Линкор");
                    playerBattleship_1 -= 5;
                }
            }
        }
        /// <summary>
        /// Same pattern on the carrier counters.
        /// </summary>
        class Aircraft_carrier : Ships
        {
            public Aircraft_carrier()
            {
                if (players == 1)
                {
                    Console.WriteLine("Построил Авианосец");
                    playerAircraft_carrier_2 -= 5;
                }
                if (players == 2)
                {
                    Console.WriteLine("Построил Авианосец");
                    playerAircraft_carrier_1 -= 5;
                }
            }
        }
        /// <summary>
        /// P1 methods damage player 2's counters and P2 methods damage player 1's; the method name
        /// decides the target, not the Player that calls it.
        /// </summary>
        abstract class Weapon
        {
            public abstract void Hit();
            public abstract void Fighter_AtakaPlayer1();
            public abstract void Battleship_AtakaPlayer1();
            public abstract void Aircraft_carrier_AtakaPlayer1();
            public abstract void Fighter_AtakaPlayer2();
            public abstract void Battleship_AtakaPlayer2();
            public abstract void Aircraft_carrier_AtakaPlayer2();
        }
        class FighterHit : Weapon
        {
            public override void Hit()
            {
                Random rnd = new Random();
                // The upper bound is exclusive, so the roll is 0, 1 or 2 and exactly one branch
                // below runs.
                ship = rnd.Next(0, 3);
                Shipyard fighter_C = new FighterCreate();
                Shipyard battleship_C = new BattleshipCreate();
                Shipyard aircraft_C = new Aircraft_carrierCreate();
                if (ship == 0)
                {
                    fighter_C.Create();
                    P1shipTime = 0;
                }
                if (ship == 1)
                {
                    battleship_C.Create();
                    P1shipTime = 0;
                }
                if (ship == 2)
                {
                    aircraft_C.Create();
                    P1shipTime = 0;
                }
            }
            public override void Fighter_AtakaPlayer1()
            {
                Random rnd = new Random();
                // Damage is rolled before the hit check, so it is drawn even on a miss.
                int damage_F = rnd.Next(gc1.fighter_MinDamage, gc1.fighter_MaxDamage);

                // A hit lands only if the chosen class equals ship, which at this point holds
                // player 2's roll from the second Hit call in Main.
                if (ship == 0)
                {
                    playerFighter_2 -= damage_F;
                    // Red stays on for the rest of the turn until Main sets the next color.
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("Нанес удар истребителю = " + damage_F);
                }
                else
                {
                    Console.WriteLine("No");
                }
            }
            public override void Battleship_AtakaPlayer1()
            {
                Random rnd = new Random();
                int damage_B = rnd.Next(gc1.battleship_MinDamage, gc1.battleship_MaxDamage);
                if (ship == 1)
                {
                    playerBattleship_2 -= damage_B;
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("Нанес удар линкору = " + damage_B);
                }
                else
                {
                    Console.WriteLine("No");
                }
            }
            public override void Aircraft_carrier_AtakaPlayer1()
            {
                Random rnd = new Random();
                int damage_AC = rnd.Next(gc1.Aircraft_MinDamage, gc1.Aircraft_MaxDamage);
                if (ship == 2)
                {
                    playerAircraft_carrier_2 -= damage_AC;
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("Нанес удар авианосцу = " + damage_AC);
                }
                else
                {
                    Console.WriteLine("No");
                }
            }
            public override void Fighter_AtakaPlayer2()
            {
                Random rnd = new Random();
                int damage_F = rnd.Next(gc1.fighter_MinDamage, gc1.fighter_MaxDamage);
                // Only player 2's fighter attack has this check; for example, if
                // fighter_Crit_chance were 20 and the roll 20, the hit would deal 70. It reads gc,
                // the default instance, rather than gc1.
                if (damage_F == gc.fighter_Crit_chance)
                {
                    damage_F += 50;
                }
                if (ship == 0)
                {
                    playerFighter_1 -= damage_F;
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("Нанес удар истребителю = " + damage_F);
                }
                else
                {
                    Console.WriteLine("No");
                }
            }
            public override void Battleship_AtakaPlayer2()
            {
                Random rnd = new Random();
                int damage_B = rnd.Next(gc1.battleship_MinDamage, gc1.battleship_MaxDamage);
                if (ship == 1)
                {
                    playerBattleship_1 -= damage_B;
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("Нанес удар линкору = " + damage_B);
                }
                else
                {
                    Console.WriteLine("No");
                }
            }
            public override void Aircraft_carrier_AtakaPlayer2()
            {
                Random rnd = new Random();
                int damage_AC = rnd.Next(gc1.Aircraft_MinDamage, gc1.Aircraft_MaxDamage);
                if (ship == 2)
                {
                    playerAircraft_carrier_1 -= damage_AC;
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("Нанес удар авианосцу = " + damage_AC);
                }
                else
                {
                    Console.WriteLine("No");
                }
            }
        }
        /// <summary>
        /// Abstract factory for a player's Weapon; Main passes a FighterFactory for both players,
        /// so each gets a FighterHit.
        /// </summary>
        abstract class PlayerFactory
        {
            public abstract Weapon WeaponCreate();
        }
        class FighterFactory : PlayerFactory
        {
            public override Weapon WeaponCreate() { return new FighterHit(); }
        }

        /// <summary>
        /// Binds a Weapon to a player number; the Ataka methods forward straight to the weapon.
        /// </summary>
        class Player
        {
            Weapon weapon;
            int player;
            public Player(PlayerFactory factory, int player)
            {
                weapon = factory.WeaponCreate();
                this.player = player;
            }

            public void Hit()
            {
                // Must come before weapon.Hit, because the ship constructors read players to
                // decide whose counters lose 5.
                players = player;
                weapon.Hit();
            }
            public void Ataka_Fighter_P1()
            {
                weapon.Fighter_AtakaPlayer1();
            }

            public void Ataka_Battleship_P1()
            {
                weapon.Battleship_AtakaPlayer1();
            }
            public void Ataka_Aircraft_carrier_P1()
            {
                weapon.Aircraft_carrier_AtakaPlayer1();
            }
            public void Ataka_Fighter_P2()
            {
                weapon.Fighter_AtakaPlayer2();
            }

            public void Ataka_Battleship_P2()
            {
                weapon.Battleship_AtakaPlayer2();
            }
            public void Ataka_Aircraft_carrier_P2()
            {
                weapon.Aircraft_carrier_AtakaPlayer2();
            }

        }

        static void Main(string[] args)
        {
            Console.Write("\n 1");
            Player player1 = new Player(new FighterFactory(), 1);
            Player player2 = new Player(new FighterFactory(), 2);

            // Each pass is one round: two builds, player 1's attack, two more builds, player 2's
            // attack, then the win check.
            while (true)
            {
                Console.Clear();
                Console.ForegroundColor = ConsoleColor.Green;
                // Legend of the Cyrillic letters accepted below, drawn at column 60.
                Console.SetCursorPosition(60, 0);
                Console.WriteLine("И = Истребитель");
                Console.SetCursorPosition(60, 1);
                Console.WriteLine("Л = Линкор");
                Console.SetCursorPosition(60, 2);
                Console.WriteLine("А = Авианосец");
                Console.ForegroundColor = ConsoleColor.Yellow;
                Console.Write("Player - 1: ");
                // Player 2's build runs second, so ship ends up holding its roll before player 1
                // attacks.
                player1.Hit();
                Console.Write("Player - 2: ");
                player2.Hit();
                Console.ForegroundColor = ConsoleColor.White;
                Console.WriteLine("Ход: Player - 1");
                Console.ForegroundColor = ConsoleColor.Green;
                Console.Write("Введите букву корабля: ");
                string ship_F = Console.ReadLine();
                // Exact, case-sensitive match; any other input skips the attack without a message.
                if (ship_F == "И")
                {
                    player1.Ataka_Fighter_P1();
                }
                if (ship_F == "Л")
                {
                    player1.Ataka_Battleship_P1();
                }
                if (ship_F == "А")
                {
                    player1.Ataka_Aircraft_carrier_P1();
                }
                Console.ForegroundColor = ConsoleColor.Yellow;
                Console.Write("Player - 1: ");
                // Both sides build again, so player 2 attacks against a fresh roll and each side
                // loses another 5 on one class.
                player1.Hit();
                Console.Write("Player - 2: ");
                player2.Hit();
                Console.ForegroundColor = ConsoleColor.White;
                Console.WriteLine("Ход: Player - 2");
                Console.ForegroundColor = ConsoleColor.Green;
                Console.Write("Введите букву корабля: ");
                string ship_F2 = Console.ReadLine();
                if (ship_F2 == "И")
                {
                    // Called on player1, but the P2 methods always target player 1's counters and
                    // both players hold the same weapon type, so the effect matches a call on
                    // player2.
                    player1.Ataka_Fighter_P2();
                }
                if (ship_F2 == "Л")
                {
                    player1.Ataka_Battleship_P2();
                }
                if (ship_F2 == "А")
                {
                    player1.Ataka_Aircraft_carrier_P2();
                }
                // Player 2 wins once all three of player 1's counters are at or below zero. This
                // check comes first, so if both sides fall in the same round, Player2 is
                // announced.
                if ((playerFighter_1 == 0 || playerFighter_1 < 0) && (playerBattleship_1 == 0 || playerBattleship_1 < 0) && (playerAircraft_carrier_1 == 0 || playerAircraft_carrier_1 < 0))
                {
                    Console.ForegroundColor = ConsoleColor.Magenta;
                    Console.WriteLine("!!!Победил - Player2!!!");
                    Console.ReadKey();
                    return;
                }
                if ((playerFighter_2 == 0 || playerFighter_2 < 0) && (playerBattleship_2 == 0 || playerBattleship_2 < 0) && (playerAircraft_carrier_2 == 0 || playerAircraft_carrier_2 < 0))
                {
                    Console.ForegroundColor = ConsoleColor.Magenta;
                    Console.WriteLine("!!!Победил - Player1!!!");
                    Console.ReadKey();
                    return;
                }
                // Keeps this round's messages visible for a second before Console.Clear at the top
                // of the next round erases them.
                Thread.Sleep(1000);
            }
        }
    }
}
