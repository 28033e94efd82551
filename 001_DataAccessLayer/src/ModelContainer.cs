/*
 * Entity Framework Core context that exposes one DbSet per table for the six entity classes and
 * picks its SQLite database inside OnConfiguring, so callers can construct it with no options.
 */
using DataAccessLayer.Objects;
using Microsoft.EntityFrameworkCore;

namespace DataAccessLayer
{
    public class ModelContainer : DbContext
    {
        public virtual DbSet<Bevanda> Bevanda { get; set; } = null!;
        public virtual DbSet<Ingrediente> Ingrediente { get; set; } = null!;
        public virtual DbSet<Portata> Portata { get; set; } = null!;
        public virtual DbSet<TipoBevanda> TipoBevanda { get; set; } = null!;
        public virtual DbSet<TipoPortata> TipoPortata { get; set; } = null!;
        public virtual DbSet<Tavolo> Tavolo { get; set; } = null!;

        /// <summary>
        /// The relative Data Source is resolved against the process working directory, so which
        /// db.db file opens depends on where the app starts.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) => optionsBuilder.UseSqlite("Data Source=db.db");
    }
}
