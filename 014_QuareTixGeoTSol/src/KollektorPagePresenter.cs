using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Models;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using Resources = QuareTix.GeoTSol.Deklarationen.Properties.Resources;

namespace QuareTix.GeoTSol
{
	/// <summary>
	/// Presenter for the solar collector page: the collector chosen from the database, its number,
	/// tilt and orientation and the pipe lengths and pump power of the collector circuit.
	/// </summary>
	public class KollektorPagePresenter : AbstractPagePresenter
	{
		private new IKollektorPageView View
		{
			get { return (IKollektorPageView)base.View; }
		}

		public KollektorPagePresenter(int position, IKollektorPageView view)
			: base(position, view)
		{
			IsEnabled = true;

			View.SetPresenter(this);

			_caption = Resources.RS_Kollektoren;
			TooltipForButton = Resources.RS_Kollektoren;
			_buttonBitmap = Properties.Resources.kollektor;
			HoverButtonBitmap = Properties.Resources.kollektor_ro;
			PressedButtonBitmap = Properties.Resources.kollektor_ch;
		}

		public override bool NeedsSimulation
		{
			get { return false; }
		}

		public override string HelpTopicId
		{
			get { return HelpIDs.GetUrl(HelpIDs.KOLLEKTOR_SEITE); }
		}

		public override void UpdateView()
		{
			// A page without a collector (disabled) has nothing to show.
			if (_model.KollektorInfo == null || _model.KollektorkreisInfo == null)
			{
				return;
			}

			// Events stay suspended while the controls are filled, so no DataChanged reads back a
			// half-filled view.
			View.SuspendEvents();

			FbKollektor kollektor = _model.KollektorInfo.Werte;
			KollektorkreisInfo kreis = _model.KollektorkreisInfo;
			KollektorkreisValidator validator = kreis.Validator;

			View.Unternehmen = kollektor.Hersteller;
			View.Produkt = kollektor.Name;
			View.Bauart = _model.KollektorInfo.Bauart();
			View.HatSolarKeymark = kollektor.HatSolarKeymark;
			View.Anzahl = kreis.Werte.Anzahl;

			string text, unit;
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(kollektor.Bruttoflaeche * kreis.Werte.Anzahl, Quantity.Flaeche, 2, out text, out unit);
			View.Gesamtbruttoflaeche = text;
			View.GesamtbruttoflaecheUnit = unit;

			kreis.Aufstellwinkel.GetGuiTextAndUnit(out text, out unit);
			View.Aufstellwinkel = text;
			View.Aufstellwinkel_Unit = unit;
			View.Aufstellwinkel_Valid = validator.CheckAufstellwinkel();

			kreis.Ausrichtung.GetGuiTextAndUnit(out text, out unit);
			View.Ausrichtung = text;
			View.Ausrichtung_Unit = unit;
			View.Ausrichtung_Valid = validator.CheckAusrichtung();

			if (validator.CheckAusrichtung())
			{
				// Same display as on the PV page: whole degrees, due north or south shown as 180.
				int azimutInDegrees = (int)Math.Round(MeteoInfo.AusrichtungZuAzimut(kreis.Werte.Ausrichtung, _model.MeteoInfo.Werte.GeoBreite) * 180 / Math.PI);
				if (azimutInDegrees == -180)
				{
					azimutInDegrees += 360;
				}
				View.Azimut = azimutInDegrees.ToString(CultureInfo.InvariantCulture);
				View.Azimut_Unit = "°";
				string hemisphaere = _model.MeteoInfo.Werte.GeoBreite >= 0 ? Resources.RS_Nordhalbkugel : Resources.RS_Suedhalbkugel;
				View.Hemisphaere = "\r\n(" + hemisphaere + ")";
			}
			else
			{
				View.Azimut = Resources.RS_UngueltigerWert;
				View.Azimut_Unit = string.Empty;
				View.Hemisphaere = string.Empty;
			}

			kreis.RohrlaengeInnen.GetGuiTextAndUnit(out text, out unit);
			View.RohrlaengeInnen = text;
			View.RohrlaengeInnen_Unit = unit;
			View.RohrlaengeInnen_Valid = validator.CheckRohrlaengeInnen();

			kreis.RohrlaengeAussen.GetGuiTextAndUnit(out text, out unit);
			View.RohrlaengeAussen = text;
			View.RohrlaengeAussen_Unit = unit;
			View.RohrlaengeAussen_Valid = validator.CheckRohrlaengeAussen();

			kreis.LeistungKollkreispumpe.GetGuiTextAndUnit(out text, out unit);
			View.NennleistungSolarkreispumpe = text;
			View.NennleistungSolarkreispumpe_Unit = unit;
			View.NennleistungSolarkreispumpe_Valid = validator.CheckLeistungKollkreispumpe();

			int size = View.KollektorPicDimension;
			View.KollektorAufstellung = GetKollektorAufstellung(size, validator.CheckAufstellwinkel(), kreis.Werte.Aufstellwinkel);
			View.KollektorAusrichtung = GetKollektorAusrichtung(size, validator.CheckAusrichtung(), kreis.Werte.Ausrichtung);

			View.ResumeEvents();

			_mainPresenter.UpdateStatusPanel();
		}

