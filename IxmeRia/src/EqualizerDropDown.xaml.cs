/*
 * Lists the equalizer presets from a new DropDownItemsViewModel and keeps EQList's selection and
 * Settings.EqualizerSelectedIndex in step. Picking a preset writes the setting and closes the
 * list, and a change to the setting made elsewhere moves the selection. The name box only shows
 * itself and forwards its key, confirm and cancel events; the owner reads Text and does the
 * saving. The settings handler is attached on Loaded and removed on Unloaded, so the control
 * listens only while it is in the tree.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using IxmeRia.Properties;

namespace IxmeRia
{
    /// <summary>
    /// The equalizer presets: a header showing the selected one that opens the list, and a name box
    /// for saving the equalizer as a preset. The selection follows Settings.EqualizerSelectedIndex
    /// both ways.
    /// </summary>
    public partial class EqualizerDropDown : UserControl
    {
        public EqualizerDropDown()
        {
            InitializeComponent();
            // Items load here so the list has entries before Loaded applies the saved index.
            LoadItems();
            Loaded += EqualizerDropDown_Loaded;
            Unloaded += (sender, e) => Settings.Default.PropertyChanged -= Settings_PropertyChanged;
        }

        /// <summary>
        /// EQList's SelectionChanged, with EQList as sender.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        public event KeyEventHandler EditBoxKeyDown;

        public event RoutedEventHandler ConfirmButtonClicked;

        public event RoutedEventHandler CancelButtonClicked;

        public int SelectedIndex
        {
            get { return EQList.SelectedIndex; }
            set { EQList.SelectedIndex = value; }
        }

        /// <summary>
        /// True while the name box shows.
        /// </summary>
        public bool IsEditable
        {
            get { return EditBox.Visibility == Visibility.Visible; }
            // Setting this only shows or hides the name box; it does not clear NameBox.
            set { EditBoxVisibility(value); }
        }

        /// <summary>
        /// The name box's text.
        /// </summary>
        public string Text
        {
            get { return NameBox.Text; }
        }

        public void EditBoxVisibility(bool isVisible)
        {
            EditBox.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Reloads the presets and selects the saved index again.
        /// </summary>
        public void UpdateItems()
        {
            LoadItems();
            // LoadItems swaps in a new source and view-model binding, so the saved index is
            // applied again after it.
            SelectedIndex = Settings.Default.EqualizerSelectedIndex;
        }

        private void LoadItems()
        {
            DropDownItemsViewModel viewModel = new DropDownItemsViewModel(ListType.Default);
            EQList.ItemsSource = viewModel.Items;
            EQList.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(DropDownItemsViewModel.SelectedItem)) { Source = viewModel, Mode = BindingMode.TwoWay });
        }

        private void EqualizerDropDown_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps a single subscription when the control
            // is loaded again, because Loaded can fire more than once.
            Settings.Default.PropertyChanged -= Settings_PropertyChanged;
            Settings.Default.PropertyChanged += Settings_PropertyChanged;
            SelectedIndex = Settings.Default.EqualizerSelectedIndex;
        }

        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The inequality test skips a redundant assignment, such as right after
            // EQList_SelectionChanged writes the setting itself.
            if (e.PropertyName == nameof(Settings.EqualizerSelectedIndex) && SelectedIndex != Settings.Default.EqualizerSelectedIndex)
            {
                SelectedIndex = Settings.Default.EqualizerSelectedIndex;
            }
        }

        private void EQList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An index of -1 means nothing is selected, as after a reload. It is not written, so
            // the saved preset index stays.
            if (SelectedIndex >= 0)
            {
                Settings.Default.EqualizerSelectedIndex = SelectedIndex;
                EQList.Visibility = Visibility.Collapsed;
            }

            // Listeners are told in every case, including -1.
            SelectionChanged?.Invoke(EQList, e);
        }

        private void Header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            EQList.Visibility = EQList.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            EditBoxVisibility(true);
            NameBox.Focus();
        }

        private void NameBox_KeyDown(object sender, KeyEventArgs e)
        {
            EditBoxKeyDown?.Invoke(this, e);
        }

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            ConfirmButtonClicked?.Invoke(this, e);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel hides the box itself, while confirm leaves hiding to the listener.
            EditBoxVisibility(false);
            CancelButtonClicked?.Invoke(this, e);
        }
    }
}
