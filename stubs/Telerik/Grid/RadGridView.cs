// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public class CellFormattingEventArgs : EventArgs
    {
        public CellFormattingEventArgs(GridCellElement cellElement)
        {
            CellElement = cellElement;
        }

        public GridCellElement CellElement { get; }
        public GridViewColumn Column => CellElement.ColumnInfo;
        public GridViewRowInfo Row => CellElement.RowInfo;
        public int ColumnIndex => CellElement.ColumnIndex;
    }

    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);

    public class RowFormattingEventArgs : EventArgs
    {
        public RowFormattingEventArgs(GridRowElement rowElement)
        {
            RowElement = rowElement;
        }

        public GridRowElement RowElement { get; }
    }

    public delegate void RowFormattingEventHandler(object sender, RowFormattingEventArgs e);

    public class GridViewCellEventArgsBase : EventArgs
    {
        public GridViewCellEventArgsBase(GridViewRowInfo row, GridViewColumn column)
        {
            Row = row;
            Column = column;
        }

        public GridViewRowInfo Row { get; }
        public GridViewColumn Column { get; }
    }

    public class GridViewCellEventArgs : GridViewCellEventArgsBase
    {
        public GridViewCellEventArgs(GridViewRowInfo row, GridViewColumn column, IInputEditor editor) : base(row, column)
        {
            ActiveEditor = editor;
        }

        public IInputEditor ActiveEditor { get; }
    }

    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    public class CurrentCellChangedEventArgs : EventArgs
    {
        public CurrentCellChangedEventArgs(GridViewCellInfo currentCell)
        {
            CurrentCell = currentCell;
        }

        public GridViewCellInfo CurrentCell { get; }
    }

    public delegate void CurrentCellChangedEventHandler(object sender, CurrentCellChangedEventArgs e);

    /// <summary>Before a context menu opens: the element under the mouse (ContextMenuProvider) and the menu, which a handler may replace.</summary>
    public class ContextMenuOpeningEventArgs : CancelEventArgs
    {
        public ContextMenuOpeningEventArgs(IContextMenuProvider contextMenuProvider, RadDropDownMenu contextMenu)
        {
            ContextMenuProvider = contextMenuProvider;
            ContextMenu = contextMenu;
        }

        public IContextMenuProvider ContextMenuProvider { get; }
        public RadDropDownMenu ContextMenu { get; set; }
    }

    public delegate void ContextMenuOpeningEventHandler(object sender, ContextMenuOpeningEventArgs e);

    public class GridViewCustomFilteringEventArgs : EventArgs
    {
        public GridViewCustomFilteringEventArgs(GridViewTemplate template, GridViewRowInfo row, bool visible)
        {
            Template = template;
            Row = row;
            Visible = visible;
        }

        public GridViewTemplate Template { get; }
        public GridViewRowInfo Row { get; }
        public bool Visible { get; set; }
    }

    public delegate void GridViewCustomFilteringEventHandler(object sender, GridViewCustomFilteringEventArgs e);

    public class GridViewCreateCellEventArgs : EventArgs
    {
        public GridViewCreateCellEventArgs(GridRowElement row, GridViewColumn column, Type cellType)
        {
            Row = row;
            Column = column;
            CellType = cellType;
        }

        public GridRowElement Row { get; }
        public GridViewColumn Column { get; }
        public Type CellType { get; set; }
    }

    public delegate void GridViewCreateCellEventHandler(object sender, GridViewCreateCellEventArgs e);

    public class GridViewRowSourceNeededEventArgs : EventArgs
    {
        public GridViewRowSourceNeededEventArgs(GridViewRowInfo parentRow, GridViewTemplate template)
        {
            ParentRow = parentRow;
            Template = template;
        }

        public GridViewRowInfo ParentRow { get; }
        public GridViewTemplate Template { get; }
        public IList<GridViewRowInfo> SourceCollection { get; } = new List<GridViewRowInfo>();
    }

    public delegate void GridViewRowSourceNeededEventHandler(object sender, GridViewRowSourceNeededEventArgs e);

    public class GridViewBindingCompleteEventArgs : EventArgs
    {
    }

    public delegate void GridViewBindingCompleteEventHandler(object sender, GridViewBindingCompleteEventArgs e);

    public class GridViewCollectionChangedEventArgs : EventArgs
    {
    }

    public delegate void GridViewCollectionChangedEventHandler(object sender, GridViewCollectionChangedEventArgs e);

    /// <summary>
    /// The grid control: MasterTemplate holds its data and settings, GridViewElement/TableElement
    /// its elements; it draws its table in a native control of its own.
    /// </summary>
    public class RadGridView : RadControl
    {
        private readonly GridViewPanel panel;
        private IGridBehavior gridBehavior;
        private int updateCount;

        public RadGridView()
        {
            MasterTemplate = new MasterGridViewTemplate { owner = this };
            GridViewElement = new RadGridViewElement(this);
            RootElement.Children.Add(GridViewElement);
            GridBehavior = new BaseGridBehavior();
            panel = new GridViewPanel(this);
            TableElement.Panel = panel;
            HostControl(panel, false);
        }

        public MasterGridViewTemplate MasterTemplate { get; }
        public RadGridViewElement GridViewElement { get; }
        public GridTableElement TableElement => GridViewElement.TableElement;
        public GridViewInfo MasterView => MasterTemplate.MasterViewInfo;

        public IGridBehavior GridBehavior
        {
            get => gridBehavior;
            set { gridBehavior = value; value?.Initialize(GridViewElement); }
        }

        public object DataSource { get => MasterTemplate.DataSource; set => MasterTemplate.DataSource = value; }
        public GridViewColumnCollection Columns => MasterTemplate.Columns;
        public GridViewRowCollection Rows => MasterTemplate.Rows;
        public GridViewChildRowCollection ChildRows => MasterTemplate.ChildRows;
        public GridViewSelectedRowsCollection SelectedRows => MasterTemplate.SelectedRows;
        public FilterDescriptorCollection FilterDescriptors => MasterTemplate.FilterDescriptors;
        public SortDescriptorCollection SortDescriptors => MasterTemplate.SortDescriptors;
        public GroupDescriptorCollection GroupDescriptors => MasterTemplate.GroupDescriptors;
        public DataGroupCollection Groups => MasterTemplate.Groups;
        public GridViewSummaryRowItemCollection SummaryRowsBottom => MasterTemplate.SummaryRowsBottom;
        public int RowCount => MasterTemplate.Rows.Count;
        public int ColumnCount => MasterTemplate.Columns.Count;

        public GridViewRowInfo CurrentRow { get => MasterTemplate.CurrentRow; set => MasterTemplate.CurrentRow = value; }

        /// <summary>The current row's cell in the current column as shown (null when not in view).</summary>
        public GridDataCellElement CurrentCell => TableElement.CurrentCellElement;

        public bool ReadOnly { get => MasterTemplate.ReadOnly; set => MasterTemplate.ReadOnly = value; }
        public bool MultiSelect { get => MasterTemplate.MultiSelect; set => MasterTemplate.MultiSelect = value; }
        public bool AutoGenerateColumns { get => MasterTemplate.AutoGenerateColumns; set => MasterTemplate.AutoGenerateColumns = value; }
        public bool AllowAddNewRow { get => MasterTemplate.AllowAddNewRow; set => MasterTemplate.AllowAddNewRow = value; }
        public bool AllowDeleteRow { get => MasterTemplate.AllowDeleteRow; set => MasterTemplate.AllowDeleteRow = value; }
        public bool AllowEditRow { get => MasterTemplate.AllowEditRow; set => MasterTemplate.AllowEditRow = value; }
        public bool AllowColumnReorder { get => MasterTemplate.AllowColumnReorder; set => MasterTemplate.AllowColumnReorder = value; }
        public bool AllowRowResize { get => MasterTemplate.AllowRowResize; set => MasterTemplate.AllowRowResize = value; }
        public bool AllowRowReorder { get => MasterTemplate.AllowRowReorder; set => MasterTemplate.AllowRowReorder = value; }
        public bool AllowCellContextMenu { get => MasterTemplate.AllowCellContextMenu; set => MasterTemplate.AllowCellContextMenu = value; }
        public bool AllowAutoSizeColumns { get; set; } = true;
        public bool EnableGrouping { get => MasterTemplate.EnableGrouping; set => MasterTemplate.EnableGrouping = value; }
        public bool EnableSorting { get => MasterTemplate.EnableSorting; set => MasterTemplate.EnableSorting = value; }
        public bool EnableFiltering { get => MasterTemplate.EnableFiltering; set => MasterTemplate.EnableFiltering = value; }
        public bool EnableCustomFiltering { get => MasterTemplate.EnableCustomFiltering; set => MasterTemplate.EnableCustomFiltering = value; }
        public bool EnableCustomSorting { get => MasterTemplate.EnableCustomSorting; set => MasterTemplate.EnableCustomSorting = value; }
        public bool ShowFilteringRow { get => MasterTemplate.ShowFilteringRow; set => MasterTemplate.ShowFilteringRow = value; }
        public bool ShowRowHeaderColumn { get => MasterTemplate.ShowRowHeaderColumn; set { MasterTemplate.ShowRowHeaderColumn = value; TableElement.InvalidateLayout(); } }
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get => MasterTemplate.AutoSizeColumnsMode; set { MasterTemplate.AutoSizeColumnsMode = value; TableElement.InvalidateLayout(); } }
        public bool ShowGroupPanel { get; set; } = true;
        public bool AutoExpandGroups { get; set; }
        public bool AllowSearchRow { get => MasterTemplate.AllowSearchRow; set => MasterTemplate.AllowSearchRow = value; }
        public bool ShowCellErrors { get; set; }
        public bool ShowRowErrors { get; set; }
        public bool AutoSizeRows { get; set; }

        public event CellFormattingEventHandler CellFormatting;
        public event CellFormattingEventHandler ViewCellFormatting;
        public event RowFormattingEventHandler RowFormatting;
        public event RowFormattingEventHandler ViewRowFormatting;
        public event EventHandler SelectionChanged;
        public event CurrentCellChangedEventHandler CurrentCellChanged;
        public event ContextMenuOpeningEventHandler ContextMenuOpening;
        public event GridViewCellEventHandler CellClick;
        public event GridViewCellEventHandler CellDoubleClick;
        public event GridViewCustomFilteringEventHandler CustomFiltering;
        public event GroupSummaryEvaluateEventHandler GroupSummaryEvaluate;
        public event GridViewBindingCompleteEventHandler DataBindingComplete;
        public event GroupExpandedEventHandler GroupExpanded;
        public event GridViewRowSourceNeededEventHandler RowSourceNeeded;
        public event GridViewCreateCellEventHandler CreateCell;
        public event GridViewCollectionChangedEventHandler RowsChanged;
        public event GridViewCollectionChangedEventHandler FilterChanged;

        protected internal virtual void OnCellFormatting(CellFormattingEventArgs e) => CellFormatting?.Invoke(this, e);
        protected internal virtual void OnViewCellFormatting(CellFormattingEventArgs e) => ViewCellFormatting?.Invoke(this, e);
        protected internal virtual void OnRowFormatting(RowFormattingEventArgs e) => RowFormatting?.Invoke(this, e);
        protected internal virtual void OnViewRowFormatting(RowFormattingEventArgs e) => ViewRowFormatting?.Invoke(this, e);
        protected internal virtual void OnSelectionChanged(EventArgs e) => SelectionChanged?.Invoke(this, e);
        protected internal virtual void OnCurrentCellChanged(CurrentCellChangedEventArgs e) => CurrentCellChanged?.Invoke(this, e);
        protected internal virtual void OnContextMenuOpening(ContextMenuOpeningEventArgs e) => ContextMenuOpening?.Invoke(this, e);
        protected internal virtual void OnCellClick(GridViewCellEventArgs e) => CellClick?.Invoke(this, e);
        protected internal virtual void OnCellDoubleClick(GridViewCellEventArgs e) => CellDoubleClick?.Invoke(this, e);
        protected internal virtual void OnCustomFiltering(GridViewCustomFilteringEventArgs e) => CustomFiltering?.Invoke(this, e);
        protected internal virtual void OnGroupSummaryEvaluate(GroupSummaryEvaluationEventArgs e) => GroupSummaryEvaluate?.Invoke(this, e);
        protected internal virtual void OnDataBindingComplete(GridViewBindingCompleteEventArgs e) => DataBindingComplete?.Invoke(this, e);
        protected internal virtual void OnGroupExpanded(GroupExpandedEventArgs e) => GroupExpanded?.Invoke(this, e);
        protected internal virtual void OnRowSourceNeeded(GridViewRowSourceNeededEventArgs e) => RowSourceNeeded?.Invoke(this, e);
        protected internal virtual void OnCreateCell(GridViewCreateCellEventArgs e) => CreateCell?.Invoke(this, e);
        protected internal virtual void OnRowsChanged(GridViewCollectionChangedEventArgs e) => RowsChanged?.Invoke(this, e);
        protected internal virtual void OnFilterChanged(GridViewCollectionChangedEventArgs e) => FilterChanged?.Invoke(this, e);

        protected internal override RadElement GetElementAtPoint(Point point) => TableElement.HitTestElement(point);

        // Native drags over the table are the grid's own.
        internal void ForwardDragEnter(DragEventArgs e) => OnDragEnter(e);
        internal void ForwardDragOver(DragEventArgs e) => OnDragOver(e);
        internal void ForwardDragDrop(DragEventArgs e) => OnDragDrop(e);
        internal void ForwardDragLeave(EventArgs e) => OnDragLeave(e);

        /// <summary>Asks the ToolTipTextNeeded handlers for the tooltip of a cell (the sender).</summary>
        internal void RaiseToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e) => OnToolTipTextNeeded(sender, e);

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            TableElement.InvalidateLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            TableElement.InvalidateLayout();
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            MasterTemplate.ConnectCurrencyManager();
        }

        public override void BeginUpdate()
        {
            base.BeginUpdate();
            updateCount++;
        }

        /// <summary>Ends an update; the last one shows the rows anew.</summary>
        public override void EndUpdate()
        {
            base.EndUpdate();
            if (updateCount > 0 && --updateCount == 0)
            {
                TableElement.InvalidateLayout();
            }
        }

        /// <summary>Ends an update; notify: filters, sorts and groups the rows again.</summary>
        public void EndUpdate(bool notify)
        {
            EndUpdate();
            if (notify)
            {
                MasterTemplate.ApplyView(EventArgs.Empty);
            }
        }

        public void ClearSelection() => MasterTemplate.SelectRows(Enumerable.Empty<GridViewRowInfo>(), EventArgs.Empty);

        public void SelectAll()
        {
            if (MasterTemplate.MultiSelect)
            {
                MasterTemplate.SelectRows(MasterTemplate.DataRowsShown, EventArgs.Empty);
            }
        }

        public void SaveLayout(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                SaveLayout(stream);
            }
        }

        public void LoadLayout(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                LoadLayout(stream);
            }
        }

        /// <summary>Writes the columns (order, width, visibility) and the sort and group descriptors as XML.</summary>
        public virtual void SaveLayout(Stream stream)
        {
            // The layout written here holds only each column's name, width and visibility and the
            // sort and group expressions, unlike Telerik's SaveLayout, which writes an XML layout
            // that covers many more of the grid's settings.
            var layout = new XElement("GridLayout",
                new XElement("Columns", Columns.Select(c => new XElement("Column",
                    new XAttribute("Name", c.Name), new XAttribute("Width", c.Width), new XAttribute("IsVisible", c.IsVisible)))),
                new XElement("Sort", new XAttribute("Expression", SortDescriptors.Expression)),
                new XElement("Group", new XAttribute("Expression", GroupDescriptors.Expression)));
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { CloseOutput = false, Indent = true }))
            {
                layout.Save(writer);
            }
        }

        /// <summary>Reads a layout written by SaveLayout (from the stream's start) and applies it to the columns that exist.</summary>
        public virtual void LoadLayout(Stream stream)
        {
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            XElement layout;
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false }))
            {
                layout = XElement.Load(reader);
            }
            int index = 0;
            foreach (XElement saved in layout.Elements("Columns").Elements("Column"))
            {
                GridViewDataColumn column = Columns[(string)saved.Attribute("Name")];
                if (column == null)
                {
                    continue;
                }
                Columns.Move(Columns.IndexOf(column), Math.Min(index++, Columns.Count - 1));
                column.Width = (int)saved.Attribute("Width");
                column.IsVisible = (bool)saved.Attribute("IsVisible");
            }
            SortDescriptors.Expression = (string)layout.Element("Sort")?.Attribute("Expression") ?? "";
            GroupDescriptors.Expression = (string)layout.Element("Group")?.Attribute("Expression") ?? "";
        }
    }
}