		public override void ReadFromView()
		{
			// A disabled page leaves the model untouched.
			if (IsEnabled == false || _model.KollektorkreisInfo == null)
			{
				return;
			}

			KollektorkreisInfo kreis = _model.KollektorkreisInfo;
			kreis.Werte.Anzahl = View.Anzahl;
			kreis.Aufstellwinkel.SetUserValue(View.Aufstellwinkel);
			kreis.Ausrichtung.SetUserValue(View.Ausrichtung);
			kreis.RohrlaengeInnen.SetUserValue(View.RohrlaengeInnen);
			kreis.RohrlaengeAussen.SetUserValue(View.RohrlaengeAussen);
			kreis.LeistungKollkreispumpe.SetUserValue(View.NennleistungSolarkreispumpe);
		}

		public void DataChanged()
		{
			// The view goes into the model first, then the check, then the view shows the
			// checked state.
			ReadFromView();
			_mainPresenter.CheckModel();
			UpdateView();
		}

		/// <summary>
		/// The user picks another collector from the product database.
		/// </summary>
		public void SelectKollektor()
		{
			ReadFromView();
			DbProductSelectionView view = new DbProductSelectionView(HelpIDs.GetUrl(HelpIDs.Kollektordatenbank));
			DbProductSelectionPresenter presenter = new DbProductSelectionPresenter(view, _model.KollektorInfo.Werte.ID, true);
			presenter.Configure(new KollektorProductSelectionConfigurator(_model, Preferences.DatabaseMaintenanceMode), false,
				_model.KollektorInfo.Werte.ProductClass.ToString());
			view.ShowDialog();
			view.Dispose();

			// A cancelled dialog leaves the collector unchanged.
			if (presenter.SelectedProduct == null) return;

			_model.KollektorInfo.Werte = presenter.SelectedProduct as FbKollektor;
			_mainPresenter.CheckModel();
			UpdateView();
		}

		/// <summary>
		/// Side view of a collector tilted by the given angle (radians) above a ground line; empty
		/// when the angle is invalid.
		/// </summary>
		private static Bitmap GetKollektorAufstellung(int size, bool valid, double angle)
		{
			var bm = new Bitmap(size, size);
			if (!valid) return bm;

			using (Graphics g = Graphics.FromImage(bm))
			using (Pen ground = new Pen(Color.Gray, 3.0f))
			using (Pen collector = new Pen(Properties.Settings.Default.ColorMiddleBlue, 5.0f))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				var foot = new PointF(size / 10f, size - size / 10f);
				g.DrawLine(ground, foot, new PointF(size - size / 10f, foot.Y));
				float length = size / 1.2f;
				g.DrawLine(collector, foot, new PointF(foot.X + (float)Math.Cos(angle) * length, foot.Y - (float)Math.Sin(angle) * length));
			}
			return bm;
		}

		/// <summary>
		/// Compass with an arrow in the given orientation (radians, 0 points north); empty when
		/// the orientation is invalid.
		/// </summary>
		private static Bitmap GetKollektorAusrichtung(int size, bool valid, double orientation)
		{
			var bm = new Bitmap(size, size);
			if (!valid) return bm;

			using (Graphics g = Graphics.FromImage(bm))
			using (Pen circle = new Pen(Color.Gray, 1.0f))
			using (Pen arrow = new Pen(Properties.Settings.Default.ColorMiddleBlue, 4.0f) { EndCap = LineCap.ArrowAnchor })
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				float center = size / 2f;
				float radius = size / 3f;
				g.DrawEllipse(circle, center - radius, center - radius, 2 * radius, 2 * radius);
				// Screen Y grows downwards, so turning by -PI/2 makes 0 point up.
				g.DrawLine(arrow, center, center, center + (float)Math.Cos(orientation - Math.PI / 2) * radius, center + (float)Math.Sin(orientation - Math.PI / 2) * radius);
			}
			return bm;
		}
	}
}
