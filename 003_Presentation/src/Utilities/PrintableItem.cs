/*
 * Holds one printable line: identifier, quantity, description and total.
 */
using System;

namespace Presentation.Utilities;

public class PrintableItem
{
    public Guid Id { get; set; }
    public int Quantita { get; set; }
    public string? Descrizione { get; set; }
    public decimal Totale { get; set; }
}
