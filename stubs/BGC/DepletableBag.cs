// Stand-in for DepletableBag of the BGC data-structure library, which can't be had: items are
// drawn at random without replacement until Reset, or an AutoRefill bag runs empty.
using System;
using System.Collections;
using System.Collections.Generic;

namespace BGC.DataStructures.Generic
{
	public class DepletableBag<T> : IEnumerable<T>
	{
		/// <summary>
		/// Items before _available are still to be drawn; the rest have been drawn.
		/// </summary>
		private readonly List<T> _items = new List<T>();
		private readonly Random _random = new Random();
		private int _available;

		public bool AutoRefill { get; set; }

		public int Count => _items.Count;

		public void Add(T item)
		{
			_items.Add(item);
			Swap(_items.Count - 1, _available++);
		}

		public T PopNext()
		{
			if (!TryPopNext(out T item))
			{
				throw new InvalidOperationException("The bag is empty.");
			}
			return item;
		}

		public bool TryPopNext(out T item)
		{
			if (_available == 0 && AutoRefill)
			{
				Reset();
			}
			if (_available == 0)
			{
				item = default;
				return false;
			}
			Swap(_random.Next(_available), --_available);
			item = _items[_available];
			return true;
		}

		public void Reset()
		{
			_available = _items.Count;
		}

		private void Swap(int first, int second)
		{
			(_items[first], _items[second]) = (_items[second], _items[first]);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
