/*
 * SimpleSQL row for a text requirement; Text defaults to empty and cannot be null.
 */
using SimpleSQL;

namespace SQL.Tablas
{
    public class Requirements
    {
        #region Variables

        [PrimaryKey]
        public int Id { get; set; }

        [Default(""), NotNull]
        public string Text { get; set; }

        #endregion


    }
}
