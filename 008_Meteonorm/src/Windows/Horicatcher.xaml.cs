/*
 * Shows a window for viewing and editing a location's horizon against its summer, winter and
 * equinox sun paths and their reflections. The constructor fills HorizonEditor from the horizon
 * caches in the location data. When the window loads, it tries to get a topographical horizon from
 * disk and then, if there is still none and the licence allows it, from the webservice. Button
 * handlers load, save, replace or clear the user horizon and set the background image.
 * WindowClosing writes the editor state back into the location data. UnmodifiedLoadedHorizonFile
 * is cleared on each edit of the user horizon and set only when a file is loaded or saved.
 */
using C1.WPF.C1Chart;
using DllAccess;
using DllAccess.Calculations.Helpers;
using Meteonorm.Models;
using Meteonorm.Models.Importers;
using static Meteonorm.Models.SunPaths;
using static Meteonorm.Models.WebserviceLayer;
using Microsoft.Win32;
using DORLATRA.Shared.Logging;
using DORLATRA.Shared.Translation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using WPFCustomMessageBox;

namespace Meteonorm.Windows
{
	public partial class Horicatcher : Window
	{
		/// <summary>
		/// The location whose data is read when the window opens and written back when it closes;
		/// it is also the DataContext.
		/// </summary>
		private readonly Location _location;
		private readonly App _myApp;

		public Horicatcher(Location location)
		{
			InitializeComponent();
			_myApp = (App)Application.Current;

			// The same object serves as the binding source and as the location that the handlers
			// change.
			DataContext = _location = location;
			Title = string.Format("Horizon for {0}".Translate(), location.name);

			// The orientation in the tooltip is read once here, so a later change to Azimuth or
			// Inclination is not shown while the window is open.
			ReflectionCheckbox.ToolTip = ReflectionLegend.ToolTip = string.Format("Sun path reflections based on the currently set plane orientation. (Azimuth: {0}°, Inclination: {1}°)".Translate(), location.Data.Azimuth, location.Data.Inclination);

			HorizonEditor.UserHasModifiedHorizon += HorizonEditor_userHasModifiedHorizon;

			// The sun paths are computed for the reference year that the app's data settings give
			// for this location.
			var refyear = _myApp.State.DataSettings.GetYear(location);

			var sunPath = SunPaths.CalculateSunPaths(location, refyear);

			HorizonEditor.SummerSunPath = sunPath[SunPaths.SunPath.Summer];
			HorizonEditor.WinterSunPath = sunPath[SunPaths.SunPath.Winter];
			HorizonEditor.EquinoxSunPath = sunPath[SunPaths.SunPath.Equinox];
			HorizonEditor.SummerReflectionPath = sunPath[SunPaths.SunPath.ReflexSummer];
			HorizonEditor.WinterReflectionPath = sunPath[SunPaths.SunPath.ReflexWinter];
			HorizonEditor.EquinoxReflectionPath = sunPath[SunPaths.SunPath.ReflexEquinox];

			HorizonEditor.TopographicalHorizon = location.Data.TopographicalHorizonCache;
			HorizonEditor.UserHorizon = location.Data.UserHorizonCache;
			HorizonEditor.TopographicalHorizonEnabled = !location.Data.TopographicalHorizonDisabled;

			// When there is no cached user horizon, the editor's own clear method sets up the
			// empty state instead of leaving it null.
			if (HorizonEditor.UserHorizon == null)
			{
				HorizonEditor.ClearUserHorizon();
			}
		}

		/// <summary>
		/// Any hand edit means the horizon no longer matches a loaded file, so that link is
		/// dropped.
		/// </summary>
		private void HorizonEditor_userHasModifiedHorizon(object sender, EventArgs args)
		{
			_location.Data.UnmodifiedLoadedHorizonFile = null;
		}

