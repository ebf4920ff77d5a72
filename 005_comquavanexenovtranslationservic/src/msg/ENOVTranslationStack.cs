/*
 * Keeps a growable array of translation requests with a read cursor, all guarded by one lock
 * object. add appends and grows the array by 10 slots when it is full. get returns the entry at
 * the cursor and advances it, rewind resets the cursor, and remove deletes at the cursor. Several
 * methods call isEmpty, hasMoreElements or skip while already holding the lock; Monitor is
 * reentrant, so this nesting does not block.
 */
using System;
using com.ms.vjsharp.lang;
namespace com.quavanex.enovtranslationservices.msg
{
	#region CATIA Usage
	#endregion CATIA Usage

	#region CATIA Members
	public class ENOVTranslationStack{
		private ENOVTranslationRequest[] requests;
		private int nbRequests;
		/// <summary>
		/// Index of the next entry get returns, from 0 to nbRequests, where nbRequests means the
		/// end.
		/// </summary>
		private int curPos;
		/// <summary>
		/// Initial capacity, reused when remove empties the stack.
		/// </summary>
		private int nbStart;
		private readonly System.Object @lock;

		#region Methods
		public ENOVTranslationStack() : 
				this(10)
		{
		}

		public ENOVTranslationStack(int nb)
		{
			@lock = new System.Object();
			nbStart = nb;
			requests = new ENOVTranslationRequest[nb];
			nbRequests = 0;
		}

		public virtual void  add(ENOVTranslationRequest request)
		{
			System.Threading.Monitor.Enter(@lock);
			try
			{
				if (nbRequests < requests.Length)
					requests[nbRequests] = request;
				else
				{
					ENOVTranslationRequest[] tmp = null;
					tmp = new ENOVTranslationRequest[requests.Length];
					Array.Copy(requests, 0, tmp, 0, requests.Length);
					// Grows by 10 slots: a stack built with 5 becomes 15 on the sixth add.
					requests = new ENOVTranslationRequest[(requests.Length + 10)];
					Array.Copy(tmp, 0, requests, 0, tmp.Length);
					requests[tmp.Length] = request;
				}
				nbRequests++;
			}
			finally
			{
				System.Threading.Monitor.Exit(@lock);
			}
		}

		/// <summary>
		/// Returns the entry at the cursor and advances it, or null when nothing has been added or
		/// the cursor is at the end.
		/// </summary>
		public virtual ENOVTranslationRequest get()
		{
			int value;
			System.Threading.Monitor.Enter(@lock);
			try
			{
				if (isEmpty() || !hasMoreElements())
					return null;
				value = curPos;
				skip();
				return requests[value];
			}
			finally
			{
				System.Threading.Monitor.Exit(@lock);
			}
		}

		public virtual void  skip()
		{
			System.Threading.Monitor.Enter(@lock);
			try
			{
				if (!isEmpty() && hasMoreElements())
					curPos++;
			}
			finally
			{
				System.Threading.Monitor.Exit(@lock);
			}
		}

		public virtual void  rewind()
		{
			System.Threading.Monitor.Enter(@lock);
			try
			{
				curPos = 0;
			}
			finally
			{
				System.Threading.Monitor.Exit(@lock);
			}
		}

		public virtual bool hasMoreElements()
		{
			System.Threading.Monitor.Enter(@lock);
			try
			{
				if (curPos < nbRequests)
					return true;
				return false;
			}
			finally
			{
				System.Threading.Monitor.Exit(@lock);
			}
		}

		public virtual void  remove()
		{
			System.Threading.Monitor.Enter(@lock);
			try
			{
				if (isEmpty())
					return ;
				// Removing the only entry discards the array, restores the initial capacity and
				// puts the cursor at 0.
				if (nbRequests == 1)
				{
					requests = new ENOVTranslationRequest[nbStart];
					curPos = 0;
				}
				else
				{
					// With the cursor at the end nothing is shifted and only the count shrinks,
					// which drops the last entry.
					if (hasMoreElements())
					{
						ENOVTranslationRequest[] val = new ENOVTranslationRequest[requests.Length];
						Array.Copy(requests, 0, val, 0, requests.Length);
						if (curPos > 0)
							Array.Copy(val, 0, requests, 0, curPos - 1);
						// Shifts the entries after the cursor left by one; the cursor stays put
						// and now points at the following request.
						Array.Copy(val, curPos + 1, requests, curPos, requests.Length - curPos - 1);
					}
				}
				nbRequests -= 1;
			}
			finally
			{
				System.Threading.Monitor.Exit(@lock);
			}
		}

		public virtual void  remove(ENOVTranslationRequest req)
		{
			System.Threading.Monitor.Enter(@lock);
			try
			{
				if (isEmpty())
					return ;
				// Matches with Equals and moves the cursor to each match before removing it, so
				// the cursor ends at the last removal point.
				for (int i = (0); i < nbRequests; i++)
				{
					if (requests[i].Equals(req))
					{
						curPos = i;
						remove();
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(@lock);
			}
		}

		public virtual int getNbRequests()
		{
			System.Threading.Monitor.Enter(@lock);
			try
			{
				return nbRequests;
			}
			finally
			{
				System.Threading.Monitor.Exit(@lock);
			}
		}

		public virtual bool isEmpty()
		{
			System.Threading.Monitor.Enter(@lock);
			try
			{
				if (nbRequests == 0)
					return true;
				return false;
			}
			finally
			{
				System.Threading.Monitor.Exit(@lock);
			}
		}

		/// <summary>
		/// Ten adds into a 5-slot stack grow it once, to 15, and print 10. Ten skips then move the
		/// cursor to 10, the end, so remove only drops the count to 9, and the final loop prints 9
		/// conversion types.
		/// </summary>
		public static void  main(System.String[] args)
		{
			ENOVTranslationStack tl = new ENOVTranslationStack(5);
			for (int i = (0); i < 10; i++)
			{
			    ENOVTranslationRequest req = new ENOVTranslationRequest(null, System.Convert.ToString(i), null, null);
				System.Console.Out.WriteLine("Adding " + i);
				tl.add(req);
			}
			
			System.Console.Out.WriteLine(tl.getNbRequests());
		
			tl.rewind();
			for (int i = (0); i < 10; i++)
				tl.skip();
			
			tl.remove();
			tl.rewind();
		
			while (tl.hasMoreElements())
			{
                ENOVTranslationRequest req = tl.get();
				if (req != null)
					System.Console.Out.WriteLine(req.getConversionType());
				else
					System.Console.Out.WriteLine("Null");
			}
		}
		#endregion
	}
	#endregion
}
