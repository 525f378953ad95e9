/*
 * The edit commands a control can offer to EditMenuManager's menus when it is not a text box or a
 * combo box: which commands are visible or possible, and the commands themselves.
 */
using System;

namespace StNotepad
{
    /// <summary>
    /// Defines the edit operations a control supports for the edit menus.
    /// </summary>
    public interface ISupportsEdit
    {
        bool UndoVisible { get; }
        bool CanUndo { get; }
        bool RedoVisible { get; }
        bool CanRedo { get; }
        bool CanCut { get; }
        bool CanCopy { get; }
        bool CanPaste { get; }
        bool CanSelectAll { get; }
        bool CanDelete { get; }
        bool CanShowProperties { get; }

        void Undo();
        void Redo();
        void Cut();
        void Copy();
        void Paste();
        void SelectAll();
        void Delete();
        void ShowProperties();
    }
}
