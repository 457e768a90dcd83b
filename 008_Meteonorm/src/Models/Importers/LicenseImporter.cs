/*
 * Reads, writes and builds License objects from three sources: a license XML file on disk, the
 * same object written back as XML with a separate signature file, and a JSON reply from the
 * licensing service. Reading and JSON conversion catch errors and return null (the JSON path also
 * reports a status code), while saving logs and rethrows. Disk files are signed by hashing the raw
 * XML text, the salt constant and the PC identifier. All three paths derive the license type from
 * the serial number.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Meteonorm.Helpers.Misc;
using Newtonsoft.Json.Linq;

namespace Meteonorm.Models.Importers
{
    internal static class LicenseImporter
    {
        /// <summary>
        /// Placed between the raw license text and the PC identifier before hashing. Changing it
        /// changes every signature computed for disk files.
        /// </summary>
        private const string LicenseSignatureSalt = "LICENSE_SIGNATURE_SALT";
        /// <summary>
        /// Returns null when the file is missing, or when any of name, prename, email, serial,
        /// registrationdate or channel is absent or unparsable, because the resulting exception is
        /// caught. expirationdate, options and clientid are optional.
        /// </summary>
        public static License ReadLicenseFromDisk(string filename)
        {
            //read file, get signature
            //don't throw exceptions here, it's ok if we have no licence
            if (!File.Exists(filename))
            {
                DORLATRA.Shared.Logging.Logger.Information("License file does not yet exist.");
                return null;
            }
            License l = new License();
            try
            {
                // RawLicenseString is assigned inside the Parse call, so the signature on the next
                // line hashes the exact file text together with the PCident already on the new
                // License object.
                XElement xele = XElement.Parse(l.RawLicenseString = File.ReadAllText(filename));
                l.Signature = $"{l.RawLicenseString}{LicenseSignatureSalt}{l.PCident}".Hash();
                l.Name = xele.Element("name").Value;
                l.PreName = xele.Element("prename").Value;
                l.Email = xele.Element("email").Value;
                l.Serial = xele.Element("serial").Value;
                l.RegistrationDate = DateTime.Parse(xele.Element("registrationdate").Value, CultureInfo.InvariantCulture); //ISO standard 2014-02-02
                l.Channel = xele.Element("channel").Value;
                var expDate = xele.Element("expirationdate");
                if (expDate != null)
                {
                    l.ExpirationDate = DateTime.Parse(expDate.Value, CultureInfo.InvariantCulture);
                }
                XElement options = xele.Element("options");
                if ((options != null) && (options.HasElements))
                {
                    l.Options = new List<LicenseOptions>();
                    foreach (XElement option in options.Elements("option"))
                    {
                        // Each option is an integer cast to LicenseOptions. A non-numeric value
                        // throws, and the whole license is returned as null.
                        l.Options.Add((LicenseOptions)int.Parse(option.Value));
                    }
                }

                var clientid = xele.Element("clientid");
                if (clientid != null)
                {
                    l.ClientId = clientid.Value;
                }

                // The type is not stored in the file; it is always derived from the serial.
                l.Type = (LicenseType)Serial.GetLicenseType(l.Serial);

            }
            catch (Exception ex)
            {
                DORLATRA.Shared.Logging.Logger.Exception(ex);
                return null;
            }
            return l;
        }

        /// <summary>
        /// Writes the license XML and then its signature to two files and makes both writable for
        /// everyone. Any failure is logged and rethrown, possibly after the first file was already
        /// written.
        /// </summary>
        public static void SaveLicenceToDisk(License license, string filename, string signaturefile)
        {
            //save license for later retrieval
            XElement xele = new XElement("license",
                   new XElement("name", license.Name),
                   new XElement("prename", license.PreName),
                   new XElement("email", license.Email),
                   new XElement("clientid", license.ClientId),
                   new XElement("serial", license.Serial),
                   new XElement("registrationdate", license.RegistrationDate.ToString("yyyy-MM-dd")),
                   new XElement("expirationdate", license.ExpirationDate.ToString("yyyy-MM-dd")),
                   new XElement("channel", license.Channel)
                #pragma warning disable CS0612 // Type or member is obsolete
               );
            #pragma warning restore CS0612 // Type or member is obsolete
            // Options are written only when the list exists, matching the reader, which leaves
            // Options unset when the element is missing or empty.
            if (license.Options != null)
            {
                XElement options = new XElement("options");
                foreach (LicenseOptions opt in license.Options)
                {
                    options.Add(new XElement("option", (int)opt));
                }
                xele.Add(options);
            }
            try
            {
                //Ensure file is up-to-date
                license.Type = (LicenseType)Serial.GetLicenseType(license.Serial);
                // RawLicenseString must be updated before hashing so the stored signature matches
                // the text written to filename.
                license.RawLicenseString = xele.ToString();
                license.Signature = $"{license.RawLicenseString}{LicenseSignatureSalt}{license.PCident}".Hash();
                File.WriteAllText(filename, license.RawLicenseString);
                filename.MakeFileWritableForEveryone();
                File.WriteAllText(signaturefile, license.Signature);
                signaturefile.MakeFileWritableForEveryone();
            }
            catch (Exception ex)
            {
                DORLATRA.Shared.Logging.Logger.Exception(ex);
                throw;
            }
        }

        /// <summary>
        /// Converts the received json license to a license and check if it is valid or not
        /// </summary>
        /// <param name="license"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static License ConvertJSONToLicense(string license, out LicenseErrorCodes status)
        {
            // Status is set from errorcode before any other field is read. A non-Ok code returns
            // null with that code, while a missing required field or a bad date ends in the catch
            // with UnknownError.
            try
            {
                JObject json = JObject.Parse(license);                
                status = (LicenseErrorCodes) (int) json["errorcode"];
                if (status != LicenseErrorCodes.Ok)
                {
                    return null;
                }

                // Unlike the disk reader, the signature here is the hash of the whole JSON reply
                // without the salt, and PCident comes from the reply.
                var l = new License()
                {
                    Email             = json["email"].ToString(),
                    Name              = json["name"].ToString(),
                    PreName           = json["prename"].ToString(),
                    Serial            = json["serial"].ToString(),
                    PCident           = json["pcident"].ToString(),
                    RegistrationDate  = DateTime.Parse(json["registrationdate"].ToString(), CultureInfo.InvariantCulture),
                    Channel           = json["channel"].ToString(),
                    RawLicenseString  = license,
                    Signature         = license.Hash()
                };

                if (json["client"] != null)
                    l.ClientId = json["client"].ToString();

                if (json["options"] != null)
                {
                    l.Options = new List<LicenseOptions>();
                    // Entries that are not integers are skipped without a log entry.
                    foreach (var x in json["options"])
                    {
                        if (int.TryParse(x.ToString(), out var testIntOption))
                        {
                            try
                            {
                                l.Options.Add((LicenseOptions)(testIntOption));
                            }
                            catch (Exception ex)
                            {
                                DORLATRA.Shared.Logging.Logger.Exception(ex);
                            }
                        }
                    }
                }
                if (json["expirationdate"] != null)
                    l.ExpirationDate = DateTime.Parse(json["expirationdate"].ToString(), CultureInfo.InvariantCulture);
                
                var type = Serial.GetLicenseType(l.Serial);
                // A serial that maps to type 0 is rejected with InvalidSerial even when the
                // service reported Ok.
                if (type == 0)
                {
                    status = LicenseErrorCodes.InvalidSerial;
                    return null;
                }
                l.Type = (LicenseType)type;

                return l;
            }
            catch (Exception ex)
            {
                DORLATRA.Shared.Logging.Logger.Exception(ex);
                status = LicenseErrorCodes.UnknownError;
                return null;
            }
        }
    }
}
