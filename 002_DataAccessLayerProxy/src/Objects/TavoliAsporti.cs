/*
 * Pairs a list of tables with totals and a list of takeaway orders.
 */
namespace DataAccessLayerProxy.Objects;

public class TavoliAsporti
{
    public List<TavoloConConto> Tavoli;
    public List<Asporto> Asporti;

    public TavoliAsporti()
    {
        
    }
}
