/*
 * Entity Framework code-first model and context for a SQL Server Compact database of electricity
 * consumption data. Data annotations on the entity classes set the column sizes and validation
 * rules. ConsumptionDbContext runs on a caller-supplied SqlCeConnection and exposes only
 * ImportedConsumption as a set. Lastprofil is a plain in-memory class that holds a name and a
 * double array, and offers a sum and a copy.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Data.Entity;
using System.Data.SqlServerCe;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Entity for a stored consumption series; EF maps it through the ImportedConsumptions set on
    /// ConsumptionDbContext.
    /// </summary>
    public class ImportedConsumption
    {
        /// <summary>
        /// EF's naming convention makes a property called ID the primary key, so this Guid keys the
        /// table.
        /// </summary>
        public Guid ID { get; set; }
        public int? Version { get; set; }

        /// <summary>
        /// EF validation on SaveChanges rejects a null Name or a Name longer than 255 characters.
        /// </summary>
        [Required]
        [StringLength(255)]
        public string Name { get; set; }

        [StringLength(1024)]
        public string Description { get; set; }

        [StringLength(255)]
        public string CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }

        [StringLength(255)]
        public string UpdatedBy { get; set; }
        public DateTime UpdatedAt { get; set; }


        public bool? IsUserDefined { get; set; }
        public int? NumberOfDays { get; set; }
        public int? Intervall { get; set; }

        /// <summary>
        /// MaxLength with no argument asks for the largest size the provider allows, so the byte
        /// array is not capped at a fixed width.
        /// </summary>
        [MaxLength]
        public byte[] Values { get; set; }
    }

    /// <summary>
    /// Entity with fixed-size settings stored as value columns and schedule data stored as
    /// unbounded byte arrays.
    /// </summary>
    public class Einzelverbraucher
    {
        public Guid ID { get; set; }
        public int? Version { get; set; }

        [Required]
        [StringLength(255)]
        public string Name { get; set; }
        public bool IsUserDefined { get; set; }


        [StringLength(255)]
        public string CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }

        [StringLength(255)]
        public string UpdatedBy { get; set; }
        public DateTime UpdatedAt { get; set; }

        [MaxLength]
        public byte[] ZeitschaltuhrTyp1 { get; set; }
        [MaxLength]
        public byte[] Jahresschaltuhr { get; set; }

        public int Typ { get; set; }
        public double Leistung { get; set; }
        public double StandbyLeistung { get; set; }
        public double Jahresstrombedarf { get; set; }

        public bool IsDauerverbraucher { get; set; }
        public int schaltetAlle { get; set; }
        public int StundenOrMinuten { get; set; }

        public int WeitereEinschraenkungTyp1 { get; set; }

        public double NutzungsdauerOrStrombedarf { get; set; }

        public int NutzungsdauerOrStrombedarfisActive { get; set; }

        public bool AlleTageGleich { get; set; }
        public int Tag { get; set; }

        [MaxLength]
        public byte[] BenutzungenProStunde { get; set; }

        public int WeitereEinschraenkungTyp3 { get; set; }

        [MaxLength]
        public byte[] ZeitschaltuhrTyp3 { get; set; }
    }

    /// <summary>
    /// Entity whose profile data sits in byte-array columns, together with bool flags and up to
    /// three Von/Bis date ranges with matching StrombedarfUrlaub values.
    /// </summary>
    public class GeneratedConsumption
    {
        public Guid ID { get; set; }
        public int? Version { get; set; }

        [Required]
        [StringLength(255)]
        public string Name { get; set; }

        [StringLength(255)]
        public string CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }

        [StringLength(255)]
        public string UpdatedBy { get; set; }
        public DateTime UpdatedAt { get; set; }

        [MaxLength]
        public byte[] Urlaubstag { get; set; }
        [MaxLength]
        public byte[] Tagesverlauf { get; set; }
        [MaxLength]
        public byte[] Wochenverlauf { get; set; }
        [MaxLength]
        public byte[] Werktag { get; set; }

        [StringLength(255)]
        public string Gruppe { get; set; }

        [MaxLength]
        public byte[] Samstag { get; set; }
        [MaxLength]
        public byte[] Sonntag { get; set; }
        [MaxLength]
        public byte[] Wintertag { get; set; }
        [MaxLength]
        public byte[] Sommertag { get; set; }
        [MaxLength]
        public byte[] Uebergangstag { get; set; }
        [MaxLength]
        public byte[] WinterWerktag { get; set; }
        [MaxLength]
        public byte[] WinterSamstag { get; set; }
        [MaxLength]
        public byte[] WinterSonntag { get; set; }
        [MaxLength]
        public byte[] UebergangWerktag { get; set; }
        [MaxLength]
        public byte[] UebergangSamstag { get; set; }
        [MaxLength]
        public byte[] UebergangSonntag { get; set; }
        [MaxLength]
        public byte[] SommerWerktag { get; set; }
        [MaxLength]
        public byte[] SommerSamstag { get; set; }
        [MaxLength]
        public byte[] SommerSonntag { get; set; }
        [MaxLength]
        public byte[] Jahresverlauf { get; set; }

        public bool IsUserDefined { get; set; }
        public bool HasDifferentTagesverlauf { get; set; }
        public bool HasDifferentWochenverlauf { get; set; }
        public bool HasDifferentJahresverlauf { get; set; }

        public bool HasUrlaubszeiten { get; set; }
        /// <summary>
        /// These DateTime properties are non-nullable, so each mapped column needs a value and an
        /// unset property saves as DateTime.MinValue.
        /// </summary>
        public DateTime Von { get; set; }
        public DateTime Von1 { get; set; }
        public DateTime Von2 { get; set; }
        public DateTime Bis { get; set; }
        public DateTime Bis1 { get; set; }
        public DateTime Bis2 { get; set; }
        public int StrombedarfUrlaub { get; set; }
        public int StrombedarfUrlaub1 { get; set; }
        public int StrombedarfUrlaub2 { get; set; }
    }

    /// <summary>
    /// Plain class with no key property, held in memory rather than stored through the context.
    /// </summary>
    public class Lastprofil
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public double[] Values { get; set; }
        public Guid Guid { get; set; }


        /// <summary>
        /// Sums every entry of Values, so {1.5, 2.0, 0.5} gives 4.0 and an empty array gives 0. If
        /// Values is null, Enumerable.Sum throws ArgumentNullException.
        /// </summary>
        public double Jahresstrombedarf()
        {
            return Values.Sum();
        }

        /// <summary>
        /// The array is cloned, so writing to the copy's Values leaves the original unchanged. The
        /// Guid is copied as well, so the copy keeps the same identity. If Values is null, calling
        /// Clone throws NullReferenceException.
        /// </summary>
        public Lastprofil Copy()
        {
            return new Lastprofil() { Name = this.Name, Values = this.Values.Clone() as double[], Guid = this.Guid, Description = this.Description };
        }
    }


    public class ConsumptionDbContext : DbContext
    {
        /// <summary>
        /// With contextOwnsConnection false, disposing the context does not dispose the connection,
        /// so the caller must close and dispose it.
        /// </summary>
        public ConsumptionDbContext (SqlCeConnection con) : base(con, contextOwnsConnection: false)
        {
        }

        /// <summary>
        /// Declared virtual so the set can be overridden, for example with a substitute set in
        /// tests.
        /// </summary>
        public virtual DbSet<ImportedConsumption> ImportedConsumptions { get; set; }
    }
}
