using System.Collections.ObjectModel;
using System.Globalization;

namespace GeneralTools
{
    /// <summary>
    /// Helpers for building SQL text.
    /// </summary>
    public static class hlp
    {
        /// <summary>
        /// string.Format with the invariant culture, so numbers in SQL text keep a decimal point.
        /// </summary>
        public static string fmt(string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }
    }

    /// <summary>
    /// A collection that tells its listeners when items come and go.
    /// </summary>
    public class AutoRefreshWrapper<T> : ObservableCollection<T>
    {
    }
}
