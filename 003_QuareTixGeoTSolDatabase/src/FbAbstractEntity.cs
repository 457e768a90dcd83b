/*
 * Base class for database entities: it holds a Guid key, a name, a description, a UserDefined flag
 * and creation and update stamps. A new instance has no real identity until InitNew assigns one.
 * CopyTo moves these base fields onto another instance, and whole-object copies come from each
 * subclass's Copy override.
 */
using QuareTix.GeoTSol.Deklarationen;
using System;

namespace QuareTix.GeoTSol.Database {
    public class FbAbstractEntity: IModelCopyable<FbAbstractEntity> {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool UserDefined { get; set; }

        public DateTime CreatedAt { get; set; }
        public string CreatedBy { get; set; }
        public DateTime UpdatedAt { get; set; }
        public string UpdatedBy { get; set; }

        /// <summary>
        /// Defaults leave ID as Guid.Empty and CreatedAt as DateTime.MinValue, but UpdatedAt is the
        /// construction time; a new record gets a real ID only from InitNew.
        /// </summary>
        protected FbAbstractEntity() {
            ID = Guid.Empty;
            Name = string.Empty;
            UserDefined = false;
            Description = string.Empty;

            CreatedAt = DateTime.MinValue;
            CreatedBy = string.Empty;

            UpdatedAt = DateTime.Now;
            UpdatedBy = string.Empty;
        }

        public void InitNew()
        {
            ID = Guid.NewGuid();

            // DateTime.Now is read twice, so CreatedAt and UpdatedAt can differ by a few ticks.
            CreatedAt = DateTime.Now;
            UpdatedAt = DateTime.Now;

            CreatedBy = Environment.UserName;
            UpdatedBy = Environment.UserName;
        }

        /// <summary>
        /// Overwrites only the eight base properties on an existing instance; subclass fields of
        /// copy are left as they were.
        /// </summary>
        public void CopyTo(FbAbstractEntity copy)  {
            copy.ID = ID;
            copy.Name = Name;
            copy.Description = Description;
            copy.UserDefined = UserDefined;
            copy.CreatedAt = CreatedAt;
            copy.CreatedBy = CreatedBy;
            copy.UpdatedAt = UpdatedAt;
            copy.UpdatedBy = UpdatedBy;
        }

        protected R ReadAndConvertSql_DoNotUse<T, R>(object value, R defaultValue = default(R)) {
            throw new NotImplementedException("Nicht benutzen, da Convert.ChangeType() ewig langsam ist.");
        }

        protected T ReadSqlValue<T>(object value, T defaultValue = default(T)) {
            // Returns the value only on an exact type match; a boxed long read as int,
            // DBNull.Value or null all give defaultValue, because no numeric conversion happens.
            return value is T ? (T)value : defaultValue;
        }

        public virtual FbAbstractEntity Copy() {
            throw new NotImplementedException("Muss in Kindklassen abgeleitet werden.");
        }
    }
}
