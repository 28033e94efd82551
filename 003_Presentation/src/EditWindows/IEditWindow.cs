using System.Windows;
using System.Windows.Controls;

namespace Presentation.EditWindows
{
    /// <summary>
    /// Interfaccia per la finestra di modifica
    /// </summary>
    internal interface IEditWindow
    {
        void PopolaForm();
        /// <summary>
        /// errorMessage is passed by ref so implementations can return a message.
        /// </summary>
        bool ValidaCampi(ref string errorMessage);
        void GetFromForm();
    }
}
