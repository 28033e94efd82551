using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
/// <summary>
/// The calling machine is the one named in the client's headers (see ManagerProxy).
/// </summary>
public class DeviceManagerProxy : ManagerProxy
{
    private readonly string remotePath = "device/";

    /// <summary>
    /// "true|…" when this machine is a recorded device of the user, "false|…" otherwise.
    /// </summary>
    public string CheckDevice(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + "check/" + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<string>().GetAwaiter().GetResult() : null;
    }

    public List<Device> GetAll(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Device>>().GetAwaiter().GetResult() : null;
    }

    public void Remove(Guid IdDevice)
    {
        _ = Client.DeleteAsync(remotePath + IdDevice.ToString()).GetAwaiter().GetResult();
    }

    public void SetSoloOrdini(Guid IdDevice, bool soloOrdini)
    {
        string path = remotePath + "soloordini/" + IdDevice.ToString() + "/" + soloOrdini.ToString();
        _ = Client.GetAsync(path).GetAwaiter().GetResult();
    }
}
