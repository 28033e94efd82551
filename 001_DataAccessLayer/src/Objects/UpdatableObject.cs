/*
 * Holds a Guid identifier with a typed DateTime modification time, unlike the entities, which
 * store both as strings.
 */
namespace DataAccessLayer.Objects
{
    public class UpdatableObject
    {
        public UpdatableObject(Guid Id, DateTime DataUltimaModifica)
        {
            this.Id = Id;
            this.DataUltimaModifica = DataUltimaModifica;
        }

        public Guid Id { get; set; }
        public DateTime DataUltimaModifica { get; set; }
    }
}
