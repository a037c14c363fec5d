/*
 * Contract for an enumerable list that tracks selection per item, creates and removes items, and
 * raises ListChangedEvent through OnListChanged.
 */
using System.Collections;
using System.Collections.Generic;

namespace TELDEVIA.Fusion.Core.Interfaces
{
    public interface ISelectableList :IEnumerable
    {
        event VoidHandler ListChangedEvent;
        void OnListChanged();
        int SelectedItemCount { get; }
        int Count { get; }
        void MarkAllSelected();
        void MarkAllDeselected();
        bool IsSelected(object item);
        void MarkSelected(object item);
        void MarkDeselected(object item);
        object AddNew();
        void Remove(object item);
        void DeleteSelected();
    }
}
