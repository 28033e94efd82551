/*
 * Builds WPF summary content in code: small helpers add label rows, single labels and thin
 * separator bars to a StackPanel, and MostraComanda uses them to list an order's courses and
 * drinks as merged rows while adding each row's amount into a caller-owned total.
 * GeneraStackPanelComanda creates the bordered panel such a summary is drawn into and returns the
 * inner StackPanel to fill. ChiudiFinestra closes a dialog window after its fade-out animation.
 */
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Objects.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Presentation.Utilities
{
	public static class ControlsUtility
	{
		#region METODI
		/// <summary>
		/// Builds a three-column row: the star column gives text1 all leftover width, while text2
		/// and text3 sit in Auto columns sized to their content, so they line up at the right edge;
		/// lbl2's right margin of 10 keeps the quantity apart from the amount.
		/// </summary>
		public static void AddLabelToStackPanel(StackPanel parent, String text1, String text2, String text3, int fontSize, Boolean isBold)
		{
			Grid grd1 = new Grid() { HorizontalAlignment = HorizontalAlignment.Stretch };
			grd1.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
			grd1.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
			grd1.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });

			Label lbl1 = new Label() { Padding = new Thickness(0), Margin = new Thickness(2), FontSize = fontSize };
			if (isBold) { lbl1.FontWeight = FontWeights.Bold; }
			lbl1.Content = text1;
			lbl1.SetValue(Grid.ColumnProperty, 0);
			Label lbl2 = new Label() { Padding = new Thickness(0), Margin = new Thickness(2, 2, 10, 2), FontSize = fontSize };
			if (isBold) { lbl2.FontWeight = FontWeights.Bold; }
			lbl2.Content = text2;
			lbl2.SetValue(Grid.ColumnProperty, 1);
			Label lbl3 = new Label() { Padding = new Thickness(0), Margin = new Thickness(2), FontSize = fontSize };
			if (isBold) { lbl3.FontWeight = FontWeights.Bold; }
			lbl3.Content = text3;
			lbl3.SetValue(Grid.ColumnProperty, 2);

			grd1.Children.Add(lbl1);
			grd1.Children.Add(lbl2);
			grd1.Children.Add(lbl3);

			parent.Children.Add(grd1);
		}

		/// <summary>
		/// Adds one label straight to the panel; when centered is false the label keeps its default
		/// horizontal alignment.
		/// </summary>
		public static void AddLabelToStackPanel(this StackPanel parent, String text, int fontSize, Boolean isBold, Boolean centered)
		{
			Label lbl1 = new Label() { Padding = new Thickness(0), Margin = new Thickness(2), FontSize = fontSize };
			if (isBold) { lbl1.FontWeight = FontWeights.Bold; }
			if (centered) { lbl1.HorizontalAlignment = HorizontalAlignment.Center; }
			lbl1.Content = text;

			parent.Children.Add(lbl1);
		}

		public static void AddHorizontalBarToStackPanel(StackPanel parent)
		{
			// A 1-unit-high filled rectangle stretched across the panel, used as a separator line.
			Rectangle rec = new Rectangle() { Height = 1, Fill = Brushes.Black, Stroke = Brushes.Black, StrokeThickness = 1, HorizontalAlignment = HorizontalAlignment.Stretch, Margin = new Thickness(2) };
			parent.Children.Add(rec);
		}

		/// <summary>
		/// totale is only added to, never reset, so the caller must start it at the value it wants.
		/// Rows are merged into PrintableItem entries whose Quantita counts merged deliveries and
		/// whose Totale sums their costs.
		/// </summary>
		public static void MostraComanda(this StackPanel stpRiepilogo, String Cameriere, List<ConsegnaPortata> ConsegnePortate, List<ConsegnaBevanda> ConsegneBevande, ref Decimal totale, Boolean ScalaCostoIngredienti)
		{
			if (!String.IsNullOrWhiteSpace(Cameriere))
			{
				ControlsUtility.AddLabelToStackPanel(stpRiepilogo, Resources.Strings.Cameriere, "", Cameriere, 24, true);
			}
			if (ConsegnePortate.Count > 0)
			{
				// The second OrderBy becomes the primary key, and because LINQ ordering is stable
				// the result is sorted by course type description, then by name; reassigning the
				// parameter leaves the caller's list untouched.
				ConsegnePortate = new List<ConsegnaPortata>(
					ConsegnePortate.OrderBy(o => o.Portata.Nome)
							 .OrderBy(o => o.Portata.TipoPortata.Descrizione)
				);
				ControlsUtility.AddHorizontalBarToStackPanel(stpRiepilogo);
				ControlsUtility.AddLabelToStackPanel(stpRiepilogo, "", 14, true, false);
				ControlsUtility.AddLabelToStackPanel(stpRiepilogo, Resources.Strings.WndTablet_GeneraOrdinazione_Portate, 24, true, false);
				// When every course has Uscita 1, a single flat list is shown with no per-uscita
				// headings; otherwise only Uscita values 1, 2 and 3 are shown, and entries with
				// any other value are neither listed nor added to totale.
				if (!ConsegnePortate.Where(o => o.Uscita != 1).Any())
				{
					List<PrintableItem> ListaStampaPortate = new List<PrintableItem>();
					foreach (ConsegnaPortata cnsPort in ConsegnePortate)
					{
						// Both branches here merge on Portata.Id plus DescrizioneConNote, so the
						// same course with different notes stays on separate rows.
						if (cnsPort.IsSemplice())
						{
							if (ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id && o.Descrizione == cnsPort.DescrizioneConNote).Any()) { ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id && o.Descrizione == cnsPort.DescrizioneConNote).FirstOrDefault().Quantita++; ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id && o.Descrizione == cnsPort.DescrizioneConNote).FirstOrDefault().Totale += cnsPort.GetCosto(ScalaCostoIngredienti); }
							else { ListaStampaPortate.Add(new PrintableItem() { Id = cnsPort.Portata.Id, Quantita = 1, Descrizione = cnsPort.DescrizioneConNote, Totale = cnsPort.GetCosto(ScalaCostoIngredienti) }); }
						}
						else
						{
							if (ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id && o.Descrizione == cnsPort.DescrizioneConNote).Any()) { ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id && o.Descrizione == cnsPort.DescrizioneConNote).FirstOrDefault().Quantita++; ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id && o.Descrizione == cnsPort.DescrizioneConNote).FirstOrDefault().Totale += cnsPort.GetCosto(ScalaCostoIngredienti); }
							else { ListaStampaPortate.Add(new PrintableItem() { Id = cnsPort.Portata.Id, Quantita = 1, Descrizione = cnsPort.DescrizioneConNote, Totale = cnsPort.GetCosto(ScalaCostoIngredienti) }); }
						}
					}
					foreach (PrintableItem prts in ListaStampaPortate)
					{
						// Each merged row's summed cost is added once, e.g. two deliveries of 8.50
						// give one row "x2" with 17.00 added to totale.
						totale += prts.Totale;
						ControlsUtility.AddHorizontalBarToStackPanel(stpRiepilogo);
						// The decimal is turned into text with the current culture's default
						// formatting before the currency suffix is appended.
						ControlsUtility.AddLabelToStackPanel(stpRiepilogo, prts.Descrizione, "x" + prts.Quantita, prts.Totale + Resources.Strings.ValutaConSpazio, 18, true);
					}
				}
				else
				{
					for (int i = 1; i <= 3; i++)
					{
						List<ConsegnaPortata> ConsegnePortateTmp = ConsegnePortate
							.OrderBy(o => o.Portata.Nome)
							 .OrderBy(o => o.Portata.TipoPortata.Descrizione)
							.Where(o => o.Uscita == i).ToList();
						if (ConsegnePortateTmp.Count > 0)
						{
							// The blank spacer depends only on i, so uscita 2 gets one even when
							// uscita 1 had no courses.
							if (i > 1) { ControlsUtility.AddLabelToStackPanel(stpRiepilogo, "", 14, true, false); }
							ControlsUtility.AddHorizontalBarToStackPanel(stpRiepilogo);
							ControlsUtility.AddLabelToStackPanel(stpRiepilogo, "-> " + Resources.Strings.Uscita + " " + i, 20, true, false);
							List<PrintableItem> ListaStampaPortate = new List<PrintableItem>();
							foreach (ConsegnaPortata cnsPort in ConsegnePortateTmp)
							{
								if (cnsPort.IsSemplice())
								{
									// Within an uscita, simple courses merge on Id alone, so the
									// row keeps the first delivery's description.
									if (ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id).Any()) { ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id).FirstOrDefault().Quantita++; ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id).FirstOrDefault().Totale += cnsPort.GetCosto(ScalaCostoIngredienti); }
									else { ListaStampaPortate.Add(new PrintableItem() { Id = cnsPort.Portata.Id, Quantita = 1, Descrizione = cnsPort.DescrizioneConNote, Totale = cnsPort.GetCosto(ScalaCostoIngredienti) }); }
								}
								else
								{
									if (ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id && o.Descrizione == cnsPort.DescrizioneConNote).Any()) { ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id && o.Descrizione == cnsPort.DescrizioneConNote).FirstOrDefault().Quantita++; ListaStampaPortate.Where(o => o.Id == cnsPort.Portata.Id && o.Descrizione == cnsPort.DescrizioneConNote).FirstOrDefault().Totale += cnsPort.GetCosto(ScalaCostoIngredienti); }
									else { ListaStampaPortate.Add(new PrintableItem() { Id = cnsPort.Portata.Id, Quantita = 1, Descrizione = cnsPort.DescrizioneConNote, Totale = cnsPort.GetCosto(ScalaCostoIngredienti) }); }
								}
							}
							foreach (PrintableItem prts in ListaStampaPortate)
							{
								totale += prts.Totale;
								ControlsUtility.AddHorizontalBarToStackPanel(stpRiepilogo);
								// The four leading spaces indent course rows under their uscita
								// heading.
								ControlsUtility.AddLabelToStackPanel(stpRiepilogo, "    " + prts.Descrizione, "x" + prts.Quantita, prts.Totale + Resources.Strings.ValutaConSpazio, 18, true);
							}
						}
					}
				}
			}
			if (ConsegneBevande.Count > 0)
			{
				ConsegneBevande = new List<ConsegnaBevanda>(
					ConsegneBevande.OrderBy(o => o.Bevanda.Nome)
								  .OrderBy(o => o.Bevanda.TipoBevanda.Descrizione)
				);
				ControlsUtility.AddHorizontalBarToStackPanel(stpRiepilogo);
				ControlsUtility.AddLabelToStackPanel(stpRiepilogo, "", 14, true, false);
				ControlsUtility.AddLabelToStackPanel(stpRiepilogo, Resources.Strings.WndTablet_GeneraOrdinazione_Bevande, 24, true, false);
				List<PrintableItem> ListaStampaBevande = new List<PrintableItem>();
				foreach (ConsegnaBevanda cnsBev in ConsegneBevande)

				{
					// Drinks without a note merge on Bevanda.Id alone; drinks with a note also
					// need a matching description. Drink rows use Bevanda.Costo directly rather
					// than GetCosto.
					if (String.IsNullOrWhiteSpace(cnsBev.Note))
					{
						if (ListaStampaBevande.Where(o => o.Id == cnsBev.Bevanda.Id).Any()) { ListaStampaBevande.Where(o => o.Id == cnsBev.Bevanda.Id).FirstOrDefault().Quantita++; ListaStampaBevande.Where(o => o.Id == cnsBev.Bevanda.Id).FirstOrDefault().Totale += cnsBev.Bevanda.Costo; }
						else { ListaStampaBevande.Add(new PrintableItem() { Id = cnsBev.Bevanda.Id, Quantita = 1, Descrizione = cnsBev.DescrizioneConNote, Totale = cnsBev.Bevanda.Costo }); }
					}
					else
					{
						if (ListaStampaBevande.Where(o => o.Id == cnsBev.Bevanda.Id && o.Descrizione == cnsBev.DescrizioneConNote).Any()) { ListaStampaBevande.Where(o => o.Id == cnsBev.Bevanda.Id && o.Descrizione == cnsBev.DescrizioneConNote).FirstOrDefault().Quantita++; ListaStampaBevande.Where(o => o.Id == cnsBev.Bevanda.Id && o.Descrizione == cnsBev.DescrizioneConNote).FirstOrDefault().Totale += cnsBev.Bevanda.Costo; }
						else { ListaStampaBevande.Add(new PrintableItem() { Id = cnsBev.Bevanda.Id, Quantita = 1, Descrizione = cnsBev.DescrizioneConNote, Totale = cnsBev.Bevanda.Costo }); }
					}
				}
				foreach (PrintableItem prts in ListaStampaBevande)
				{
					totale += prts.Totale;
					ControlsUtility.AddHorizontalBarToStackPanel(stpRiepilogo);
					ControlsUtility.AddLabelToStackPanel(stpRiepilogo, prts.Descrizione, "x" + prts.Quantita, prts.Totale + Resources.Strings.ValutaConSpazio, 18, true);
				}
				// Closing bar drawn only after the drink section.
				ControlsUtility.AddHorizontalBarToStackPanel(stpRiepilogo);
			}
		}

		/// <summary>
		/// Wraps a new vertical StackPanel in a rounded, black-bordered Border with an opaque
		/// light-yellow background, adds the Border to parent, and returns the inner panel so
		/// callers add content inside the frame.
		/// </summary>
		public static StackPanel GeneraStackPanelComanda(StackPanel parent)
		{
			var stp = new StackPanel() { Orientation = Orientation.Vertical };
			Border brd1 = new Border()
			{
				BorderBrush = new SolidColorBrush(Colors.Black),
				BorderThickness = new Thickness(1),
				Padding = new Thickness(4),
				Margin = new Thickness(4),
				CornerRadius = new CornerRadius(5, 5, 5, 5),
				Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 165)),
				Child = stp,
			};
			parent.Children.Add(brd1);

			return stp;
		}

		/// <summary>
		/// FindResource looks up "FadeOut" through the window's resource scope and throws if it is
		/// absent; the window must be shown with ShowDialog, because setting DialogResult is what
		/// closes it.
		/// </summary>
		public static void ChiudiFinestra(this Window window, bool result)
		{
			var storyboard = window.FindResource("FadeOut") as Storyboard;
			storyboard.Completed += new EventHandler((sender1, e1) =>
			{
				// DialogResult is left alone if it already has a value, so an earlier result wins.
				if (!window.DialogResult.HasValue) { window.DialogResult = result; }
			});
			// The target is set on the storyboard before Begin so the fade applies to this window.
			Storyboard.SetTarget(storyboard, window);
			storyboard.Begin();
		}
		#endregion
	}
}
