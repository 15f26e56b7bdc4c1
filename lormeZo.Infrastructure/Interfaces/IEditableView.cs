/*
 * Contract for an editing view: editing and creation state, a dirty flag that raises DirtyChanged,
 * a tab title, and save or cancel operations.
 */
using System;

namespace lormeZo.Infrastructure.Interfaces
{
    public interface IEditableView
    {
        event EventHandler DirtyChanged;

        bool IsEditing { get; set; }
        bool IsCreating { get; }
        bool IsDirty { get; }
        string TabTitle { get; }
        
        void Save();
        void SaveAndClose();
        bool Cancel();
        void UpdateColorTable();
    }
}
