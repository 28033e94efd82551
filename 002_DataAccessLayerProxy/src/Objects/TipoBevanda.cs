/*
 * Proxy drink type that mirrors the local DataAccessLayer.TipoBevanda. Ids and owner ids are
 * parsed from strings into Guid, and dates are converted through DateUtility. GetLocal writes the
 * same fields back as strings, so a conversion followed by GetLocal keeps all four values.
 */
using DataAccessLayerProxy.Objects.Base;
using DataAccessLayer.Utilities;

namespace DataAccessLayerProxy.Objects;

public class TipoBevanda : Entity
{
    public TipoBevanda() { }
    public TipoBevanda(DataAccessLayer.Objects.TipoBevanda tipoBevanda)
    {
        Id = Guid.Parse(tipoBevanda.Id);
        DataUltimaModifica = DateUtility.GetDate(tipoBevanda.DataUltimaModifica);
        Descrizione = tipoBevanda.Descrizione;
        IdUtente = Guid.Parse(tipoBevanda.IdUtente);
    }
    public DataAccessLayer.Objects.TipoBevanda GetLocal()
    {
        return new DataAccessLayer.Objects.TipoBevanda
        {
            Id = Id.ToString(),
            DataUltimaModifica = DateUtility.GetString(DataUltimaModifica),
            Descrizione = Descrizione,
            IdUtente = IdUtente.ToString()
        };
    }
    public Guid IdUtente { get; set; }
    public string Descrizione { get; set; }
}
