/*
 * Does the same per-type pooling as MemoryPool, but table lookups, allocator creation, Alloc and
 * Free run inside lock(this) on the singleton instance. That way only one thread at a time touches
 * the table or a free queue. It also exposes per-type counters, which return 0 for any type that
 * has no allocator yet.
 */
namespace Api
{
	#region MemoryPoolSafe

	public class MemoryPoolSafe : Api.Singleton<MemoryPoolSafe>
    {
		private System.Collections.Generic.Dictionary<System.Type, IMemoryAllocator> __mAllocatorTable = new System.Collections.Generic.Dictionary<System.Type, IMemoryAllocator>();

		public static T Alloc<T>() where T : System.IDisposable, new()
		{
			return Instance.__InternalAlloc<T>();
		}
		
		public static void Free<T>(T p, bool disposed = true) where T : System.IDisposable, new()
		{
			Instance.__InternalFree<T>(p, disposed);
		}

		/// <summary>
		/// Reads through IMemoryAllocator, so no cast to the generic allocator is needed and T
		/// carries no constraint.
		/// </summary>
		public static int AllocCount<T>()
		{
			IMemoryAllocator appender = null;
			if (Instance.__mAllocatorTable.TryGetValue(typeof(T), out appender)) 
			{
				return appender.AllocCount;
			}
			
			return 0;
		}
		
		public static int FreeCount<T>()
		{
			IMemoryAllocator appender = null;
			if (Instance.__mAllocatorTable.TryGetValue(typeof(T), out appender)) 
			{
				return appender.FreeCount;
			}
			
			return 0;
		}

		private T __InternalAlloc<T>() where T : System.IDisposable, new()
		{
			IMemoryAllocator appender = null;
			T t = default(T);
			
			lock (this)
			{
				if (__mAllocatorTable.TryGetValue(typeof(T), out appender) == false) 
				{
					appender = new MemoryAllocator<T>();
					__mAllocatorTable.Add(typeof(T), appender);
				}
				
				MemoryAllocator<T> p = (MemoryAllocator<T>)appender;
				t = p.Alloc();
			}
			
			return t;
		}
		
		/// <summary>
		/// Freeing a type that has no allocator is silently dropped, and the object is then not
		/// disposed either.
		/// </summary>
		private void __InternalFree<T>(T p, bool disposed) where T : System.IDisposable, new()
		{
			lock (this)
			{
				IMemoryAllocator appender = null;
				if (__mAllocatorTable.TryGetValue(typeof(T), out appender)) 
				{
					MemoryAllocator<T> instance = (MemoryAllocator<T>)appender;
					instance.Free(p, disposed);
				}
			}
		}
	}

	#endregion
}
