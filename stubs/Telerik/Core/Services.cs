// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.Localization;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    /// <summary>Themes are names that are stored, not painted.</summary>
    public static class ThemeResolutionService
    {
        private static readonly HashSet<string> loadedThemes = new HashSet<string>();

        public static string ApplicationThemeName { get; set; } = "";

        internal static void RegisterTheme(string themeName) => loadedThemes.Add(themeName);

        public static bool LoadPackageFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            // The package is not opened in this stub: only its file name without the extension is
            // registered as a theme name, e.g. "Dark.tssp" gives "Dark". Telerik loads the themes
            // the package holds.
            RegisterTheme(Path.GetFileNameWithoutExtension(filePath));
            return true;
        }
    }

    public class RadThemeComponentBase : Component
    {
        public virtual string ThemeName => GetType().Name.EndsWith("Theme") ? GetType().Name.Substring(0, GetType().Name.Length - 5) : GetType().Name;

        public virtual void Load() => ThemeResolutionService.RegisterTheme(ThemeName);
    }

    public enum RadMessageIcon { None, Info, Question, Exclamation, Error }

    public static class RadMessageBox
    {
        private static RadMessageBoxForm instance;

        /// <summary>The form of the message on screen (or a new one).</summary>
        public static RadMessageBoxForm Instance => instance == null || instance.IsDisposed ? (instance = new RadMessageBoxForm()) : instance;

        public static DialogResult Show(string text) => Show(null, text, "", MessageBoxButtons.OK, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string text, string caption) => Show(null, text, caption, MessageBoxButtons.OK, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => Show(null, text, caption, buttons, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon) => Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton) => Show(null, text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window parent, string text) => Show(parent, text, "", MessageBoxButtons.OK, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(IWin32Window parent, string text, string caption) => Show(parent, text, caption, MessageBoxButtons.OK, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons) => Show(parent, text, caption, buttons, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon) => Show(parent, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);

        /// <summary>
        /// The rtl argument is ignored here, while Telerik lays the box out right to left on
        /// request. The details text is appended below the message after a blank line, not shown in
        /// Telerik's separate expandable details area.
        /// </summary>
        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton, RightToLeft rtl, string detailsText)
        {
            return Show(parent, string.IsNullOrEmpty(detailsText) ? text : text + Environment.NewLine + Environment.NewLine + detailsText, caption, buttons, icon, defaultButton);
        }

        /// <summary>Shows the message in a modal form of its own and answers the DialogResult of the button pressed.</summary>
        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton)
        {
            var form = new RadMessageBoxForm();
            instance = form;
            try
            {
                return form.ShowMessage(parent, text, caption, buttons, icon, defaultButton);
            }
            finally
            {
                form.Dispose();
            }
        }
    }

    // Drag and drop
    public interface ISupportDrag
    {
        object GetDataContext();
    }

    /// <summary>Something a drag can be dropped on.</summary>
    public interface ISupportDrop
    {
    }

    /// <summary>A service an element offers (e.g. drag and drop); Start begins an operation on a context.</summary>
    public class RadService
    {
        public bool IsActive { get; private set; }
        public object Context { get; private set; }
        public bool Enabled { get; set; } = true;

        public void Start(object context)
        {
            if (!Enabled || IsActive)
            {
                return;
            }
            Context = context;
            IsActive = true;
            PerformStart();
        }

        public void Stop(bool commit)
        {
            if (!IsActive)
            {
                return;
            }
            PerformStop(commit);
            IsActive = false;
            Context = null;
        }

        protected virtual void PerformStart()
        {
        }

        protected virtual void PerformStop(bool commit)
        {
        }
    }

    /// <summary>Drags an ISupportDrag item and asks its handlers, through the Preview events, whether it may start, drop and how it looks.</summary>
    public class RadDragDropService : RadService
    {
        /// <summary>
        /// Nothing in this stub raises these events. PerformStart is not overridden, so Start only
        /// marks the service active and drags nothing. Telerik raises the Preview events as the
        /// mouse drags and drops.
        /// </summary>
        public event EventHandler<PreviewDragStartEventArgs> PreviewDragStart;
        public event EventHandler<RadDragOverEventArgs> PreviewDragOver;
        public event EventHandler<RadDropEventArgs> PreviewDragDrop;
        public event EventHandler<PreviewDragHintEventArgs> PreviewDragHint;

        public bool AllowAutoScrollColumnsWhileDragging { get; set; } = true;
        public bool AllowAutoScrollRowsWhileDragging { get; set; } = true;

        protected virtual void OnPreviewDragStart(PreviewDragStartEventArgs e) => PreviewDragStart?.Invoke(this, e);
        protected virtual void OnPreviewDragOver(RadDragOverEventArgs e) => PreviewDragOver?.Invoke(this, e);
        protected virtual void OnPreviewDragDrop(RadDropEventArgs e) => PreviewDragDrop?.Invoke(this, e);
        protected virtual void OnPreviewDragHint(PreviewDragHintEventArgs e) => PreviewDragHint?.Invoke(this, e);
    }

    public class RadDragEventArgs : CancelEventArgs
    {
        public RadDragEventArgs(ISupportDrag dragInstance)
        {
            DragInstance = dragInstance;
        }

        public ISupportDrag DragInstance { get; }
        public bool Handled { get; set; }
    }

    public class PreviewDragStartEventArgs : RadDragEventArgs
    {
        public PreviewDragStartEventArgs(ISupportDrag dragInstance) : base(dragInstance)
        {
        }

        public bool CanStart { get; set; } = true;
    }

    public class RadDragOverEventArgs : RadDragEventArgs
    {
        public RadDragOverEventArgs(ISupportDrag dragInstance, ISupportDrop hitTarget) : base(dragInstance)
        {
            HitTarget = hitTarget;
        }

        public ISupportDrop HitTarget { get; }
        public bool CanDrop { get; set; }
    }

    public class RadDropEventArgs : RadDragEventArgs
    {
        public RadDropEventArgs(ISupportDrag dragInstance, ISupportDrop hitTarget) : base(dragInstance)
        {
            HitTarget = hitTarget;
        }

        public ISupportDrop HitTarget { get; }
    }

    public class PreviewDragHintEventArgs : RadDragEventArgs
    {
        public PreviewDragHintEventArgs(ISupportDrag dragInstance) : base(dragInstance)
        {
        }

        public Image DragHint { get; set; }
        public bool UseDefaultHint { get; set; } = true;
    }
}

