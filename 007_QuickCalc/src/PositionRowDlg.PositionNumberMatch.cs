/*
 * Reports whether a given position entity has the same position number as the dialog's working
 * position `_workPos`.
 */
using System.Windows.Forms;
using Telerik.WinControls.UI;
using QCDatabase;
using QCRadUI;

namespace QuickCalc
{
    public partial class PositionRowDlg : RadForm
    {
        private bool HasWorkPositionNumber(QCDatabase.Entities.Position p)
        {
            return p.PositionNumber == _workPos.PositionNumber;
        }
    }
}
