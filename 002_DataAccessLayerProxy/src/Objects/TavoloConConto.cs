/*
 * Table number with its cover count and bill total.
 */
namespace DataAccessLayerProxy.Objects;

public class TavoloConConto
{
    public int NumeroTavolo { get; set; }
    public int NumeroCoperti { get; set; }
    public decimal Totale { get; set; }
}
