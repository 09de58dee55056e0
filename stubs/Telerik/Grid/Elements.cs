// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.Drawing;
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

    /// <summary>
    /// The element showing one row while it is in view; formatting handlers change its look.
    /// The grid makes new row and cell elements each time it lays out its rows.
    /// </summary>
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

        /// <summary>Called once a data cell has its Value and Text; a cell that shows its value otherwise than as text does it here.</summary>
        protected virtual void SetContentCore(object value)
        {
        }

        internal void SetContent() => SetContentCore(Value);
    }

    public class GridDataCellElement : GridCellElement
    {
        public GridDataCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
        }
    }

    /// <summary>A column's header; a click on it sorts by the column where sorting is on.</summary>
    public class GridHeaderCellElement : GridCellElement
    {
        public GridHeaderCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
        }

        public override object GetDataContext() => ColumnInfo;

        protected internal override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            GridViewTemplate template = ColumnInfo?.OwnerTemplate;
            if (template == null || !template.EnableSorting)
            {
                return;
            }
            var sort = template.SortDescriptors;
            bool ascending = sort.Count == 1 && sort[0].PropertyName == ColumnInfo.Name && sort[0].Direction == System.ComponentModel.ListSortDirection.Ascending;
            bool descending = sort.Count == 1 && sort[0].PropertyName == ColumnInfo.Name && !ascending;
            sort.Clear();
            if (!descending)
            {
                sort.Add(ColumnInfo.Name, ascending ? System.ComponentModel.ListSortDirection.Descending : System.ComponentModel.ListSortDirection.Ascending);
            }
        }
    }

    public class GridSummaryCellElement : GridCellElement
    {
        public GridSummaryCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
        }
    }

    /// <summary>The vertical scroll bar of a grid's table: Value is how far (in pixels) the rows are scrolled, Maximum the farthest.</summary>
    internal class GridScrollBarElement : RadScrollBarElement
    {
        private readonly GridTableElement table;

        public GridScrollBarElement(GridTableElement table)
        {
            this.table = table;
        }

        public override int Maximum
        {
            get => table.ScrollMaximum;
            set { }
        }

        public override int Value
        {
            get => table.ScrollOffset;
            set
            {
                if (value < 0 || value > Maximum)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, "Value must lie between 0 and Maximum.");
                }
                table.ScrollOffset = value;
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

    /// <summary>
    /// Drags grid rows (or column headers): started with the context on a mouse press, it begins
    /// when the mouse moves far enough with the button down, asks PreviewDragStart, shows the
    /// hint from PreviewDragHint, asks PreviewDragOver over every control that allows drops and
    /// raises PreviewDragDrop where the button is let go.
    /// </summary>
    public class RadGridViewDragDropService : RadDragDropService
    {
        private Point startPoint;
        private RadItem pressedItem;
        private SnapshotDragItem dragItem;
        private ISupportDrop target;
        private bool canDrop;
        private Form hintWindow;

        public RadGridViewDragDropService(RadGridViewElement gridViewElement)
        {
            GridViewElement = gridViewElement;
        }

        internal RadGridViewElement GridViewElement { get; }

        private RadGridView Grid => GridViewElement.GridControl;

        protected override void PerformStart()
        {
            startPoint = Grid.TableElement.PressLocation;
            RadElement pressed = Grid.TableElement.HitTestElement(startPoint);
            pressedItem = pressed is GridHeaderCellElement header ? header : (RadItem)(pressed as GridCellElement)?.RowElement ?? pressed as GridRowElement;
            dragItem = null;
        }

        protected override void PerformStop(bool commit)
        {
            hintWindow?.Dispose();
            hintWindow = null;
            Grid.Cursor = Cursors.Default;
            dragItem = null;
            target = null;
        }

        /// <summary>The mouse moved with the button down (point in the grid's coordinates).</summary>
        internal void OnMouseMove(Point point)
        {
            if (dragItem == null)
            {
                Size distance = SystemInformation.DragSize;
                if (pressedItem == null || Math.Abs(point.X - startPoint.X) <= distance.Width && Math.Abs(point.Y - startPoint.Y) <= distance.Height)
                {
                    return;
                }
                dragItem = new SnapshotDragItem(pressedItem);
                var start = new PreviewDragStartEventArgs(dragItem);
                OnPreviewDragStart(start);
                if (!start.CanStart)
                {
                    Stop(false);
                    return;
                }
                var hint = new PreviewDragHintEventArgs(dragItem);
                OnPreviewDragHint(hint);
                ShowHint(hint.UseDefaultHint || hint.DragHint == null ? Grid.TableElement.DrawRowHint(pressedItem) : hint.DragHint);
            }
            Point screen = Grid.PointToScreen(point);
            target = FindTarget(screen);
            canDrop = false;
            if (target != null)
            {
                var over = new RadDragOverEventArgs(dragItem, target);
                OnPreviewDragOver(over);
                canDrop = over.CanDrop;
            }
            Grid.Cursor = canDrop ? Cursors.Default : Cursors.No;
            if (hintWindow != null)
            {
                hintWindow.Location = new Point(screen.X + 12, screen.Y + 12);
            }
        }

        /// <summary>The button was let go: drops where allowed and ends the drag.</summary>
        internal void OnMouseUp()
        {
            if (dragItem != null && canDrop && target != null)
            {
                var drop = new RadDropEventArgs(dragItem, target);
                OnPreviewDragDrop(drop);
                if (!drop.Handled && dragItem.Item is GridHeaderCellElement source && target is GridHeaderCellElement targetHeader)
                {
                    source.RowElement.RowInfo.ViewTemplate?.Owner?.TableElement.MoveColumn(source.ColumnInfo, targetHeader.ColumnInfo);
                }
            }
            Stop(dragItem != null);
        }

        internal bool IsDragging => dragItem != null;

        /// <summary>The element under the screen point in a Rad control that allows drops.</summary>
        private static ISupportDrop FindTarget(Point screen)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || !form.Bounds.Contains(screen))
                {
                    continue;
                }
                Control control = form;
                for (Control child = control.GetChildAtPoint(control.PointToClient(screen), GetChildAtPointSkip.Invisible); child != null; child = control.GetChildAtPoint(control.PointToClient(screen), GetChildAtPointSkip.Invisible))
                {
                    control = child;
                }
                for (; control != null; control = control.Parent)
                {
                    if (control is RadControl radControl && control.AllowDrop)
                    {
                        return radControl.ElementTree.GetElementAtPoint(control.PointToClient(screen)) as ISupportDrop ?? radControl.RootElement;
                    }
                }
            }
            return null;
        }

        private void ShowHint(Image image)
        {
            if (image == null)
            {
                return;
            }
            hintWindow = new HintWindow { BackgroundImage = image, Size = image.Size, Location = Control.MousePosition };
            hintWindow.Show();
        }

        /// <summary>A small window showing the drag hint beside the mouse, never taking the focus.</summary>
        private class HintWindow : Form
        {
            public HintWindow()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                TopMost = true;
                Opacity = 0.8;
            }

            protected override bool ShowWithoutActivation => true;
        }
    }

    public interface IGridBehavior
    {
        void Initialize(RadGridViewElement gridViewElement);
        bool OnMouseDown(MouseEventArgs e);
        bool OnMouseUp(MouseEventArgs e);
    }

    /// <summary>How a grid answers the mouse; the grid passes its presses here first (true: handled). The base selects, sorts, expands and resizes.</summary>
    public class BaseGridBehavior : IGridBehavior
    {
        public RadGridViewElement GridViewElement { get; private set; }
        public RadGridView GridControl => GridViewElement?.GridControl;

        public virtual void Initialize(RadGridViewElement gridViewElement) => GridViewElement = gridViewElement;
        public virtual bool OnMouseDown(MouseEventArgs e) => GridControl?.TableElement.OnMouseDown(e) ?? false;
        public virtual bool OnMouseUp(MouseEventArgs e) => GridControl?.TableElement.OnMouseUp(e) ?? false;
    }
}
