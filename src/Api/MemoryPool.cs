/*
 * Process-wide pool that keeps one MemoryAllocator per type. The allocator is created on the first
 * Alloc for that type and looked up by typeof(T) afterwards. Free hands the object back to that
 * allocator, disposing it first by default. No locking is done here.
 */
namespace Api
{
	#region MemoryPool

	public class MemoryPool : Api.Singleton<MemoryPool>
	{
		private System.Collections.Generic.Dictionary<System.Type, IMemoryAllocator> __mAllocatorTable = new System.Collections.Generic.Dictionary<System.Type, IMemoryAllocator>();

		public static T Alloc<T>() where T : System.IDisposable, new()
		{
			return Instance.__InternalAlloc<T>();
		}

		/// <summary>
		/// T is the static type argument, so an object must be freed under the same T it was
		/// allocated with; a type that was never allocated is ignored.
		/// </summary>
		public static void Free<T>(T p, bool disposed = true) where T : System.IDisposable, new()
		{
			Instance.__InternalAlloc<T>(p, disposed);
		}

		private T __InternalAlloc<T>() where T : System.IDisposable, new()
		{
			IMemoryAllocator appender = null;
			if (__mAllocatorTable.TryGetValue(typeof(T), out appender) == false) 
			{
				appender = new MemoryAllocator<T>();
				__mAllocatorTable.Add(typeof(T), appender);
			}

			MemoryAllocator<T> p = (MemoryAllocator<T>)appender;
			T t = p.Alloc();
			return t;
		}

		private void __InternalAlloc<T>(T p, bool disposed) where T : System.IDisposable, new()
		{
			IMemoryAllocator appender = null;
			if (__mAllocatorTable.TryGetValue(typeof(T), out appender)) 
			{
				MemoryAllocator<T> instance = (MemoryAllocator<T>)appender;
				instance.Free(p, disposed);
			}
		}
	}

	#endregion
}
