/*
 * Base for proxy objects; each new instance starts with a fresh random Guid.
 */
namespace DataAccessLayerProxy.Objects.Base;
public class Entity
{
    public Entity()
    {
        Id = Guid.NewGuid();
    }
    public Guid Id { get; set; }
    public DateTime DataUltimaModifica { get; set; }
}
