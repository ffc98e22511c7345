/*
 * Keeps a queue of returned objects of one type and hands them out again before constructing new
 * ones. AllocCount tracks objects handed out and not yet returned.
 */
namespace Api
{
	#region MemoryAllocator

	public class MemoryAllocator<T> : IMemoryAllocator where T : System.IDisposable, new()
	{
		private System.Collections.Generic.Queue<T> __mFreeQueue = new System.Collections.Generic.Queue<T>();
		private int __mAllocCount = 0;
		
		public T Alloc()
		{
			T p = default(T);
			if (__mFreeQueue.Count < 1) 
			{
				p = new T();
			}
			else 
			{
				p = __mFreeQueue.Dequeue();
			}
			
			++(__mAllocCount);
			
			return p;
		}
		
		/// <summary>
		/// The object is queued whether or not it was disposed first, and Alloc later hands it back
		/// as is, without resetting it.
		/// </summary>
		public void Free(T p, bool disposed)
		{
			if (disposed) 
			{
				p.Dispose();
			}
			
			__mFreeQueue.Enqueue(p);
			
			--(__mAllocCount);
		}
		
		public void Clear()
		{
			__mFreeQueue.Clear();
			__mAllocCount = 0;
		}
		
		public int AllocCount
		{
			get
			{
				return __mAllocCount;
			}
		}

		public int FreeCount
		{
			get
			{
				return __mFreeQueue.Count;
			}
		}
	}

	#endregion
}
