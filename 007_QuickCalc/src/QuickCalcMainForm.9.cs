using Telerik.WinControls.UI;
using QCDatabase.Entities;
using QCDBIO;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using QCRadUI;
using Telerik.WinControls;
using Telerik.WinControls.UI.Docking;
using QCDatabase;
using Telerik.WinControls.UI.Data;
using QuickCalc.Properties;
using Telerik.WinControls.UI.Commands;
using Telerik.WinControls.Primitives;

namespace QuickCalc
{
	public partial class QuickCalcMainForm : RadRibbonForm
	{
	}
}
