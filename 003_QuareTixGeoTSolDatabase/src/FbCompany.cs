/*
 * Company entity that adds a Webseite string and copies itself with a shallow MemberwiseClone.
 */
namespace QuareTix.GeoTSol.Database {
    public class FbCompany: FbAbstractEntity {
        public string Webseite { get; set; }

        public FbCompany() {
            Webseite = string.Empty;
        }

        public override FbAbstractEntity Copy() {
            return (FbCompany)MemberwiseClone();
        }
    }
}
