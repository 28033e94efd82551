namespace DataAccessLayerProxy.Managers.Base;
/// <summary>
/// The one way in to the manager proxies, shared by the whole program.
/// </summary>
public class DataAccess
{
    private static readonly DataAccess instance = new();

    /// <summary>
    /// The proxies hold no state of the caller, so every language gets the same instance.
    /// </summary>
    public static DataAccess GetInstance(string lingua) => instance;

    public AsportoManagerProxy AsportoManager { get; } = new();
    public BevandaManagerProxy BevandaManager { get; } = new();
    public ComandaManagerProxy ComandaManager { get; } = new();
    public ConsegnaBevandaManagerProxy ConsegnaBevandaManager { get; } = new();
    public ConsegnaPortataManagerProxy ConsegnaPortataManager { get; } = new();
    public ContoManagerProxy ContoManager { get; } = new();
    public CopertoManagerProxy CopertoManager { get; } = new();
    public DeviceManagerProxy DeviceManager { get; } = new();
    public ImpostazioneManagerProxy ImpostazioneManager { get; } = new();
    public IngredienteManagerProxy IngredienteManager { get; } = new();
    public OperazioneMagazzinoBevandaManagerProxy OperazioneMagazzinoBevandaManager { get; } = new();
    public OperazioneMagazzinoPortataManagerProxy OperazioneMagazzinoPortataManager { get; } = new();
    public PortataManagerProxy PortataManager { get; } = new();
    public SyncManagerProxy SyncManager { get; } = new();
    public TavoloManagerProxy TavoloManager { get; } = new();
    public TipoBevandaManagerProxy TipoBevandaManager { get; } = new();
    public TipoPortataManagerProxy TipoPortataManager { get; } = new();
    public UtenteManagerProxy UtenteManager { get; } = new();
}
