/*
 * Edits a note in the modal WndNote dialog, optionally showing the on-screen keyboard before and
 * closing it after. Note is overwritten only when the dialog returns true, and the dialog result
 * is returned.
 */
using System.Diagnostics;
using Presentation.Tablet;

namespace Presentation.Utilities
{
    public static class UCUtility
    {
        public static bool? MostraNote(bool MostraTastieraSuSchermo, ref string Note)
        {
            Process p = null;
            if (MostraTastieraSuSchermo)
                p = NativeMethods.ShowKeyboard();

            var n = new WndNote();
            n.Note = Note;
            var result = n.ShowDialog();
            if (result.HasValue && result.Value)
            {
                Note = n.Note;
            }

            if (MostraTastieraSuSchermo)
                NativeMethods.CloseKeyboard(p);

            return result;
        }
    }
}
