/*
 * SimpleSQL row of player settings. Every column but Id and Language has a default, so a row
 * inserted with only an Id is usable.
 */
using SimpleSQL;

namespace SQL.Tablas
{
	public class PlayerOptions
	{
		#region Variables
		[PrimaryKey]
		public int Id { get; set; }
        [Default(true)]
		public bool DayNight { get; set; }
        [Default(false)]
        public bool MuteSound { get; set; }
        [Default(1)]
        public int CameraRotationInversion { get; set; }
        [Default(1f)]
        public float CameraRotationSpeed { get; set; }
        [Default(1f)]
        public float CameraSpeed { get; set; }
        [Default(1f)]
        public float CameraZoom { get; set; }
        /// <summary>
        /// No default and no NotNull, so Language can be stored as null.
        /// </summary>
        public string Language { get; set; }
        [Default("NORMAL")]
		public string Difficulty { get; set; }
		#endregion

	}
}
