using Telerik.WinControls.UI;
using QCDatabase.Entities;
using QCDatabase.Entities.SortComparer;
using QCDBIO;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using QCRadUI;
using Telerik.WinControls;
using Telerik.WinControls.UI.Docking;
using QCDatabase;
using QC_CalcUI;
using Telerik.WinControls.UI.Data;
using ObjectTemplate = QCDatabase.Entities.ObjectTemplate;
using QuickCalc.Properties;
using ExceptionHandling;
using Telerik.WinControls.UI.Commands;
using QC_LogBuch;
using Telerik.WinControls.Primitives;
using QC_FeedbackDlg;

namespace QuickCalc
{
	public partial class QuickCalcMainForm : RadRibbonForm
	{
	}
}
