namespace IxmeRia
{
    using System.Collections.ObjectModel;
    using System.Data.SQLite;
    using System.Windows.Media;

    /// <summary>
    /// One EQNormalData row shown as a dropdown entry, holding its icons, title and 31 band gains.
    /// </summary>
    public class DropDownModel : NotifyPropertyChangedBase
    {
        private bool isSelected;

        public ImageSource SelectedIcon { get; set; }

        /// <summary>
        /// Cast to BoomEngine.EqualizerId. A value above zero with IsChanged false makes the loader
        /// replace Values with engine gains.
        /// </summary>
        public int EQIndex { get; set; }

        /// <summary>
        /// Icon for DropDown Item.
        /// </summary>
        public ImageSource Icon { get; set; }

        /// <summary>
        /// ItemText for DropDown Item.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// EQType
        /// </summary>
        public string EQType { get; set; }

        /// <summary>
        /// True for user-edited presets, whose stored band values are kept on load.
        /// </summary>
        public bool IsChanged { get; set; }

        /// <summary>
        /// BandsValues for EQ Slider.
        /// </summary>
        public Collection<double> Values { get; internal set; }

        /// <summary>
        /// DropDown Item is selected or not.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                this.SetProperty(ref this.isSelected, value);
            }
        }
    }
}
