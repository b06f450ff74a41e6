namespace IxmeRia
{
    /// <summary>
    /// Which presets DropDownItemsViewModel loads: all of them, or only those the user changed.
    /// </summary>
    public enum ListType
    {
        Default,
        Edited
    }
}
