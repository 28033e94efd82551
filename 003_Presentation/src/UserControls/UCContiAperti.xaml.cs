/*
 * Shows open tables and takeaways as UCTavolo tiles and opens a bill window when one is clicked.
 * PopolaTavoli either uses the TavoliAsporti it is given or fetches them itself. It counts failed
 * fetches, shuts the application down after three in a row, and then rebuilds the tile panel on
 * the dispatcher. Clicking a tile loads its bill, shows WndMostraConto modally and raises
 * RefreshComande when the dialog returns a value. Settings, tables and the cover/service
 * configuration are read lazily and cached for the life of the control.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Presentation.Objects;
using Presentation.Resources;
using Presentation.Tablet.UserControls;
using Presentation.Utilities;
using DataAccess = DataAccessLayerProxy.Managers.Base.DataAccess;
using DataAccessLayerProxy;
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;

#endregion Using

namespace Presentation.UserControls;

/// <summary>
///     Logica di interazione per UCContiAperti.xaml
/// </summary>
public partial class UCContiAperti : UserControl
{
    #region Constructors

    public UCContiAperti()
    {
        InitializeComponent();
        InizializzaStringhe();
    }

    #endregion Constructors

    #region Other

    private void InizializzaStringhe()
    {
        lblContiAperti.Content = Presentation.Resources.Strings.UcContiApertiLblContiAperti;
    }

    private void ErroreDiConnessione()
    {
        // The error is queued through the dispatcher because it can be reached from PopolaTavoli
        // on any thread. The modal message blocks until it is dismissed, and then the whole
        // application exits.
        Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate
        {
            var finestra = new WndMessageBox
            {
                FinestraDiConferma = false,
                Testo = Strings.ErroreConnessione
            };
            finestra.MostraMessaggio();
            finestra.ShowDialog();
            Application.Current.Shutdown();
        }));
    }

    private void VerificaNumeroTentativi()
    {
        // The connection is reset on every failure, even before the limit is reached, so the next
        // fetch retries on a fresh connection.
        ManagerProxy.ResetConnection();
        numeroTentativo++;
        // With the limit of 3, the first two consecutive failures only reset the connection, and
        // the third takes the shutdown path. A successful fetch sets the counter back to 0.
        if (numeroTentativo >= numeroTentativiSincronizzazione)
        {
            ErroreDiConnessione();
        }
    }

    /// <summary>
    /// Passing null makes the method fetch the data itself. A non-null argument skips the fetch and
    /// the retry counting entirely.
    /// </summary>
    public void PopolaTavoli(TavoliAsporti tavoliAsporti)
    {
        // The lock serialises the fetch and the scheduling across callers. The panel rebuild runs
        // later on the dispatcher, after the lock has been released.
        lock (isRefreshing)
        {
            if (tavoliAsporti == null)
            {
                try
                {
                    tavoliAsporti = DataAccess.GetInstance(Strings.Lingua).ContoManager.GetTavoliConContoAsporti(IdUtente);
                    if (tavoliAsporti != null)
                    {
                        numeroTentativo = 0;
                    }
                    else
                    {
                        // A null result counts as a failed attempt, the same as an exception.
                        VerificaNumeroTentativi();
                    }
                }
                catch
                {
                    VerificaNumeroTentativi();
                }
            }

            if (tavoliAsporti != null)
            {
                // ApplicationIdle priority defers the rebuild until the UI is idle. The panel is
                // cleared and refilled with tables first, then takeaways.
                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(delegate
                {
                    wrpTavoli.Children.Clear();
                    foreach (var tavolo in tavoliAsporti.Tavoli)
                    {
                        // The table is matched by number in Tavoli to get its name. The name is
                        // shown only when the setting is on and the match has a non-empty Nome;
                        // otherwise the number is shown.
                        var tavoloRistorante = Tavoli.Find(o => o.NumeroTavolo == tavolo.NumeroTavolo);
                        UCTavolo ucTavolo;
                        if (VisualizzaNomiTavoli && tavoloRistorante != null && !string.IsNullOrEmpty(tavoloRistorante.Nome))
                        {
                            ucTavolo = new UCTavolo()
                            {
                                NomeTavolo = tavoloRistorante.NumeroENome,
                                NumeroCoperti = tavolo.NumeroCoperti,
                                Totale = tavolo.Totale
                            };
                        }
                        else
                        {
                            ucTavolo = new UCTavolo()
                            {
                                NumeroTavolo = tavolo.NumeroTavolo,
                                NumeroCoperti = tavolo.NumeroCoperti,
                                Totale = tavolo.Totale
                            };
                        }
                        ucTavolo.Colora();
                        ucTavolo.TavoloClick += btnTavolo_Click;
                        wrpTavoli.Children.Add(ucTavolo);
                    }
                    foreach (var asporto in tavoliAsporti.Asporti)
                    {
                        var ucAsporto = new UCTavolo()
                        {
                            Asporto = true,
                            IdAsporto = asporto.Id,
                            AsportoPer = asporto.NominativoDestinatario
                        };
                        ucAsporto.Colora();
                        ucAsporto.TavoloClick += btnAsporto_Click;
                        wrpTavoli.Children.Add(ucAsporto);
                    }
                }));
            }
        }
    }

    private void btnAsporto_Click(object sender, EventArgs e)
    {
        // The sender is unboxed as the takeaway Guid. The takeaway is attached to its bill before
        // the bill window is built.
        var asporto = DataAccess.GetInstance(Strings.Lingua).AsportoManager.Get((Guid)sender);
        var conto = asporto.Conto;
        conto.Asporto = asporto;
        var wndMostraConto = new WndMostraConto(this, DimensioneCaratteri, conto, NomeAttivita, IndirizzoAttivita, TelefonoAttivita, StampanteCassa, ScalaCostoIngrediente);
        wndMostraConto.MostraConto();
        if (wndMostraConto.ShowDialog().HasValue)
        {
            // Listeners receive the bill that was shown and the TavoliAsporti field as it stands,
            // not a freshly fetched list.
            RefreshComande?.Invoke(this, new ContoModificatoEventArgs()
            {
                Conto = conto,
                TavoliAsporti = TavoliAsporti
            });
        }
    }

    private void btnTavolo_Click(object sender, EventArgs e)
    {
        // The sender is unboxed as the table number, so a table tile must raise TavoliClick with
        // an int.
        var numeroTavolo = (int)sender;
        var conto = DataAccess.GetInstance(Strings.Lingua).ContoManager.GetNonSaldatoByTavolo(IdUtente, numeroTavolo);
        // Table bills use the overload that also passes the cover charge, service and table-name
        // settings, which the takeaway path omits.
        var wndMostraConto = new WndMostraConto(this, DimensioneCaratteri, conto, CopertoAttivo, CostoCoperto, ServizioAttivo, PercentualeServizio, VisualizzaNomiTavoli,
                                                NomeAttivita, IndirizzoAttivita, TelefonoAttivita, StampanteCassa, ScalaCostoIngrediente);
        wndMostraConto.MostraConto();
        if (wndMostraConto.ShowDialog().HasValue)
        {
            RefreshComande?.Invoke(this, new ContoModificatoEventArgs()
            {
                Conto = conto,
                TavoliAsporti = TavoliAsporti
            });
        }
    }

    #endregion Other

    #region Fields

    public TavoliAsporti TavoliAsporti;
    /// <summary>
    /// Counts consecutive failed fetches. It is reset to 0 on success and compared against
    /// numeroTentativiSincronizzazione.
    /// </summary>
    private int numeroTentativo;
    private List<Impostazione> _impostazioni;
    private List<Tavolo> _tavoli;
    private readonly object isRefreshing = new();
    private readonly int numeroTentativiSincronizzazione = 3;

    #endregion Fields

    #region Delegates

    public delegate void UserControlRefreshHandler(object sender, ContoModificatoEventArgs e);

    #endregion Delegates

    #region Events

    public event UserControlRefreshHandler RefreshComande;

    #endregion Events

    #region Properties

    /// <summary>
    /// Loaded once, on first access, for IdUtente and then cached, so later changes to the stored
    /// settings are not seen by this control.
    /// </summary>
    private List<Impostazione> Impostazioni
    {
        get
        {
            if (_impostazioni == null)
            {
                _impostazioni = DataAccess.GetInstance(Strings.Lingua).ImpostazioneManager.GetAll(IdUtente);
            }
            return _impostazioni;
        }
    }

    private bool VisualizzaNomiTavoli
    {
        // The value is stored as text and parsed with bool.Parse, so it must read True or False
        // (case-insensitive).
        get { return bool.Parse(Impostazioni.Find(o => o.Nome == Settings.VisualizzaNomiTavoli).Valore); }
    }

    private bool ScalaCostoIngrediente
    {
        get { return bool.Parse(Impostazioni.Find(o => o.Nome == Settings.ScalaCostoIngrediente).Valore); }
    }

    private CopertoServizioSetting _copertoServizioSetting;

    private CopertoServizioSetting CopertoServizioSetting
    {
        get
        {
            if (_copertoServizioSetting == null)
            {
                // The combined cover/service setting string is parsed once into
                // CopertoServizioSetting and reused by the four properties below.
                _copertoServizioSetting = new CopertoServizioSetting(Impostazioni.Find(o => o.Nome == Settings.CopertoServizio).Valore);
            }
            return _copertoServizioSetting;
        }
    }

    private bool CopertoAttivo
    {
        get { return CopertoServizioSetting.CopertoAttivo; }
    }

    private decimal CostoCoperto
    {
        get { return CopertoServizioSetting.CostoCoperto; }
    }

    private bool ServizioAttivo
    {
        get { return CopertoServizioSetting.ServizioAttivo; }
    }

    private int PercentualeServizio
    {
        get { return CopertoServizioSetting.PercentualeServizio; }
    }

    private string NomeAttivita
    {
        get { return Impostazioni.Find(o => o.Nome == Settings.NomeAttivita).Valore; }
    }

    private string IndirizzoAttivita
    {
        get { return Impostazioni.Find(o => o.Nome == Settings.IndirizzoAttivita).Valore; }
    }

    private string TelefonoAttivita
    {
        get { return Impostazioni.Find(o => o.Nome == Settings.TelefonoAttivita).Valore; }
    }

    private int DimensioneCaratteri
    {
        get
        {
            // The stored print size is reduced by 2 with a floor of 1. For example, a stored value
            // of 2 or less gives 1, and 5 gives 3.
            if (int.Parse(Impostazioni.Find((Impostazione o) => o.Nome == Settings.DimensioniCaratteriStampa).Valore) <= 2)
            {
                return 1;
            }
            return int.Parse(Impostazioni.Find((Impostazione o) => o.Nome == Settings.DimensioniCaratteriStampa).Valore) - 2;
        }
    }

    public static Guid IdUtente
    {
        get
        {
            // Falls back to IdUtenteProvvisorio while IdUtente is Guid.Empty.
            if (LocalSettings.Default.IdUtente.CompareTo(Guid.Empty) != 0)
            {
                return LocalSettings.Default.IdUtente;
            }
            return LocalSettings.Default.IdUtenteProvvisorio;
        }
    }

    private static string StampanteCassa
    {
        get { return LocalSettings.Default.StampanteCassa; }
    }

    private List<Tavolo> Tavoli
    {
        get
        {
            if (_tavoli == null)
            {
                // Local tables are preferred. The per-user list is fetched only when the local
                // list is empty, and the result stays cached until the setter replaces it.
                _tavoli = DataAccess.GetInstance(Strings.Lingua).TavoloManager.GetAllLocal();
                if (_tavoli.Count == 0)
                {
                    _tavoli = DataAccess.GetInstance(Strings.Lingua).TavoloManager.GetAll(IdUtente);
                }
            }
            return _tavoli;
        }
        set
        {
            _tavoli = value;
        }
    }

    #endregion Properties
}
