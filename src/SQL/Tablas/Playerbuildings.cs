/*
 * SimpleSQL row for one placed building, holding its rotation, its whole-number X and Z position,
 * ten worker slots and ten user slots, its kind and its construction state. Every column except Id
 * has NotNull and a default, so an insert needs only the key.
 */
using SimpleSQL;

namespace SQL.Tablas
{
    public class Playerbuildings
    {
        #region Variables

        [PrimaryKey]
        public int Id { get; set; }
        [Default(0), NotNull]
        public int Rotation { get; set; }
        /// <summary>
        /// Positions are ints, so a stored location snaps to whole units.
        /// </summary>
        [Default(0), NotNull]
        public int Xposition { get; set; }
        [NotNull, Default(0)]
        public int Zposition { get; set; }
        /// <summary>
        /// Worker1 to Worker10 are separate columns rather than a list, so each slot is read and
        /// written by name, and all of them default to 0.
        /// </summary>
        [Default(0), NotNull]
        public int Worker1 { get; set; }
        [NotNull, Default(0)]
        public int Worker2 { get; set; }
        [NotNull, Default(0)]
        public int Worker3 { get; set; }
        [NotNull, Default(0)]
        public int Worker4 { get; set; }
        [NotNull, Default(0)]
        public int Worker5 { get; set; }
        [NotNull, Default(0)]
        public int Worker6 { get; set; }
        [Default(0), NotNull]
        public int Worker7 { get; set; }
        [Default(0), NotNull]
        public int Worker8 { get; set; }
        [Default(0), NotNull]
        public int Worker9 { get; set; }
        [NotNull, Default(0)]
        public int Worker10 { get; set; }
        /// <summary>
        /// User1 to User10 follow the same pattern as the worker slots, also defaulting to 0.
        /// </summary>
        [NotNull, Default(0)]
        public int User1 { get; set; }
        [Default(0), NotNull]
        public int User2 { get; set; }
        [Default(0), NotNull]
        public int User3 { get; set; }
        [NotNull, Default(0)]
        public int User4 { get; set; }
        [Default(0), NotNull]
        public int User5 { get; set; }
        [Default(0), NotNull]
        public int User6 { get; set; }
        [Default(0), NotNull]
        public int User7 { get; set; }
        [Default(0), NotNull]
        public int User8 { get; set; }
        [NotNull, Default(0)]
        public int User9 { get; set; }
        [NotNull, Default(0)]
        public int User10 { get; set; }

        [Default(1), NotNull]
        public int Buildingkind { get; set; }
        /// <summary>
        /// Together with BuildTimeLeft defaulting to 0, a row inserted with defaults is not under
        /// construction and has no build time left.
        /// </summary>
        [Default(false), NotNull]
        public bool UnderConstruction { get; set; }
        [NotNull, Default(0)]
        public int BuildTimeLeft { get; set; }
  
        #endregion
    }
}
