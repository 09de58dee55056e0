/*
 * Predicates that pick out particular dialog menu items by comparing an item's text with the text
 * of a known button or check box, so any item with that same label matches.
 */
using System.Windows.Forms;
using QCDatabase;
using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace QuickCalc {
    public partial class LVDlg : RadForm {
        bool IsShowPositionInfoItem(RadItem item) {
            return item.Text == btEstimatesShowPositionInfo.Text;
        }
        public delegate void SelectionRequest(object source, QCSelectionEventArgs e);
        bool IsPositionAttributesItem(RadItem item) {
            return item.Text == btPositionAttributes.Text;
        }
        /// <summary>
        /// Only a menu host item that wraps a check box labelled like cbGroupByStep matches; any
        /// other item type or hosted control returns false.
        /// </summary>
        bool IsGroupByStepItem(RadItem item) {
            return item is RadMenuHostItem && (item as RadMenuHostItem).HostedControl is RadCheckBox && (item as RadMenuHostItem).HostedControl.Text == cbGroupByStep.Text;
        }
    }
}
