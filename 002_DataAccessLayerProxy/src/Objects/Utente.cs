/*
 * User account record holding credentials, validation and new-account flags, email, and a licence
 * expiry date.
 */
using DataAccessLayerProxy.Objects.Base;

namespace DataAccessLayerProxy.Objects;

public class Utente : Entity
{
    public Guid IdUtente { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public bool IsValidated { get; set; }
    public bool IsNew { get; set; }
    public DateTime DataScadenzaLicenza { get; set; }
    public string Email { get; set; }
}
