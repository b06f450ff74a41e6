using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace IxmeRia
{
    /// <summary>
    /// The equalizer presets database. It lives beside the executable and is created from the
    /// shipped script Database/EQNormalData.sql when it is missing.
    /// </summary>
    public static class DatabaseController
    {
        private const int BandCount = 31;
        private const string CustomIcon = "pack://application:,,,/IxmeRia;component/Images/eq_custom.png";
        private const string CustomSelectedIcon = "pack://application:,,,/IxmeRia;component/Images/eq_custom_selected.png";

        private static readonly string DatabasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EQNormalData.db");
        private static readonly string ScriptPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "EQNormalData.sql");

        /// <summary>
        /// Runs the query on a new open connection. With CommandBehavior.CloseConnection, closing the
        /// reader closes the connection.
        /// </summary>
        public static SQLiteDataReader GetDataByQuery(string query, CommandBehavior behavior)
        {
            SQLiteConnection connection = OpenConnection();
            using (SQLiteCommand command = new SQLiteCommand(query, connection))
            {
                return command.ExecuteReader(behavior);
            }
        }

        /// <summary>
        /// Stores the band values under the title: the row with that title gets them and is marked
        /// changed; when there is none, a new custom preset is added and true is returned.
        /// </summary>
        public static bool AddOrUpdatePreset(string title, int eqIndex, IList<double> values)
        {
            string bandColumns = string.Join(", ", Enumerable.Range(1, BandCount).Select(i => "S" + i));
            string bandParameters = string.Join(", ", Enumerable.Range(1, BandCount).Select(i => "@S" + i));
            string bandAssignments = string.Join(", ", Enumerable.Range(1, BandCount).Select(i => $"S{i} = @S{i}"));

            using (SQLiteConnection connection = OpenConnection())
            using (SQLiteCommand command = new SQLiteCommand($"UPDATE EQNormalData SET {bandAssignments}, IsChanged = @IsChanged WHERE Title = @Title", connection))
            {
                command.Parameters.AddWithValue("@Title", title);
                // Stored as the text the loader's query compares with.
                command.Parameters.AddWithValue("@IsChanged", "True");
                for (int i = 0; i < BandCount; i++)
                {
                    command.Parameters.AddWithValue("@S" + (i + 1), values[i]);
                }

                if (command.ExecuteNonQuery() > 0)
                {
                    return false;
                }

                command.CommandText = "INSERT INTO EQNormalData (Title, EQType, EQIndex, Icon, SelectedIcon, IsChanged, " + bandColumns +
                    ") VALUES (@Title, @EQType, @EQIndex, @Icon, @SelectedIcon, @IsChanged, " + bandParameters + ")";
                command.Parameters.AddWithValue("@EQType", "Custom");
                command.Parameters.AddWithValue("@EQIndex", eqIndex);
                command.Parameters.AddWithValue("@Icon", CustomIcon);
                command.Parameters.AddWithValue("@SelectedIcon", CustomSelectedIcon);
                command.ExecuteNonQuery();
                return true;
            }
        }

        private static SQLiteConnection OpenConnection()
        {
            bool isNew = !File.Exists(DatabasePath);
            SQLiteConnection connection = new SQLiteConnection("Data Source=" + DatabasePath);
            connection.Open();
            if (isNew)
            {
                using (SQLiteCommand command = new SQLiteCommand(File.ReadAllText(ScriptPath), connection))
                {
                    command.ExecuteNonQuery();
                }
            }

            return connection;
        }
    }
}
