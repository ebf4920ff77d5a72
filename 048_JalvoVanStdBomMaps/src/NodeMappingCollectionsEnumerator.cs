/*
 * Walks a collection of collections as one flat sequence, opening each inner enumerator only when
 * the previous one is exhausted and skipping empty inner collections. Every outer item must be
 * IEnumerable.
 */
#region Using

using System.Collections;

#endregion

namespace JalvoVan.Std.Bom.Maps
{
	public class NodeMappingCollectionsEnumerator : IEnumerator
	{
		private readonly IEnumerator collectionOfCollections;
		private IEnumerator currentCollection;

		public NodeMappingCollectionsEnumerator ( ICollection collectionOfCollections )
		{
			this.collectionOfCollections = collectionOfCollections.GetEnumerator();
		}

		#region IEnumerator Members

		/// <summary>
		/// Recurses once per exhausted inner collection, so a run of empty ones deepens the call
		/// stack.
		/// </summary>
		public bool MoveNext ()
		{
			if ( CurrentCollection == null )
			{
				return false;
			}
			else
			{
				bool currentCollectionHasNextMapping = CurrentCollection.MoveNext();
				if ( currentCollectionHasNextMapping == false )
				{
					currentCollection = null;
					return this.MoveNext();
				}
				else
				{
					return currentCollectionHasNextMapping;
				}
			}
		}

		public void Reset ()
		{
			collectionOfCollections.Reset();
			currentCollection = null;
		}

		/// <summary>
		/// Valid only after MoveNext has returned true; before that currentCollection is null.
		/// </summary>
		public object Current
		{
			get
			{
				return currentCollection.Current;
			}
		}

		#endregion

		private IEnumerator CurrentCollection
		{
			get
			{
				if ( currentCollection == null &&
				     collectionOfCollections.MoveNext() )
				{
					currentCollection = ( (IEnumerable)collectionOfCollections.Current ).GetEnumerator();
				}
				return currentCollection;
			}
		}
	}
}
