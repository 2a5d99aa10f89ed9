using System.Data;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

namespace cspModCommon
{
    /// <summary>
    /// The kiosk's shared database connection and message helper that the printing class uses.
    /// </summary>
    public static class modCommon
    {
        /// <summary>
        /// The kiosk database connection. The calling program sets its connection string.
        /// </summary>
        public static MySqlConnection myCon = new MySqlConnection();

        public static class WSREC
        {
            /// <summary>The database that the queries run in.</summary>
            public static string DBDir = "";
        }

        /// <summary>
        /// Opens con if it is closed, runs the query in the database dbDir and returns its rows.
        /// </summary>
        public static DataTable My_SELECT(MySqlConnection con, string query, string dbDir)
        {
            if (con.State != ConnectionState.Open) con.Open();
            if (!string.IsNullOrEmpty(dbDir)) con.ChangeDatabase(dbDir);

            DataTable table = new DataTable();
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(query, con))
                adapter.Fill(table);
            return table;
        }

        /// <summary>
        /// Shows text in a message box with the buttons given and the icon that style names
        /// (MsgBoxStyle's icon values are the same numbers as MessageBoxIcon's).
        /// </summary>
        public static DialogResult Msg(string text, MessageBoxButtons buttons, MsgBoxStyle style)
        {
            return MessageBox.Show(text, "", buttons, (MessageBoxIcon)(style & (MsgBoxStyle)0x70));
        }
    }
}
