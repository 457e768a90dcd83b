/*
 * Describes one storage tank option of a plant: its product class, the resource id for its GUI
 * name and the TSol creator class identifiers. WpAnlageInfo keeps a list of these in its Speicher
 * property.
 */
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol.Models
{
    public class WpAnlageSpeicherTyp
    {
        #region Felder

        private FbProductClass typ = default;
        private string guiNameResourceId = default;
        private string tSolCreatorClassID = default;
        private string tSolCreatorClassKennzeichen = default;

        #endregion Felder

        #region Properties

        public FbProductClass Typ { get => typ; set => typ = value; }
        public string GuiNameResourceId { get => guiNameResourceId; set => guiNameResourceId = value; }
        public string TSolCreatorClassID { get => tSolCreatorClassID; set => tSolCreatorClassID = value; }
        public string TSolCreatorClassKennzeichen { get => tSolCreatorClassKennzeichen; set => tSolCreatorClassKennzeichen = value; }

        #endregion Properties
    }
}
