// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum GridUINotifyAction { Reset, DataChanged, StateChanged, RowHeightChanged, ColumnWidthChanged, Invalidate }

    /// <summary>Something that has a context menu to show (e.g. a grid cell under the mouse).</summary>
    public interface IContextMenuProvider
    {
        RadDropDownMenu ContextMenu { get; }
    }

    /// <summary>The old name under which the grid cells' colour properties are reached.</summary>
    public static class GridViewCellElement
    {
        public static readonly RadProperty ForeColorProperty = VisualElement.ForeColorProperty;
        public static readonly RadProperty BackColorProperty = VisualElement.BackColorProperty;
    }

    public class GridVisualElement : LightVisualElement
    {
    }

    /// <summary>The element showing one row; formatting handlers change its look.</summary>
    public class GridRowElement : GridVisualElement
    {
        public GridRowElement(GridViewRowInfo rowInfo)
        {
            RowInfo = rowInfo;
        }

        public GridViewRowInfo RowInfo { get; internal set; }

        public override object GetDataContext() => RowInfo;
    }

    public class GridDataRowElement : GridRowElement
    {
        public GridDataRowElement(GridViewRowInfo rowInfo) : base(rowInfo)
        {
        }
    }

    /// <summary>The element showing one cell; Value is the cell's value, Text what it shows.</summary>
    public class GridCellElement : GridVisualElement, IContextMenuProvider
    {
        public GridCellElement(GridViewColumn column, GridRowElement row)
        {
            ColumnInfo = column;
            RowElement = row;
        }

        public GridViewColumn ColumnInfo { get; internal set; }
        public GridRowElement RowElement { get; internal set; }
        public GridViewRowInfo RowInfo => RowElement?.RowInfo;
        public object Value { get; set; }
        public int ColumnIndex => ColumnInfo?.Index ?? -1;
        public RadDropDownMenu ContextMenu { get; set; }

        public override object GetDataContext() => RowInfo;
    }

    public class GridDataCellElement : GridCellElement
    {
        public GridDataCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
        }
    }

    public class GridHeaderCellElement : GridCellElement
    {
        public GridHeaderCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
        }
    }

    public class GridSummaryCellElement : GridCellElement
    {
        public GridSummaryCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
        }
    }

    /// <summary>The table part of a grid: its scroll bars and the row elements in view (VisualRows).</summary>
    public class GridTableElement : GridVisualElement
    {
        internal GridTableElement(RadGridView grid)
        {
            GridControl = grid;
        }

        public RadGridView GridControl { get; }
        public RadScrollBarElement VScrollBar { get; } = new RadScrollBarElement();
        public List<GridRowElement> VisualRows { get; } = new List<GridRowElement>();

        public void Update(GridUINotifyAction action) => GridControl.Invalidate();

        public void EnsureRowVisible(GridViewRowInfo row) => GridControl.ScrollToRow(row);

        public void ScrollToRow(GridViewRowInfo row) => GridControl.ScrollToRow(row);

        public void ScrollToRow(int rowIndex)
        {
            GridViewChildRowCollection rows = GridControl.ChildRows;
            if (rows.Count > 0)
            {
                GridControl.ScrollToRow(rows[Math.Max(0, Math.Min(rows.Count - 1, rowIndex))]);
            }
        }
    }

    /// <summary>The grid's main element: the table element and the grid's services.</summary>
    public class RadGridViewElement : LightVisualElement
    {
        private readonly List<RadService> services = new List<RadService>();

        internal RadGridViewElement(RadGridView grid)
        {
            GridControl = grid;
            TableElement = new GridTableElement(grid);
            Children.Add(TableElement);
            services.Add(new RadGridViewDragDropService(this));
        }

        public RadGridView GridControl { get; }
        public GridTableElement TableElement { get; }

        public T GetService<T>() where T : RadService => services.OfType<T>().FirstOrDefault();
    }

    public class RadGridViewDragDropService : RadDragDropService
    {
        public RadGridViewDragDropService(RadGridViewElement gridViewElement)
        {
            GridViewElement = gridViewElement;
        }

        internal RadGridViewElement GridViewElement { get; }
    }

    public interface IGridBehavior
    {
        void Initialize(RadGridViewElement gridViewElement);
        bool OnMouseDown(MouseEventArgs e);
        bool OnMouseUp(MouseEventArgs e);
    }

    /// <summary>How a grid answers mouse and keys; the grid passes its input here first (true: handled).</summary>
    public class BaseGridBehavior : IGridBehavior
    {
        public RadGridViewElement GridViewElement { get; private set; }
        public RadGridView GridControl => GridViewElement?.GridControl;

        public virtual void Initialize(RadGridViewElement gridViewElement) => GridViewElement = gridViewElement;
        public virtual bool OnMouseDown(MouseEventArgs e) => false;
        public virtual bool OnMouseUp(MouseEventArgs e) => false;
    }
}
