/*
 * Supplies message-box button captions from the application's resources. Each of the seven button
 * ids maps to one resource string, matched exactly and case-sensitively.
 */
using QuickCalc.Properties;

namespace QuickCalc
{
    public class ResourceRadMessageLocalizationProvider : Telerik.WinControls.RadMessageLocalizationProvider
    {
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case "Abort": return Resources.Text_AbortButton;
                case "Cancel": return Resources.Text_CancelButton;
                case "Ignore": return Resources.Text_IgnoreButton;
                case "No": return Resources.Text_NoButton;
                case "OK": return Resources.Text_OKButton;
                case "Retry": return Resources.Text_RetryButton;
                case "Yes": return Resources.Text_YesButton;
                // Any other id, including a differently cased button name, falls back to the base
                // provider's text.
                default: return base.GetLocalizedString(id);
            }
        }
    }
}
