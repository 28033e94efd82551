/*
 * Dialog in which the user enters or edits a note and closes with save or cancel. The caller sets
 * and reads Note. Salva passes true and Annulla passes false to ChiudiFinestra.
 */
using System.Windows;
using Presentation.Utilities;

namespace Presentation.Tablet;

/// <summary>
/// Logica di interazione per WndNote.xaml
/// </summary>
public partial class WndNote : Window
{
    #region Properties

    /// <summary>
    /// There is no backing field: the property reads and writes the text box directly, so it
    /// reflects whatever the user has typed.
    /// </summary>
    public string Note
    {
        get { return txtNote.Text; }
        set { txtNote.Text = value; }
    }

    #endregion Properties

    #region Constructors

    public WndNote()
    {
        InitializeComponent();
        // Centres the window horizontally on the primary screen, using its designed Width, and
        // pins it to the top edge.
        Left = (SystemParameters.PrimaryScreenWidth - Width) / 2;
        Top = 0;
        txtNote.Focus();
        InizializzaStringhe();
    }

    #endregion Constructors

    private void InizializzaStringhe()
    {
        lblAnnulla.Content = Presentation.Resources.Strings.BtnAnnulla;
        lblSalva.Content = Presentation.Resources.Strings.BtnSalva;
        lblNote.Content = Presentation.Resources.Strings.Note;
    }

    #region Click

    private void btnSalva_Click(object sender, RoutedEventArgs e)
    {
        this.ChiudiFinestra(true);
    }

    private void btnAnnulla_Click(object sender, RoutedEventArgs e)
    {
        this.ChiudiFinestra(false);
    }

    #endregion Click
}
