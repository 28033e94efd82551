using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using DataAccessLayer;
using DataAccessLayerProxy.Managers.Base;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Proxy.Tests;

/// <summary>
/// Before any test: the local database in a temporary directory of its own, and the server's
/// stand-in on a free loopback port, where the proxies are pointed through RISTORANTE_SERVER.
/// </summary>
internal static class StandIn
{
    [ModuleInitializer]
    internal static void Avvia()
    {
        string dir = Path.Combine(Path.GetTempPath(), "proxy-tests-" + Guid.NewGuid());
        Directory.CreateDirectory(dir);
        Directory.SetCurrentDirectory(dir);
        using (var db = new ModelContainer())
            db.Database.EnsureCreated();

        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int porta = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Environment.SetEnvironmentVariable("RISTORANTE_SERVER", $"http://127.0.0.1:{porta}/");
        Server.Programma.Crea(Array.Empty<string>()).StartAsync().GetAwaiter().GetResult();
    }

    public static DataAccess Dati => DataAccess.GetInstance("Lingua");
}
