using System.Runtime.InteropServices;

namespace DataAccessLayerProxy.Managers.Base;
/// <summary>
/// Base of every manager proxy: one HttpClient shared by all of them, pointed at the server.
/// </summary>
public class ManagerProxy
{
    /// <summary>
    /// The server's address: this machine by default, or the environment variable
    /// RISTORANTE_SERVER when it is set.
    /// </summary>
    public static string Indirizzo => Environment.GetEnvironmentVariable("RISTORANTE_SERVER") ?? "http://127.0.0.1:5080/";

    protected static HttpClient Client { get; private set; } = NuovoClient();

    /// <summary>
    /// Drops the client, with whatever connection it holds, and makes a fresh one.
    /// </summary>
    public static void ResetConnection()
    {
        Client = NuovoClient();
    }

    /// <summary>
    /// Every request says which machine calls, so the server can tell the user's devices apart.
    /// </summary>
    private static HttpClient NuovoClient()
    {
        HttpClient client = new() { BaseAddress = new Uri(Indirizzo) };
        client.DefaultRequestHeaders.TryAddWithoutValidation("DeviceName", Environment.MachineName);
        client.DefaultRequestHeaders.TryAddWithoutValidation("DeviceType", RuntimeInformation.OSDescription);
        return client;
    }
}
