namespace Codice.I3
{
	/// <summary>
	/// Allow external control to manage a tab items collection, and make 
	/// it act as a container of tab items
	/// </summary>
	public interface ITabItemCollectionContainer
	{
		void ItemAdded( TabItem item );

		/// <summary>
		/// Returns a bool, unlike ItemAdded, so removal can report an outcome.
		/// </summary>
		bool ItemRemoved( TabItem item );

		void DataChanged();
	}
}
