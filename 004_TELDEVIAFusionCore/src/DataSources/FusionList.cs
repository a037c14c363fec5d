/*
 * Provides an IList<T> with selection tracking and change events. ListChangedEvent is raised by
 * Add, Insert, every removal call and every selection change; the indexer setter raises nothing.
 * Removals report the removed items through ItemDeletedEvent or ItemsDeletedEvent, and Remove,
 * RemoveAt, Clear and DeleteSelected also drop the items from the selection. Enumeration goes
 * through FusionEnumerator, which reads the live backing list by index.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TELDEVIA.Fusion.Core.Interfaces;

namespace TELDEVIA.Fusion.Core.DataSources
{
    /// <summary>
    /// MoveNext advances the position and checks whether an item is there; Current reads that item.
    /// </summary>
    class FusionEnumerator<T> : IEnumerator<T>
    {
        private List<T> _data;
        /// <summary>
        /// Position is one past the item Current returns: it is 0 before the first MoveNext, and
        /// Current reads index _currentIndex-1, which throws ArgumentOutOfRangeException if
        /// MoveNext was never called.
        /// </summary>
        private int _currentIndex;

        public FusionEnumerator(List<T> data)
        {
            // Keeps the list itself, not a copy, so changes made during enumeration show up in
            // later steps.
            _data = data;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Steps the position first, then reports whether it is still within the list; with 2 items
        /// the calls return true, true, false at positions 1, 2, 3.
        /// </summary>
        public bool MoveNext()
        {
            _currentIndex++;
            return _currentIndex <= _data.Count;
        }

        public void Reset()
        {
            _currentIndex = 0;
        }

        public T Current
        {
            get {
                return _data[_currentIndex-1];
            }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }
    }

    /// <summary>
    /// The Fusion List is the primary list type used to interact with json required objects
    /// </summary>
    public class FusionList<T> : IList<T>, ISelectableList
    {
        #region SelectableList
        [JsonIgnore]
        private readonly List<T> _selectedItems = new List<T>();

        /// <summary>
        /// Needs T to have a public parameterless constructor, since
        /// Activator.CreateInstance&lt;T&gt; throws otherwise. The new item goes through Add, so
        /// ListChangedEvent fires.
        /// </summary>
        public object AddNew()
        {
            var item = Activator.CreateInstance<T>();
            Add(item);
            
            //Return the instance
            return item;
        }

        /// <summary>
        /// Removes each selected item from Source (first equal occurrence only), with no per-item
        /// ItemDeletedEvent. ItemsDeletedEvent is then raised once with all of them, before the
        /// selection is cleared, so handlers still see IsSelected return true for them.
        /// </summary>
        public void DeleteSelected()
        {
            foreach (var selectedItem in _selectedItems)
            {
                Source.Remove(selectedItem);
            }
            var deletedItems = new List<object>();
            foreach (var selectedItem in _selectedItems)
            {
                deletedItems.Add(selectedItem);
            }
            OnItemsDeleted(deletedItems);
            //Clear the items
            _selectedItems.Clear();
            OnListChanged();
        }

        public void Add(T newItem)
        {
            Source.Add(newItem);
            OnListChanged();
        }

        public int SelectedItemCount => _selectedItems.Count;

        /// <summary>
        /// Writes Source into array starting at arrayIndex; with 3 items and arrayIndex 2 it fills
        /// array[2] to array[4], and a shorter array throws IndexOutOfRangeException partway
        /// through.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            for (var i = arrayIndex; i < Source.Count+arrayIndex; i++)
            {
                array[i] = Source[i-arrayIndex];
            }
        }

        public void MarkAllDeselected()
        {
            _selectedItems.Clear();
            OnListChanged();
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object that is not a T; removing an item
        /// that was not selected still raises ListChangedEvent.
        /// </summary>
        public void MarkDeselected(object item)
        {
            _selectedItems.Remove((T) item);
            OnListChanged();
        }

        public bool IsSelected(object item)
        {
            return _selectedItems.Contains((T) item);
        }

        /// <summary>
        /// Adds the item at most once, so the selection holds no duplicates, but ListChangedEvent
        /// is raised on every call.
        /// </summary>
        public void MarkSelected(object item)
        {
            if (!_selectedItems.Contains((T) item))
            {
                _selectedItems.Add((T) item);
            }
            OnListChanged();
        }

        /// <summary>
        /// Raises ListChangedEvent once per item through MarkSelected and once more at the end, so
        /// a list of 3 raises it 4 times.
        /// </summary>
        public void MarkAllSelected()
        {
            foreach (var item in Source)
            {
                MarkSelected(item);
            }
            OnListChanged();
        }
        #endregion
        #region IList

        //Contains the value items for this object
        protected List<T> Source { get; set; } = new List<T>();

        public FusionList()
        {
        }

        /// <summary>
        /// Removes the item if it can be found, this assumes the item is the actual item being replaced
        /// </summary>
        bool ICollection<T>.Remove(T item)
        {
            // ItemDeletedEvent and ListChangedEvent fire even when the item was not found; the
            // returned flag is the only sign of that.
            var val = Source.Remove(item);
            _selectedItems.Remove(item);
            OnItemDeleted(item);
            OnListChanged();
            return val;
        }

        /// <summary>
        /// The object overload casts to T and returns nothing; as with the ICollection&lt;T&gt;
        /// version, the events fire whether or not the item was present.
        /// </summary>
        public void Remove(object item)
        {
            Source.Remove((T) item);
            _selectedItems.Remove((T) item);
            OnItemDeleted(item);
            OnListChanged();
        }
        protected virtual void OnItemDeleted(object item)
        {
            ItemDeletedEvent?.Invoke(item);
        }
        public event ObjectHandler ItemDeletedEvent;

        protected virtual void OnItemsDeleted(List<object> items)
        {
            ItemsDeletedEvent?.Invoke(items);
        }
        public event ObjectCollectionHandler ItemsDeletedEvent;

        public int Count => Source.Count;

        /// <summary>
        /// Never assigned, so it always reads false.
        /// </summary>
        public bool IsReadOnly { get; }

        /// <summary>
        /// Raises only ListChangedEvent; no delete events are raised for the cleared items.
        /// </summary>
        public void Clear()
        {
            Source.Clear();
            _selectedItems.Clear();
            OnListChanged();
        }

        public bool Contains(T item)
        {
            return Source.Contains(item);
        }

        /// <summary>
        /// Reads the item before removing it so it can also be taken out of the selection; no
        /// ItemDeletedEvent is raised here. An index out of range throws before anything changes.
        /// </summary>
        public void RemoveAt(int index)
        {
            var item = Source[index];
            Source.RemoveAt(index);
            _selectedItems.Remove(item);
            OnListChanged();
        }

        /// <summary>
        /// The setter replaces the item without raising ListChangedEvent and does not touch the
        /// selection.
        /// </summary>
        public T this[int index]
        {
            get => Source[index];
            set => Source[index] = value;
        }

        public int IndexOf(T item)
        {
            return Source.IndexOf(item);
        }

        public void Insert(int index, T newItem)
        {
            Source.Insert(index, newItem);
            OnListChanged();
        }

        public event VoidHandler ListChangedEvent;

        public virtual void OnListChanged()
        {
            ListChangedEvent?.Invoke();
        }

        #endregion

        #region IEnumerable<T>
        /// <summary>
        /// Each call returns a new enumerator positioned before the first item.
        /// </summary>
        public IEnumerator<T>GetEnumerator()
        {
            return new FusionEnumerator<T>(Source);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
        
    }
}
