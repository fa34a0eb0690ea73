/*
 * Snapshots an EditText's text and selection with Save and writes them back with Restore. Restore
 * changes the field only when the text or either selection end differs, and then sets both text
 * and selection, so an unchanged field is not rewritten.
 */
using Android.Widget;

namespace FenvaRex.Mobile.Droid.Mementos;

public class EditTextMemento
{
    private string Text { get; set; }
    private int SelectionStart { get; set; }
    private int SelectionEnd { get; set; }

    public void Save(EditText editText)
    {
        Text = editText.Text;
        SelectionStart = editText.SelectionStart;
        SelectionEnd = editText.SelectionEnd;
    }

    public void Restore(EditText editText)
    {
        if (!ShouldRestoreState(editText))
        { 
            return;
        }

        editText.Text = Text;
        editText.SetSelection(SelectionStart, SelectionEnd);
    }

    private bool ShouldRestoreState(EditText editText)
    {
        return editText.Text != Text ||
               editText.SelectionStart != SelectionStart ||
               editText.SelectionEnd != SelectionEnd;
    }
}
