/*
 * Wraps an Ingrediente together with a Selezionato flag. Assigning Ingrediente stores a new copy
 * of the given object's listed members, not the object itself.
 */
using DataAccessLayerProxy.Objects;

namespace Presentation.Tablet;

public class IngredienteDTO
{
    #region Objects

    private Ingrediente _ingrediente;

    public Ingrediente Ingrediente
    {
        get { return _ingrediente; }
        // The copy means later edits to the caller's object don't reach this DTO. Only the seven
        // members in the initializer are carried over, and the getter returns the stored copy
        // itself.
        set
        {
            _ingrediente = new Ingrediente()
            {
                Attivo = value.Attivo,
                Costo = value.Costo,
                DataUltimaModifica = value.DataUltimaModifica,
                Descrizione = value.Descrizione,
                Foto = value.Foto,
                Id = value.Id,
                IdUtente = value.IdUtente
            };
        }
    }

    #endregion Objects

    public bool Selezionato { get; set; }
}
