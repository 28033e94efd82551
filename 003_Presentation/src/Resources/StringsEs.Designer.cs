namespace Presentation.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringsEs {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringsEs() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Presentation.Resources.StringsEs", typeof(StringsEs).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche delle risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiungi coperto.
        /// </summary>
        internal static string AbilitaCoperto {
            get {
                return ResourceManager.GetString("AbilitaCoperto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiungi servizio.
        /// </summary>
        internal static string AbilitaServizio {
            get {
                return ResourceManager.GetString("AbilitaServizio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessun account trovato per l&apos;email inserita.
        /// </summary>
        internal static string AccountNonTrovatoPerEmail {
            get {
                return ResourceManager.GetString("AccountNonTrovatoPerEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiorna.
        /// </summary>
        internal static string Aggiorna {
            get {
                return ResourceManager.GetString("Aggiorna", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiungi.
        /// </summary>
        internal static string AggiungiSconto {
            get {
                return ResourceManager.GetString("AggiungiSconto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenzione.
        /// </summary>
        internal static string Attenzione {
            get {
                return ResourceManager.GetString("Attenzione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bevande.
        /// </summary>
        internal static string Bevande {
            get {
                return ResourceManager.GetString("Bevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Annulla.
        /// </summary>
        internal static string BtnAnnulla {
            get {
                return ResourceManager.GetString("BtnAnnulla", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Annulla comanda.
        /// </summary>
        internal static string BtnAnnullaEvasioneComanda {
            get {
                return ResourceManager.GetString("BtnAnnullaEvasioneComanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Riprendi.
        /// </summary>
        internal static string BtnApri {
            get {
                return ResourceManager.GetString("BtnApri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Carica magazzino.
        /// </summary>
        internal static string BtnCaricaMagazzino {
            get {
                return ResourceManager.GetString("BtnCaricaMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conferma.
        /// </summary>
        internal static string BtnConferma {
            get {
                return ResourceManager.GetString("BtnConferma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Evadi comanda.
        /// </summary>
        internal static string BtnEvadiComanda {
            get {
                return ResourceManager.GetString("BtnEvadiComanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Evadi comanda parziale.
        /// </summary>
        internal static string BtnEvadiComandaParziale {
            get {
                return ResourceManager.GetString("BtnEvadiComandaParziale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Finito.
        /// </summary>
        internal static string BtnFinito {
            get {
                return ResourceManager.GetString("BtnFinito", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ok.
        /// </summary>
        internal static string BtnOk {
            get {
                return ResourceManager.GetString("BtnOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ordinazione.
        /// </summary>
        internal static string BtnOrdinazione {
            get {
                return ResourceManager.GetString("BtnOrdinazione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Salva.
        /// </summary>
        internal static string BtnSalva {
            get {
                return ResourceManager.GetString("BtnSalva", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scarica magazzino.
        /// </summary>
        internal static string BtnScaricaMagazzino {
            get {
                return ResourceManager.GetString("BtnScaricaMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Seleziona foto.
        /// </summary>
        internal static string BtnSelezionaFoto {
            get {
                return ResourceManager.GetString("BtnSelezionaFoto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampa comanda.
        /// </summary>
        internal static string BtnStampaComanda {
            get {
                return ResourceManager.GetString("BtnStampaComanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cameriere.
        /// </summary>
        internal static string Cameriere {
            get {
                return ResourceManager.GetString("Cameriere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Carica.
        /// </summary>
        internal static string Carica {
            get {
                return ResourceManager.GetString("Carica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gestisci ingrediente in magazzino.
        /// </summary>
        internal static string ChkGestisciInMagazzino {
            get {
                return ResourceManager.GetString("ChkGestisciInMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero comande effettuate.
        /// </summary>
        internal static string ComandeEffettuate {
            get {
                return ResourceManager.GetString("ComandeEffettuate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conferma?.
        /// </summary>
        internal static string Conferma {
            get {
                return ResourceManager.GetString("Conferma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi di voler annullare la comanda?.
        /// </summary>
        internal static string ConfermaAnnullamentoComanda {
            get {
                return ResourceManager.GetString("ConfermaAnnullamentoComanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi di voler cancellare la bevanda?.
        /// </summary>
        internal static string ConfermaCancellazioneBevanda {
            get {
                return ResourceManager.GetString("ConfermaCancellazioneBevanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi di voler cancellare l&apos;ingrediente?.
        /// </summary>
        internal static string ConfermaCancellazioneIngrediente {
            get {
                return ResourceManager.GetString("ConfermaCancellazioneIngrediente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi di voler cancellare la portata?.
        /// </summary>
        internal static string ConfermaCancellazionePortata {
            get {
                return ResourceManager.GetString("ConfermaCancellazionePortata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi di voler cancellare le statistiche?.
        /// </summary>
        internal static string ConfermaCancellazioneStatistiche {
            get {
                return ResourceManager.GetString("ConfermaCancellazioneStatistiche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi di voler cancellare il tavolo?.
        /// </summary>
        internal static string ConfermaCancellazioneTavolo {
            get {
                return ResourceManager.GetString("ConfermaCancellazioneTavolo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi di voler cancellare il tipo di bevanda?.
        /// </summary>
        internal static string ConfermaCancellazioneTipoBevanda {
            get {
                return ResourceManager.GetString("ConfermaCancellazioneTipoBevanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi di voler eliminare il tipo di portata?.
        /// </summary>
        internal static string ConfermaCancellazioneTipoPortata {
            get {
                return ResourceManager.GetString("ConfermaCancellazioneTipoPortata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi di voler eliminare la comanda della bevanda?.
        /// </summary>
        internal static string ConfermaEliminazioneComandaBevanda {
            get {
                return ResourceManager.GetString("ConfermaEliminazioneComandaBevanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi di voler eliminare la comanda della portata?.
        /// </summary>
        internal static string ConfermaEliminazioneComandaPortata {
            get {
                return ResourceManager.GetString("ConfermaEliminazioneComandaPortata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero conti saldati.
        /// </summary>
        internal static string ContiSaldati {
            get {
                return ResourceManager.GetString("ContiSaldati", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero coperti effettuati.
        /// </summary>
        internal static string CopertiEffettuati {
            get {
                return ResourceManager.GetString("CopertiEffettuati", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il costo del coperto non è valido.
        /// </summary>
        internal static string CostoCopertoNonValido {
            get {
                return ResourceManager.GetString("CostoCopertoNonValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il costo non è valido.
        /// </summary>
        internal static string CostoNonValido {
            get {
                return ResourceManager.GetString("CostoNonValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a dd/MM/yyyy.
        /// </summary>
        internal static string DateFormat {
            get {
                return ResourceManager.GetString("DateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dati attivita.
        /// </summary>
        internal static string DatiAttivita {
            get {
                return ResourceManager.GetString("DatiAttivita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dati Cliente.
        /// </summary>
        internal static string DatiCliente {
            get {
                return ResourceManager.GetString("DatiCliente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Descrizione ingrediente obbligatoria.
        /// </summary>
        internal static string DescrizioneIngredienteObbligatoria {
            get {
                return ResourceManager.GetString("DescrizioneIngredienteObbligatoria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Descrizione tipo bevanda obbligatoria.
        /// </summary>
        internal static string DescrizioneTipoBevandaObbligatoria {
            get {
                return ResourceManager.GetString("DescrizioneTipoBevandaObbligatoria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Descrizione tipo portata obbligatoria.
        /// </summary>
        internal static string DescrizioneTipoPortataObbligatoria {
            get {
                return ResourceManager.GetString("DescrizioneTipoPortataObbligatoria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserire un indirizzo valido.
        /// </summary>
        internal static string DigitareIndirizzoCliente {
            get {
                return ResourceManager.GetString("DigitareIndirizzoCliente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserire un nome attività valido.
        /// </summary>
        internal static string DigitareNomeAttivita {
            get {
                return ResourceManager.GetString("DigitareNomeAttivita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserire un nome cliente valido.
        /// </summary>
        internal static string DigitareNomeCliente {
            get {
                return ResourceManager.GetString("DigitareNomeCliente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserire un numero di telefono valido.
        /// </summary>
        internal static string DigitareTelefonoCliente {
            get {
                return ResourceManager.GetString("DigitareTelefonoCliente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a la dimensione dei caratteri non è valida.
        /// </summary>
        internal static string DimensioneCaratteriNonValida {
            get {
                return ResourceManager.GetString("DimensioneCaratteriNonValida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Domenica.
        /// </summary>
        internal static string Domenica {
            get {
                return ResourceManager.GetString("Domenica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attiva.
        /// </summary>
        internal static string DtgAttiva {
            get {
                return ResourceManager.GetString("DtgAttiva", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attivo.
        /// </summary>
        internal static string DtgAttivo {
            get {
                return ResourceManager.GetString("DtgAttivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Carica.
        /// </summary>
        internal static string DtgCarica {
            get {
                return ResourceManager.GetString("DtgCarica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Costo.
        /// </summary>
        internal static string DtgCosto {
            get {
                return ResourceManager.GetString("DtgCosto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Descrizione.
        /// </summary>
        internal static string DtgDescrizione {
            get {
                return ResourceManager.GetString("DtgDescrizione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Elimina.
        /// </summary>
        internal static string DtgElimina {
            get {
                return ResourceManager.GetString("DtgElimina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Foto.
        /// </summary>
        internal static string DtgFoto {
            get {
                return ResourceManager.GetString("DtgFoto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Magazzino.
        /// </summary>
        internal static string DtgGestisciInMagazzino {
            get {
                return ResourceManager.GetString("DtgGestisciInMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Quantità.
        /// </summary>
        internal static string DtgGiacenzaMagazzino {
            get {
                return ResourceManager.GetString("DtgGiacenzaMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modifica.
        /// </summary>
        internal static string DtgModifica {
            get {
                return ResourceManager.GetString("DtgModifica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome.
        /// </summary>
        internal static string DtgNome {
            get {
                return ResourceManager.GetString("DtgNome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero.
        /// </summary>
        internal static string DtgNumero {
            get {
                return ResourceManager.GetString("DtgNumero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scarica.
        /// </summary>
        internal static string DtgScarica {
            get {
                return ResourceManager.GetString("DtgScarica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Soglia min.
        /// </summary>
        internal static string DtgSogliaAlertMagazzino {
            get {
                return ResourceManager.GetString("DtgSogliaAlertMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo.
        /// </summary>
        internal static string DtgTipo {
            get {
                return ResourceManager.GetString("DtgTipo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;email del magazzino non è valida.
        /// </summary>
        internal static string EmailMagazzinoNonValida {
            get {
                return ResourceManager.GetString("EmailMagazzinoNonValida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;e-mail del magazzino è obbligatoria.
        /// </summary>
        internal static string EmailMagazzinoObbligatoria {
            get {
                return ResourceManager.GetString("EmailMagazzinoObbligatoria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Email non valida.
        /// </summary>
        internal static string EmailNonValida {
            get {
                return ResourceManager.GetString("EmailNonValida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;email è obbligatoria.
        /// </summary>
        internal static string EmailObbligatoria {
            get {
                return ResourceManager.GetString("EmailObbligatoria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore nella connessione.
        /// </summary>
        internal static string ErroreConnessione {
            get {
                return ResourceManager.GetString("ErroreConnessione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fascia oraria.
        /// </summary>
        internal static string FasciaOraria {
            get {
                return ResourceManager.GetString("FasciaOraria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Genera QR.
        /// </summary>
        internal static string GeneraQRCode {
            get {
                return ResourceManager.GetString("GeneraQRCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Genera ticket.
        /// </summary>
        internal static string GeneraTicket {
            get {
                return ResourceManager.GetString("GeneraTicket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La quantità in magazzino non è valida.
        /// </summary>
        internal static string GiacenzaMagazzinoNonValida {
            get {
                return ResourceManager.GetString("GiacenzaMagazzinoNonValida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;ordinazione è stata già evasa da un altro cameriere.
        /// </summary>
        internal static string GiaProcessata {
            get {
                return ResourceManager.GetString("GiaProcessata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Giovedì.
        /// </summary>
        internal static string Giovedi {
            get {
                return ResourceManager.GetString("Giovedi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è possibile cancellare questo tavolo poiché ci sono ancora conti collegati ad esso!.
        /// </summary>
        internal static string ImpossibileEliminareTavoloContiCollegati {
            get {
                return ResourceManager.GetString("ImpossibileEliminareTavoloContiCollegati", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni salvate con successo.
        /// </summary>
        internal static string ImpostazioniSalvateConSuccesso {
            get {
                return ResourceManager.GetString("ImpostazioniSalvateConSuccesso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Via e numero attività.
        /// </summary>
        internal static string IndirizzoAttivita {
            get {
                return ResourceManager.GetString("IndirizzoAttivita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comanda n°{0} tavolo {1}.
        /// </summary>
        internal static string IntestazioneComanda {
            get {
                return ResourceManager.GetString("IntestazioneComanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conto tavolo {0} {1}.
        /// </summary>
        internal static string IntestazioneConto {
            get {
                return ResourceManager.GetString("IntestazioneConto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Costo euro.
        /// </summary>
        internal static string LblCosto {
            get {
                return ResourceManager.GetString("LblCosto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Descrizione.
        /// </summary>
        internal static string LblDescrizione {
            get {
                return ResourceManager.GetString("LblDescrizione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Giacenza magazzino.
        /// </summary>
        internal static string LblGiacenzaMagazzino {
            get {
                return ResourceManager.GetString("LblGiacenzaMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Descrizione.
        /// </summary>
        internal static string LblHeaderDescrizione {
            get {
                return ResourceManager.GetString("LblHeaderDescrizione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Foto.
        /// </summary>
        internal static string LblHeaderFoto {
            get {
                return ResourceManager.GetString("LblHeaderFoto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome.
        /// </summary>
        internal static string LblNome {
            get {
                return ResourceManager.GetString("LblNome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero.
        /// </summary>
        internal static string LblNumero {
            get {
                return ResourceManager.GetString("LblNumero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Min.:.
        /// </summary>
        internal static string LblSogliaAlertMagazzino {
            get {
                return ResourceManager.GetString("LblSogliaAlertMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo bevanda.
        /// </summary>
        internal static string LblTipoBevanda {
            get {
                return ResourceManager.GetString("LblTipoBevanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo portata.
        /// </summary>
        internal static string LblTipoPortata {
            get {
                return ResourceManager.GetString("LblTipoPortata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a A.
        /// </summary>
        internal static string LetteraAsporto {
            get {
                return ResourceManager.GetString("LetteraAsporto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La licenza scade fra {0} giorni.
        /// </summary>
        internal static string LicenzaInScadenza1 {
            get {
                return ResourceManager.GetString("LicenzaInScadenza1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Per un abbonamento dal costo di {1}{0} mensili, potrai continuare a beneficiare dei riconoscimenti e degli aggiornamenti di PianoBar.
        ///Grazie per aver scelto PianoBar..
        /// </summary>
        internal static string LicenzaInScadenza2 {
            get {
                return ResourceManager.GetString("LicenzaInScadenza2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La licenza è scaduta!.
        /// </summary>
        internal static string LicenzaScaduta {
            get {
                return ResourceManager.GetString("LicenzaScaduta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lingua.
        /// </summary>
        internal static string Lingua {
            get {
                return ResourceManager.GetString("Lingua", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il nome utente/email o la password non sono corretti.
        /// </summary>
        internal static string Login_CredenzialiNonValide {
            get {
                return ResourceManager.GetString("Login_CredenzialiNonValide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lunedì.
        /// </summary>
        internal static string Lunedi {
            get {
                return ResourceManager.GetString("Lunedi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Martedì.
        /// </summary>
        internal static string Martedi {
            get {
                return ResourceManager.GetString("Martedi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mercoledì.
        /// </summary>
        internal static string Mercoledi {
            get {
                return ResourceManager.GetString("Mercoledi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Operazione completata con successo!
        ///Perfavore, ora verifica la casella email che hai specificato per confermare la tua registrazione.
        ///
        ///Se non trovi l&apos;email di conferma nella tua casella principale, controlla nella cartella SPAM
        ///
        ///Se non trovi neppure quell&apos;email, controlla di non aver indicato accidentalmente l&apos;indirizzo sbagliato durante la registrazione.
        ///
        ///Cordiali saluti.
        /// </summary>
        internal static string MessaggioCompletamentoRegistrazione {
            get {
                return ResourceManager.GetString("MessaggioCompletamentoRegistrazione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a m.
        /// </summary>
        internal static string MinutiAbbreviati {
            get {
                return ResourceManager.GetString("MinutiAbbreviati", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &apos;.
        /// </summary>
        internal static string N_ {
            get {
                return ResourceManager.GetString("N_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome attività.
        /// </summary>
        internal static string NomeAttivita {
            get {
                return ResourceManager.GetString("NomeAttivita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome bevanda obbligatorio.
        /// </summary>
        internal static string NomeBevandaObbligatorio {
            get {
                return ResourceManager.GetString("NomeBevandaObbligatorio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome portata obbligatorio.
        /// </summary>
        internal static string NomePortataObbligatorio {
            get {
                return ResourceManager.GetString("NomePortataObbligatorio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Note.
        /// </summary>
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Num. tavolo.
        /// </summary>
        internal static string NumeroTavoloDaComandaAsporto {
            get {
                return ResourceManager.GetString("NumeroTavoloDaComandaAsporto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il numero del tavolo non è valido.
        /// </summary>
        internal static string NumeroTavoloNonValido {
            get {
                return ResourceManager.GetString("NumeroTavoloNonValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Num. mesi abbonamento.
        /// </summary>
        internal static string NumMesi {
            get {
                return ResourceManager.GetString("NumMesi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero ordinazioni totali.
        /// </summary>
        internal static string NumOrdinazioni {
            get {
                return ResourceManager.GetString("NumOrdinazioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Operazione completata con successo.
        /// </summary>
        internal static string OperazioneCompletataConSuccesso {
            get {
                return ResourceManager.GetString("OperazioneCompletataConSuccesso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ora chiusura prenotazioni.
        /// </summary>
        internal static string OraFinePrenotazioni {
            get {
                return ResourceManager.GetString("OraFinePrenotazioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ora apertura prenotazioni.
        /// </summary>
        internal static string OraInizioPrenotazioni {
            get {
                return ResourceManager.GetString("OraInizioPrenotazioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La password non può contenere spazi.
        /// </summary>
        internal static string PasswordContieneSpazi {
            get {
                return ResourceManager.GetString("PasswordContieneSpazi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password modificata con successo.
        /// </summary>
        internal static string PasswordModificataConSuccesso {
            get {
                return ResourceManager.GetString("PasswordModificataConSuccesso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Le due password non corrispondono.
        /// </summary>
        internal static string PasswordNonCorrispondenti {
            get {
                return ResourceManager.GetString("PasswordNonCorrispondenti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La password è obbligatoria.
        /// </summary>
        internal static string PasswordObbligatoria {
            get {
                return ResourceManager.GetString("PasswordObbligatoria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password reimpostata con successo!
        ///Accedi ora con la nuova password.
        ///
        ///Cordiali saluti.
        /// </summary>
        internal static string PasswordReimpostataConSuccesso {
            get {
                return ResourceManager.GetString("PasswordReimpostataConSuccesso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La password è troppo corta, deve avere almeno 8 caratteri.
        /// </summary>
        internal static string PasswordTroppoCorta {
            get {
                return ResourceManager.GetString("PasswordTroppoCorta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La vecchia password non è corretta.
        /// </summary>
        internal static string PasswordVecchiaSbagliata {
            get {
                return ResourceManager.GetString("PasswordVecchiaSbagliata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Percentuale.
        /// </summary>
        internal static string Percentuale {
            get {
                return ResourceManager.GetString("Percentuale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Portate.
        /// </summary>
        internal static string Portate {
            get {
                return ResourceManager.GetString("Portate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Assistenza.
        /// </summary>
        internal static string RichiediAssistenza {
            get {
                return ResourceManager.GetString("RichiediAssistenza", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Rimuovi.
        /// </summary>
        internal static string RimuoviSconto {
            get {
                return ResourceManager.GetString("RimuoviSconto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Rinnova.
        /// </summary>
        internal static string Rinnova {
            get {
                return ResourceManager.GetString("Rinnova", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ripristina conti aperti.
        /// </summary>
        internal static string RipristinaConti {
            get {
                return ResourceManager.GetString("RipristinaConti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sabato.
        /// </summary>
        internal static string Sabato {
            get {
                return ResourceManager.GetString("Sabato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scadenza licenza.
        /// </summary>
        internal static string ScadenzaLicenza {
            get {
                return ResourceManager.GetString("ScadenzaLicenza", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scadenza ticket.
        /// </summary>
        internal static string ScadenzaTicket {
            get {
                return ResourceManager.GetString("ScadenzaTicket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scarica.
        /// </summary>
        internal static string Scarica {
            get {
                return ResourceManager.GetString("Scarica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sconto.
        /// </summary>
        internal static string Sconto {
            get {
                return ResourceManager.GetString("Sconto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lo sconto non è valido, deve essere un numero da 0 a 100.
        /// </summary>
        internal static string ScontoNonValido {
            get {
                return ResourceManager.GetString("ScontoNonValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Senza.
        /// </summary>
        internal static string Senza {
            get {
                return ResourceManager.GetString("Senza", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Servizio consegne.
        /// </summary>
        internal static string ServizioConsegne {
            get {
                return ResourceManager.GetString("ServizioConsegne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a {0} - {1}.
        /// </summary>
        internal static string ServizioConsegneGiorniAttivo {
            get {
                return ResourceManager.GetString("ServizioConsegneGiorniAttivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La soglia minima di magazzino non è valida.
        /// </summary>
        internal static string SogliaAlertMagazzinoNonValida {
            get {
                return ResourceManager.GetString("SogliaAlertMagazzinoNonValida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampa automatica.
        /// </summary>
        internal static string StampaAutomatica {
            get {
                return ResourceManager.GetString("StampaAutomatica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampante bevande.
        /// </summary>
        internal static string StampanteBevande {
            get {
                return ResourceManager.GetString("StampanteBevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampante banco/cassa.
        /// </summary>
        internal static string StampanteCassa {
            get {
                return ResourceManager.GetString("StampanteCassa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampante portate.
        /// </summary>
        internal static string StampantePortate {
            get {
                return ResourceManager.GetString("StampantePortate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampanti.
        /// </summary>
        internal static string Stampanti {
            get {
                return ResourceManager.GetString("Stampanti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Telefono attività.
        /// </summary>
        internal static string TelefonoAttivita {
            get {
                return ResourceManager.GetString("TelefonoAttivita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conti aperti.
        /// </summary>
        internal static string UcContiApertiLblContiAperti {
            get {
                return ResourceManager.GetString("UcContiApertiLblContiAperti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata con l&apos;indirizzo della pagina di acquisto.
        /// </summary>
        internal static string UrlAcquisto {
            get {
                return ResourceManager.GetString("UrlAcquisto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata con l&apos;indirizzo della guida.
        /// </summary>
        internal static string UrlGuida {
            get {
                return ResourceManager.GetString("UrlGuida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Uscita.
        /// </summary>
        internal static string Uscita {
            get {
                return ResourceManager.GetString("Uscita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Uscita.
        /// </summary>
        internal static string UscitaHeader {
            get {
                return ResourceManager.GetString("UscitaHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il nome utente non può contenere spazi.
        /// </summary>
        internal static string UsernameContieneSpazi {
            get {
                return ResourceManager.GetString("UsernameContieneSpazi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il nome utente è obbligatorio.
        /// </summary>
        internal static string UsernameObbligatorio {
            get {
                return ResourceManager.GetString("UsernameObbligatorio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome utente o email già in uso.
        /// </summary>
        internal static string UsernameOEmailGiaInUso {
            get {
                return ResourceManager.GetString("UsernameOEmailGiaInUso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Descrizione     .
        /// </summary>
        internal static string UtilityPrint_Print_HeaderDescrizione {
            get {
                return ResourceManager.GetString("UtilityPrint_Print_HeaderDescrizione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Qt..
        /// </summary>
        internal static string UtilityPrint_Print_HeaderQuantita {
            get {
                return ResourceManager.GetString("UtilityPrint_Print_HeaderQuantita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Totale.
        /// </summary>
        internal static string UtilityPrint_Print_HeaderTotale {
            get {
                return ResourceManager.GetString("UtilityPrint_Print_HeaderTotale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Asporto per {0}.
        /// </summary>
        internal static string UtilityPrint_PrintComanda_AsportoPer {
            get {
                return ResourceManager.GetString("UtilityPrint_PrintComanda_AsportoPer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comanda n°.
        /// </summary>
        internal static string UtilityPrint_PrintComanda_ComandaN {
            get {
                return ResourceManager.GetString("UtilityPrint_PrintComanda_ComandaN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tavolo n°.
        /// </summary>
        internal static string UtilityPrint_PrintComanda_TavoloN {
            get {
                return ResourceManager.GetString("UtilityPrint_PrintComanda_TavoloN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Asporto per:.
        /// </summary>
        internal static string UtilityPrint_PrintConto_AsportoPer {
            get {
                return ResourceManager.GetString("UtilityPrint_PrintConto_AsportoPer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bevande.
        /// </summary>
        internal static string UtilityPrint_PrintConto_Bevande {
            get {
                return ResourceManager.GetString("UtilityPrint_PrintConto_Bevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conto:.
        /// </summary>
        internal static string UtilityPrint_PrintConto_Conto {
            get {
                return ResourceManager.GetString("UtilityPrint_PrintConto_Conto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coperto .
        /// </summary>
        internal static string UtilityPrint_PrintConto_Coperto {
            get {
                return ResourceManager.GetString("UtilityPrint_PrintConto_Coperto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Portate.
        /// </summary>
        internal static string UtilityPrint_PrintConto_Portate {
            get {
                return ResourceManager.GetString("UtilityPrint_PrintConto_Portate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Servizio.
        /// </summary>
        internal static string UtilityPrint_PrintConto_Servizio {
            get {
                return ResourceManager.GetString("UtilityPrint_PrintConto_Servizio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conto tavolo n°:.
        /// </summary>
        internal static string UtilityPrint_PrintConto_TavoloN {
            get {
                return ResourceManager.GetString("UtilityPrint_PrintConto_TavoloN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Totale.
        /// </summary>
        internal static string UtilityPrint_PrintConto_Totale {
            get {
                return ResourceManager.GetString("UtilityPrint_PrintConto_Totale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a €.
        /// </summary>
        internal static string Valuta {
            get {
                return ResourceManager.GetString("Valuta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a € .
        /// </summary>
        internal static string ValutaConSpazio {
            get {
                return ResourceManager.GetString("ValutaConSpazio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Venerdì.
        /// </summary>
        internal static string Venerdi {
            get {
                return ResourceManager.GetString("Venerdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visibile a cliente.
        /// </summary>
        internal static string VisibileACliente {
            get {
                return ResourceManager.GetString("VisibileACliente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modifica.
        /// </summary>
        internal static string WndAmministrazione_Account_BtnModificaPassword {
            get {
                return ResourceManager.GetString("WndAmministrazione_Account_BtnModificaPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nuova password.
        /// </summary>
        internal static string WndAmministrazione_Account_LblNuovaPassword {
            get {
                return ResourceManager.GetString("WndAmministrazione_Account_LblNuovaPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ripeti la nuova password.
        /// </summary>
        internal static string WndAmministrazione_Account_LblRipetiNuovaPassword {
            get {
                return ResourceManager.GetString("WndAmministrazione_Account_LblRipetiNuovaPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Vecchia password.
        /// </summary>
        internal static string WndAmministrazione_Account_LblVecchiaPassword {
            get {
                return ResourceManager.GetString("WndAmministrazione_Account_LblVecchiaPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ripristina impostazioni.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_BtnRipristinaImpostazioni {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_BtnRipristinaImpostazioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Salva impostazioni.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_BtnSalvaImpostazioni {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_BtnSalvaImpostazioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita suoni.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_ChkAbilitaSuoniBevande {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_ChkAbilitaSuoniBevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita suoni.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_ChkAbilitaSuoniPortate {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_ChkAbilitaSuoniPortate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Avvisami via email quando la giacenza di magazzino scende sotto la soglia minima.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_ChkAlertEmail {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_ChkAlertEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Considera il costo degli ingredienti solo se disponibili in magazzino.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_ChkScalaCostoIngrediente {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_ChkScalaCostoIngrediente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita stampa bevande.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_ChkStampaBevande {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_ChkStampaBevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mostra anche nell&apos;ultima postazione Cucina.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_ChkStampaBevandeSuCucina {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_ChkStampaBevandeSuCucina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita stampa portate.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_ChkStampaPortate {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_ChkStampaPortate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mostra anche nell&apos;ultima postazione Bevande.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_ChkStampaPortateSuBevande {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_ChkStampaPortateSuBevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abilita tastiera su schermo.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_ChkTastieraSuSchermo {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_ChkTastieraSuSchermo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visualizza il nome dei tavoli nella selezione.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_ChkVisualizzaNomeTavoli {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_ChkVisualizzaNomeTavoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Costo coperto.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_LblCostoCoperto {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_LblCostoCoperto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dimensione caratteri:.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_LblDimensioneCaratteri {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_LblDimensioneCaratteri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzi e-mail alert magazzino:.
        /// </summary>
        internal static string WndAmministrazione_Impostazioni_LblIndirizziEmail {
            get {
                return ResourceManager.GetString("WndAmministrazione_Impostazioni_LblIndirizziEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Anno.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblAnno {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblAnno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Giorno.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblGiorno {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblGiorno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Incassi.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_lblGrbIncassi {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_lblGrbIncassi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bevande consumate.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblGrpBevandeConsumate {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblGrpBevandeConsumate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Portate consumate.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblGrpPortateConsumate {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblGrpPortateConsumate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Asporto.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblIncassiAsporto {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblIncassiAsporto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Banco.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblIncassiBanco {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblIncassiBanco", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tavoli.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblIncassiTavoli {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblIncassiTavoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Totali.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblIncassiTotali {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblIncassiTotali", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mese.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblMese {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblMese", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero comande effettuate.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblNumeroComande {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblNumeroComande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero conti saldati.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblNumeroConti {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblNumeroConti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero coperti effettuati.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblNumeroCoperti {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblNumeroCoperti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a sconti sui conti.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LblSconti {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LblSconti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Giorni.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LnrGiorni {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LnrGiorni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mesi.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LnrMesi {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LnrMesi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coperti.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LnrYCoperti {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LnrYCoperti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Incassi.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LnrYIncassi {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LnrYIncassi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Asporto.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LnsAsporto {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LnsAsporto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Banco.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LnsBanco {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LnsBanco", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Totali.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LnsIncassi {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LnsIncassi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tavoli.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_LnsTavoli {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_LnsTavoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coperti.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_PltStatisticheCoperti_Title {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_PltStatisticheCoperti_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Incassi.
        /// </summary>
        internal static string WndAmministrazione_Statistiche_PltStatisticheIncassi_Title {
            get {
                return ResourceManager.GetString("WndAmministrazione_Statistiche_PltStatisticheIncassi_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiungi bevanda.
        /// </summary>
        internal static string WndAmministrazioneBtnAggiungiBevanda {
            get {
                return ResourceManager.GetString("WndAmministrazioneBtnAggiungiBevanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiungi ingrediente.
        /// </summary>
        internal static string WndAmministrazioneBtnAggiungiIngrediente {
            get {
                return ResourceManager.GetString("WndAmministrazioneBtnAggiungiIngrediente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiungi portata.
        /// </summary>
        internal static string WndAmministrazioneBtnAggiungiPortata {
            get {
                return ResourceManager.GetString("WndAmministrazioneBtnAggiungiPortata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiungi tavolo.
        /// </summary>
        internal static string WndAmministrazioneBtnAggiungiTavolo {
            get {
                return ResourceManager.GetString("WndAmministrazioneBtnAggiungiTavolo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiungi tipologia di bevanda.
        /// </summary>
        internal static string WndAmministrazioneBtnAggiungiTipologiaBevanda {
            get {
                return ResourceManager.GetString("WndAmministrazioneBtnAggiungiTipologiaBevanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiungi tipologia di portata.
        /// </summary>
        internal static string WndAmministrazioneBtnAggiungiTipologiaPortata {
            get {
                return ResourceManager.GetString("WndAmministrazioneBtnAggiungiTipologiaPortata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Abbonamento.
        /// </summary>
        internal static string WndAmministrazioneHeaderAbbonamento {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderAbbonamento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bevande.
        /// </summary>
        internal static string WndAmministrazioneHeaderBevande {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderBevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coperto e servizio.
        /// </summary>
        internal static string WndAmministrazioneHeaderCopertoServizio {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderCopertoServizio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ingredienti.
        /// </summary>
        internal static string WndAmministrazioneHeaderIngredienti {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderIngredienti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Magazzino.
        /// </summary>
        internal static string WndAmministrazioneHeaderMagazzino {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modifica password.
        /// </summary>
        internal static string WndAmministrazioneHeaderModificaPassword {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderModificaPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Portate.
        /// </summary>
        internal static string WndAmministrazioneHeaderPortate {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderPortate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampe.
        /// </summary>
        internal static string WndAmministrazioneHeaderStampe {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderStampe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Suoni.
        /// </summary>
        internal static string WndAmministrazioneHeaderSuoni {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderSuoni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tavoli.
        /// </summary>
        internal static string WndAmministrazioneHeaderTavoli {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderTavoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipi di bevande.
        /// </summary>
        internal static string WndAmministrazioneHeaderTipiBevande {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderTipiBevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipi di portate.
        /// </summary>
        internal static string WndAmministrazioneHeaderTipiPortate {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderTipiPortate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Varie.
        /// </summary>
        internal static string WndAmministrazioneHeaderVarie {
            get {
                return ResourceManager.GetString("WndAmministrazioneHeaderVarie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Account.
        /// </summary>
        internal static string WndAmministrazioneTbiAccount {
            get {
                return ResourceManager.GetString("WndAmministrazioneTbiAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bevande.
        /// </summary>
        internal static string WndAmministrazioneTbiBevande {
            get {
                return ResourceManager.GetString("WndAmministrazioneTbiBevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni.
        /// </summary>
        internal static string WndAmministrazioneTbiImpostazioni {
            get {
                return ResourceManager.GetString("WndAmministrazioneTbiImpostazioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ingredienti.
        /// </summary>
        internal static string WndAmministrazioneTbiIngredienti {
            get {
                return ResourceManager.GetString("WndAmministrazioneTbiIngredienti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Magazzino.
        /// </summary>
        internal static string WndAmministrazioneTbiMagazzino {
            get {
                return ResourceManager.GetString("WndAmministrazioneTbiMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Portate.
        /// </summary>
        internal static string WndAmministrazioneTbiPortate {
            get {
                return ResourceManager.GetString("WndAmministrazioneTbiPortate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Statistiche.
        /// </summary>
        internal static string WndAmministrazioneTbiStatistiche {
            get {
                return ResourceManager.GetString("WndAmministrazioneTbiStatistiche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Statistiche annuali.
        /// </summary>
        internal static string WndAmministrazioneTbiStatisticheAnnuali {
            get {
                return ResourceManager.GetString("WndAmministrazioneTbiStatisticheAnnuali", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Statistiche giornaliere.
        /// </summary>
        internal static string WndAmministrazioneTbiStatisticheGiornaliere {
            get {
                return ResourceManager.GetString("WndAmministrazioneTbiStatisticheGiornaliere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Statistiche mensili.
        /// </summary>
        internal static string WndAmministrazioneTbiStatisticheMensili {
            get {
                return ResourceManager.GetString("WndAmministrazioneTbiStatisticheMensili", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tavoli.
        /// </summary>
        internal static string WndAmministrazioneTbiTavoli {
            get {
                return ResourceManager.GetString("WndAmministrazioneTbiTavoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Amministra giacenza magazzino e statistiche di esercizio.
        /// </summary>
        internal static string WndAmministrazioneTitolo {
            get {
                return ResourceManager.GetString("WndAmministrazioneTitolo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a totale conto.
        /// </summary>
        internal static string WndBancoCalcolaResto {
            get {
                return ResourceManager.GetString("WndBancoCalcolaResto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Contante.
        /// </summary>
        internal static string WndBancoContante {
            get {
                return ResourceManager.GetString("WndBancoContante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a resto.
        /// </summary>
        internal static string WndBancoResto {
            get {
                return ResourceManager.GetString("WndBancoResto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Salda e stampa.
        /// </summary>
        internal static string WndBancoSaldaEStampa {
            get {
                return ResourceManager.GetString("WndBancoSaldaEStampa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampa bevande.
        /// </summary>
        internal static string WndComandeBevandeChkBevande {
            get {
                return ResourceManager.GetString("WndComandeBevandeChkBevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Includi nel conto.
        /// </summary>
        internal static string WndComandeBevandeChkConto {
            get {
                return ResourceManager.GetString("WndComandeBevandeChkConto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Includi nel conto.
        /// </summary>
        internal static string WndComandePortateChkConto {
            get {
                return ResourceManager.GetString("WndComandePortateChkConto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Considera lo scarico di magazzino.
        /// </summary>
        internal static string WndComandePortateChkIngredienti {
            get {
                return ResourceManager.GetString("WndComandePortateChkIngredienti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampa portate.
        /// </summary>
        internal static string WndComandePortateChkPortate {
            get {
                return ResourceManager.GetString("WndComandePortateChkPortate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi che la portata o la bevanda sono pronte per essere consegnate?.
        /// </summary>
        internal static string WndConfermaEvasioneComandaLblMessaggio {
            get {
                return ResourceManager.GetString("WndConfermaEvasioneComandaLblMessaggio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non hai un account? Clicca qua..
        /// </summary>
        internal static string WndLoginBtnRegistra {
            get {
                return ResourceManager.GetString("WndLoginBtnRegistra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Hai dimenticato la password? Clicca qua.
        /// </summary>
        internal static string WndLoginBtnReimpostaPassword {
            get {
                return ResourceManager.GetString("WndLoginBtnReimpostaPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ricorda password.
        /// </summary>
        internal static string WndLoginChkMemorizza {
            get {
                return ResourceManager.GetString("WndLoginChkMemorizza", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MAIUSCOLO ATTIVATO.
        /// </summary>
        internal static string WndLoginLblMaiuscoloAttivato {
            get {
                return ResourceManager.GetString("WndLoginLblMaiuscoloAttivato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password.
        /// </summary>
        internal static string WndLoginLblPassword {
            get {
                return ResourceManager.GetString("WndLoginLblPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome utente/e-mail.
        /// </summary>
        internal static string WndLoginLblUsername {
            get {
                return ResourceManager.GetString("WndLoginLblUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Quantità.
        /// </summary>
        internal static string WndMagazzinoLblQuantita {
            get {
                return ResourceManager.GetString("WndMagazzinoLblQuantita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Amministrazione.
        /// </summary>
        internal static string WndMainWindowBtnAmministrazione {
            get {
                return ResourceManager.GetString("WndMainWindowBtnAmministrazione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Banco.
        /// </summary>
        internal static string WndMainWindowBtnBanco {
            get {
                return ResourceManager.GetString("WndMainWindowBtnBanco", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cassa.
        /// </summary>
        internal static string WndMainWindowBtnCassa {
            get {
                return ResourceManager.GetString("WndMainWindowBtnCassa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cucina.
        /// </summary>
        internal static string WndMainWindowBtnCucina {
            get {
                return ResourceManager.GetString("WndMainWindowBtnCucina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esci.
        /// </summary>
        internal static string WndMainWindowBtnEsci {
            get {
                return ResourceManager.GetString("WndMainWindowBtnEsci", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Help.
        /// </summary>
        internal static string WndMainWindowBtnHelp {
            get {
                return ResourceManager.GetString("WndMainWindowBtnHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Menù.
        /// </summary>
        internal static string WndMainWindowBtnMenu {
            get {
                return ResourceManager.GetString("WndMainWindowBtnMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ordinazioni.
        /// </summary>
        internal static string WndMainWindowBtnOrdinazioni {
            get {
                return ResourceManager.GetString("WndMainWindowBtnOrdinazioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a PianoBar.
        /// </summary>
        internal static string WndMainWindowBtnPianoBar {
            get {
                return ResourceManager.GetString("WndMainWindowBtnPianoBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Asporto per:.
        /// </summary>
        internal static string WndMostraContoAsportoPer {
            get {
                return ResourceManager.GetString("WndMostraContoAsportoPer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coperto.
        /// </summary>
        internal static string WndMostraContoCoperto {
            get {
                return ResourceManager.GetString("WndMostraContoCoperto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coperto pagato.
        /// </summary>
        internal static string WndMostraContoCopertoPagato {
            get {
                return ResourceManager.GetString("WndMostraContoCopertoPagato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Annulla.
        /// </summary>
        internal static string WndMostraContoLblAnnulla {
            get {
                return ResourceManager.GetString("WndMostraContoLblAnnulla", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero coperti.
        /// </summary>
        internal static string WndMostraContoLblCoperti {
            get {
                return ResourceManager.GetString("WndMostraContoLblCoperti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Salda tutto.
        /// </summary>
        internal static string WndMostraContoLblSaldaTutto {
            get {
                return ResourceManager.GetString("WndMostraContoLblSaldaTutto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a saldo parziale.
        /// </summary>
        internal static string WndMostraContoLblSaldoParziale {
            get {
                return ResourceManager.GetString("WndMostraContoLblSaldoParziale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampa conto.
        /// </summary>
        internal static string WndMostraContoLblStampa {
            get {
                return ResourceManager.GetString("WndMostraContoLblStampa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a conto pagato.
        /// </summary>
        internal static string WndMostraContoPagato {
            get {
                return ResourceManager.GetString("WndMostraContoPagato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a conto residuo.
        /// </summary>
        internal static string WndMostraContoResiduo {
            get {
                return ResourceManager.GetString("WndMostraContoResiduo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sconto.
        /// </summary>
        internal static string WndMostraContoSconto {
            get {
                return ResourceManager.GetString("WndMostraContoSconto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selezione.
        /// </summary>
        internal static string WndMostraContoSelezione {
            get {
                return ResourceManager.GetString("WndMostraContoSelezione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Servizio.
        /// </summary>
        internal static string WndMostraContoServizio {
            get {
                return ResourceManager.GetString("WndMostraContoServizio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conto tavolo n°.
        /// </summary>
        internal static string WndMostraContoTavoloN {
            get {
                return ResourceManager.GetString("WndMostraContoTavoloN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Totale conto.
        /// </summary>
        internal static string WndMostraContoTot {
            get {
                return ResourceManager.GetString("WndMostraContoTot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Quantità.
        /// </summary>
        internal static string WndQuantitaLblQuantita {
            get {
                return ResourceManager.GetString("WndQuantitaLblQuantita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a E-mail.
        /// </summary>
        internal static string WndRegistraLblEmail {
            get {
                return ResourceManager.GetString("WndRegistraLblEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password.
        /// </summary>
        internal static string WndRegistraLblPassword {
            get {
                return ResourceManager.GetString("WndRegistraLblPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ripeti password.
        /// </summary>
        internal static string WndRegistraLblRipetiPassword {
            get {
                return ResourceManager.GetString("WndRegistraLblRipetiPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome utente.
        /// </summary>
        internal static string WndRegistraLblUsername {
            get {
                return ResourceManager.GetString("WndRegistraLblUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indica il nome utente o l&apos;email dell&apos;account per il quale vuoi reimpostare la password:.
        /// </summary>
        internal static string WndReimpostaPasswordLbl1 {
            get {
                return ResourceManager.GetString("WndReimpostaPasswordLbl1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indica la nuova password:.
        /// </summary>
        internal static string WndReimpostaPasswordLbl2 {
            get {
                return ResourceManager.GetString("WndReimpostaPasswordLbl2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ripeti la password:.
        /// </summary>
        internal static string WndReimpostaPasswordLbl3 {
            get {
                return ResourceManager.GetString("WndReimpostaPasswordLbl3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Azzera numero comande, conti, coperti ed incassi effettuati fino a questo momento.
        /// </summary>
        internal static string WndStatisticheBtnEliminaStatistiche {
            get {
                return ResourceManager.GetString("WndStatisticheBtnEliminaStatistiche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bevande.
        /// </summary>
        internal static string WndTablet_GeneraOrdinazione_Bevande {
            get {
                return ResourceManager.GetString("WndTablet_GeneraOrdinazione_Bevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comanda n°.
        /// </summary>
        internal static string WndTablet_GeneraOrdinazione_ComandaN {
            get {
                return ResourceManager.GetString("WndTablet_GeneraOrdinazione_ComandaN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Portate.
        /// </summary>
        internal static string WndTablet_GeneraOrdinazione_Portate {
            get {
                return ResourceManager.GetString("WndTablet_GeneraOrdinazione_Portate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Totale conto.
        /// </summary>
        internal static string WndTablet_GeneraOrdinazione_Totale {
            get {
                return ResourceManager.GetString("WndTablet_GeneraOrdinazione_Totale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Asporto per:.
        /// </summary>
        internal static string WndTablet_GeneraRiepilogo_AsportoPer {
            get {
                return ResourceManager.GetString("WndTablet_GeneraRiepilogo_AsportoPer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coperti.
        /// </summary>
        internal static string WndTablet_GeneraRiepilogo_Coperti {
            get {
                return ResourceManager.GetString("WndTablet_GeneraRiepilogo_Coperti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conto tavolo n°.
        /// </summary>
        internal static string WndTablet_GeneraRiepilogo_TavoloN {
            get {
                return ResourceManager.GetString("WndTablet_GeneraRiepilogo_TavoloN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Annulla comanda.
        /// </summary>
        internal static string WndTabletBtnAnnullaComanda {
            get {
                return ResourceManager.GetString("WndTabletBtnAnnullaComanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bevande portate.
        /// </summary>
        internal static string WndTabletBtnBevandePortate {
            get {
                return ResourceManager.GetString("WndTabletBtnBevandePortate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Riepilogo bevande.
        /// </summary>
        internal static string WndTabletBtnBevandeRiepilogo {
            get {
                return ResourceManager.GetString("WndTabletBtnBevandeRiepilogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invia comanda.
        /// </summary>
        internal static string WndTabletBtnInviaComanda {
            get {
                return ResourceManager.GetString("WndTabletBtnInviaComanda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Portate bevande.
        /// </summary>
        internal static string WndTabletBtnPortateBevande {
            get {
                return ResourceManager.GetString("WndTabletBtnPortateBevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Portata.
        /// </summary>
        internal static string WndTabletBtnPortateTavoli {
            get {
                return ResourceManager.GetString("WndTabletBtnPortateTavoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Riepilogo bevande.
        /// </summary>
        internal static string WndTabletBtnRiepilogoBevande {
            get {
                return ResourceManager.GetString("WndTabletBtnRiepilogoBevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tavoli portate.
        /// </summary>
        internal static string WndTabletBtnTavoliPortate {
            get {
                return ResourceManager.GetString("WndTabletBtnTavoliPortate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bevande.
        /// </summary>
        internal static string WndTabletLblBevande {
            get {
                return ResourceManager.GetString("WndTabletLblBevande", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero coperti.
        /// </summary>
        internal static string WndTabletLblCoperti {
            get {
                return ResourceManager.GetString("WndTabletLblCoperti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Via e numero.
        /// </summary>
        internal static string WndTabletlblIndirizzoAsporto {
            get {
                return ResourceManager.GetString("WndTabletlblIndirizzoAsporto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome cliente.
        /// </summary>
        internal static string WndTabletlblNomeCliente {
            get {
                return ResourceManager.GetString("WndTabletlblNomeCliente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ora consegna.
        /// </summary>
        internal static string WndTabletlblOraAsporto {
            get {
                return ResourceManager.GetString("WndTabletlblOraAsporto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Portate.
        /// </summary>
        internal static string WndTabletLblPortate {
            get {
                return ResourceManager.GetString("WndTabletLblPortate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Riepilogo.
        /// </summary>
        internal static string WndTabletLblRiepilogo {
            get {
                return ResourceManager.GetString("WndTabletLblRiepilogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tavoli.
        /// </summary>
        internal static string WndTabletLblTavoli {
            get {
                return ResourceManager.GetString("WndTabletLblTavoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero di telefono.
        /// </summary>
        internal static string WndTabletlblTelefonoAsporto {
            get {
                return ResourceManager.GetString("WndTabletlblTelefonoAsporto", resourceCulture);
            }
        }
    }
}
