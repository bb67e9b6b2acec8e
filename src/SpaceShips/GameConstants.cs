/*
 * Holds the tunable numbers of the space ship game: hit points, damage ranges, a critical-hit
 * value, armor, drone limits and build times per ship class. Each value lives in a private field,
 * with its default as the initializer, and is exposed through a public get/set property. Those
 * properties are what XmlSerializer reads and writes when Program loads GameConstants1.xml.
 */
using System;


namespace SpaceShips
{
    [Serializable]
   public class GameConstants
    {
        /// <summary>
        /// Fighter values; fighter_HP becomes the starting fighter hit points of both players.
        /// </summary>
        int F_HP = 100;
        int F_minDamage = 1;
        /// <summary>
        /// Used as the exclusive upper bound of Random.Next, so with 1 and 50 a fighter hit deals 1
        /// to 49.
        /// </summary>
        int F_maxDamage = 50;
        /// <summary>
        /// Compared for equality with a rolled fighter damage; a match adds 50 to that hit.
        /// </summary>
        int F_Crit_chance = 50;
        int F_Critical_Damage_Difference = 0;
        int B_HP = 100;
        int B_MinDamage = 1;
        /// <summary>
        /// Battleship damage rolls are likewise exclusive at the top: 1 to 34 with these defaults.
        /// </summary>
        int B_MaxDamage = 35;
        int B_Armor = 0;
        int AC_HP = 100;
        int AC_Dron_HP = 0;
        int AC_MinDamage = 1;
        /// <summary>
        /// Carrier damage rolls span 1 to 99 with these defaults.
        /// </summary>
        int AC_MaxDamage = 100;
        int AC_Max_number_of_drones = 0;
        /// <summary>
        /// Build times in moves for fighter, battleship and carrier.
        /// </summary>
        int number_of_moves_to_produce_a_F = 1;
        int number_of_moves_for_the_production_of_B = 2;
        int number_of_moves_to_produce_an_AC = 3;
        int S_HP = 0;
        /// <summary>
        /// The properties pass values through without checks, so a file may set a minimum above a
        /// maximum; Random.Next then throws ArgumentOutOfRangeException during an attack.
        /// </summary>
        public int fighter_HP
        {
            set
            {
                F_HP = value;
            }
            get
            {
                return F_HP;
            }
        }
        public int fighter_MinDamage
        {
            set
            {
                F_minDamage = value;
            }
            get
            {
                return F_minDamage;
            }
        }
        public int fighter_MaxDamage
        {
            set
            {
                F_maxDamage = value;
            }
            get
            {
                return F_maxDamage;
            }
        }
        public int fighter_Crit_chance
        {
            set
            {
                F_Crit_chance = value;
            }
            get
            {
                return F_Crit_chance;
            }
        }
        public int fighter_Critical_Damage_Difference
        {
            set
            {
                F_Critical_Damage_Difference = value;
            }
            get
            {
                return F_Critical_Damage_Difference;
            }
        }

        /// <summary>
        /// Battleship group; battleship_HP seeds both players' battleship counters.
        /// </summary>
        public int battleship_HP
        {
            set
            {
                B_HP = value;
            }
            get
            {
                return B_HP;
            }
        }
        public int battleship_MinDamage
        {
            set
            {
                B_MinDamage = value;
            }
            get
            {
                return B_MinDamage;
            }
        }
        public int battleship_MaxDamage
        {
            set
            {
                B_MaxDamage = value;
            }
            get
            {
                return B_MaxDamage;
            }
        }
        public int battleship_Armor
        {
            set
            {
                B_Armor = value;
            }
            get
            {
                return B_Armor;
            }
        }

        /// <summary>
        /// Carrier group; Aircraft_carrier_HP seeds both players' carrier counters.
        /// </summary>
        public int Aircraft_carrier_HP
        {
            set
            {
                AC_HP = value;
            }
            get
            {
                return AC_HP;
            }
        }
        public int Aircraft_Dron_HP
        {
            set
            {
                AC_Dron_HP = value;
            }
            get
            {
                return AC_Dron_HP;
            }
        }
        public int Aircraft_MinDamage
        {
            set
            {
                AC_MinDamage = value;
            }
            get
            {
                return AC_MinDamage;
            }
        }
        public int Aircraft_MaxDamage
        {
            set
            {
                AC_MaxDamage = value;
            }
            get
            {
                return AC_MaxDamage;
            }
        }
        public int Aircraft_carrier_Max_number_of_drones
        {
            set
            {
                AC_Max_number_of_drones = value;
            }
            get
            {
                return AC_Max_number_of_drones;
            }
        }
        public int number_of_moves_to_produce_a_fighter
        {
            set
            {
                number_of_moves_to_produce_a_F = value;
            }
            get
            {
                return number_of_moves_to_produce_a_F;
            }
        }
        public int number_of_moves_for_the_production_of_Battleship
        {
            set
            {
                number_of_moves_for_the_production_of_B = value;
            }
            get
            {
                return number_of_moves_for_the_production_of_B;
            }
        }
        public int number_of_moves_to_produce_an_Aircraft_carrier
        {
            set
            {
                number_of_moves_to_produce_an_AC = value;
            }
            get
            {
                return number_of_moves_to_produce_an_AC;
            }
        }
    }
}
