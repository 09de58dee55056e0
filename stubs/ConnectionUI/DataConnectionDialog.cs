// Stand-in for Microsoft.Data.ConnectionUI's connection dialog, written from the program's calls:
// a modal dialog that asks server, database, user and password and gives back the connection string.
using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Windows.Forms;

namespace Microsoft.Data.ConnectionUI
{
    /// <summary>A kind of data source the dialog offers; the program adds the SQL Server ones.</summary>
    public class DataSource
    {
        public static readonly DataSource SqlDataSource = new DataSource();
        public static readonly DataSource SqlFileDataSource = new DataSource();
    }

    public class DataConnectionDialog : IDisposable
    {
        /// <summary>
        /// The dialog never reads this list. It always shows the same four fields for server,
        /// database, user and password, while the library's dialog lets the user pick one of the
        /// added sources and shows that source's own settings.
        /// </summary>
        public Collection<DataSource> DataSources { get; } = new Collection<DataSource>();

        /// <summary>Set by an accepted dialog; may be set beforehand to prefill the fields.</summary>
        public string ConnectionString { get; set; } = "";

        public static DialogResult Show(DataConnectionDialog dialog) => Show(dialog, null);

        public static DialogResult Show(DataConnectionDialog dialog, IWin32Window owner)
        {
            var csb = new DbConnectionStringBuilder { ConnectionString = dialog.ConnectionString };
            using (var form = new Form { Text = "DataConnectionDialog", FormBorderStyle = FormBorderStyle.FixedDialog,
                                         StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false,
                                         ClientSize = new System.Drawing.Size(360, 170) })
            {
                string[] keys = { "Data Source", "Initial Catalog", "User ID", "Password" };
                var boxes = new TextBox[keys.Length];
                for (int i = 0; i < keys.Length; i++)
                {
                    form.Controls.Add(new Label { Text = keys[i], Left = 10, Top = 13 + i * 30, Width = 100 });
                    boxes[i] = new TextBox { Name = keys[i], Left = 115, Top = 10 + i * 30, Width = 230,
                                             UseSystemPasswordChar = keys[i] == "Password",
                                             Text = csb.TryGetValue(keys[i], out object v) ? Convert.ToString(v) : "" };
                    form.Controls.Add(boxes[i]);
                }
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 190, Top = 135, Width = 75 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 270, Top = 135, Width = 75 };
                form.Controls.Add(ok);
                form.Controls.Add(cancel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                DialogResult result = form.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    var built = new DbConnectionStringBuilder();
                    for (int i = 0; i < keys.Length; i++)
                        if (boxes[i].Text.Length > 0)
                            built[keys[i]] = boxes[i].Text;
                    dialog.ConnectionString = built.ConnectionString;
                }
                return result;
            }
        }

        public void Dispose() { }
    }
}
