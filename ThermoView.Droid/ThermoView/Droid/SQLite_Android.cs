/*
 * Supplies the SQLite connection for the shared ISQLite interface. It opens a new connection to
 * ST.db3 in the app's personal folder on each call, and the caller owns it.
 */
using static ThermoView.ThermogramViewModel;
using System.IO;


namespace ThermoView.Droid
{
	public class SQLite_Android : ISQLite {


		public SQLite_Android ()
		{
		}

		#region ISQLite implementation
        public SQLite.SQLiteConnection GetConnection()
        {
            var sqliteFilename = "ST.db3";
            string documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal); // Documents folder
            var path = Path.Combine(documentsPath, sqliteFilename);

            // Create the connection
            return new SQLite.SQLiteConnection(path, true);
        }
		#endregion
	}
}
