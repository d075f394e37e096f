/*
 * Holds one id of any type, fixed at construction.
 */
namespace DataLayer
{
	public class IdSortable<T>
	{
		public IdSortable(T id)
		{
			Id = id;
		}

		public T Id { get; private set; }
	}
}
