using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library
{
    /// <summary>
    /// List of the files (Datei) of a project; AssembliesInfo is the bound list, shown by short name.
    /// </summary>
    public class AssembliesListBox : ListBox
    {
        public static readonly DependencyProperty AssembliesInfoProperty =
            DependencyProperty.Register("AssembliesInfo", typeof(IEnumerable), typeof(AssembliesListBox),
                new PropertyMetadata(null, (d, e) => ((AssembliesListBox)d).ItemsSource = (IEnumerable)e.NewValue));

        public AssembliesListBox()
        {
            DisplayMemberPath = "FileShortName";
        }

        public IEnumerable AssembliesInfo
        {
            get { return (IEnumerable)GetValue(AssembliesInfoProperty); }
            set { SetValue(AssembliesInfoProperty, value); }
        }
    }
}
