/*
 * Opening a photo fills the centre, radius and deviation fields from that photo's saved
 * configuration, or with image-centred defaults when none exists, and then enables Dewarp. Dewarp
 * parses the fields, picks one photo pixel for each panorama pixel (nearest pixel, no blending),
 * and writes a PNG. Only after the PNG is written does it store the configuration and set
 * PanoramaFile. All numbers are written and parsed with the invariant culture, so the fields
 * round-trip on any system locale.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DORLATRA.Shared.Logging;
using Meteonorm.Models;
using Microsoft.Win32;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Turns a horizon photo taken from above the Horicatcher mirror into a panorama for the
    /// horizon editor: azimuth -180° to 180° from left to right, elevation 90° to 0° from top to
    /// bottom. In the photo the horizon lies on the circle of the given radius round the centre and
    /// the zenith in the centre; north is up, turned by the camera's azimuth offset and the
    /// north deviation. The settings are kept per photo in the Horicatcher configuration.
    /// PanoramaFile holds the written image, or null when cancelled.
    /// </summary>
    public partial class HoricatcherDewarp : Window
    {
        /// <summary>
        /// A 720 by 180 panorama gives half a degree per pixel both ways (360/720 azimuth, 90/180
        /// elevation).
        /// </summary>
        private const int PanoramaWidth = 720, PanoramaHeight = 180;
        private readonly Location _location;
        private string _photoFile;
        private BitmapSource _photo;

        public string PanoramaFile { get; private set; }

        public HoricatcherDewarp(Location location)
        {
            InitializeComponent();
            _location = location;
            CameraCombo.ItemsSource = HoricatcherCamera.GetAllCameraModels();
            CameraCombo.SelectedIndex = 0;
        }

        private void OpenPhotoClick(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp" };
            if (dialog.ShowDialog() != true) return;
            _photoFile = dialog.FileName;
            _photo = new BitmapImage(new Uri(_photoFile));
            PhotoImage.Source = _photo;
            try
            {
                var config = HoricatcherConfigHelper.getConfig(_photoFile);
                CenterXText.Text = config.centerX.ToString(CultureInfo.InvariantCulture);
                CenterYText.Text = config.centerY.ToString(CultureInfo.InvariantCulture);
                RadiusText.Text = config.radius.ToString(CultureInfo.InvariantCulture);
                DeviationText.Text = config.northSouthDeviation.ToString(CultureInfo.InvariantCulture);
                // The camera is matched by its ToString text; with no match the selection becomes
                // null, and Dewarp then uses the first model.
                CameraCombo.SelectedItem = CameraCombo.Items.Cast<HoricatcherCamera>().FirstOrDefault(c => c.ToString() == config.cameraModel.ToString());
            }
            catch (ConfigDoesNotExistException)
            {
                // Defaults for a photo without a configuration: a 4000 x 3000 photo gives centre
                // 2000, 1500 and radius 1500, the largest circle that fits.
                CenterXText.Text = (_photo.PixelWidth / 2).ToString(CultureInfo.InvariantCulture);
                CenterYText.Text = (_photo.PixelHeight / 2).ToString(CultureInfo.InvariantCulture);
                RadiusText.Text = (Math.Min(_photo.PixelWidth, _photo.PixelHeight) / 2).ToString(CultureInfo.InvariantCulture);
            }
            DewarpButton.IsEnabled = true;
        }

        private void DewarpClick(object sender, RoutedEventArgs e)
        {
            // If any field fails to parse, the click does nothing; deviation must be a whole
            // number.
            if (!double.TryParse(CenterXText.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var cx) ||
                !double.TryParse(CenterYText.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var cy) ||
                !double.TryParse(RadiusText.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var radius) ||
                !int.TryParse(DeviationText.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var deviation)) return;
            var camera = CameraCombo.SelectedItem is HoricatcherCamera c ? c : HoricatcherCamera.GetAllCameraModels()[0];

            // Converting to Bgra32 makes every pixel 4 bytes, so a row is w*4 bytes and whole
            // pixels can be copied by offset below.
            var source = new FormatConvertedBitmap(_photo, PixelFormats.Bgra32, null, 0);
            int w = source.PixelWidth, h = source.PixelHeight;
            var input = new byte[w * h * 4];
            source.CopyPixels(input, w * 4, 0);
            var output = new byte[PanoramaWidth * PanoramaHeight * 4];
            for (int y = 0; y < PanoramaHeight; y++)
            {
                // Row 0 gives elevation 90 and r = 0, the centre; row 90 gives 45 and r =
                // radius/2; the last row, 179, gives 0.5, just inside the horizon circle.
                var elevation = 90.0 * (PanoramaHeight - y) / PanoramaHeight;
                var r = radius * (1 - elevation / 90.0);
                for (int x = 0; x < PanoramaWidth; x++)
                {
                    // Column 360 gives azimuth 0 before the offsets. With both offsets at zero,
                    // sin 0 = 0 and cos 0 = 1 put that point straight below the centre; azimuth 90
                    // lies to its right.
                    var azimuth = -180.0 + 360.0 * x / PanoramaWidth + camera.AzimuthOffset + deviation;
                    var angle = azimuth * Math.PI / 180;
                    // Example: cx 2000, cy 1500, r 750 and angle 0 give the photo pixel (2000,
                    // 2250).
                    int sx = (int) Math.Round(cx + r * Math.Sin(angle)), sy = (int) Math.Round(cy + r * Math.Cos(angle));
                    // Samples outside the photo are skipped, leaving those output bytes zero,
                    // which is transparent in Bgra32.
                    if (sx < 0 || sy < 0 || sx >= w || sy >= h) continue;
                    Array.Copy(input, (sy * w + sx) * 4, output, (y * PanoramaWidth + x) * 4, 4);
                }
            }

            // The name depends only on the location and the photo, so dewarping the same photo
            // again replaces the earlier PNG.
            var outputFile = Path.Combine(Directories.HoricatcherImagesDirectory, $"{_location.SaneName}-{Path.GetFileNameWithoutExtension(_photoFile)}.png");
            try
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(BitmapSource.Create(PanoramaWidth, PanoramaHeight, 96, 96, PixelFormats.Bgra32, null, output, PanoramaWidth * 4)));
                using (var stream = File.Create(outputFile)) encoder.Save(stream);
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                // On a write failure the configuration is not saved and the window stays open.
                return;
            }

            // Saving here means the next opening of this photo restores the values just used.
            HoricatcherConfigHelper.saveConfig(_photoFile, new HoricatcherConfig(_photoFile, cx, cy, radius, outputFile, deviation, camera, 0, 0, null));
            PanoramaFile = outputFile;
            DialogResult = true;
        }
    }
}
