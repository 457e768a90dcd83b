/*
 * Loads the output-parameter catalogue from an XML file, lists the format files in a directory and
 * brings a single format file into that directory. ReadParametersFromDisk builds the parameter
 * collection that ImportFormatFileFromDisk passes to each format's Load.
 * ReturnInitialParametersInOrder picks from that collection the parameters that carry an initial
 * index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DORLATRA.Shared.Logging;

namespace Meteonorm.Models.Importers
{
    public static class CustomFormatsImporter
    {
        public static ObservableCollection<OutputformatParameter> ReadParametersFromDisk(string parametersDefinitionFile)
        {
            var allParameters = new ObservableCollection<OutputformatParameter>();

            try
            {
                var xml = XElement.Load(parametersDefinitionFile);

                foreach (var parameterXml in xml.Descendants("parameter"))
                {
                    // The name, group, mufindex and abbr attributes are required: a missing one or
                    // a non-integer mufindex throws, and the catch below turns that into the
                    // generic error, so one bad entry rejects the whole file.
                    var parameter = new OutputformatParameter()
                    {
                        Name = parameterXml.Attribute("name").Value,
                        Group = parameterXml.Attribute("group").Value,
                        MufIndex = int.Parse(parameterXml.Attribute("mufindex").Value),
                        Abbreviation = parameterXml.Attribute("abbr").Value,
                    };

                    if (parameterXml.Attribute("initindex") != null)
                    {
                        parameter.InitialIndex = int.Parse(parameterXml.Attribute("initindex").Value);
                    }

                    allParameters.Add(parameter);
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                // The original exception reaches only the log; callers see just this message
                // naming the file.
                throw new Exception(string.Format("Output parameter definition file is broken. Replace file '{0}' or re-install Meteonorm.", parametersDefinitionFile));
            }

            return allParameters;
        }

        public static List<OutputformatParameter> ReturnInitialParametersInOrder(IEnumerable<OutputformatParameter> allParameters)
        {
            var initialParameters = (allParameters.Where(p => p.InitialIndex.HasValue)).ToList();
            // Sorts ascending by initial index, so indexes 3, 1, 2 come out as 1, 2, 3; parameters
            // without initindex are left out, and List.Sort gives no fixed order among equal
            // indexes.
            initialParameters.Sort((p1, p2) => p1.InitialIndex.Value - p2.InitialIndex.Value);
            return initialParameters;
        }

        public static ObservableCollection<CustomOutputformat> ReadFormatsFromDisk(string formatsDirectory)
        {
            var formats = new ObservableCollection<CustomOutputformat>();

            // Only files directly in the directory that match the .muf pattern are listed, and
            // their contents are not read here; the name is the file name without extension.
            foreach (var filename in Directory.GetFiles(formatsDirectory, "*.muf"))
            {
                formats.Add(new CustomOutputformat()
                {
                    Filename = filename,
                    Name = Path.GetFileNameWithoutExtension(filename)
                });
            }

            return formats;
        }

        /// <summary>
        /// Files from outside the formats directory are copied in, so the format keeps working if
        /// the source is moved; returns null on any failure, and for a file that is no custom format.
        /// </summary>
        public static CustomOutputformat ImportFormatFileFromDisk(string filename, ObservableCollection<OutputformatParameter> allParameters)
        {
            var newFormat = new CustomOutputformat()
            {
                Filename = filename,
                Name = Path.GetFileNameWithoutExtension(filename),
            };

            try
            {
                // Loading comes before any copying, so a file that fails to load is never copied
                // into the formats directory.
                newFormat.Load(allParameters);
                if (Path.GetDirectoryName(newFormat.Filename) != Directories.CustomFormatsDirectory)
                {
                    var newFilename = Path.Combine(Directories.CustomFormatsDirectory, Path.GetFileName(newFormat.Filename));

                    var filenameWithoutExtension = Path.GetFileNameWithoutExtension(newFilename);

                    // Name clashes get a numeric suffix starting at 2: if report.muf is taken,
                    // report-2.muf is tried, then report-3.muf, until a free name is found, so an
                    // existing file is never overwritten.
                    var counter = 2;
                    while (File.Exists(newFilename))
                    {
                        newFilename = Path.Combine(Directories.CustomFormatsDirectory, string.Format("{0}-{1}{2}", filenameWithoutExtension, counter, Path.GetExtension(newFilename)));
                        counter++;
                    }

                    File.Copy(newFormat.Filename, newFilename);
                    // After the copy, the returned format refers to the copy rather than the
                    // source file.
                    newFormat.Filename = newFilename;
                    newFormat.Name = Path.GetFileNameWithoutExtension(newFilename);
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                newFormat = null;
            }

            return newFormat;
        }
    }
}
