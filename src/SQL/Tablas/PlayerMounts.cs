/*
 * SimpleSQL table row for a mount: owned amount, speed and cost.
 */
using SimpleSQL;

namespace SQL.Tablas
{
    public class PlayerMounts
    {
        #region Variables
        /// <summary>
        /// The name is the key, so each mount name has one row.
        /// </summary>
        [PrimaryKey]
        public string Name { get; set; }
        [NotNull, Default(0)]
        public int Amount{ get; set; }

        [NotNull]
        public float Speed { get; set; }

        [NotNull, Default(0)]
        public int Cost { get; set; }
        #endregion
    }

}
