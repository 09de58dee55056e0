/*
 * Turns a mouse press on the grid into a drag of the currently selected rows, with auto-scrolling
 * switched off while dragging. Each press refreshes a shared row list from the grid's selection
 * and hands that list to the grid's drag-drop service. The list stays readable through a public
 * property until the next press.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace QuickCalc
{
        public class QCGridBehavior : BaseGridBehavior
        {
                public List<GridViewRowInfo> SelectedRows
                {
                        get
                        {
                                return selectedRows;
                        }
                }
                /// <summary>
                /// Reused across presses: it is cleared and refilled on every mouse down, so a
                /// caller holding it through the property sees its contents change.
                /// </summary>
                List<GridViewRowInfo> selectedRows = new List<GridViewRowInfo>();
                public override bool OnMouseUp(MouseEventArgs e)
                {

                        // Only defers to the base behavior; no extra work happens on release.
                        var result = base.OnMouseUp(e);
                        return result;
                }
                public override bool OnMouseDown(MouseEventArgs e)
                {
                        // Base handling runs first, so a press on a row outside the selection
                        // selects it and the drag carries that row. A press inside a selection of
                        // several rows keeps them selected until the button is let go.
                        var result = base.OnMouseDown(e);
                        selectedRows.Clear();
                        selectedRows.AddRange(GridControl.SelectedRows);
                        // With no selection the service is still started, but with null instead of
                        // an empty list.
                        if (selectedRows.Count > 0)
                        {
                                RadGridViewDragDropService service = this.GridViewElement.GetService<RadGridViewDragDropService>();
                                service.AllowAutoScrollColumnsWhileDragging = false;
                                service.AllowAutoScrollRowsWhileDragging = false;
                                service.Start(selectedRows);
                        }
                        else
                        {
                                RadGridViewDragDropService service = this.GridViewElement.GetService<RadGridViewDragDropService>();
                                service.AllowAutoScrollColumnsWhileDragging = false;
                                service.AllowAutoScrollRowsWhileDragging = false;
                                service.Start(null);
                        }
                        return result;
                }
        }
}
