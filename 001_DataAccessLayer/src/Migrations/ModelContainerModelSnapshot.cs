/*
 * Records the Entity Framework Core model for ModelContainer as the migrations tooling last saw
 * it: six entity tables, their column types, and two optional one-to-many links from category
 * tables to item tables. BuildModel rebuilds that model in code, so adding a new migration can
 * diff it against the current entity classes and emit only the changes. Column types TEXT, INTEGER
 * and REAL are SQLite storage classes. Keys, foreign keys and modification dates are strings, and
 * flags such as Attivo are 64-bit integers rather than booleans. Entities are declared first with
 * their columns and keys, and later blocks that refer to them by name configure the relationships.
 */
using DataAccessLayer;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace DataAccessLayer.Migrations
{
    /// <summary>
    /// The attribute binds this snapshot to ModelContainer, which is how the tooling picks it when
    /// diffing that context.
    /// </summary>
    [DbContext(typeof(ModelContainer))]
    internal class ModelContainerModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "5.0.0");

            modelBuilder.Entity("DataAccessLayer.Objects.Bevanda", b =>
                {
                    // Id is a TEXT primary key with no value generation configured here, so a
                    // value has to be set before insert; BevandaManager.GetUpdatable later parses
                    // it as a GUID.
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    // Attivo, like the other long columns, is stored as INTEGER; the manager
                    // queries treat any value above zero as active.
                    b.Property<long>("Attivo")
                        .HasColumnType("INTEGER");

                    b.Property<double>("Costo")
                        .HasColumnType("REAL");

                    // DataUltimaModifica is plain TEXT, so any comparison or ordering done in the
                    // database uses string order, not date order.
                    b.Property<string>("DataUltimaModifica")
                        .HasColumnType("TEXT");

                    b.Property<string>("Descrizione")
                        .HasColumnType("TEXT");

                    b.Property<string>("Foto")
                        .HasColumnType("TEXT");

                    b.Property<long>("GestisciInMagazzino")
                        .HasColumnType("INTEGER");

                    b.Property<long>("GiacenzaMagazzino")
                        .HasColumnType("INTEGER");

                    // IdTipoBevanda is a string foreign key that can be null, which makes the
                    // category link optional.
                    b.Property<string>("IdTipoBevanda")
                        .HasColumnType("TEXT");

                    b.Property<string>("IdUtente")
                        .HasColumnType("TEXT");

                    b.Property<string>("Nome")
                        .HasColumnType("TEXT");

                    b.Property<long>("SogliaAlertMagazzino")
                        .HasColumnType("INTEGER");

                    b.Property<long>("VisibileACliente")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // This index on the foreign key column is the one EF Core creates by
                    // convention for a relationship.
                    b.HasIndex("IdTipoBevanda");

                    b.ToTable("Bevanda");
                });

            // Ingrediente has no name, stock fields or category link, unlike Bevanda and Portata.
            modelBuilder.Entity("DataAccessLayer.Objects.Ingrediente", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<long>("Attivo")
                        .HasColumnType("INTEGER");

                    b.Property<double>("Costo")
                        .HasColumnType("REAL");

                    b.Property<string>("DataUltimaModifica")
                        .HasColumnType("TEXT");

                    b.Property<string>("Descrizione")
                        .HasColumnType("TEXT");

                    b.Property<string>("Foto")
                        .HasColumnType("TEXT");

                    b.Property<string>("IdUtente")
                        .HasColumnType("TEXT");

                    b.Property<long>("VisibileACliente")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("Ingrediente");
                });

            // Portata has the same columns as Bevanda, with IdTipoPortata in place of
            // IdTipoBevanda.
            modelBuilder.Entity("DataAccessLayer.Objects.Portata", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<long>("Attivo")
                        .HasColumnType("INTEGER");

                    b.Property<double>("Costo")
                        .HasColumnType("REAL");

                    b.Property<string>("DataUltimaModifica")
                        .HasColumnType("TEXT");

                    b.Property<string>("Descrizione")
                        .HasColumnType("TEXT");

                    b.Property<string>("Foto")
                        .HasColumnType("TEXT");

                    b.Property<long>("GestisciInMagazzino")
                        .HasColumnType("INTEGER");

                    b.Property<long>("GiacenzaMagazzino")
                        .HasColumnType("INTEGER");

                    b.Property<string>("IdTipoPortata")
                        .HasColumnType("TEXT");

                    b.Property<string>("IdUtente")
                        .HasColumnType("TEXT");

                    b.Property<string>("Nome")
                        .HasColumnType("TEXT");

                    b.Property<long>("SogliaAlertMagazzino")
                        .HasColumnType("INTEGER");

                    b.Property<long>("VisibileACliente")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("IdTipoPortata");

                    b.ToTable("Portata");
                });

            // Tavolo has no cost or description, and NumeroTavolo is the only 32-bit int column in
            // the model.
            modelBuilder.Entity("DataAccessLayer.Objects.Tavolo", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<long>("Attivo")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DataUltimaModifica")
                        .HasColumnType("TEXT");

                    b.Property<string>("IdUtente")
                        .HasColumnType("TEXT");

                    b.Property<string>("Nome")
                        .HasColumnType("TEXT");

                    b.Property<int>("NumeroTavolo")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("Tavolo");
                });

            // TipoBevanda and TipoPortata have the same four columns and differ only in which
            // items point to them.
            modelBuilder.Entity("DataAccessLayer.Objects.TipoBevanda", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<string>("DataUltimaModifica")
                        .HasColumnType("TEXT");

                    b.Property<string>("Descrizione")
                        .HasColumnType("TEXT");

                    b.Property<string>("IdUtente")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TipoBevanda");
                });

            modelBuilder.Entity("DataAccessLayer.Objects.TipoPortata", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<string>("DataUltimaModifica")
                        .HasColumnType("TEXT");

                    b.Property<string>("Descrizione")
                        .HasColumnType("TEXT");

                    b.Property<string>("IdUtente")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TipoPortata");
                });

            // Calling Entity again for an already declared type adds to its configuration rather
            // than replacing it, so relationships can be set after every table exists.
            modelBuilder.Entity("DataAccessLayer.Objects.Bevanda", b =>
                {
                    // Each Bevanda references at most one TipoBevanda through IdTipoBevanda, and
                    // each category can hold many drinks in its collection named Bevanda.
                    b.HasOne("DataAccessLayer.Objects.TipoBevanda", "TipoBevanda")
                        .WithMany("Bevanda")
                        .HasForeignKey("IdTipoBevanda");

                    b.Navigation("TipoBevanda");
                });

            // Portata links to TipoPortata the same way, through IdTipoPortata and the Portata
            // collection.
            modelBuilder.Entity("DataAccessLayer.Objects.Portata", b =>
                {
                    b.HasOne("DataAccessLayer.Objects.TipoPortata", "TipoPortata")
                        .WithMany("Portata")
                        .HasForeignKey("IdTipoPortata");

                    b.Navigation("TipoPortata");
                });

            // Declares the collection navigation on the category side of the link configured
            // above; without it the relationship would have no inverse property.
            modelBuilder.Entity("DataAccessLayer.Objects.TipoBevanda", b =>
                {
                    b.Navigation("Bevanda");
                });

            modelBuilder.Entity("DataAccessLayer.Objects.TipoPortata", b =>
                {
                    b.Navigation("Portata");
                });
#pragma warning restore 612, 618
        }
    }
}
