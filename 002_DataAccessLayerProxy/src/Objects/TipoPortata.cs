/*
 * Proxy dish type that mirrors the local DataAccessLayer.TipoPortata. Ids and owner ids are parsed
 * from strings into Guid, and dates are converted through DateUtility. GetLocal writes the same
 * fields back as strings, so a conversion followed by GetLocal keeps all four values.
 */
using DataAccessLayerProxy.Objects.Base;
using DataAccessLayer.Utilities;

namespace DataAccessLayerProxy.Objects;

public class TipoPortata : Entity
{
    public TipoPortata() { }
    public TipoPortata(DataAccessLayer.Objects.TipoPortata tipoPortata)
    {
        Id = Guid.Parse(tipoPortata.Id);
        DataUltimaModifica = DateUtility.GetDate(tipoPortata.DataUltimaModifica);
        Descrizione = tipoPortata.Descrizione;
        IdUtente = Guid.Parse(tipoPortata.IdUtente);
    }
    public DataAccessLayer.Objects.TipoPortata GetLocal()
    {
        return new DataAccessLayer.Objects.TipoPortata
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
