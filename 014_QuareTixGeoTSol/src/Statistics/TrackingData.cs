/*
 * Collects named, typed values about a generated report and turns them into a parameterised SQL
 * INSERT for a tracking table. TrackingData holds one column's name, SQL type and value.
 * AbstractTrackingData keeps an ordered list of these, and builds from it the column list, the
 * matching list of @ parameters and the SqlCommand parameters. A subclass sets the table name in
 * its constructor and fills the list in CreateTrackingData. CreateTrackingData must run before
 * GetSqlCommandInsertInto or GetTrackingData, because the list is null until then.
 * ReportTrackingData records project data from the model, a hashed user and machine identity, and
 * the section flags of the report profile.
 */
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Src.Report;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;

namespace QuareTix.GeoTSol.Statistics
{
    /// <summary>
    /// One column of a tracking row: Name is both the column name and, prefixed with @, the
    /// parameter name.
    /// </summary>
    public class TrackingData
    {
        #region Fields
        string _name;
        SqlDbType _type;
        /// <summary>
        /// Handed unchanged to SqlParameter.Value in GetTrackingData.
        /// </summary>
        object _value;
        #endregion
        #region Properties
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public SqlDbType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        public Object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        #endregion
    }

    public abstract class AbstractTrackingData
    {
        #region Fields
        /// <summary>
        /// Set by the subclass constructor and inserted verbatim into the SQL text.
        /// </summary>
        protected string _sqlTableName;
        /// <summary>
        /// The list order fixes both the column order and the parameter order of the INSERT.
        /// </summary>
        List<TrackingData> _trackingDataList;
        #endregion
        #region Properties
        protected List<TrackingData> TrackingDataList
        {
            get
            {
                return _trackingDataList;
            }
            set
            {
                _trackingDataList = value;
            }
        }
        #endregion
        #region Methods
        public abstract void CreateTrackingData();
        protected string CalculateHash(string text)
        {
            // MD5 gives 16 bytes, which Base64 encodes as 24 characters ending in "==". The same
            // input therefore always yields the same string.
            Byte[] bytes = UTF8Encoding.UTF8.GetBytes(text);
            Byte[] hash = MD5.Create().ComputeHash(bytes);
            return  Convert.ToBase64String(hash);
        }
        private string CreateFields(string prefix)
        {
            string result = "";
            foreach (TrackingData trackingData in TrackingDataList)
            {
                if (result.Length > 0)
                    result += ", ";
                // User is a reserved word of the server's SQL, so that column name is bracketed.
                result += prefix.Length == 0 && trackingData.Name == "User" ? "[User]" : prefix + trackingData.Name;
            }
            return result;
        }
        public string GetSqlCommandInsertInto()
        {
            // With the list above, this yields "INSERT INTO TrackingData (Time, [User], Language)
            // VALUES (@Time, @User, @Language);".
            return ("INSERT INTO " + _sqlTableName + " (" + CreateFields("") + ") VALUES (" + CreateFields("@") + ");");                    
        }
        public void GetTrackingData(SqlCommand cmd)
        {
            foreach( TrackingData trackingData in TrackingDataList )
            {
                // The parameter names are built the same way as CreateFields("@"), so each
                // parameter matches its placeholder in the INSERT text.
                cmd.Parameters.Add("@" + trackingData.Name, trackingData.Type).Value = trackingData.Value;
            }
        }
        #endregion
    }

