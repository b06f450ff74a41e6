/*
 * A CheckBox with nothing added; it behaves as a plain CheckBox.
 */
using System.Windows.Controls;

namespace IxmeRia
{
    public class BoomCheckBox : CheckBox
    {
    }
}
