/*
 * Holds a fixed table of camera makers and models, each with an azimuth offset, and the settings
 * kept for one input file. getCameraByMetadata maps maker and model strings to a table entry and
 * throws UnknownCameraException when none fits. HoricatcherConfig bundles the input file, circle
 * center and radius, output file, north-south deviation, camera, time of day and an optional date,
 * and is the value HoricatcherConfigHelper stores per input file.
 */
using System;
using System.Linq;
using Meteonorm.Models;

namespace Meteonorm.Windows
{
    public struct HoricatcherCamera
    {
        public string Manufacturer;
        public string Model;
        public int AzimuthOffset;

        public HoricatcherCamera(string manufacturer, string model, int offset)
        {
            Manufacturer = manufacturer;
            Model = model;
            AzimuthOffset = offset;
        }

        public override string ToString()
        {
            return Manufacturer + " " + Model;
        }

        /// <summary>
        /// Builds a new array on each call, so callers may change it freely. The order of entries
        /// decides which one getCameraByMetadata returns when several could match.
        /// </summary>
        public static HoricatcherCamera[] GetAllCameraModels()
        {
            return new HoricatcherCamera[] {new HoricatcherCamera("Sony","DSC-HX10v", -30),
                new HoricatcherCamera("Sony", "DSC-HX60V", -30),
                new HoricatcherCamera("Sony","DSC-H70", -30),
                new HoricatcherCamera("Sony","DSC-W270", -45),
                new HoricatcherCamera("Sony","DSC-W110", -45),
                new HoricatcherCamera("Sony","DSC-W35", -45),
                new HoricatcherCamera("Olympus","C8080", 0),
                new HoricatcherCamera("Nikon","Coolpix L4", 0),
                new HoricatcherCamera("Nikon","Coolpix E4600", 0),
                new HoricatcherCamera("Nikon","Coolpix E4100", 0),
                new HoricatcherCamera("Canon","Ixus 180", 0),
                new HoricatcherCamera("Sony","DSC-RX100", 0)};
        }

        /// <summary>
        /// Matching ignores case and accepts a substring in either direction, first on the maker
        /// and then on the model. The first table entry that passes both tests wins. For example, a
        /// listed maker "abc" and metadata "ABC Inc" lowercase to "abc" and "abc inc", and the
        /// second contains the first, so the maker test passes.
        /// </summary>
        public static HoricatcherCamera getCameraByMetadata(string manufacturer, string model)
        {
            foreach(HoricatcherCamera c in GetAllCameraModels())
            {
                if (c.Manufacturer.ToLower().Contains(manufacturer.ToLower()) || manufacturer.ToLower().Contains(c.Manufacturer.ToLower()))
                {
                    if (c.Model.ToLower().Contains(model.ToLower()) || model.ToLower().Contains(c.Model.ToLower()))
                    {
                        return c;
                    }
                }
            }
            // Reached only when no entry matched both maker and model.
            throw new UnknownCameraException();
        }
    }

    /// <summary>
    /// A plain value type, so assigning or returning it copies all fields, and a changed copy must
    /// go back through HoricatcherConfigHelper.saveConfig to be kept. JsonConvert writes and reads
    /// the public fields by name, so renaming a field changes its stored key, and older saved
    /// entries no longer fill it.
    /// </summary>
    struct HoricatcherConfig
    {
        public string inputfile;
        public double centerX;
        public double centerY;
        public double radius;
        public string outputfile;
        public int northSouthDeviation;
        public HoricatcherCamera cameraModel;
        public int hour;
        public int minute;
        /// <summary>
        /// Nullable, so a config may carry no date.
        /// </summary>
        public DateTime? date;


        public HoricatcherConfig(string inputfile, double centerX, double centerY, double radius, string outputfile, int northSouthDev, HoricatcherCamera cameraModel, int hour, int minute, DateTime? date)
        {
            this.inputfile = inputfile;
            this.centerX = centerX;
            this.centerY = centerY;
            this.radius = radius;
            this.outputfile = outputfile;
            this.northSouthDeviation = northSouthDev;
            this.cameraModel = cameraModel;
            this.hour = hour;
            this.minute = minute;
            this.date = date;
        }
    }
}
