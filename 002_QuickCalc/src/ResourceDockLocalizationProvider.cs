/*
 * Replaces the docking control's context-menu captions with strings from the application's
 * resources. GetLocalizedString matches the id exactly. Each listed id returns one resource
 * string, and every other id goes to the base provider's default text.
 */
using Telerik.WinControls.UI.Localization;
using QuickCalc.Properties;

namespace QuickCalc
{
    public class ResourceDockLocalizationProvider : RadDockLocalizationProvider
    {
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case "ContextMenuAutoHide": return Resources.Dock_MenuAutoHide;
                // Cancel reuses the shared cancel-button caption, the same resource the
                // message-box provider returns, so changing it changes both.
                case "ContextMenuCancel": return Resources.Text_CancelButton;
                case "ContextMenuClose": return Resources.Dock_MenuClose;
                case "ContextMenuCloseAll": return Resources.Dock_MenuCloseAll;
                case "ContextMenuCloseAllButThis": return Resources.Dock_MenuCloseAllButThis;
                case "ContextMenuDockable": return Resources.Dock_MenuDockable;
                case "ContextMenuFloating": return Resources.Dock_MenuFloating;
                case "ContextMenuHide": return Resources.Dock_MenuHide;
                case "ContextMenuMoveToNextTabGroup": return Resources.Dock_MenuMoveToNext;
                case "ContextMenuMoveToPreviousTabGroup": return Resources.Dock_MenuMoveToPrevious;
                case "ContextMenuTabbedDocument": return Resources.Dock_MenuTabbed;
                // Ids not listed above keep the base provider's text, so only these eleven
                // captions are replaced.
                default: return base.GetLocalizedString(id);
            }
        }
    }
}
