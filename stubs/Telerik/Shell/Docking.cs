// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>A panel shown as a tab of a tab strip.</summary>
    public class TabPanel : Panel
    {
    }
}

namespace Telerik.WinControls.UI.Docking
{
    public enum DockState { Docked, TabbedDocument, Hidden, AutoHide, Floating }

    public enum SplitPanelSizeMode { Auto, Absolute, Relative, Fill }

    /// <summary>A window of a RadDock: a panel with a caption and a dock state.</summary>
    public class DockWindow : TabPanel
    {
        private DockState dockState = DockState.Docked;
        private DockState lastVisibleState = DockState.Docked;

        public bool IsInFloatingMode => DockState == DockState.Floating;

        public DockState DockState
        {
            get => dockState;
            set
            {
                if (value != DockState.Hidden)
                {
                    lastVisibleState = value;
                }
                dockState = value;
                base.Visible = value != DockState.Hidden;
            }
        }

        public new void Show() => DockState = lastVisibleState;

        public new void Hide() => DockState = DockState.Hidden;
    }

    public class ToolWindow : DockWindow
    {
        public string Caption { get; set; } = "";
    }

    public class DocumentWindow : DockWindow
    {
    }

    /// <summary>A split panel showing its dock windows as tabs.</summary>
    public class DockTabStrip : SplitPanel
    {
        public TabPanel SelectedTab { get; set; }
    }

    public class ToolTabStrip : DockTabStrip
    {
    }

    public class DocumentTabStrip : DockTabStrip
    {
    }

    public class DocumentContainer : RadSplitContainer
    {
    }

    public class DockWindowEventArgs : EventArgs
    {
        public DockWindowEventArgs(DockWindow window)
        {
            DockWindow = window;
        }

        public DockWindow DockWindow { get; }
    }

    public delegate void DockWindowEventHandler(object sender, DockWindowEventArgs e);

    public class SelectedTabChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    /// <summary>The dock windows of a RadDock, found anywhere in its controls.</summary>
    public class DockWindowCollection : IEnumerable<DockWindow>
    {
        private readonly RadDock owner;

        internal DockWindowCollection(RadDock owner)
        {
            this.owner = owner;
        }

        private IEnumerable<DockWindow> All => Find(owner);

        private static IEnumerable<DockWindow> Find(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is DockWindow window)
                {
                    yield return window;
                }
                foreach (DockWindow inner in Find(child))
                {
                    yield return inner;
                }
            }
        }

        public IEnumerator<DockWindow> GetEnumerator() => All.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Docks windows in split containers and tab strips; the layout is kept as XML.</summary>
    public class RadDock : RadSplitContainer
    {
        public RadDock()
        {
            DockWindows = new DockWindowCollection(this);
        }

        public DockWindowCollection DockWindows { get; }
        public DockWindow ActiveWindow { get; set; }
        public bool MainDocumentContainerVisible { get; set; } = true;

        public event DockWindowEventHandler ActiveWindowChanged;
        public event DockWindowEventHandler DockWindowClosed;
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        protected internal virtual void OnActiveWindowChanged(DockWindowEventArgs e) => ActiveWindowChanged?.Invoke(this, e);
        protected internal virtual void OnDockWindowClosed(DockWindowEventArgs e) => DockWindowClosed?.Invoke(this, e);
        protected internal virtual void OnSelectedTabChanged(SelectedTabChangedEventArgs e) => SelectedTabChanged?.Invoke(this, e);

        public void LoadFromXml(string fileName)
        {
            using (var reader = new StreamReader(fileName))
            {
                LoadFromXml(reader);
            }
        }

        public virtual void LoadFromXml(TextReader reader)
        {
        }

        public void SaveToXml(string fileName)
        {
            using (var writer = new StreamWriter(fileName))
            {
                SaveToXml(writer);
            }
        }

        public virtual void SaveToXml(TextWriter writer)
        {
        }
    }
}