    public class ReportTrackingData : AbstractTrackingData
    {
        #region Fields
        Model _model;
        ReportProfile _reportProfile;
        int _diagramCount;
        int _diagramPageCount;
        #endregion
        #region Constructors
        /// <summary>
        /// Both arguments are dereferenced in CreateTrackingData, so they must be set before it
        /// runs.
        /// </summary>
        public ReportTrackingData(Model model, ReportProfile reportProfile)
        {
            _model = model;
            _reportProfile = reportProfile;
            _sqlTableName = "TrackingData";
        }
        #endregion
        #region Methods
        public override void CreateTrackingData()
        {
            // A new list is created on each call, so calling again replaces the entries instead of
            // appending to them.
            TrackingDataList = new List<TrackingData>();
            // Must run before the DiagramPageCount and DiagramCount entries are added, because it
            // sets the fields those entries read.
            GetDiagrammParameter();
            // The current UTC time is formatted with the invariant culture, so digits and
            // separators do not depend on the user's locale.
            TrackingDataList.Add(new TrackingData() { Name = "Time", Type = SqlDbType.DateTime, Value = DateTime.Now.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) });
            //User
            TrackingDataList.Add(new TrackingData() { Name = "User", Type = SqlDbType.VarChar, Value = CalculateHash(Environment.UserName + Environment.MachineName) });
            //Language
            TrackingDataList.Add(new TrackingData() { Name = "Language", Type = SqlDbType.VarChar, Value = Preferences.Localization.TwoLetterCode });
            //TestVersion
            TrackingDataList.Add(new TrackingData() { Name = "TestVersion", Type = SqlDbType.VarChar, Value = Preferences.ProgramNameFullGui });
            //ProjektId
            TrackingDataList.Add(new TrackingData() { Name = "ProjektId", Type = SqlDbType.VarChar, Value = _model.WpAnlageInfo.ID });
            //Betriebsweise
            TrackingDataList.Add(new TrackingData() { Name = "Betriebsweise", Type = SqlDbType.VarChar, Value = _model.WpAnlageInfo.Werte.Betriebsweise.ToString() });
            //Quelle
            TrackingDataList.Add(new TrackingData() { Name = "Quelle", Type = SqlDbType.VarChar, Value = _model.WaermequelleInfo.QuellenTyp.ToString() });
            //IncludeTitlepage
            TrackingDataList.Add(new TrackingData() { Name = "IncludeTitlepage", Type = SqlDbType.Bit, Value = (_reportProfile.BerichtMitTitelseite ? 1 : 0) });
            //IncludeBackground
            TrackingDataList.Add(new TrackingData() { Name = "IncludeBackground", Type = SqlDbType.Bit, Value = (_reportProfile.BerichtMitHintergrundbild ? 1 : 0) });
            //IncludeSimulationResult
            TrackingDataList.Add(new TrackingData() { Name = "IncludeSimulationResult", Type = SqlDbType.Bit, Value = (_reportProfile.BerichtMitSimulationsergebnissen ? 1 : 0) });
            //IncludeSimulationInfo
            TrackingDataList.Add(new TrackingData() { Name = "IncludeSimulationInfo", Type = SqlDbType.Bit, Value = ((_reportProfile.BerichtMitSimulationsergebnissen && _reportProfile.BerichtMitSimulationsmeldungen) ? 1 : 0) });
            //IncludeSimulationPdf
            TrackingDataList.Add(new TrackingData() { Name = "IncludeSimulationPdf", Type = SqlDbType.Bit, Value = ((_reportProfile.BerichtMitSimulationsergebnissen && _reportProfile.BerichtMitAnlagenbild) ? 1 : 0) });
            //IncludeSpecification
            TrackingDataList.Add(new TrackingData() { Name = "IncludeSpecification", Type = SqlDbType.Bit, Value = (_reportProfile.BerichtMitVorgaben ? 1 : 0) });
            //IncludeParts
            TrackingDataList.Add(new TrackingData() { Name = "IncludeParts", Type = SqlDbType.Bit, Value = (_reportProfile.BerichtMitAnlagenkomponenten ? 1 : 0) });
            //IncludeEconomicProof
            TrackingDataList.Add(new TrackingData() { Name = "IncludeEconomicProof", Type = SqlDbType.Bit, Value = (_reportProfile.BerichtMitWirtschaftlichkeit ? 1 : 0) });
            //IncludeVDI4650
            TrackingDataList.Add(new TrackingData() { Name = "IncludeVDI4650", Type = SqlDbType.Bit, Value = (_reportProfile.BerichtMitVdi4650 ? 1 : 0) });
            //IncludeGEG
            TrackingDataList.Add(new TrackingData() { Name = "IncludeGEG", Type = SqlDbType.Bit, Value = ((_reportProfile.BerichtMitVdi4650 && _reportProfile.BerichtMitGEG) ? 1 : 0) });
            //IncludeGEGBACNet
            TrackingDataList.Add(new TrackingData() { Name = "IncludeGEGBACNet", Type = SqlDbType.Bit, Value = ((_reportProfile.BerichtMitVdi4650 && _reportProfile.BerichtMitEWaermeGBaWu) ? 1 : 0) });
            //IncludeDiagramPage
            TrackingDataList.Add(new TrackingData() { Name = "IncludeDiagramPage", Type = SqlDbType.Bit, Value = (_reportProfile.BerichtMitDiagrammen ? 1 : 0) });
            //DiagramPageCount
            TrackingDataList.Add(new TrackingData() { Name = "DiagramPageCount", Type = SqlDbType.Int, Value = _diagramPageCount });
            //DiagramCount
            TrackingDataList.Add(new TrackingData() { Name = "DiagramCount", Type = SqlDbType.Int, Value = _diagramCount });
        }
        private void GetDiagrammParameter()
        {
            // Both counts are reset to zero on each call, before the profile lists load.
            _diagramCount = 0;
            _diagramPageCount = 0;
            // Predefined profiles from the installation path are loaded first, then user-defined
            // ones, both against the model's results.
            ProfilListe.LoadPredefinedProfiles(Preferences.InstallationGraphProfilesPath, _model.Results);
            ProfilListe.LoadUserDefinedProfiles(Preferences.UserGraphProfilesPath, _model.Results);
        }
        #endregion
    }
}
