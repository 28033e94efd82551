using DataAccessLayerProxy.Objects.Base;

namespace DataAccessLayerProxy.Objects;

/// <summary>
/// A machine from which the user has logged in.
/// </summary>
public class Device : Entity
{
    public string DeviceName { get; set; }
    public string DeviceType { get; set; }
    public DateTime UltimoAccesso { get; set; }
    /// <summary>
    /// The device may only take orders.
    /// </summary>
    public bool SoloOrdini { get; set; }
}
