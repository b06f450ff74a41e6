/*
 * Runs DatabaseController against a fresh database file to check the seeded presets and both
 * outcomes of AddOrUpdatePreset. Load reads rows through GetDataByQuery and checks each column's
 * type by casting it. Tests then compare rows by title, index, changed flag and the 31 band
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using IxmeRia;
using Xunit;

namespace IxmeRia.Tests
{
    /// <summary>
    /// Each test starts from a database created anew from the shipped script.
    /// </summary>
    public class DatabaseControllerTests
    {
        // The two queries of DropDownItemsViewModel.LoadData.
        private const string ShowEditedList = "SELECT *  FROM EQNormalData Where IsChanged = 'True'";
        private const string ShowPresetList = "SELECT *  FROM EQNormalData";

        public DatabaseControllerTests()
        {
            // xUnit creates a new instance for each test, so this deletion runs before every one.
            // File.Delete does nothing if the file is absent.
            File.Delete(Path.Combine(AppContext.BaseDirectory, "EQNormalData.db"));
        }

        private sealed class Row
        {
            public string Title;
            public int EQIndex;
            public bool IsChanged;
            public List<double> Values;
        }

        /// <summary>
        /// Reads the rows with the loader's casts.
        /// </summary>
        private static List<Row> Load(string query)
        {
            List<Row> rows = new List<Row>();
            // CloseConnection ties the connection's lifetime to the reader, so reader.Close below
            // also closes the connection.
            SQLiteDataReader reader = DatabaseController.GetDataByQuery(query, CommandBehavior.CloseConnection);
            while (reader.Read())
            {
                // These three columns are only checked to hold text; their values are not kept.
                Assert.IsType<string>(reader["EQType"]);
                Assert.IsType<string>(reader["Icon"]);
                Assert.IsType<string>(reader["SelectedIcon"]);
                // A column of another type makes its cast throw, so IsChanged must come back as a
                // bool and each of S1 to S31 as a double. EQIndex goes through Convert.ToInt32
                // because SQLite integers may arrive as Int64.
                rows.Add(new Row
                {
                    Title = (string)reader["Title"],
                    EQIndex = Convert.ToInt32(reader["EQIndex"]),
                    IsChanged = (bool)reader["IsChanged"],
                    Values = Enumerable.Range(1, 31).Select(i => (double)reader["S" + i]).ToList()
                });
            }

            reader.Close();
            return rows;
        }

        private static double[] Bands(double first)
        {
            // Gives 31 values rising by a quarter: Bands(-3) runs -3, -2.75, and so on up to -3 +
            // 30/4 = 4.5. Quarters are exact doubles, so the equality checks below hold.
            return Enumerable.Range(0, 31).Select(i => first + i / 4.0).ToArray();
        }

        [Fact]
        public void NewDatabaseHoldsTheSeededPresetsUnchanged()
        {
            List<Row> presets = Load(ShowPresetList);

            // The query has no ORDER BY, so this assertion also relies on the rows coming back in
            // index order 0, 1, 2 and so on, with no gaps.
            Assert.Equal(Enumerable.Range(0, presets.Count), presets.Select(row => row.EQIndex));
            Assert.True(presets.Count > 1);
            Assert.All(presets, row => Assert.False(row.IsChanged));
            Assert.All(presets, row => Assert.Equal(31, row.Values.Count));
            Assert.Empty(Load(ShowEditedList));
        }

        [Fact]
        public void AddingANewNameInsertsAChangedPreset()
        {
            int before = Load(ShowPresetList).Count;

            // True means a new row was inserted; the next test expects False for a title that
            // already exists.
            Assert.True(DatabaseController.AddOrUpdatePreset("Mine", 1004, Bands(-3)));

            // Assert.Single also shows that no seeded preset was marked changed by the insert.
            Row added = Assert.Single(Load(ShowEditedList));
            Assert.Equal("Mine", added.Title);
            Assert.Equal(1004, added.EQIndex);
            Assert.True(added.IsChanged);
            Assert.Equal(Bands(-3), added.Values);
            Assert.Equal(before + 1, Load(ShowPresetList).Count);
        }

        [Fact]
        public void SavingAnExistingNameUpdatesItsValuesAndMarksItChangedWithoutANewRow()
        {
            List<Row> presets = Load(ShowPresetList);
            // EQIndex > 0 skips the first seeded preset. The update keeps the row's own EQIndex,
            // so the 1005 passed below is never stored, as the assertions check.
            Row seeded = presets.First(row => row.EQIndex > 0);
            int before = presets.Count;

            Assert.False(DatabaseController.AddOrUpdatePreset(seeded.Title, 1005, Bands(2)));

            Row updated = Assert.Single(Load(ShowEditedList));
            Assert.Equal(seeded.Title, updated.Title);
            Assert.Equal(seeded.EQIndex, updated.EQIndex);
            Assert.Equal(Bands(2), updated.Values);
            Assert.Equal(before, Load(ShowPresetList).Count);
        }
    }
}
