/*
 * Adds a list of settled bills to a TavoliAsporti pair.
 */
namespace DataAccessLayerProxy.Objects;

public class TavoliAsportiSaldati
{
    public TavoliAsporti TavoliAsporti;
    public List<Conto> Saldati;

    public TavoliAsportiSaldati()
    {
        
    }
}
