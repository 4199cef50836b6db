/*
 * SimpleSQL row defining a skill. Name, passive flag and unlock level are required, while Cooldown
 * has no NotNull and may be left null.
 */
using SimpleSQL;
namespace SQL.Tablas
{
    public class Skills
    {

        #region Variables
        [PrimaryKey]
        public int Id { get; set; }
        [NotNull]
        public string Name { get; set; }
        [NotNull]
        public bool Pasive { get; set; }
        public float Cooldown { get; set; }
        [NotNull]
        public int LevelUnlock { get; set; }

        #endregion


    }







}
