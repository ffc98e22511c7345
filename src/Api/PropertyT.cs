/*
 * Plain data holders: one wraps a single value of any type, one a long.
 */
namespace Api
{
	#region PropertyT

	public class PropertyT<T>
	{
		public T id;
	}

	#endregion

	#region PropertySerialNo

	public class PropertySerialNo
	{
		public long no;
	}

	#endregion
}
