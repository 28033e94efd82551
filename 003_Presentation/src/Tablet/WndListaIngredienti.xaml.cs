/*
 * Shows the active ingredients of the local catalogue as tickable rows, ticking those whose Id is
 * in Ingredienti; the caller sets Ingredienti before the window loads and reads it back after OK,
 * while Cancel leaves it untouched.
 */
using System.Windows;
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using Presentation.Resources;
using Presentation.Utilities;

namespace Presentation.Tablet
{
    /// <summary>
    /// Picks ingredients from the active ones of the local catalogue; those already in Ingredienti
    /// start ticked. OK puts the ticked ones in Ingredienti.
    /// </summary>
    public partial class WndListaIngredienti : Window
    {
        private List<IngredienteDTO> righe = new();

        public List<Ingrediente> Ingredienti { get; set; } = new();

        public WndListaIngredienti()
        {
            InitializeComponent();
            Title = Strings.WndAmministrazioneHeaderIngredienti;
            Loaded += (sender, e) =>
            {
                // Built in Loaded rather than in the constructor, so an Ingredienti set after
                // construction is the one matched; a null Ingredienti makes the comparison false,
                // and nothing starts ticked.
                righe = DataAccess.GetInstance(Strings.Lingua).IngredienteManager.GetAllLocal(string.Empty)
                    .Where(o => o.Attivo)
                    .Select(o => new IngredienteDTO { Ingrediente = o, Selezionato = Ingredienti?.Any(i => i.Id == o.Id) == true })
                    .ToList();
                dtgIngredienti.ItemsSource = righe;
            };
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            // A new list replaces the old one, in catalogue order, holding only the ticked rows.
            Ingredienti = righe.Where(o => o.Selezionato).Select(o => o.Ingrediente).ToList();
            ControlsUtility.ChiudiFinestra(this, true);
        }
    }
}
