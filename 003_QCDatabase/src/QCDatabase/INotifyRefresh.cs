/*
 * Adds a single parameterless OnRefresh method to the standard collection change notification
 * contract.
 */
using System.Collections.Specialized;

namespace QCDatabase
{
	public interface INotifyRefresh : INotifyCollectionChanged
	{
		void OnRefresh();
	}
}