		private void WindowLoaded(object sender, RoutedEventArgs e)
		{
			// The disk lookup runs first, and FetchTopographicalHorizonFromWebservice returns
			// early when a horizon already exists, so the network is used only when the cache and
			// the disk both gave nothing.
			FetchTopographicalHorizonFromDisc();

			if (_myApp.LicenseManager.IsAllowedToUseWebservices())
			{
				FetchTopographicalHorizonFromWebservice();
			}
			else
			{
				CustomMessageBox.Show("Please register Meteonorm for automatical download of topographical horizons.".Translate(), "Demo mode".Translate(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
				// A horizon found on disk stays in the editor, but the user can no longer turn it
				// on from the checkbox.
				UseTopographicalHorizonCheckBox.IsChecked = false;
				UseTopographicalHorizonCheckBox.IsEnabled = false;
			}

			HorizonEditor.BackgroundImage = _location.Data.HorizonBackgroundImage;
		}

		private void FetchTopographicalHorizonFromDisc()
		{
			if (HorizonEditor.TopographicalHorizon != null)
			{
				return;
			}

			// A missing altitude is passed as 0.
			var altitude = !_location.Coordinates.Altitude.HasValue ? 0 : (double)_location.Coordinates.Altitude.Value;

			try
			{
				HorizonEditor.TopographicalHorizon = Utilities.GetHorizon(_location.Coordinates.Latitude, _location.Coordinates.Longitude, altitude, Directories.DataDirectory, 2);
			}
			catch (Exception e)
			{
				// A failed lookup is logged and leaves no horizon, so the webservice can still
				// try.
				HorizonEditor.TopographicalHorizon = null;
				Logger.Exception(e);
			}

			if (HorizonEditor.TopographicalHorizonEnabled)
			{
				HorizonEditor.Redraw();
			}
		}

		private void FetchTopographicalHorizonFromWebservice()
		{
			if (HorizonEditor.TopographicalHorizon != null)
			{
				return;
			}

			// The completion handler is attached before the modal PleaseWait dialog opens with the
			// client and URL, and the client is disposed once that dialog closes.
			using (var webClient = new WebClient())
			{
				webClient.Proxy = WebserviceLayer.Proxy();
				webClient.DownloadStringCompleted += (sender, args) => DataReturnedFromTopographicalWebservice(args);

				new PleaseWait(webClient, WebserviceLayer.FetchTopographicalHorizonURL(_location))
				{
					ActivityText = { Text = "Downloading topographical horizon...".Translate() },
					Owner = this
				}.ShowDialog();
			}
		}

		private void DataReturnedFromTopographicalWebservice(DownloadStringCompletedEventArgs args)
		{
			// Cancelling and download errors both turn the topographical horizon off and disable
			// its checkbox without a message; only errors are logged.
			if (args.Cancelled)
			{
				HorizonEditor.TopographicalHorizonEnabled = false;
				UseTopographicalHorizonCheckBox.IsEnabled = false;
				return;
			}

			if (args.Error != null)
			{
				Logger.Exception(args.Error);
				HorizonEditor.TopographicalHorizonEnabled = false;
				UseTopographicalHorizonCheckBox.IsEnabled = false;
				return;
			}

			try
			{
				// A response that cannot be converted ends up in the catch below, which turns the
				// feature off and tells the user that no horizon was found.
				HorizonEditor.TopographicalHorizon = WebserviceLayer.ConvertResponseToTopographicalHorizon(args.Result);

				HorizonEditor.Redraw();
			}
			catch (Exception)
			{
				HorizonEditor.TopographicalHorizonEnabled = false;
				UseTopographicalHorizonCheckBox.IsEnabled = false;

				CustomMessageBox.Show("No topographical horizon found".Translate(), "No horizon".Translate(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
		}

		private void SelectBackgroundImage(object sender, RoutedEventArgs e)
		{
			var openFileDialog = new OpenFileDialog
			{
				Title = "Select background image".Translate(),
				Filter = "Images|*.jpg;*.png|All Files|*.*".Translate(),
				FileName = _location.Data.HorizonBackgroundImage,
				RestoreDirectory = true,
				CheckPathExists = true,
				CheckFileExists = true
			};

			var result = openFileDialog.ShowDialog();
			if (result == true)
			{
				// The location keeps the plain path, while the editor gets the URL form of the
				// same file.
				_location.Data.HorizonBackgroundImage = openFileDialog.FileName;
				// Setting null first means the new value is always a change from null, even when
				// the same image is picked again.
				HorizonEditor.BackgroundImage = null;
				HorizonEditor.BackgroundImage = Directories.GetFileURL(openFileDialog.FileName);
			}
		}

		private void ClearBackgroundImage(object sender, RoutedEventArgs e)
		{
			_location.Data.HorizonBackgroundImage = null;
			HorizonEditor.BackgroundImage = null;
		}

		private void RemoveUserHorizonClick(object sender, RoutedEventArgs e)
		{
			_location.Data.UnmodifiedLoadedHorizonFile = null;
			HorizonEditor.ClearUserHorizon();
		}

		private void SaveHorizonClick(object sender, RoutedEventArgs e)
		{
			var saveFileDialog = new SaveFileDialog
			{
				Filter = "Horizon file|*.hor|Horizon file (Each degree)|*.hor|Tab-separated values|*.tsv|Tab-separated values (Each degree)|*.tsv".Translate(),
				Title = "Save horizon".Translate(),
				DefaultExt = ".hor",
				CheckPathExists = true,
				RestoreDirectory = true,
				InitialDirectory = Directories.OutputDirectory,
				FileName = string.Format(CultureInfo.InvariantCulture, "dtmh_{0}_{1}.hor", Math.Round(_location.Coordinates.Latitude, 3), Math.Round(_location.Coordinates.Longitude, 3))
			};

			var dialogResult = saveFileDialog.ShowDialog();
			if (dialogResult != true)
			{
				return;
			}

			// FilterIndex counts from 1 and is cast straight to the enum, so the enum's values
			// have to follow the filter order: 1 .hor, 2 .hor each degree, 3 .tsv, 4 .tsv each
			// degree.
			var format = (HorizonImporter.HorizonFileFormat)saveFileDialog.FilterIndex;
			var filename = saveFileDialog.FileName;
			HorizonImporter.SaveToDisk(HorizonEditor.FinalHorizonClean, filename, format);
			// The saved file now matches the horizon exactly, so it is recorded as the unmodified
			// file.
			_location.Data.UnmodifiedLoadedHorizonFile = saveFileDialog.FileName;
		}

		private void LoadHorizonClick(object sender, RoutedEventArgs e)
		{
			var openFileDialog = new OpenFileDialog
			{
				CheckPathExists = true,
				CheckFileExists = true,
				Filter = "Horizon file|*.hor|Tab-separated values|*.tsv".Translate(),
				Title = "Open horizon file".Translate(),
				DefaultExt = ".hor",
				RestoreDirectory = true,
				InitialDirectory = Directories.OutputDirectory
			};

			var result = openFileDialog.ShowDialog();

			if (result != true)
			{
				return;
			}

			try
			{
				// The file name is recorded only after LoadFromDisk succeeds, so an invalid file
				// leaves both the horizon and the record as they were.
				HorizonEditor.UserHorizon = HorizonImporter.LoadFromDisk(openFileDialog.FileName);
				_location.Data.UnmodifiedLoadedHorizonFile = openFileDialog.FileName;
				HorizonEditor.Redraw();
			}
			catch (Exception ex)
			{
				CustomMessageBox.Show("The loading of the horizon file failed with the following error message:".Translate() + " " + ex.Message, "Horizon file invalid".Translate(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
		}

		private void AcceptHorizonClick(object sender, RoutedEventArgs e)
		{
			// Closing raises WindowClosing, which keeps the edits, so accepting and closing the
			// window by other means both store the horizon.
			Close();
		}

		private void OpenHoricatcherDewarp(object sender, RoutedEventArgs e)
		{
			var hd = new HoricatcherDewarp(_location)
			{
				Owner = this
			};
			hd.ShowDialog();

			// A null PanoramaFile means the dewarp dialog produced nothing, and the current
			// background is kept.
			var panoramaFile = hd.PanoramaFile;
			if (panoramaFile == null)
			{
				return;
			}

			_location.Data.HorizonBackgroundImage = panoramaFile;
			HorizonEditor.BackgroundImage = null;
			HorizonEditor.BackgroundImage = panoramaFile;
		}

		private void WindowClosing(object sender, CancelEventArgs e)
		{
			// All four values are copied on every close, so the next Horicatcher for this location
			// starts from this state.
			_location.Data.UserHorizonCache = HorizonEditor.UserHorizon;
			_location.Data.TopographicalHorizonCache = HorizonEditor.TopographicalHorizon;
			_location.Data.FinalHorizonClean = HorizonEditor.FinalHorizonClean;
			_location.Data.TopographicalHorizonDisabled = !HorizonEditor.TopographicalHorizonEnabled;
		}

		private void AddConstantHorizon(object sender, RoutedEventArgs e)
		{
			// A constant horizon replaces the user horizon with two points of the same elevation;
			// for example, 5 gives a flat 5° line from azimuth -179 to 179.
			double angle = ConstantAngleNumerator.Value;

			UseTopographicalHorizonCheckBox.IsChecked = false;

			_location.Data.UnmodifiedLoadedHorizonFile = null;
			HorizonEditor.UserHorizon = new List<HorizonPoint>
			{
				new HorizonPoint(-179.0, angle),
				new HorizonPoint(179.0, angle)
			};
			HorizonEditor.Redraw();
		}

		/// <summary>
		/// Public counterpart of RemoveUserHorizonClick that drops the file link and clears the
		/// user horizon.
		/// </summary>
		public void ClearUserHorizon()
		{
			_location.Data.UnmodifiedLoadedHorizonFile = null;
			HorizonEditor.ClearUserHorizon();
		}

		/// <summary>
		/// Both sliders lead to the same editor call, which applies brightness and contrast
		/// together.
		/// </summary>
		private void ImageBrightness_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			HorizonEditor.ChangeImageBrightnessAndContrast();
		}

		private void ImageContrast_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			HorizonEditor.ChangeImageBrightnessAndContrast();
		}
	}
}
