using Telerik.WinControls.UI;

namespace QuickCalc
{
    /// <summary>
    /// Shows any object's properties in a property grid and lets them be edited. The grid edits
    /// the object itself, so the caller keeps or throws away the changes by the dialog result.
    /// </summary>
    public partial class PropertyDlg : RadForm
    {
        private object _theObject;

        public PropertyDlg(string caption)
        {
            InitializeComponent();
            this.LoadToolTips(false);
            Text = caption;
        }

        public object TheObject
        {
            get { return _theObject; }
            set
            {
                _theObject = value;
                pgObject.SelectedObjects = value == null ? new object[0] : new[] { value };
            }
        }
    }
}
