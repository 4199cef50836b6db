/*
 * SimpleSQL row for one citizen, holding identity, level, race, kind, health, needs, building
 * links, trade skill values, combat setup and four skill slots. Every column except Id and Name
 * has a default, so inserts must supply at least those two.
 */
using SimpleSQL;

namespace SQL.Tablas
{
    public class Playercitizens
    {
        #region Variables
        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// NotNull with no default, so an insert without a name is rejected by the table.
        /// </summary>
        [NotNull]
        public string Name { get; set; }
        [NotNull, Default(1)]
        public int Level { get; set; }
        [Default("Human"), NotNull]
        public string Race { get; set; }
        [NotNull, Default("Farmer")]
        public string Kind { get; set; }
        /// <summary>
        /// HP and MaxHP both default to 10, so a new citizen starts at full health.
        /// </summary>
        [Default(10), NotNull]
        public int HP { get; set; }
        /// <summary>
        /// Hunger and Happiness both start at 100 when left to their defaults.
        /// </summary>
        [Default(100), NotNull]
        public int Hunger { get; set; }
        [Default(100), NotNull]
        public int Happiness { get; set; }
        [Default(0), NotNull]
        public int Housebuilding { get; set; }
        [Default(0), NotNull]
        public int Workbuilding { get; set; }
        /// <summary>
        /// Leadership through Craft are int skill values that all start at 0.
        /// </summary>
        [NotNull, Default(0)]
        public int Leadership { get; set; }
        [Default(0), NotNull]
        public int Combat { get; set; }
        [Default(0), NotNull]
        public int Farming { get; set; }
        [Default(0), NotNull]
        public int Gathering { get; set; }
        [NotNull, Default(0)]
        public int Mining { get; set; }
        [Default(0), NotNull]
        public int Fishing { get; set; }
        [Default(0), NotNull]
        public int Trade { get; set; }
        [NotNull, Default(0)]
        public int Craft { get; set; }
        [NotNull, Default(10)]
        public int MaxHP { get; set; }
        [Default(false), NotNull]
        public bool CombatAttitude { get; set; }
        [Default(0), NotNull]
        public int WeaponType { get; set; }
        /// <summary>
        /// Skill1 to Skill4 are fixed int slots, each defaulting to 0.
        /// </summary>
        [Default(0), NotNull]
        public int Skill1 { get; set; }
        [Default(0), NotNull]
        public int Skill2 { get; set; }
        [Default(0), NotNull]
        public int Skill3 { get; set; }
        [Default(0), NotNull]
        public int Skill4 { get; set; }
        #endregion

    }
}