namespace Telerik.WinControls.Localization
{
    /// <summary>Gives the text for a string id; CurrentProvider is the one in use.</summary>
    public class LocalizationProvider<T> where T : LocalizationProvider<T>, new()
    {
        private static T current;

        public static T CurrentProvider
        {
            get => current ?? (current = new T());
            set => current = value;
        }

        /// <summary>
        /// Every id comes back unchanged in this stub, while Telerik's built-in providers give an
        /// English text for each id they know. The message box buttons therefore read as their
        /// DialogResult names, e.g. "Cancel".
        /// </summary>
        public virtual string GetLocalizedString(string id) => id;
    }
}

namespace Telerik.WinControls
{
    public class RadMessageLocalizationProvider : LocalizationProvider<RadMessageLocalizationProvider>
    {
    }
}

namespace Telerik.WinControls.UI.Localization
{
    public class RadDockLocalizationProvider : LocalizationProvider<RadDockLocalizationProvider>
    {
    }
}

namespace Telerik.WinControls.Themes
{
    public class Office2010BlueTheme : RadThemeComponentBase
    {
    }

    public class FluentTheme : RadThemeComponentBase
    {
    }

    public class FluentDarkTheme : RadThemeComponentBase
    {
    }

    public class VisualStudio2012DarkTheme : RadThemeComponentBase
    {
    }
}

// Namespaces the program imports without using any of their types.
namespace Telerik.WinControls.UI.Export { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Design { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Strips { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Commands { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.RadPropertyGrid { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Gesture { internal static class NamespaceMarker { } }

namespace Telerik.WinControls.UI
{
    /// <summary>What is dragged: an element (Item), seen as a picture of itself; its data is the element's data context.</summary>
    public class SnapshotDragItem : ISupportDrag
    {
        public SnapshotDragItem(RadItem item)
        {
            Item = item;
        }

        public RadItem Item { get; }
        public string Text { get; set; }

        public object GetDataContext() => Item?.GetDataContext();
    }
}
