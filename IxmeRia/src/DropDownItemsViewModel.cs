/*
 * Builds the list of equalizer presets for a drop-down from the EQNormalData table in SQLite and
 * tracks which preset is selected. The constructor creates Items and then calls LoadData. LoadData
 * picks a query by ListType and turns each row into a DropDownModel with 31 band values. For
 * unedited built-in presets, it replaces those values with gains fetched from BoomEngine.
 * SelectedItem keeps each model's IsSelected flag in step with the current selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.Windows.Media.Imaging;

namespace IxmeRia
{
    public class DropDownItemsViewModel : NotifyPropertyChangedBase
    {
        private DropDownModel selectedItem;

        public ObservableCollection<DropDownModel> Items { get; private set; }

        public DropDownModel SelectedItem
        {
            get
            {
                return this.selectedItem;
            }

            set
            {
                // Assigning the item that is already selected does nothing, so no change
                // notification is raised.
                if (this.selectedItem != value)
                {
                    // The old item must be unflagged before SetProperty, because afterwards the
                    // field holds the new item and the old reference is gone.
                    if (this.selectedItem != null)
                    {
                        this.selectedItem.IsSelected = false;
                    }

                    this.SetProperty(ref this.selectedItem, value);

                    if (this.selectedItem != null)
                    {
                        this.selectedItem.IsSelected = true;
                    }
                }
            }
        }

        public DropDownItemsViewModel(ListType listType)
        {
            this.Items = new ObservableCollection<DropDownModel>();
            // Items must exist before LoadData runs, since LoadData adds to it.
            this.LoadData(listType);
        }

        /// <summary>
        /// Load Data from EQNormalData
        /// </summary>
        private void LoadData(ListType listType)
        {
            // Clearing first keeps a repeated load from duplicating entries.
            if (this.Items.Count > 0)
            {
                this.Items.Clear();
            }

            // IsChanged is matched against the text 'True'.
            string showEditedList = "SELECT *  FROM EQNormalData Where IsChanged = 'True'";
            string showPresetList = "SELECT *  FROM EQNormalData";

            SQLiteDataReader reader = null;
            switch (listType)
            {
                case ListType.Default:
                    // CloseConnection ties the connection's lifetime to the reader, so closing the
                    // reader at the end of LoadData also closes the connection.
                    reader = DatabaseController.GetDataByQuery(showPresetList, CommandBehavior.CloseConnection);
                    break;
                case ListType.Edited:
                    reader = DatabaseController.GetDataByQuery(showEditedList, CommandBehavior.CloseConnection);
                    break;
                // Any unlisted ListType shows the full preset list, the same as Default.
                default:
                    reader = DatabaseController.GetDataByQuery(showPresetList, CommandBehavior.CloseConnection);
                    break;
            }

            // A null reader leaves Items empty.
            while (reader != null && reader.Read())
            {
                // Columns are cast directly, so a DBNull value in any of them throws
                // InvalidCastException. Columns S1 to S31 become Values indexes 0 to 30.
                DropDownModel item = new DropDownModel
                {
                    Text = (string)reader["Title"],
                    EQType = (string)reader["EQType"],
                    EQIndex = Convert.ToInt32(reader["EQIndex"]),
                    Icon = new BitmapImage(new Uri((string)reader["Icon"], UriKind.RelativeOrAbsolute)),
                    SelectedIcon = new BitmapImage(new Uri((string)reader["SelectedIcon"], UriKind.RelativeOrAbsolute)),
                    IsChanged = (bool)reader["IsChanged"],
                    Values = new Collection<double>
                        {
                            (double)reader["S1"],
                            (double)reader["S2"],
                            (double)reader["S3"],
                            (double)reader["S4"],
                            (double)reader["S5"],
                            (double)reader["S6"],
                            (double)reader["S7"],
                            (double)reader["S8"],
                            (double)reader["S9"],
                            (double)reader["S10"],
                            (double)reader["S11"],
                            (double)reader["S12"],
                            (double)reader["S13"],
                            (double)reader["S14"],
                            (double)reader["S15"],
                            (double)reader["S16"],
                            (double)reader["S17"],
                            (double)reader["S18"],
                            (double)reader["S19"],
                            (double)reader["S20"],
                            (double)reader["S21"],
                            (double)reader["S22"],
                            (double)reader["S23"],
                            (double)reader["S24"],
                            (double)reader["S25"],
                            (double)reader["S26"],
                            (double)reader["S27"],
                            (double)reader["S28"],
                            (double)reader["S29"],
                            (double)reader["S30"],
                            (double)reader["S31"]
                        }
                };

                // A row with IsChanged false and EQIndex 3 gets its gains from the engine. A row
                // with EQIndex 0, or any edited row, keeps the values stored in the database.
                if (item.IsChanged == false && item.EQIndex > 0)
                {
                    // LoadBuiltInPresets appends to this same collection, so clearing it first
                    // gives 31 values instead of 62.
                    item.Values.Clear();
                    item.Values = LoadBuiltInPresets(item).Values;
                }

                this.Items.Add(item);
            }

            if (reader != null)
            {
                reader.Close();
            }
        }

        /// <summary>
        /// ALways get newest EQ preset gains from engine.
        /// </summary>
        private static DropDownModel LoadBuiltInPresets(DropDownModel item)
        {
            // The buffer size of 31 matches the S1 to S31 columns read from the database.
            float[] generatedPresetGains = new float[31];
            // EQIndex is cast straight to the engine's preset id with no range check.
            BoomEngine.EqualizerId id = (BoomEngine.EqualizerId)item.EQIndex;
            BoomEngine.GetEqualizerPresetGains(BoomEngine.EqualizerType.Advanced, id, generatedPresetGains, 31);

            for (int i = 0; i < 31; i++)
            {
                // Each float gain is widened to double and appended to the item's existing
                // collection in place.
                item.Values.Add(generatedPresetGains[i]);
            }

            return item;
        }
    }
}
