/*
 * Static helpers around FbDataModule: set up and open the database connection, compare the
 * installed database with the user's by the date of their newest product, and replace stored names
 * of standard products with localized resource text. InitDatabase picks one of three connection
 * setups from Preferences, then calls FbDataModule.Connect, and exits the program through
 * ExceptionHelper if any step throws. The TranslateStandardProduct overloads and
 * NachheizungsKennungTranslated map product types or numeric codes to resource strings and throw
 * for values they do not handle.
 */
namespace QuareTix.GeoTSol
{
    using System;
    using System.Windows.Forms;
    using Database;
    using Deklarationen;
    using Models;
    using Simulation;

    public static class DatabaseHelper
    {
        /// <summary>
        /// Shared repository instance, created when the class is first used.
        /// </summary>
        public static WpAnlagenRepository WpAnlagenRepository = new WpAnlagenRepository();

        public static void InitDatabase()
        {
            try
            {
                // Three setups: the configured server, maintenance mode against localhost, or
                // PrepareConnect(true) with only the local database path.
                if (Preferences.Configuration.UseDatabaseServer)
                {
                    FbDataModule.PrepareConnect(false);

                    // A null or empty server address falls back to "localhost".
                    if (string.IsNullOrEmpty(Preferences.Configuration.DatabaseServerAddress))
                    {
                        FbDataModule.DataSource = "localhost";
                    }
                    else
                    {
                        FbDataModule.DataSource = Preferences.Configuration.DatabaseServerAddress;
                    }

                    // Without a configured path, Database keeps whatever value FbDataModule
                    // already holds.
                    if (!string.IsNullOrEmpty(Preferences.Configuration.DatabaseServerDbPath))
                    {
                        FbDataModule.Database = Preferences.Configuration.DatabaseServerDbPath;
                    }
                }
                else if (Preferences.DatabaseMaintenanceMode)
                {
                    FbDataModule.PrepareConnect(false);
                    FbDataModule.DataSource = "localhost";
                    FbDataModule.Database = Preferences.DatabasePath;
                }
                else
                {
                    // Only this branch passes true and sets no DataSource.
                    FbDataModule.PrepareConnect(true);
                    FbDataModule.Database = Preferences.DatabasePath;
                }

                FbDataModule.Connect();
            }
            catch (Exception)
            {
                // The message shows DataSource and Database as they stood when the failure
                // happened, joined with "/", and passes -1 to ExitOnError.
                ExceptionHelper.ExitOnError(Deklarationen.Properties.Resources.RS_DatenbankInitFehlgeschlagen +
                    System.Environment.NewLine + FbDataModule.DataSource +
                    "/" + FbDataModule.Database, -1);
            }
        }

        public static bool IsUserDatabaseOlderThenInstalledDatabase()
        {
            var installedDate = FbDataModule.GetDateOfNewestProduct(Preferences.InstallationDatabasePath);
            var userDate = FbDataModule.GetDateOfNewestProduct(Preferences.DatabasePath);
            // Only a strictly newer installed date returns true; equal dates give false.
            return installedDate > userDate;
        }

        public static void TranslateStandardProduct(PvModul p)
        {
            // Only the three standard efficiency types get a name; any other ModulTyp throws
            // ArgumentOutOfRangeException.
            switch (p.ModulTyp)
            {
                case StandardPvModul.StdEta20Prozent:
                    p.Name = Deklarationen.Properties.Resources.RS_HoherWirkungsgrad;
                    break;
                case StandardPvModul.StdEta18Prozent:
                    p.Name = Deklarationen.Properties.Resources.RS_MittlererWirkungsgrad;
                    break;
                case StandardPvModul.StdEta16Prozent:
                    p.Name = Deklarationen.Properties.Resources.RS_NiedrigerWirkungsgrad;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static void TranslateStandardProduct(FbProduct p)
        {
            // Non-standard and user-defined products keep their names unchanged.
            if (!p.IsStandard)
            {
                return;
            }

            if (p.UserDefined)
            {
                return;
            }

            switch (p.ProductClass)
            {
                case FbProductClass.SolarHybrid:
                    // Replace swaps the German medium text for the localized text; it is
                    // case-sensitive, and a name without that text stays unchanged.
                    p.Name = p.Name.Replace("Luft und Sole", Deklarationen.Properties.Resources.RS_Medium_Sole_Wasser);
                    break;

                case FbProductClass.SolarAir:
                    p.Name = p.Name.Replace("Luft", Deklarationen.Properties.Resources.RS_Medium_Luft_Wasser);
                    break;

                case FbProductClass.SolarWater:
                    p.Name = p.Name.Replace("Wasser", Deklarationen.Properties.Resources.RS_Medium_Wasser_Wasser);
                    break;

                default:
                    // Other product classes are renamed through LocalizeString only for
                    // collectors, boilers and storages; any other type throws an ArgumentException
                    // naming the type.
                    if (p is FbKollektor)
                    {
                        // Einzelkollektor: Umbennenung der Systemkollektoren
                        p.Name = TSolInterface.LocalizeString(p.Name);
                    }
                    else if (p is FbKessel)
                    {
                        // Kessel: Umbennenung der Systemkessel
                        p.Name = TSolInterface.LocalizeString(p.Name);
                    }
                    else if (p is FbSpeicher)
                    {
                        // Speicher: Umbennenung der Systemspeicher
                        p.Name = TSolInterface.LocalizeString(p.Name);
                    }
                    else
                    {
                        throw new ArgumentException(string.Format("Unbekannter Product-Typ: {0}", p.GetType()));
                    }
                    break;
            }
        }

        public static string NachheizungsKennungTranslated(FbKessel kessel)
        {
            // Only codes 3, 4, 6, 7, 9, 10 and 11 have a text; any other code, such as 5 or 8,
            // throws.
            switch (kessel.NachheizungsKennung)
            {
                case 3:
                    return Deklarationen.Properties.Resources.RS_Gaskessel;
                case 4:
                    return Deklarationen.Properties.Resources.RS_Gasbrennwertkessel;
                case 6:
                    return Deklarationen.Properties.Resources.RS_Oelkessel;
                case 7:
                    return Deklarationen.Properties.Resources.RS_Oelbrennwertkessel;
                case 9:
                    return Deklarationen.Properties.Resources.RS_Holzkessel;
                case 10:
                    return Deklarationen.Properties.Resources.RS_Festbrennstoffkessel;
                case 11:
                    return Deklarationen.Properties.Resources.RS_Pelletkessel;
                default:
                    throw new ArgumentException("Unknown NachheizungsKennung");
            }
        }
    }
}
