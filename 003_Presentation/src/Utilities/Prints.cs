/*
 * Builds the bill and the kitchen and bar tickets as FlowDocuments and sends them straight to a
 * print queue. Each public print method builds its heading (the tickets through Comanda), adds the
 * one table from Tabella, and fills it through Righe and Riga with rows grouped by RighePortate or
 * RigheBevande. Stampa then picks the queue by name and sizes the page to it. The bill keeps a
 * running total from what Righe returns, adding service and covers for a table and taking off the
 * discount. GetPrinters lists the same FullName values that Stampa matches.
 */
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DataAccessLayerProxy.Objects;
using Presentation.Resources;

namespace Presentation.Utilities
{
    /// <summary>
    /// The machine's printers, and the bill and order tickets, printed with no dialog on the
    /// printer named.
    /// </summary>
    public static class Prints
    {
        private static readonly EnumeratedPrintQueueTypes[] TipiCoda = { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections };

        /// <summary>
        /// The server is disposed on return; only the names leave it.
        /// </summary>
        public static List<string> GetPrinters()
        {
            using LocalPrintServer server = new();
            return server.GetPrintQueues(TipiCoda).Select(o => o.FullName).ToList();
        }

        public static string GetDefaultPrinter() => LocalPrintServer.GetDefaultPrintQueue().FullName;

        /// <summary>
        /// The bill: the business, the table or takeaway, the rows, and for a table the covers
        /// and the service, then the discount and the total.
        /// </summary>
        public static void PrintConto(int dimensioneCaratteri, bool visualizzaNomiTavoli, Conto conto, bool copertoAttivo, decimal costoCoperto, bool servizioAttivo, int percentualeServizio, string nomeAttivita, string indirizzoAttivita, string telefonoAttivita, string stampanteCassa, bool scalaCostoIngredienti)
        {
            FlowDocument documento = new() { FontSize = dimensioneCaratteri };
            // Blank business lines are skipped, so a missing phone leaves no empty line.
            foreach (string riga in new[] { nomeAttivita, indirizzoAttivita, telefonoAttivita }.Where(o => !string.IsNullOrWhiteSpace(o)))
                documento.Blocks.Add(new Paragraph(new Run(riga)) { TextAlignment = TextAlignment.Center, Margin = new Thickness(0) });
            Titolo(documento, Strings.UtilityPrint_PrintConto_Conto);
            Titolo(documento, conto.Asporto != null
                ? Strings.UtilityPrint_PrintConto_AsportoPer + conto.Asporto.NominativoDestinatario
                : Strings.UtilityPrint_PrintConto_TavoloN + NomeTavolo(conto, visualizzaNomiTavoli));

            Table tabella = Tabella(documento, true);
            // Every row of every order on the bill is counted, whether delivered or not.
            List<ConsegnaPortata> portate = conto.Comande.SelectMany(o => o.ConsegnePortata).ToList();
            List<ConsegnaBevanda> bevande = conto.Comande.SelectMany(o => o.ConsegneBevanda).ToList();
            decimal totale = 0;
            if (portate.Count != 0)
            {
                Riga(tabella, true, Strings.UtilityPrint_PrintConto_Portate);
                totale += Righe(tabella, true, RighePortate(portate, scalaCostoIngredienti));
            }
            if (bevande.Count != 0)
            {
                Riga(tabella, true, Strings.UtilityPrint_PrintConto_Bevande);
                totale += Righe(tabella, true, RigheBevande(bevande));
            }
            if (conto.Asporto == null)
            {
                // Service is taken on dishes and drinks only, before covers and discount, and
                // rounded to cents with Math.Round's default to-even rule: 47.30 at 10 % gives
                // 4.73, and 12.25 at 10 % gives 1.225, which becomes 1.22.
                decimal servizio = servizioAttivo ? Math.Round(totale * percentualeServizio / 100, 2) : 0;
                if (servizioAttivo)
                    Riga(tabella, false, "", Strings.UtilityPrint_PrintConto_Servizio + " " + percentualeServizio + " %", servizio + Strings.ValutaConSpazio);
                // Amounts are written with the current culture and the scale decimal keeps: 3
                // covers at 1.50 print "x3" and 4.50.
                if (copertoAttivo && conto.Coperti.Count != 0)
                    Riga(tabella, false, "x" + conto.Coperti.Count, Strings.UtilityPrint_PrintConto_Coperto, conto.Coperti.Count * costoCoperto + Strings.ValutaConSpazio);
                // With no covers the product is 0, so adding it regardless of the row printed
                // above changes nothing; e.g. 47.30 + 4.73 + 4.50 = 56.53.
                totale += servizio + (copertoAttivo ? conto.Coperti.Count * costoCoperto : 0);
            }
            // The discount applies to takeaways too; 56.53 with 5 off prints 51.53.
            if (conto.Sconto.HasValue)
            {
                Riga(tabella, false, "", Strings.Sconto, "-" + conto.Sconto.Value + Strings.ValutaConSpazio);
                totale -= conto.Sconto.Value;
            }
            Riga(tabella, true, "", Strings.UtilityPrint_PrintConto_Totale, totale + Strings.ValutaConSpazio);
            Stampa(documento, stampanteCassa, Strings.UtilityPrint_PrintConto_Conto);
        }

