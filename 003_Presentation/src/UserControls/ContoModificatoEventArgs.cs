/*
 * Event data that carries a Conto and a TavoliAsporti value to the handlers of an event.
 */
using System;
using DataAccessLayerProxy.Objects;

namespace Presentation.UserControls
{
    public class ContoModificatoEventArgs : EventArgs
    {
        public Conto Conto { get; set; }

        public TavoliAsporti TavoliAsporti { get; set; }
    }
}
