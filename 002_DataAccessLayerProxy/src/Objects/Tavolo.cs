/*
 * Proxy table that converts to and from the local DataAccessLayer.Tavolo. It turns string ids into
 * Guid, integer flags into bool, and dates through DateUtility. GetLocal performs the reverse
 * conversion.
 */
using DataAccessLayerProxy.Objects.Base;
using DataAccessLayer.Utilities;

namespace DataAccessLayerProxy.Objects;

public class Tavolo : Entity
{
    public Tavolo()
    {
        Attivo = true;
    }

    public Tavolo(DataAccessLayer.Objects.Tavolo tavolo)
    {
        // This constructor does not chain to the parameterless one. A null source therefore leaves
        // Attivo false and keeps the random Id from Entity.
        if (tavolo != null)
        {
            Id = Guid.Parse(tavolo.Id);
            DataUltimaModifica = DateUtility.GetDate(tavolo.DataUltimaModifica);
            // Any positive stored value counts as active; GetLocal writes back only 1 or 0.
            Attivo = tavolo.Attivo > 0;
            Nome = tavolo.Nome;
            NumeroTavolo = tavolo.NumeroTavolo;
            IdUtente = Guid.Parse(tavolo.IdUtente);
        }
    }

    public DataAccessLayer.Objects.Tavolo GetLocal()
    {
        DataAccessLayer.Objects.Tavolo tavolo = new()
        {
            Id = Id.ToString(),
            DataUltimaModifica = DateUtility.GetString(DataUltimaModifica),
            Attivo = Attivo ? 1 : 0,
            Nome = Nome,
            NumeroTavolo = NumeroTavolo,
            IdUtente = IdUtente.ToString()
        };
        return tavolo;
    }
    public Guid IdUtente { get; set; }
    public string Nome { get; set; }
    public int NumeroTavolo { get; set; }
    public bool Attivo { get; set; }
    public string NumeroENome
    {
        get
        {
            // Number 4 with name "Terrazza" gives "4 - Terrazza"; a null or blank name gives just
            // "4".
            if (!string.IsNullOrWhiteSpace(Nome))
                return NumeroTavolo + " - " + Nome;
            else return NumeroTavolo.ToString();
        }
    }
}
