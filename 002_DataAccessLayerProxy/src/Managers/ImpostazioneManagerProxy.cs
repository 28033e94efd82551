/*
 * Reads and writes the user's settings through the shared client: GetAll gives null when the call
 * fails, and Modify posts the whole list at once.
 */
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class ImpostazioneManagerProxy : ManagerProxy
{
    private readonly string remotePath = "impostazione/";

    public List<Impostazione> GetAll(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Impostazione>>().GetAwaiter().GetResult() : null;
    }

    public void Modify(List<Impostazione> impostazioni)
    {
        // The answer is discarded, so nothing tells the caller whether the write succeeded.
        _ = Client.PostAsJsonAsync(remotePath, impostazioni).GetAwaiter().GetResult();
    }
}
