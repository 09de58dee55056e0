using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace QuickCalc
{
        public class QCGridBehavior : BaseGridBehavior
        {
                /// <summary>
                /// Returns the live list, which is cleared and refilled on each mouse press.
                /// </summary>
                public List<GridViewRowInfo> SelectedRows
                {
                        get
                        {
                                return selectedRows;
                        }
                }
                List<GridViewRowInfo> selectedRows = new List<GridViewRowInfo>();
                public override bool OnMouseUp(MouseEventArgs e)
                {

                        var result = base.OnMouseUp(e);
                        return result;
                }
                public override bool OnMouseDown(MouseEventArgs e)
                {
                        // Rows are captured before base handling runs, so they hold the selection
                        // as it was before this click changes it.
                        selectedRows.Clear();
                        selectedRows.AddRange(GridControl.SelectedRows);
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
                                // With no selected rows a drag still starts, carrying null instead
                                // of a row list.
                                service.Start(null);
                        }
                        // Runs after the drag has started, so the drag carries the selection from
                        // before this press.
                        var result = base.OnMouseDown(e);
                        return result;
                }
        }
}
