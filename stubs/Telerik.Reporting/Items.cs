// Stands in for the report item classes of Telerik Reporting (Report, sections, text boxes, picture box,
// panel, table, list): they hold what the report designers set, so a report's layout and bindings can be
// followed. Expressions such as "=Parameters.X.Value" stay text; no report is rendered.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    [Flags]
    public enum AnchoringStyles { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8, Horizontal = Left | Right, Vertical = Top | Bottom }

    public enum PageBreak { None, Before, After, BeforeAndAfter }

    public abstract class ReportItemBase
    {
        protected ReportItemBase()
        {
            Items = new ItemCollection(this);
        }

        public string Name { get; set; }
        public ReportItemBase Parent { get; internal set; }
        public ItemCollection Items { get; }
        public Style Style { get; } = new Style();
        public string StyleName { get; set; }
        public string TocText { get; set; }
        public string DocumentMapText { get; set; }
        public bool Visible { get; set; } = true;

        public class ItemCollection : Collection<ReportItemBase>
        {
            private readonly ReportItemBase _owner;

            public ItemCollection(ReportItemBase owner) { _owner = owner; }

            public void AddRange(ReportItemBase[] items)
            {
                foreach (var item in items) Add(item);
            }

            /// <summary>Finds items by name, in this collection and (when recursive) below it.</summary>
            public ReportItemBase[] Find(string name, bool recursive)
            {
                var found = new List<ReportItemBase>();
                foreach (var item in this)
                {
                    if (item.Name == name) found.Add(item);
                    if (recursive) found.AddRange(item.Items.Find(name, true));
                }
                return found.ToArray();
            }

            protected override void InsertItem(int index, ReportItemBase item)
            {
                item.Parent = _owner;
                base.InsertItem(index, item);
            }
        }
    }

    public abstract class ReportItem : ReportItemBase
    {
        public AnchoringStyles Anchoring { get; set; }
        public PointU Location { get; set; }
        public SizeU Size { get; set; }
        public string Bookmark { get; set; }
    }

    public abstract class TextItemBase : ReportItem
    {
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public string Value { get; set; }
    }

    public class TextBox : TextItemBase
    {
        public string Format { get; set; }
        public bool Multiline { get; set; } = true;
    }

    public class HtmlTextBox : TextItemBase { }

    public class PictureBox : ReportItem
    {
        public string MimeType { get; set; }
        public ImageSizeMode Sizing { get; set; }
        /// <summary>An image, a file path, or an expression such as "=Fields.ImagePath".</summary>
        public object Value { get; set; }
    }

    public class Panel : ReportItem { }

    /// <summary>The table of contents of a report book: filled by the renderer from the TocText of the
    /// book's items, so here it only holds its place.</summary>
    public class TableOfContents : ReportItem { }

    public class TableBodyColumn
    {
        public TableBodyColumn(Unit width) { Width = width; }
        public Unit Width { get; set; }
    }

    public class TableBodyRow
    {
        public TableBodyRow(Unit height) { Height = height; }
        public Unit Height { get; set; }
    }

    public class TableBody
    {
        private readonly Dictionary<(int Row, int Column), ReportItem> _cells = new Dictionary<(int, int), ReportItem>();

        public List<TableBodyColumn> Columns { get; } = new List<TableBodyColumn>();
        public List<TableBodyRow> Rows { get; } = new List<TableBodyRow>();

        public void SetCellContent(int rowIndex, int columnIndex, ReportItem item) => _cells[(rowIndex, columnIndex)] = item;

        public void SetCellContent(int rowIndex, int columnIndex, ReportItem item, int rowSpan, int columnSpan) =>
            SetCellContent(rowIndex, columnIndex, item);

        public ReportItem GetCellContent(int rowIndex, int columnIndex) =>
            _cells.TryGetValue((rowIndex, columnIndex), out var item) ? item : null;
    }

    public class Grouping
    {
        public Grouping(string expression) { Expression = expression; }
        public string Expression { get; set; }
    }

    public class TableGroup
    {
        public string Name { get; set; }
        public ReportItem ReportItem { get; set; }
        public List<Grouping> Groupings { get; } = new List<Grouping>();
        public List<TableGroup> ChildGroups { get; } = new List<TableGroup>();
    }

    /// <summary>A table: a body of cells repeated per row of its data source, with header groups.</summary>
    public class Table : ReportItem
    {
        public TableBody Body { get; } = new TableBody();
        public List<TableGroup> ColumnGroups { get; } = new List<TableGroup>();
        public List<TableGroup> RowGroups { get; } = new List<TableGroup>();
        public object DataSource { get; set; }
        public bool ColumnHeadersPrintOnEveryPage { get; set; }
        public bool KeepTogether { get; set; }
    }

    /// <summary>A list: a table whose one cell is a panel repeated per data item.</summary>
    public class List : Table { }

    public abstract class ReportSectionBase : ReportItemBase
    {
        public Unit Height { get; set; }
    }

    public abstract class ReportSection : ReportSectionBase
    {
        public PageBreak PageBreak { get; set; }
        public bool KeepTogether { get; set; }
    }

    public class DetailSection : ReportSection
    {
        public bool CanShrink { get; set; }
    }

    public class ReportHeaderSection : ReportSection { }
    public class ReportFooterSection : ReportSection { }

    public abstract class PageSection : ReportSectionBase
    {
        public bool PrintOnFirstPage { get; set; } = true;
        public bool PrintOnLastPage { get; set; } = true;
    }

    public class PageHeaderSection : PageSection { }
    public class PageFooterSection : PageSection { }

    public class PageSettings
    {
        public MarginsU Margins { get; set; }
        public System.Drawing.Printing.PaperKind PaperKind { get; set; } = System.Drawing.Printing.PaperKind.A4;
        public bool Landscape { get; set; }
    }

    /// <summary>Marks a report document (a report or a report book).</summary>
    public interface IReportDocument
    {
        string DocumentName { get; set; }
    }

    /// <summary>A report: its sections are its items; parameters, data source and style sheet are held
    /// for the viewer to use.</summary>
    public class Report : ReportItemBase, ISupportInitialize, IReportDocument
    {
        public PageSettings PageSettings { get; } = new PageSettings();
        public StyleSheet StyleSheet { get; } = new StyleSheet();
        public Unit Width { get; set; }
        public ReportParameterCollection ReportParameters { get; } = new ReportParameterCollection();
        public object DataSource { get; set; }
        public string DocumentName { get; set; }
        public bool IsInitializing { get; private set; }

        public void BeginInit() => IsInitializing = true;

        public void EndInit() => IsInitializing = false;
    }
}
