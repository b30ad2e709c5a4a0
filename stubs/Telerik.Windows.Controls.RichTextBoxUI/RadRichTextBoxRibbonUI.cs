// Stands in for Telerik UI for WPF, Telerik.Windows.Controls.RichTextBoxUI.RadRichTextBoxRibbonUI:
// the formatting ribbon of the rich text box. A plain items control with the ribbon's selection
// event; it has no tabs of its own, so it never selects.
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Telerik.Windows.Controls.RichTextBoxUI
{
    public class RadRichTextBoxRibbonUI : ItemsControl
    {
#pragma warning disable CS0067 // raised when a ribbon tab is selected; this stand-in has no tabs
        public event RadSelectionChangedEventHandler SelectionChanged;
#pragma warning restore CS0067
    }
}
