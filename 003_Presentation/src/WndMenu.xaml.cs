/*
 * Code-behind for a management window that shows one user's tables, dish types, dishes, drink
 * types, drinks and ingredients in data grids, and lets the user add, edit, toggle and delete
 * them. Each list is read lazily by a property that tries the local store first, falls back to a
 * per-user GetAll when the local store has nothing, and caches the result in a field for the
 * window's lifetime. Every change is written twice, once through DataAccessLayer.Managers with the
 * object's GetLocal() form and once through the DataAccessLayerProxy manager. The handler then
 * patches the cached list and calls the matching Bind method, which reassigns the grid's
 * ItemsSource. The constructor must store IdUtente before binding because the lazy loaders, the
 * menu link, the QR export and the child windows all use it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DataAccessLayerProxy.Objects;
using Presentation.EditWindows;

namespace Presentation
{
    public partial class WndMenu
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent has to come first because every later step touches named controls.
        /// IdUtente is stored before BindGriglie because the list properties pass it to GetAll when
        /// the local store returns an empty list.
        /// </summary>
        public WndMenu(Guid IdUtente)
        {
            InitializeComponent();
            
            this.IdUtente = IdUtente;

            BindGriglie();

            InizializzaStringhe();
        }

        /// <summary>
        /// Fills the window title, button labels, tab and group captions, and grid column headers
        /// from the localized Strings resource. Headers are addressed by column index, so each
        /// index must match the column order declared in the XAML. For example, dtgPortate and
        /// dtgBevande each expect twelve columns, from Foto at 0 to Elimina at 11. Adding or
        /// reordering a column means shifting every later index, and an index past the last column
        /// throws ArgumentOutOfRangeException while the window is being built.
        /// </summary>
        private void InizializzaStringhe()
        {
            // The window title and the menu button label reuse the same resource string.
            Title = Presentation.Resources.Strings.WndMainWindowBtnMenu;
            lblBtnMenuPDF.Content = Presentation.Resources.Strings.WndMainWindowBtnMenu;
            lblBtnGeneraTicket.Content = Presentation.Resources.Strings.GeneraTicket;

            lblTbiTavoli.Content = Presentation.Resources.Strings.WndAmministrazioneTbiTavoli;
            lblBtnAggiungiTavolo.Content = Presentation.Resources.Strings.WndAmministrazioneBtnAggiungiTavolo;
            lblBtnGeneraQRCode.Content = Presentation.Resources.Strings.GeneraQRCode;
            lblGrpTavoli.Content = Presentation.Resources.Strings.WndAmministrazioneHeaderTavoli;
            // The tables grid expects five columns, in this order: number, name, active flag, edit
            // button and delete button.
            dtgTavoli.Columns[0].Header = Presentation.Resources.Strings.DtgNumero;
            dtgTavoli.Columns[1].Header = Presentation.Resources.Strings.DtgNome;
            dtgTavoli.Columns[2].Header = Presentation.Resources.Strings.DtgAttivo;
            dtgTavoli.Columns[3].Header = Presentation.Resources.Strings.DtgModifica;
            dtgTavoli.Columns[4].Header = Presentation.Resources.Strings.DtgElimina;

            lblTbiPortate.Content = Presentation.Resources.Strings.WndAmministrazioneTbiPortate;
            lblBtnAggiungiTipologiaPortata.Content = Presentation.Resources.Strings.WndAmministrazioneBtnAggiungiTipologiaPortata;
            lblGrpTipiPortate.Content = Presentation.Resources.Strings.WndAmministrazioneHeaderTipiPortate;
            dtgTipiPortate.Columns[0].Header = Presentation.Resources.Strings.DtgDescrizione;
            dtgTipiPortate.Columns[1].Header = Presentation.Resources.Strings.DtgModifica;
            dtgTipiPortate.Columns[2].Header = Presentation.Resources.Strings.DtgElimina;
            lblBtnAggiungiPortata.Content = Presentation.Resources.Strings.WndAmministrazioneBtnAggiungiPortata;
            lblGrpPortate.Content = Presentation.Resources.Strings.WndAmministrazioneHeaderPortate;
            // The dish grid layout is the same one used for drinks further down: photo, type,
            // name, description, three stock columns, cost, customer visibility, active flag, edit
            // and delete.
            dtgPortate.Columns[0].Header = Presentation.Resources.Strings.DtgFoto;
            dtgPortate.Columns[1].Header = Presentation.Resources.Strings.DtgTipo;
            dtgPortate.Columns[2].Header = Presentation.Resources.Strings.DtgNome;
            dtgPortate.Columns[3].Header = Presentation.Resources.Strings.DtgDescrizione;
            dtgPortate.Columns[4].Header = Presentation.Resources.Strings.DtgGestisciInMagazzino;
            dtgPortate.Columns[5].Header = Presentation.Resources.Strings.DtgGiacenzaMagazzino;
            dtgPortate.Columns[6].Header = Presentation.Resources.Strings.DtgSogliaAlertMagazzino;
            dtgPortate.Columns[7].Header = Presentation.Resources.Strings.DtgCosto;
            dtgPortate.Columns[8].Header = Presentation.Resources.Strings.VisibileACliente;
            dtgPortate.Columns[9].Header = Presentation.Resources.Strings.DtgAttiva;
            dtgPortate.Columns[10].Header = Presentation.Resources.Strings.DtgModifica;
            dtgPortate.Columns[11].Header = Presentation.Resources.Strings.DtgElimina;

            lblTbiBevande.Content = Presentation.Resources.Strings.WndAmministrazioneTbiBevande;
            lblBtnAggiungiTipologiaBevanda.Content = Presentation.Resources.Strings.WndAmministrazioneBtnAggiungiTipologiaBevanda;
            lblGrpTipiBevande.Content = Presentation.Resources.Strings.WndAmministrazioneHeaderTipiBevande;
            dtgTipiBevande.Columns[0].Header = Presentation.Resources.Strings.DtgDescrizione;
            dtgTipiBevande.Columns[1].Header = Presentation.Resources.Strings.DtgModifica;
            dtgTipiBevande.Columns[2].Header = Presentation.Resources.Strings.DtgElimina;
            lblBtnAggiungiBevanda.Content = Presentation.Resources.Strings.WndAmministrazioneBtnAggiungiBevanda;
            lblGrpBevande.Content = Presentation.Resources.Strings.WndAmministrazioneHeaderBevande;
            dtgBevande.Columns[0].Header = Presentation.Resources.Strings.DtgFoto;
            dtgBevande.Columns[1].Header = Presentation.Resources.Strings.DtgTipo;
            dtgBevande.Columns[2].Header = Presentation.Resources.Strings.DtgNome;
            dtgBevande.Columns[3].Header = Presentation.Resources.Strings.DtgDescrizione;
            dtgBevande.Columns[4].Header = Presentation.Resources.Strings.DtgGestisciInMagazzino;
            dtgBevande.Columns[5].Header = Presentation.Resources.Strings.DtgGiacenzaMagazzino;
            dtgBevande.Columns[6].Header = Presentation.Resources.Strings.DtgSogliaAlertMagazzino;
            dtgBevande.Columns[7].Header = Presentation.Resources.Strings.DtgCosto;
            dtgBevande.Columns[8].Header = Presentation.Resources.Strings.VisibileACliente;
            dtgBevande.Columns[9].Header = Presentation.Resources.Strings.DtgAttiva;
            dtgBevande.Columns[10].Header = Presentation.Resources.Strings.DtgModifica;
            dtgBevande.Columns[11].Header = Presentation.Resources.Strings.DtgElimina;

            lblBtnAggiungiIngrediente.Content = Presentation.Resources.Strings.WndAmministrazioneBtnAggiungiIngrediente;
            lblTbiIngredienti.Content = Presentation.Resources.Strings.WndAmministrazioneTbiIngredienti;
            lblGrpIngredienti.Content = Presentation.Resources.Strings.WndAmministrazioneHeaderIngredienti;
            // The ingredient grid has seven columns and no type or stock columns.
            dtgIngredienti.Columns[0].Header = Presentation.Resources.Strings.DtgFoto;
            dtgIngredienti.Columns[1].Header = Presentation.Resources.Strings.DtgDescrizione;
            dtgIngredienti.Columns[2].Header = Presentation.Resources.Strings.DtgCosto;
            dtgIngredienti.Columns[3].Header = Presentation.Resources.Strings.VisibileACliente;
            dtgIngredienti.Columns[4].Header = Presentation.Resources.Strings.DtgAttivo;
            dtgIngredienti.Columns[5].Header = Presentation.Resources.Strings.DtgModifica;
            dtgIngredienti.Columns[6].Header = Presentation.Resources.Strings.DtgElimina;
        }

        #endregion Constructor

        #region Line

        /// <summary>
        /// Owner id supplied by the caller. It is used for the GetAll fallbacks, the menu address,
        /// the QR payload and every edit window opened from here.
        /// </summary>
        private readonly Guid IdUtente;
        /// <summary>
        /// Backing caches for the lazy list properties. Null means "not loaded yet". Once filled,
        /// each cache lives as long as the window and is patched in place by the add, edit and
        /// delete handlers instead of being reloaded.
        /// </summary>
        private List<Tavolo> _tavoli = null;
        private List<TipoPortata> _tipiPortata;
        private List<Portata> _portate;
        private List<TipoBevanda> _tipiBevanda;
        private List<Bevanda> _bevande;
        private List<Ingrediente>? _ingredienti;

        #endregion Line

        #region Methods

        /// <summary>
        /// Opens the public menu page for this user by appending the Guid, in its default
        /// hyphenated form, to a fixed address. UseShellExecute must be true so the operating
        /// system hands the address to the default browser; on .NET Core and later, false would try
        /// to start the address as a program.
        /// </summary>
        private void btnMenuPDF_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = "https://www.digital-menu.example/menu/" + this.IdUtente.ToString(),
                UseShellExecute = true,
            });
        }

        #endregion Methods

        #region Region Tavoli

        #region Properties

        /// <summary>
        /// Lazy loader for the tables. The first read asks GetAllLocal and calls GetAll(IdUtente)
        /// only when that list is empty. An empty result is cached as well, so neither source is
        /// queried again while the window is open. Unlike the other list properties this getter
        /// does not sort: it returns the same List instance every time, and added or edited tables
        /// end up at the end.
        /// </summary>
        private List<DataAccessLayerProxy.Objects.Tavolo> Tavoli
        {
            get
            {
                if (_tavoli == null)
                {
                    _tavoli = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TavoloManager.GetAllLocal();

                    if (_tavoli.Count == 0)
                        _tavoli = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TavoloManager.GetAll(IdUtente);
                }
                return _tavoli;
            }

            set
            {
                _tavoli = value;
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Opens a blank table dialog. On confirm, the new table is saved to the local store in its
        /// GetLocal form, then through the proxy manager, then appended to the cache. If the local
        /// Add throws, the proxy Add and the cache update are skipped and only the exception text
        /// is shown.
        /// </summary>
        private void btnAggiungiTavolo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditTavolo wndEditTavolo = new WndEditTavolo(IdUtente);
                wndEditTavolo.PopolaForm();

                // ShowDialog returns a nullable bool that is true only when the dialog set
                // DialogResult to true. Cancelling or closing the dialog with the title-bar button
                // gives false, so nothing is saved.
                if (wndEditTavolo.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.TavoloManager.Add(wndEditTavolo.Tavolo.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TavoloManager.Add(wndEditTavolo.Tavolo);

                    // Adding through Tavoli rather than _tavoli would load the cache first if it
                    // had never been read; by now BindGriglie has already filled it.
                    Tavoli.Add(wndEditTavolo.Tavolo);

                    BindTavoli();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Edits the row currently selected in the grid. After both saves, the cached table with
        /// the same Id is removed and whatever object wndEditTavolo.Tavolo then holds is appended.
        /// Because Tavoli does not sort, the edited row moves to the end: with tables 1, 2, 3,
        /// editing table 2 shows them as 1, 3, 2.
        /// </summary>
        private void btnModificaTavolo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditTavolo wndEditTavolo = new WndEditTavolo(IdUtente);
                wndEditTavolo.Tavolo = (DataAccessLayerProxy.Objects.Tavolo)dtgTavoli.SelectedItem;
                wndEditTavolo.PopolaForm();

                if (wndEditTavolo.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.TavoloManager.Update(wndEditTavolo.Tavolo.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TavoloManager.Modify(wndEditTavolo.Tavolo);

                    // Single throws InvalidOperationException unless exactly one cached table has
                    // this Id. That exception reaches the catch below after both saves have
                    // already run.
                    _tavoli.Remove(_tavoli.Where(o => o.Id == wndEditTavolo.Tavolo.Id).Single());
                    Tavoli.Add(wndEditTavolo.Tavolo);

                    BindTavoli();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Takes the table from the clicked button's DataContext, which is the row's item, rather
        /// than from the grid selection, so the delete applies to the row whose button was pressed.
        /// The confirmation comes first; answering No leaves the stores and the cache untouched.
        /// </summary>
        private void btnEliminaTavolo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MessageBox.Show(Presentation.Resources.Strings.ConfermaCancellazioneTavolo, Presentation.Resources.Strings.Conferma, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    DataAccessLayerProxy.Objects.Tavolo tavolo = (DataAccessLayerProxy.Objects.Tavolo)((Button)sender).DataContext;
                    // The local store is keyed by the Id as a string and the proxy by the Guid
                    // itself. The local call runs first, so if it throws, the proxy call and the
                    // cache removal do not happen.
                    DataAccessLayer.Managers.TavoloManager.Remove(tavolo.Id.ToString());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TavoloManager.Remove(tavolo.Id);

                    _tavoli.Remove(_tavoli.Where(o => o.Id == tavolo.Id).Single());

                    BindTavoli();
                }
            }
            catch (InvalidOperationException)
            {
                // Any InvalidOperationException raised in the try block gets the
                // ImpossibileEliminareTavoloContiCollegati message, including one from Single when
                // the cache holds no entry with this Id. Every other exception falls through to
                // the generic handler below, which shows the exception text.
                MessageBox.Show(Presentation.Resources.Strings.ImpossibileEliminareTavoloContiCollegati, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Handler for the Attivo checkbox in a table row. It takes the row from
        /// dtgTavoli.SelectedItem. The flag is written to the object before the try block, so if
        /// either save throws, the in-memory table keeps the new value while the message is shown.
        /// Here the proxy Modify runs before the local Update, which is the reverse of the order
        /// used by the dialog handlers.
        /// </summary>
        private void OnClickTavoloAttivo(object sender, RoutedEventArgs e)
        {
            DataAccessLayerProxy.Objects.Tavolo tavoloSelezionato = (DataAccessLayerProxy.Objects.Tavolo)dtgTavoli.SelectedItem;
            // IsChecked is a nullable bool, and .Value throws InvalidOperationException if the
            // checkbox is ever in the indeterminate (null) state. A two-state checkbox always
            // yields true or false.
            tavoloSelezionato.Attivo = ((CheckBox)sender).IsChecked.Value;
            try
            {
                // The timestamp is local time from DateTime.Now. It is set before both saves, so
                // both stores receive the same value.
                tavoloSelezionato.DataUltimaModifica = DateTime.Now;
                DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TavoloManager.Modify(tavoloSelezionato);
                DataAccessLayer.Managers.TavoloManager.Update(tavoloSelezionato.GetLocal());
                BindTavoli();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        #endregion Events

        #region Functions

        /// <summary>
        /// Clearing ItemsSource first is what forces the grid to redraw. Tavoli returns the same
        /// List instance each time and List&lt;T&gt; raises no change notifications, so assigning
        /// the identical reference again would not change the property value and the rows would
        /// stay stale.
        /// </summary>
        private void BindTavoli()
        {
            dtgTavoli.ItemsSource = null;
            dtgTavoli.ItemsSource = Tavoli;
        }

        #endregion Functions

        #endregion Region Tavoli

        #region QRCode

        /// <summary>
        /// Writes one PNG QR code per cached table into a folder the user picks. With no tables,
        /// nothing happens and the folder dialog is not shown. The WinForms FolderBrowserDialog is
        /// used from WPF and is disposed by its using declaration when the if block ends.
        /// </summary>
        private void btnGeneraQRCode_Click(object sender, RoutedEventArgs e)
        {
            if (Tavoli.Count > 0)
            {
                using System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
                // Browsing starts at the user's desktop directory.
                folderBrowserDialog.RootFolder = Environment.SpecialFolder.DesktopDirectory;
                // Only an OK result continues; Cancel leaves no files and shows no message.
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string percorso = folderBrowserDialog.SelectedPath;

                    using QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();

                    // The payload for each table is the user's Guid, a pipe character and the
                    // table's Guid, encoded at error-correction level Q, which lets a reader
                    // recover roughly a quarter of damaged code words. GetGraphic(20) draws every
                    // module as a 20-pixel square, so a code 33 modules wide becomes a 660-pixel
                    // image.
                    foreach (DataAccessLayerProxy.Objects.Tavolo tavolo in Tavoli)
                    {
                        using QRCoder.QRCodeData qrCodeData = qrGenerator.CreateQrCode(IdUtente.ToString() + "|" + tavolo.Id.ToString(), QRCoder.QRCodeGenerator.ECCLevel.Q);
                        using QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);
                        // The bitmap is released right after saving. The QRCodeData and QRCode
                        // objects are released at the end of each loop pass by their using
                        // declarations, so only one table's images are held at a time.
                        using (System.Drawing.Bitmap bitmap = qrCode.GetGraphic(20))
                        {
                            // The file name is the table number, so table 7 becomes 7.png in the
                            // chosen folder. Tables that share a number target the same file name.
                            bitmap.Save(Path.Combine(percorso, tavolo.NumeroTavolo.ToString() + ".png"), System.Drawing.Imaging.ImageFormat.Png);
                        }
                    }

                    // Shown once, after every table's file has been written.
                    MessageBox.Show(Presentation.Resources.Strings.OperazioneCompletataConSuccesso, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        #endregion QRCode

        #region Region Portate

        #region TipiPortata

        #region Properties

        /// <summary>
        /// Same local-then-GetAll loading as Tavoli, scoped to dish types, but every read also
        /// replaces the cache with a newly built sorted list. Each caller therefore gets a new
        /// List, and Add on that result still persists because the field now points to it.
        /// </summary>
        private List<DataAccessLayerProxy.Objects.TipoPortata> TipiPortata
        {
            get
            {
                if (_tipiPortata == null)
                {
                    _tipiPortata = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TipoPortataManager.GetAllLocal();

                    if (_tipiPortata.Count == 0)
                        _tipiPortata = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TipoPortataManager.GetAll(IdUtente);
                }

                // Sorting by the lower-cased Descrizione makes the order case-insensitive; for
                // example "Secondi", "antipasti", "Dolci" come back as antipasti, Dolci, Secondi.
                // A cached type with a null Descrizione makes every read throw
                // NullReferenceException.
                _tipiPortata = new List<TipoPortata>(_tipiPortata.OrderBy(o => o.Descrizione.ToLower()));
                return _tipiPortata;
            }

            set
            {
                _tipiPortata = value;
            }
        }

        #endregion Properties

        #region Events

        #region TipoPortata

        /// <summary>
        /// Each read of TipiPortata yields a freshly sorted list, so the grid shows the current
        /// cache in description order, including types just added or renamed.
        /// </summary>
        private void BindTipiPortate()
        {
            dtgTipiPortate.ItemsSource = null;
            dtgTipiPortate.ItemsSource = TipiPortata;
        }

        /// <summary>
        /// Uses the same sequence as adding a table: the local store first in GetLocal form, then
        /// the proxy, then the cache. The type appears in its sorted position on the next read of
        /// TipiPortata, which BindTipiPortate performs.
        /// </summary>
        private void btnAggiungiTipoPortata_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditTipoPortata wndEditTipoPortata = new WndEditTipoPortata(IdUtente);
                wndEditTipoPortata.PopolaForm();

                if (wndEditTipoPortata.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.TipoPortataManager.Add(wndEditTipoPortata.TipoPortata.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TipoPortataManager.Add(wndEditTipoPortata.TipoPortata);

                    TipiPortata.Add(wndEditTipoPortata.TipoPortata);

                    BindTipiPortate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// After saving, the cached type is replaced by Id. The dish grid is rebound as well
        /// because it has a type column and Portate orders dishes by TipoPortata.Descrizione.
        /// </summary>
        private void btnModificaTipoPortata_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditTipoPortata wndEditTipoPortata = new WndEditTipoPortata(IdUtente);
                wndEditTipoPortata.TipoPortata = (DataAccessLayerProxy.Objects.TipoPortata)dtgTipiPortate.SelectedItem;
                wndEditTipoPortata.PopolaForm();

                if (wndEditTipoPortata.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.TipoPortataManager.Update(wndEditTipoPortata.TipoPortata.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TipoPortataManager.Modify(wndEditTipoPortata.TipoPortata);

                    // Removing through the field and then adding through the property means the
                    // getter first copies and sorts the shortened list and the edited type is
                    // appended to that copy. The rebind just below reads the property again and
                    // sorts it into place.
                    _tipiPortata.Remove(_tipiPortata.Where(o => o.Id == wndEditTipoPortata.TipoPortata.Id).Single());
                    TipiPortata.Add(wndEditTipoPortata.TipoPortata);

                    BindTipiPortate();
                    BindPortate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Deletes the type taken from the clicked row's DataContext, local store first and then
        /// the proxy, and also redraws the dish grid. The cached dishes are not changed here, so
        /// any dish that belongs to this type stays in _portate.
        /// </summary>
        private void btnEliminaTipoPortata_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MessageBox.Show(Presentation.Resources.Strings.ConfermaCancellazioneTipoPortata, Presentation.Resources.Strings.Conferma, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    DataAccessLayerProxy.Objects.TipoPortata tipoPortata = (DataAccessLayerProxy.Objects.TipoPortata)((Button)sender).DataContext;
                    DataAccessLayer.Managers.TipoPortataManager.Remove(tipoPortata.Id.ToString());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TipoPortataManager.Remove(tipoPortata.Id);

                    _tipiPortata.Remove(_tipiPortata.Where(o => o.Id == tipoPortata.Id).Single());

                    BindTipiPortate();
                    BindPortate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        #endregion TipoPortata

        #endregion Events

        #endregion TipiPortata

        #region Portata

        #region Properties

        /// <summary>
        /// Lazy loader for dishes. GetAllLocal receives an empty string, and GetAll(IdUtente) is
        /// used when the local list is empty.
        /// </summary>
        private List<DataAccessLayerProxy.Objects.Portata> Portate
        {
            get
            {
                if (_portate == null)
                {
                    _portate = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).PortataManager.GetAllLocal(string.Empty);

                    // This Count check reads the property itself. Because _portate is already set
                    // at this point, the nested read skips loading and only sorts, so an empty
                    // local list still leads to the GetAll fallback.
                    if (Portate.Count == 0)
                        _portate = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).PortataManager.GetAll(IdUtente);
                }

                // OrderBy is a stable sort, so ordering by Nome and then by
                // TipoPortata.Descrizione groups the dishes by type with names in order inside
                // each group. For example, (Primi, Risotto), (Dolci, Tiramisù), (Primi, Carbonara)
                // becomes Dolci/Tiramisù, Primi/Carbonara, Primi/Risotto. Every cached dish needs
                // a non-null TipoPortata, or this sort throws NullReferenceException.
                _portate = new List<Portata>(_portate.OrderBy(o => o.Nome).OrderBy(o => o.TipoPortata.Descrizione));
                return _portate;
            }

            set
            {
                _portate = value;
            }
        }

        #endregion Properties

        #region Events

        #region Portata

        /// <summary>
        /// The grid gets a lazily evaluated filtered sequence, not a list. It keeps the dishes
        /// whose Nome contains the search box text, with both sides lower-cased. An empty box
        /// matches every dish because Contains with an empty string is true, and typing "car" keeps
        /// "Carbonara". Focus returns to the search box after every rebind, including rebinds
        /// triggered by the buttons and checkboxes.
        /// </summary>
        private void BindPortate()
        {
            dtgPortate.ItemsSource = null;
            dtgPortate.ItemsSource = Portate.Where(o => o.Nome.ToLower().Contains(txtCercaPortate.Text.ToLower()));
            txtCercaPortate.Focus();
        }

        /// <summary>
        /// Fires on each keystroke, and each call re-reads Portate, which copies and re-sorts the
        /// whole cache before filtering.
        /// </summary>
        private void TxtCercaPortate_TextChanged(object sender, TextChangedEventArgs e)
        {
            BindPortate();
        }

        /// <summary>
        /// Adds a dish through a blank dialog, saving it to the local store first and then through
        /// the proxy before caching it.
        /// </summary>
        private void btnAggiungiPortata_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditPortata wndEditPortata = new WndEditPortata(IdUtente);
                wndEditPortata.PopolaForm();

                if (wndEditPortata.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.PortataManager.Add(wndEditPortata.Portata.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).PortataManager.Add(wndEditPortata.Portata);

                    // The new dish is given its TipoPortata object, looked up by IdTipoPortata,
                    // because the Portate sort reads TipoPortata.Descrizione. If no cached type
                    // has that Id, Single throws after the dish is already stored in both places,
                    // and the handler only shows the message.
                    wndEditPortata.Portata.TipoPortata = this.TipiPortata.Where(o => o.Id == wndEditPortata.Portata.IdTipoPortata).Single();
                    Portate.Add(wndEditPortata.Portata);

                    BindPortate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Uses the same replace-by-Id pattern as tables. Because Portate re-sorts on every read,
        /// the edited dish reappears in its type-and-name position rather than at the end.
        /// TipoPortata is not looked up again here, unlike when adding, so the dish keeps whatever
        /// type object it holds when the dialog closes.
        /// </summary>
        private void btnModificaPortata_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditPortata wndEditPortata = new WndEditPortata(IdUtente);
                wndEditPortata.Portata = (DataAccessLayerProxy.Objects.Portata)dtgPortate.SelectedItem;
                wndEditPortata.PopolaForm();

                if (wndEditPortata.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.PortataManager.Update(wndEditPortata.Portata.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).PortataManager.Modify(wndEditPortata.Portata);

                    _portate.Remove(_portate.Where(o => o.Id == wndEditPortata.Portata.Id).Single());
                    Portate.Add(wndEditPortata.Portata);

                    BindPortate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// The dish comes from the clicked button's DataContext. The local remove uses the Id as a
        /// string and the proxy remove uses the Guid, then the cached entry is dropped and the
        /// filtered grid is redrawn with the current search text.
        /// </summary>
        private void btnEliminaPortata_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MessageBox.Show(Presentation.Resources.Strings.ConfermaCancellazionePortata, Presentation.Resources.Strings.Conferma, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    DataAccessLayerProxy.Objects.Portata portata = (DataAccessLayerProxy.Objects.Portata)((Button)sender).DataContext;
                    DataAccessLayer.Managers.PortataManager.Remove(portata.Id.ToString());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).PortataManager.Remove(portata.Id);

                    _portate.Remove(_portate.Where(o => o.Id == portata.Id).Single());

                    BindPortate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Handler for the Attivo checkbox on a dish row, taken from dtgPortate.SelectedItem. The
        /// flag is set before the try block, so a failed save leaves the new value on the in-memory
        /// dish. The proxy Modify runs before the local Update.
        /// </summary>
        private void OnClickPortataAttiva(object sender, RoutedEventArgs e)
        {
            DataAccessLayerProxy.Objects.Portata portataSelezionata = (DataAccessLayerProxy.Objects.Portata)dtgPortate.SelectedItem;
            portataSelezionata.Attivo = ((CheckBox)sender).IsChecked.Value;
            try
            {
                portataSelezionata.DataUltimaModifica = DateTime.Now;
                DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).PortataManager.Modify(portataSelezionata);
                DataAccessLayer.Managers.PortataManager.Update(portataSelezionata.GetLocal());
                BindPortate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Follows the same flow as OnClickPortataAttiva for the VisibileACliente flag: set it on
        /// the selected dish, stamp DataUltimaModifica, call the proxy Modify, then the local
        /// Update, then rebind.
        /// </summary>
        private void OnClickPortataVisibileACliente(object sender, RoutedEventArgs e)
        {
            DataAccessLayerProxy.Objects.Portata portataSelezionata = (DataAccessLayerProxy.Objects.Portata)dtgPortate.SelectedItem;
            portataSelezionata.VisibileACliente = ((CheckBox)sender).IsChecked.Value;
            try
            {
                portataSelezionata.DataUltimaModifica = DateTime.Now;
                DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).PortataManager.Modify(portataSelezionata);
                DataAccessLayer.Managers.PortataManager.Update(portataSelezionata.GetLocal());
                BindPortate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Only the GestisciInMagazzino flag is changed on the object here. The stock-level and
        /// threshold values shown in the neighbouring columns are left as they are, and the same
        /// proxy-then-local save order applies.
        /// </summary>
        private void OnClickPortataMagazzino(object sender, RoutedEventArgs e)
        {
            DataAccessLayerProxy.Objects.Portata portataSelezionata = (DataAccessLayerProxy.Objects.Portata)dtgPortate.SelectedItem;
            portataSelezionata.GestisciInMagazzino = ((CheckBox)sender).IsChecked.Value;
            try
            {
                portataSelezionata.DataUltimaModifica = DateTime.Now;
                DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).PortataManager.Modify(portataSelezionata);
                DataAccessLayer.Managers.PortataManager.Update(portataSelezionata.GetLocal());
                BindPortate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        #endregion Portata

        #endregion Events

        #endregion Portata

        #endregion Region Portate

        #region Region Bevande

        #region TipiBevanda

        #region Properties

        /// <summary>
        /// Loads drink types the same way TipiPortata loads dish types: the local store first,
        /// GetAll(IdUtente) when that is empty, and a new list sorted by lower-cased Descrizione on
        /// every read. Add on the returned list persists because the field is reassigned to it.
        /// </summary>
        private List<DataAccessLayerProxy.Objects.TipoBevanda> TipiBevanda
        {
            get
            {
                if (_tipiBevanda == null)
                {
                    _tipiBevanda = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TipoBevandaManager.GetAllLocal();

                    if (_tipiBevanda.Count == 0)
                        _tipiBevanda = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TipoBevandaManager.GetAll(IdUtente);
                }

                _tipiBevanda = new List<TipoBevanda>(_tipiBevanda.OrderBy(o => o.Descrizione.ToLower()));
                return _tipiBevanda;
            }

            set
            {
                _tipiBevanda = value;
            }
        }

        #endregion Properties

        #region Events

        #region TipoBevanda

        /// <summary>
        /// Clearing and reassigning shows the freshly sorted drink types. The drink grid is not
        /// redrawn here; the edit and delete handlers call BindBevande themselves.
        /// </summary>
        private void BindTipiBevande()
        {
            dtgTipiBevande.ItemsSource = null;
            dtgTipiBevande.ItemsSource = TipiBevanda;
        }

        /// <summary>
        /// Saves a new drink type to the local store first and then through the proxy, then caches
        /// it. Its sorted position is applied by the rebind that follows.
        /// </summary>
        private void btnAggiungiTipoBevanda_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditTipoBevanda wndEditTipoBevanda = new WndEditTipoBevanda(IdUtente);
                wndEditTipoBevanda.PopolaForm();

                if (wndEditTipoBevanda.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.TipoBevandaManager.Add(wndEditTipoBevanda.TipoBevanda.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TipoBevandaManager.Add(wndEditTipoBevanda.TipoBevanda);

                    TipiBevanda.Add(wndEditTipoBevanda.TipoBevanda);

                    BindTipiBevande();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Replaces the cached drink type by Id after both saves, then redraws the drink grid too,
        /// because Bevande orders drinks by TipoBevanda.Descrizione.
        /// </summary>
        private void btnModificaTipoBevanda_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditTipoBevanda wndEditTipoBevanda = new WndEditTipoBevanda(IdUtente);
                wndEditTipoBevanda.TipoBevanda = (DataAccessLayerProxy.Objects.TipoBevanda)dtgTipiBevande.SelectedItem;
                wndEditTipoBevanda.PopolaForm();

                if (wndEditTipoBevanda.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.TipoBevandaManager.Update(wndEditTipoBevanda.TipoBevanda.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TipoBevandaManager.Modify(wndEditTipoBevanda.TipoBevanda);

                    // Single throws InvalidOperationException unless exactly one cached type has
                    // this Id, after both stores have already been updated.
                    _tipiBevanda.Remove(_tipiBevanda.Where(o => o.Id == wndEditTipoBevanda.TipoBevanda.Id).Single());
                    TipiBevanda.Add(wndEditTipoBevanda.TipoBevanda);

                    BindTipiBevande();
                    BindBevande();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Deletes the drink type from the clicked row's DataContext and redraws the drink grid.
        /// Cached drinks of this type are left in _bevande.
        /// </summary>
        private void btnEliminaTipoBevanda_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MessageBox.Show(Presentation.Resources.Strings.ConfermaCancellazioneTipoBevanda, Presentation.Resources.Strings.Conferma, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    DataAccessLayerProxy.Objects.TipoBevanda tipoBevanda = (DataAccessLayerProxy.Objects.TipoBevanda)((Button)sender).DataContext;
                    DataAccessLayer.Managers.TipoBevandaManager.Remove(tipoBevanda.Id.ToString());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TipoBevandaManager.Remove(tipoBevanda.Id);

                    _tipiBevanda.Remove(_tipiBevanda.Where(o => o.Id == tipoBevanda.Id).Single());

                    BindTipiBevande();
                    BindBevande();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        #endregion TipoBevanda

        #endregion Events

        #endregion TipiBevanda

        #region Bevanda

        #region Properties

        /// <summary>
        /// Unlike Portate, this Count check reads the field directly, so no nested property read is
        /// involved. The result is the same: an empty local list leads to GetAll(IdUtente).
        /// </summary>
        private List<DataAccessLayerProxy.Objects.Bevanda> Bevande
        {
            get
            {
                if (_bevande == null)
                {
                    _bevande = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).BevandaManager.GetAllLocal(string.Empty);

                    if (_bevande.Count == 0)
                        _bevande = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).BevandaManager.GetAll(IdUtente);
                }

                // The stable sort gives drinks grouped by type, with names in order inside each
                // group. For example, (Vini, Rosso), (Birre, Pils), (Vini, Bianco) becomes
                // Birre/Pils, Vini/Bianco, Vini/Rosso. Each drink needs a non-null TipoBevanda.
                _bevande = new List<Bevanda>(_bevande.OrderBy(o => o.Nome).OrderBy(o => o.TipoBevanda.Descrizione));
                return _bevande;
            }

            set
            {
                _bevande = value;
            }
        }

        #endregion Properties

        #region Events

        #region Bevanda

        /// <summary>
        /// Filters on lower-cased Nome against the lower-cased search text; an empty box shows
        /// every drink. Focus goes back to the drink search box after every rebind.
        /// </summary>
        private void BindBevande()
        {
            dtgBevande.ItemsSource = null;
            dtgBevande.ItemsSource = Bevande.Where(o => o.Nome.ToLower().Contains(txtCercaBevande.Text.ToLower()));
            txtCercaBevande.Focus();
        }

        /// <summary>
        /// Each keystroke rebinds, which copies, re-sorts and filters the whole drink cache.
        /// </summary>
        private void TxtCercaBevande_TextChanged(object sender, TextChangedEventArgs e)
        {
            BindBevande();
        }

        /// <summary>
        /// Adds a drink through a blank dialog, saving it to the local store first and then through
        /// the proxy.
        /// </summary>
        private void btnAggiungiBevanda_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditBevanda wndEditBevanda = new WndEditBevanda(IdUtente);
                wndEditBevanda.PopolaForm();

                if (wndEditBevanda.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.BevandaManager.Add(wndEditBevanda.Bevanda.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).BevandaManager.Add(wndEditBevanda.Bevanda);

                    // TipoBevanda is filled from the cached types by IdTipoBevanda so that the
                    // Bevande sort can read its Descrizione. A missing Id makes Single throw after
                    // both saves have run.
                    wndEditBevanda.Bevanda.TipoBevanda = this.TipiBevanda.Where(o => o.Id == wndEditBevanda.Bevanda.IdTipoBevanda).Single();
                    Bevande.Add(wndEditBevanda.Bevanda);

                    BindBevande();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Replaces the cached drink by Id after both saves. The re-sorting getter then places it
        /// among its type group.
        /// </summary>
        private void btnModificaBevanda_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditBevanda wndEditBevanda = new WndEditBevanda(IdUtente);
                wndEditBevanda.Bevanda = (DataAccessLayerProxy.Objects.Bevanda)dtgBevande.SelectedItem;
                wndEditBevanda.PopolaForm();

                if (wndEditBevanda.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.BevandaManager.Update(wndEditBevanda.Bevanda.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).BevandaManager.Modify(wndEditBevanda.Bevanda);

                    _bevande.Remove(_bevande.Where(o => o.Id == wndEditBevanda.Bevanda.Id).Single());
                    Bevande.Add(wndEditBevanda.Bevanda);

                    BindBevande();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// The drink comes from the clicked row's DataContext. It is removed locally by its Id as a
        /// string and from the proxy by the Guid, then dropped from the cache.
        /// </summary>
        private void btnEliminaBevanda_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MessageBox.Show(Presentation.Resources.Strings.ConfermaCancellazioneBevanda, Presentation.Resources.Strings.Conferma, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    DataAccessLayerProxy.Objects.Bevanda bevanda = (DataAccessLayerProxy.Objects.Bevanda)((Button)sender).DataContext;
                    DataAccessLayer.Managers.BevandaManager.Remove(bevanda.Id.ToString());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).BevandaManager.Remove(bevanda.Id);

                    _bevande.Remove(_bevande.Where(o => o.Id == bevanda.Id).Single());

                    BindBevande();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Handler for the Attivo checkbox on a drink row, read from dtgBevande.SelectedItem. The
        /// flag is set before the try block, then saved through the proxy first and the local store
        /// second.
        /// </summary>
        private void OnClickBevandaAttiva(object sender, RoutedEventArgs e)
        {
            DataAccessLayerProxy.Objects.Bevanda bevandaSelezionata = (DataAccessLayerProxy.Objects.Bevanda)dtgBevande.SelectedItem;
            bevandaSelezionata.Attivo = ((CheckBox)sender).IsChecked.Value;
            try
            {
                bevandaSelezionata.DataUltimaModifica = DateTime.Now;
                DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).BevandaManager.Modify(bevandaSelezionata);
                DataAccessLayer.Managers.BevandaManager.Update(bevandaSelezionata.GetLocal());
                BindBevande();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Same flow as OnClickBevandaAttiva, applied to the VisibileACliente flag.
        /// </summary>
        private void OnClickBevandaVisibileACliente(object sender, RoutedEventArgs e)
        {
            DataAccessLayerProxy.Objects.Bevanda bevandaSelezionata = (DataAccessLayerProxy.Objects.Bevanda)dtgBevande.SelectedItem;
            bevandaSelezionata.VisibileACliente = ((CheckBox)sender).IsChecked.Value;
            try
            {
                bevandaSelezionata.DataUltimaModifica = DateTime.Now;
                DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).BevandaManager.Modify(bevandaSelezionata);
                DataAccessLayer.Managers.BevandaManager.Update(bevandaSelezionata.GetLocal());
                BindBevande();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Same flow as OnClickBevandaAttiva, applied to the GestisciInMagazzino flag. The stock
        /// quantity and threshold on the object are not touched here.
        /// </summary>
        private void OnClickBevandaMagazzino(object sender, RoutedEventArgs e)
        {
            DataAccessLayerProxy.Objects.Bevanda bevandaSelezionata = (DataAccessLayerProxy.Objects.Bevanda)dtgBevande.SelectedItem;
            bevandaSelezionata.GestisciInMagazzino = ((CheckBox)sender).IsChecked.Value;
            try
            {
                bevandaSelezionata.DataUltimaModifica = DateTime.Now;
                DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).BevandaManager.Modify(bevandaSelezionata);
                DataAccessLayer.Managers.BevandaManager.Update(bevandaSelezionata.GetLocal());
                BindBevande();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        #endregion Bevanda

        #endregion Events

        #endregion Bevanda

        #endregion Region Bevande

        #region Region Ingredienti

        #region Properties

        /// <summary>
        /// Lazy loader for ingredients, with the same local-then-GetAll fallback. Despite the
        /// nullable annotation, the getter never returns null: it either returns a list or throws.
        /// </summary>
        private List<DataAccessLayerProxy.Objects.Ingrediente>? Ingredienti
        {
            get
            {
                if (_ingredienti == null)
                {
                    _ingredienti = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).IngredienteManager.GetAllLocal(string.Empty);
                    if (_ingredienti.Count == 0)
                        _ingredienti = DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).IngredienteManager.GetAll(IdUtente);
                }

                // Sorts by Descrizione with the default string comparer, without the ToLower used
                // for the type lists. The null-forgiving operators only silence compiler warnings
                // and check nothing at run time.
                _ingredienti = new List<Ingrediente>(_ingredienti!.OrderBy(o => o.Descrizione!));
                return _ingredienti;
            }

            set
            {
                _ingredienti = value;
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Filters ingredients on lower-cased Descrizione rather than on a name. An ingredient with
        /// a null Descrizione makes this filter throw NullReferenceException when the grid
        /// enumerates it.
        /// </summary>
        private void BindIngredienti()
        {
            dtgIngredienti.ItemsSource = null;
            dtgIngredienti.ItemsSource = Ingredienti.Where(o => o.Descrizione.ToLower().Contains(txtCercaIngredienti.Text.ToLower()));
            txtCercaIngredienti.Focus();
            
        }

        /// <summary>
        /// Rebinds on every keystroke in the ingredient search box.
        /// </summary>
        private void TxtCercaIngredienti_TextChanged (object sender, TextChangedEventArgs e)
        {
            BindIngredienti();
        }

        /// <summary>
        /// Saves the new ingredient to the local store first and then through the proxy. No type
        /// lookup is needed because ingredients are sorted only by their own Descrizione.
        /// </summary>
        private void btnAggiungiIngrediente_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditIngrediente wndEditIngrediente = new WndEditIngrediente(IdUtente);
                wndEditIngrediente.PopolaForm();

                if (wndEditIngrediente.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.IngredienteManager.Add(wndEditIngrediente.Ingrediente.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).IngredienteManager.Add(wndEditIngrediente.Ingrediente);

                    this.Ingredienti.Add(wndEditIngrediente.Ingrediente);

                    BindIngredienti();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Replaces the cached ingredient by Id after both saves. The next read re-sorts it by
        /// Descrizione.
        /// </summary>
        private void btnModificaIngrediente_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WndEditIngrediente wndEditIngrediente = new WndEditIngrediente(IdUtente);
                wndEditIngrediente.Ingrediente = (DataAccessLayerProxy.Objects.Ingrediente)dtgIngredienti.SelectedItem;
                wndEditIngrediente.PopolaForm();

                if (wndEditIngrediente.ShowDialog().Value)
                {
                    DataAccessLayer.Managers.IngredienteManager.Update(wndEditIngrediente.Ingrediente.GetLocal());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).IngredienteManager.Modify(wndEditIngrediente.Ingrediente);

                    _ingredienti.Remove(_ingredienti.Where(o => o.Id == wndEditIngrediente.Ingrediente.Id).Single());
                    Ingredienti.Add(wndEditIngrediente.Ingrediente);

                    BindIngredienti();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// The ingredient comes from the clicked row's DataContext. It is removed locally by its Id
        /// as a string and from the proxy by the Guid, then dropped from the cache.
        /// </summary>
        private void btnEliminaIngrediente_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MessageBox.Show(Presentation.Resources.Strings.ConfermaCancellazioneIngrediente, Presentation.Resources.Strings.Conferma, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    DataAccessLayerProxy.Objects.Ingrediente ingrediente = (DataAccessLayerProxy.Objects.Ingrediente)((Button)sender).DataContext;
                    DataAccessLayer.Managers.IngredienteManager.Remove(ingrediente.Id.ToString());
                    DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).IngredienteManager.Remove(ingrediente.Id);

                    _ingredienti.Remove(_ingredienti.Where(o => o.Id == ingrediente.Id).Single());

                    BindIngredienti();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Handler for the Attivo checkbox on an ingredient row, read from
        /// dtgIngredienti.SelectedItem. The flag is set before the try block, then saved through
        /// the proxy first and the local store second.
        /// </summary>
        private void OnClickIngredienteAttivo(object sender, RoutedEventArgs e)
        {
            DataAccessLayerProxy.Objects.Ingrediente ingredienteSelezionato = (DataAccessLayerProxy.Objects.Ingrediente)dtgIngredienti.SelectedItem;
            ingredienteSelezionato.Attivo = ((CheckBox)sender).IsChecked.Value;
            try
            {
                ingredienteSelezionato.DataUltimaModifica = DateTime.Now;
                DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).IngredienteManager.Modify(ingredienteSelezionato);
                DataAccessLayer.Managers.IngredienteManager.Update(ingredienteSelezionato.GetLocal());
                BindIngredienti();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Same flow as OnClickIngredienteAttivo, applied to the VisibileACliente flag.
        /// </summary>
        private void OnClickIngredienteVisibileACliente(object sender, RoutedEventArgs e)
        {
            DataAccessLayerProxy.Objects.Ingrediente ingredienteSelezionato = (DataAccessLayerProxy.Objects.Ingrediente)dtgIngredienti.SelectedItem;
            ingredienteSelezionato.VisibileACliente = ((CheckBox)sender).IsChecked.Value;
            try
            {
                ingredienteSelezionato.DataUltimaModifica = DateTime.Now;
                DataAccessLayerProxy.Managers.Base.DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).IngredienteManager.Modify(ingredienteSelezionato);
                DataAccessLayer.Managers.IngredienteManager.Update(ingredienteSelezionato.GetLocal());
                BindIngredienti();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        #endregion Events

        #endregion Region Ingredienti

        #region Methods

        /// <summary>
        /// Called from the constructor. Each Bind call reads its lazy property, so this is where
        /// all six lists are first fetched from the local store or from GetAll.
        /// </summary>
        private void BindGriglie()
        {
            BindTavoli();

            BindTipiPortate();
            BindPortate();

            BindTipiBevande();
            BindBevande();

            BindIngredienti();
        }

        #endregion Methods

        /// <summary>
        /// Finds the FadeOut storyboard, aims it at this window and starts it. The call to
        /// base.OnClosing is moved into the storyboard's Completed event, so it runs after the fade
        /// finishes rather than during this call.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // FindResource throws if no resource named FadeOut is found. The as-cast gives null if
            // that resource is not a Storyboard.
            Storyboard fadeOutStoryboard = FindResource("FadeOut") as Storyboard;
            fadeOutStoryboard.Completed += (sender1, e1) =>
            {
                base.OnClosing(e);
            };

            // Storyboard.Target is inherited by the child timelines, so any animation without its
            // own target acts on this window.
            Storyboard.SetTarget(fadeOutStoryboard, this);
            fadeOutStoryboard.Begin();
        }

        /// <summary>
        /// Opens the ticket window modally for the same user. Its dialog result is ignored.
        /// </summary>
        private void btnGeneraTicket_Click(object sender, RoutedEventArgs e)
        {
            new Consegne.WndGeneraTicket(IdUtente).ShowDialog();
        }
    }
}
