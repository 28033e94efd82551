// Stand-in for the program's server, which is not part of this code. It keeps everything in
// memory, answers the paths the manager proxies call, and computes each answer from what it was
// sent.
using System.Reflection;
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Server;

public static class Programma
{
    public static void Main(string[] args) => Crea(args).Run();

    /// <summary>
    /// Builds the stand-in on the address the proxies call (ManagerProxy.Indirizzo).
    /// </summary>
    public static WebApplication Crea(string[] args)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
        builder.WebHost.UseUrls(ManagerProxy.Indirizzo);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        WebApplication app = builder.Build();

        // One request at a time, so the lists of the archive need no locks.
        SemaphoreSlim turno = new(1);
        app.Use(async (context, next) =>
        {
            await turno.WaitAsync();
            try { await next(); }
            finally { turno.Release(); }
        });

        Archivio archivio = new();
        Catalogo.Mappa(app, archivio);
        Utenti.Mappa(app, archivio);
        Conti.Mappa(app, archivio);
        Comande.Mappa(app, archivio);
        Statistiche.Mappa(app, archivio);
        return app;
    }

    /// <summary>
    /// JSON as the client reads it: the objects' own property names, no reference loops, local
    /// times. Existing values are replaced rather than read, and the computed and lazily loaded
    /// members (which read the client's local database) are left out.
    /// </summary>
    public static readonly JsonSerializerSettings Json = new()
    {
        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        ObjectCreationHandling = ObjectCreationHandling.Replace,
        DateTimeZoneHandling = DateTimeZoneHandling.Local,
        ContractResolver = new Contratti()
    };

    private class Contratti : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            if (!property.Writable
                || member.DeclaringType == typeof(ConsegnaPortata) && member.Name == nameof(ConsegnaPortata.Portata)
                || member.DeclaringType == typeof(ConsegnaBevanda) && member.Name == nameof(ConsegnaBevanda.Bevanda))
                property.Ignored = true;
            return property;
        }
    }

    public static async Task<T> Leggi<T>(HttpRequest request)
    {
        using StreamReader reader = new(request.Body);
        return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync(), Json);
    }

    public static IResult Scrivi(object valore) => Results.Content(JsonConvert.SerializeObject(valore, Json), "application/json");
}
