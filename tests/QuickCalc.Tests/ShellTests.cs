/*
 * Builds a small ribbon form holding a dock with two tool windows and a reset button that loads
 * the default layout resource. The test then checks four things. The reset swaps the windows'
 * sides, and hiding or showing a window also hides or shows its container. Loading the saved
 * layout string restores the first arrangement exactly, and the backstage view opens on the form
 * and closes again.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Xunit;

namespace QuickCalc.Tests
{
    public class ShellTests
    {
        /// <summary>
        /// Searches depth first for a ToolStripItem with the given text, looking through the
        /// parent's own tool strips before recursing into its child controls. It returns null when
        /// nothing matches. The test uses it to click the ribbon's reset button.
        /// </summary>
        private static ToolStripItem NativeItem(Control parent, string text) =>
            parent.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Text == text)
            ?? parent.Controls.Cast<Control>().Select(c => NativeItem(c, text)).FirstOrDefault(i => i != null);

        /// <summary>
        /// Takes the left edge of the client area in screen coordinates, so windows in different
        /// containers can be compared.
        /// </summary>
        private static int Left(Control control) => control.RectangleToScreen(control.ClientRectangle).Left;

        private static string Layout(RadDock dock)
        {
            var writer = new StringWriter();
            dock.SaveToXml(writer);
            return writer.ToString();
        }

        [Fact]
        public void RibbonResetsTheDockLayoutAndTheSavedLayoutComesBack()
        {
            using (var form = new RadRibbonForm { Size = new Size(900, 600) })
            {
                var dock = new RadDock { Dock = DockStyle.Fill };
                var catalogue = new ToolWindow { Name = "winRootElements", Text = "winRootElements" };
                var project = new ToolWindow { Name = "winProjectElements", Text = "winProjectElements" };
                // Project on the left and catalogue on the right is the opposite of the order
                // asserted after the reset, so the swap shows that the default layout was loaded.
                dock.DockWindow(project, DockPosition.Left);
                dock.DockWindow(catalogue, DockPosition.Right);

                var reset = new RadButtonElement { Text = "btResetUILayout" };
                reset.Click += (s, e) => dock.LoadFromXml(new StringReader(Properties.Resources.DefaultLayout));
                var buttons = new RadRibbonBarButtonGroup();
                buttons.Items.Add(reset);
                var group = new RadRibbonBarGroup { Text = "rbGroupInterfaceLayout" };
                group.Items.Add(buttons);
                var tab = new RibbonTab("tabOther");
                tab.Items.Add(group);
                var ribbon = new RadRibbonBar();
                ribbon.CommandTabs.Add(tab);
                var page = new BackstageViewPage();
                var backstage = new RadRibbonBarBackstageView();
                backstage.Controls.Add(page);
                backstage.Items.Add(new BackstageTabItem("tabBackStageSettings") { Page = page });
                ribbon.BackstageControl = backstage;

                form.Controls.Add(dock);
                form.RibbonBar = ribbon;
                form.Show();
                // The layout is captured after Show, as the XML the dock writes for the starting
                // arrangement.
                string saved = Layout(dock);
                Assert.True(Left(project) < Left(catalogue));

                NativeItem(ribbon, "btResetUILayout").PerformClick();
                Assert.True(Left(catalogue) < Left(project));

                catalogue.Hide();
                Assert.False(catalogue.Parent.Visible);
                catalogue.Show();
                Assert.True(catalogue.Visible && catalogue.Parent.Visible);

                dock.LoadFromXml(new StringReader(saved));
                Assert.True(Left(project) < Left(catalogue));
                // Comparing the XML once more checks that saving after this load gives back the
                // very same layout text.
                Assert.Equal(saved, Layout(dock));

                ribbon.BackstageControl.ShowPopup(new Point(0, 25), ribbon.RibbonBarElement);
                Assert.True(backstage.IsShown && page.Visible && backstage.Parent == form);
                backstage.HidePopup();
                Assert.False(backstage.Visible);
            }
        }
    }
}