        /// <summary>
        /// The kitchen's ticket: the order's dishes, by serving when there is more than one.
        /// </summary>
        public static void PrintComandaPortata(int dimensioneCaratteri, bool visualizzaNomiTavoli, Comanda comanda, int numeroStampa, int numeroCoperti, string stampante)
        {
            FlowDocument documento = Comanda(dimensioneCaratteri, visualizzaNomiTavoli, comanda, numeroStampa, numeroCoperti);
            Table tabella = Tabella(documento, false);
            Riga(tabella, true, Strings.WndTablet_GeneraOrdinazione_Portate);
            // True when every dish is in serving 1, or there are none, so no serving headings are
            // printed.
            if (!comanda.ConsegnePortata.Any(o => o.Uscita != 1))
                Righe(tabella, false, RighePortate(comanda.ConsegnePortata, false));
            else
            {
                // Servings 1 to 3, as the order's summary shows them.
                for (int uscita = 1; uscita <= 3; uscita++)
                {
                    // E.g. dishes in servings 1, 1 and 2 print the heading for 1 with its rows,
                    // then the heading for 2; serving 3 has none and is skipped.
                    List<ConsegnaPortata> portate = comanda.ConsegnePortata.Where(o => o.Uscita == uscita).ToList();
                    if (portate.Count == 0)
                        continue;
                    Riga(tabella, true, "-> " + Strings.Uscita + " " + uscita);
                    Righe(tabella, false, RighePortate(portate, false));
                }
            }
            Stampa(documento, stampante, Strings.UtilityPrint_PrintComanda_ComandaN + numeroStampa);
        }

        /// <summary>
        /// The bar's ticket: the order's drinks.
        /// </summary>
        public static void PrintComandaBevanda(int dimensioneCaratteri, bool visualizzaNomiTavoli, Comanda comanda, int numeroStampa, int numeroCoperti, string stampante)
        {
            FlowDocument documento = Comanda(dimensioneCaratteri, visualizzaNomiTavoli, comanda, numeroStampa, numeroCoperti);
            Table tabella = Tabella(documento, false);
            Riga(tabella, true, Strings.WndTablet_GeneraOrdinazione_Bevande);
            Righe(tabella, false, RigheBevande(comanda.ConsegneBevanda));
            Stampa(documento, stampante, Strings.UtilityPrint_PrintComanda_ComandaN + numeroStampa);
        }

        /// <summary>
        /// The head of an order's ticket: its number, the table or takeaway, the covers and the
        /// waiter.
        /// </summary>
        private static FlowDocument Comanda(int dimensioneCaratteri, bool visualizzaNomiTavoli, Comanda comanda, int numeroStampa, int numeroCoperti)
        {
            FlowDocument documento = new() { FontSize = dimensioneCaratteri };
            // The number printed is the one passed in, which is also the print job's name.
            Titolo(documento, Strings.UtilityPrint_PrintComanda_ComandaN + numeroStampa + "   " + comanda.Data.ToString(Strings.DateFormat));
            Titolo(documento, comanda.Conto.Asporto != null
                ? Strings.UtilityPrint_PrintComanda_AsportoPer + " " + comanda.Conto.Asporto.NominativoDestinatario + " " + comanda.Conto.Asporto.Ora
                : Strings.UtilityPrint_PrintComanda_TavoloN + NomeTavolo(comanda.Conto, visualizzaNomiTavoli));
            // The covers line appears only for a positive count; the waiter line only for a
            // non-blank name.
            if (numeroCoperti > 0)
                documento.Blocks.Add(new Paragraph(new Run(Strings.WndAmministrazione_Statistiche_PltStatisticheCoperti_Title + ": " + numeroCoperti)));
            if (!string.IsNullOrWhiteSpace(comanda.Cameriere))
                documento.Blocks.Add(new Paragraph(new Run(Strings.Cameriere + ": " + comanda.Cameriere)));
            return documento;
        }

        /// <summary>
        /// With no table the name is empty, so the heading shows the label alone.
        /// </summary>
        private static string NomeTavolo(Conto conto, bool visualizzaNomiTavoli) =>
            conto.Tavolo == null ? string.Empty : visualizzaNomiTavoli ? conto.Tavolo.NumeroENome : conto.Tavolo.NumeroTavolo.ToString();

        private static void Titolo(FlowDocument documento, string testo) =>
            documento.Blocks.Add(new Paragraph(new Bold(new Run(testo))) { TextAlignment = TextAlignment.Center });

