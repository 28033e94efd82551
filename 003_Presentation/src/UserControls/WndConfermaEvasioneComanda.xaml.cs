/*
 * Confirmation dialog whose message and button texts come from the string resources. Conferma
 * closes through ChiudiFinestra(true) and Annulla through ChiudiFinestra(false).
 */
using System.Windows;
using Presentation.Utilities;

namespace Presentation.UserControls;

/// <summary>
/// Logica di interazione per WndConfermaEvasioneComanda.xaml
/// </summary>
public partial class WndConfermaEvasioneComanda : Window
{
    public WndConfermaEvasioneComanda()
    {
        InitializeComponent();
        InizializzaStringhe();
    }

    private void InizializzaStringhe()
    {
        lblMessaggio.Content = Presentation.Resources.Strings.WndConfermaEvasioneComandaLblMessaggio;
        lblAnnulla.Content = Presentation.Resources.Strings.BtnAnnulla;
        lblSalva.Content = Presentation.Resources.Strings.BtnConferma;
    }

    private void btnAnnulla_Click(object sender, RoutedEventArgs e)
    {
        this.ChiudiFinestra(false);
    }

    private void btnConferma_Click(object sender, RoutedEventArgs e)
    {
        // The caller can tell the two outcomes apart only by the value passed to ChiudiFinestra
        // here and in btnAnnulla_Click.
        this.ChiudiFinestra(true);
    }
}
