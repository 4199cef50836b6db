/*
 * SimpleSQL row for a reward, naming an element (default empty) and an amount (default 0).
 */
using SimpleSQL;

namespace SQL.Tablas
{
    public class Rewards
    {
        #region Variables
        [PrimaryKey]
        public int Id { get; set; }
        [NotNull, Default("")]
        public string Element{ get; set; }
        [NotNull, Default(0)]
        public int Amount { get; set; }
        #endregion

    }
}
