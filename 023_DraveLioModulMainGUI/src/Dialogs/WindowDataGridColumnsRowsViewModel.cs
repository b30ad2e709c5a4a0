using System.Collections.ObjectModel;
using System.Linq;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;

namespace DraveLio.Modul.MainGUI.Dialogs
{
    /// <summary>
    /// The row and column labels of a charge's selected image (one per row and per column,
    /// numbered from 1 where missing), edited as a copy; FillChangeRowsAndColumns writes them back.
    /// </summary>
    public class WindowDataGridColumnsRowsViewModel : BindableBase
    {
        public WindowDataGridColumnsRowsViewModel(ABrarerixCharge charge)
        {
            var image = charge?.SelectedImageMessObjectBild;
            if (image == null)
            {
                return;
            }
            image.InitializeRowColumnsDescription();
            foreach (var row in image.RowsMetaData)
            {
                RowLabels.Add(new GridLabel { Text = row });
            }
            foreach (var column in image.ColumnsMetaData)
            {
                ColumnLabels.Add(new GridLabel { Text = column });
            }
        }

        public ObservableCollection<GridLabel> RowLabels { get; } = new ObservableCollection<GridLabel>();

        public ObservableCollection<GridLabel> ColumnLabels { get; } = new ObservableCollection<GridLabel>();

        public void FillChangeRowsAndColumns(ABrarerixCharge charge)
        {
            var image = charge?.SelectedImageMessObjectBild;
            if (image == null)
            {
                return;
            }
            image.RowsMetaData = RowLabels.Select(label => label.Text).ToList();
            image.ColumnsMetaData = ColumnLabels.Select(label => label.Text).ToList();
        }

        public class GridLabel
        {
            public string Text { get; set; }
        }
    }
}