        /// <summary>
        /// Dishes grouped as the order's summary groups them: the same dish with the same
        /// description and notes is one row, by type and then by name.
        /// </summary>
        private static List<PrintableItem> RighePortate(IEnumerable<ConsegnaPortata> portate, bool scalaCostoIngredienti) =>
            portate.OrderBy(o => o.Portata.Nome).OrderBy(o => o.Portata.TipoPortata.Descrizione)
                .GroupBy(o => (o.Portata.Id, o.DescrizioneConNote))
                .Select(o => new PrintableItem { Id = o.Key.Id, Descrizione = o.Key.DescrizioneConNote, Quantita = o.Count(), Totale = o.Sum(p => p.GetCosto(scalaCostoIngredienti)) })
                .ToList();

        /// <summary>
        /// The second OrderBy sorts by type, and since LINQ's OrderBy is stable, name order is kept
        /// within a type; GroupBy keeps the order of first appearance. Three identical drinks at
        /// 4.00 with the same notes become one row x3 totalling 12.00.
        /// </summary>
        private static List<PrintableItem> RigheBevande(IEnumerable<ConsegnaBevanda> bevande) =>
            bevande.OrderBy(o => o.Bevanda.Nome).OrderBy(o => o.Bevanda.TipoBevanda.Descrizione)
                .GroupBy(o => (o.Bevanda.Id, o.DescrizioneConNote))
                .Select(o => new PrintableItem { Id = o.Key.Id, Descrizione = o.Key.DescrizioneConNote, Quantita = o.Count(), Totale = o.Sum(b => b.Bevanda.Costo) })
                .ToList();

        /// <summary>
        /// A table with the quantity, the description and, on a bill, the total of each row.
        /// </summary>
        private static Table Tabella(FlowDocument documento, bool conTotale)
        {
            Table tabella = new() { CellSpacing = 0 };
            // Star widths 1:5:2 give a bill 1/8 for quantity, 5/8 for description and 2/8 for
            // total; a ticket without totals splits 1/6 and 5/6.
            tabella.Columns.Add(new TableColumn { Width = new GridLength(1, GridUnitType.Star) });
            tabella.Columns.Add(new TableColumn { Width = new GridLength(5, GridUnitType.Star) });
            if (conTotale)
                tabella.Columns.Add(new TableColumn { Width = new GridLength(2, GridUnitType.Star) });
            // Header, section titles and rows all go into this single row group, which Riga reads
            // as RowGroups[0].
            tabella.RowGroups.Add(new TableRowGroup());
            documento.Blocks.Add(tabella);
            Riga(tabella, true, conTotale
                ? new[] { Strings.UtilityPrint_Print_HeaderQuantita, Strings.UtilityPrint_Print_HeaderDescrizione, Strings.UtilityPrint_Print_HeaderTotale }
                : new[] { Strings.UtilityPrint_Print_HeaderQuantita, Strings.UtilityPrint_Print_HeaderDescrizione });
            return tabella;
        }

        /// <summary>
        /// Returns the sum of the row totals even when they are not printed; the ticket callers
        /// discard it.
        /// </summary>
        private static decimal Righe(Table tabella, bool conTotale, List<PrintableItem> righe)
        {
            foreach (PrintableItem riga in righe)
            {
                if (conTotale)
                    Riga(tabella, false, "x" + riga.Quantita, riga.Descrizione!, riga.Totale + Strings.ValutaConSpazio);
                else
                    Riga(tabella, false, "x" + riga.Quantita, riga.Descrizione!);
            }
            return righe.Sum(o => o.Totale);
        }

        /// <summary>
        /// One row; a single text spans the whole row.
        /// </summary>
        private static void Riga(Table tabella, bool grassetto, params string[] celle)
        {
            TableRow riga = new();
            foreach (string cella in celle)
            {
                Paragraph paragrafo = new(new Run(cella)) { Margin = new Thickness(0), FontWeight = grassetto ? FontWeights.Bold : FontWeights.Normal };
                // A lone text spans every column, so a section title on a bill covers all three;
                // otherwise each text takes one column, in order.
                riga.Cells.Add(new TableCell(paragrafo) { ColumnSpan = celle.Length == 1 ? tabella.Columns.Count : 1 });
            }
            tabella.RowGroups[0].Rows.Add(riga);
        }

        /// <summary>
        /// Prints on the printer with that name, or on the default one when there is none such.
        /// </summary>
        private static void Stampa(FlowDocument documento, string stampante, string descrizione)
        {
            // The name must match FullName exactly; an empty or unknown name falls back to the
            // default queue. The dialog is never shown: PrintDocument below prints at once.
            PrintDialog dialog = new() { PrintQueue = new LocalPrintServer().GetPrintQueues(TipiCoda).FirstOrDefault(o => o.FullName == stampante) ?? LocalPrintServer.GetDefaultPrintQueue() };
            // Setting both widths to the printable area keeps one column that fills a narrow roll,
            // instead of FlowDocument's own column splitting.
            documento.PageWidth = dialog.PrintableAreaWidth;
            documento.ColumnWidth = dialog.PrintableAreaWidth;
            documento.PagePadding = new Thickness(10);
            // The description is the job's name in the print queue.
            dialog.PrintDocument(((IDocumentPaginatorSource)documento).DocumentPaginator, descrizione);
        }
    }
}
