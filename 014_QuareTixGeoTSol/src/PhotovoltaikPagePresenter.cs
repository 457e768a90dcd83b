/*
 * Presenter for a photovoltaic settings page that moves data between the model's PhotovoltaikInfo
 * and an IPhotovoltaikPageView. UpdateView fills the view with the module choices, unit-converted
 * power, efficiency and area values, the tilt and orientation with their validity flags, the
 * azimuth with the hemisphere, and two drawn bitmaps. ReadFromView writes the user's entries back
 * into the model. DataChanged runs ReadFromView, then the main presenter's CheckModel, then
 * UpdateView, so each edit is stored, checked and shown again. Both drawings read angles stored in
 * radians and return an empty bitmap when the validator rejects the angle.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.PV;
using QuareTix.GeoTSol.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Resources = QuareTix.GeoTSol.Deklarationen.Properties.Resources;

namespace QuareTix.GeoTSol
{
	public class PhotovoltaikPagePresenter : AbstractPagePresenter
	{
		/// <summary>
		/// Casts the base view; the constructor only accepts an IPhotovoltaikPageView, so the cast
		/// holds for views passed through it.
		/// </summary>
		private new IPhotovoltaikPageView View
		{
			get { return (IPhotovoltaikPageView)base.View; }
		}

		public PhotovoltaikPagePresenter(int position, IPhotovoltaikPageView view)
			: base(position, view)
		{
			IsEnabled = true;

			// Hands this presenter to the view before any captions or bitmaps are set.
			View.SetPresenter(this);

			_caption = Resources.RS_Photovoltaikanlage;
			TooltipForButton = Resources.RS_Photovoltaikanlage;
			_buttonBitmap = Resources.pvmodul;
			HoverButtonBitmap = Resources.pvmodul_ro;
			PressedButtonBitmap = Resources.pvmodul_ch;
		}

		public override bool NeedsSimulation
		{
			get { return false; }
		}

		public override string HelpTopicId
		{
			get { return HelpIDs.GetUrl(HelpIDs.PHOTOVOLTAIK); }
		}

		public override void UpdateView()
		{
			// Events stay suspended until ResumeEvents at the end, so all the property assignments
			// in between are made while they are held back.
			View.SuspendEvents();
			// The three combobox entries are rebuilt on every update and map localized captions to
			// StandardPvModul values.
			List<ComboboxItemWithValue> modultyp = new List<ComboboxItemWithValue>
			{
				new ComboboxItemWithValue
				{
					SelectedText = Resources.RS_NiedrigerWirkungsgrad,
					Description = Resources.RS_NiedrigerWirkungsgrad,
					Value        = StandardPvModul.LowEfficiency
				},
				new ComboboxItemWithValue
				{
					SelectedText = Resources.RS_MittlererWirkungsgrad,
					Description = Resources.RS_MittlererWirkungsgrad,
					Value        = StandardPvModul.MediumEfficiency
				},
				new ComboboxItemWithValue
				{
					SelectedText = Resources.RS_HoherWirkungsgrad,
					Description = Resources.RS_HoherWirkungsgrad,
					Value        = StandardPvModul.HighEfficiency
				}
			};

			View.PvModulListe = modultyp;

			PhotovoltaikInfo pvInfo = _model.PhotovoltaikInfo;
			PhotovoltaikValidator validator = pvInfo.Validator;
			View.Modultyp = pvInfo.PvModul.ModulTyp;

			string text, unit;
			// The converter returns the display text and the unit separately; module power gets
			// two decimal places, and every other converted value gets one.
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(pvInfo.PvModul.MPP_Leistung, Quantity.ElektrischeLeistung, 2, out text, out unit);
			View.PvModulLeistung = text;
			View.PvModulLeistung_Unit = unit;

			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(pvInfo.Anlagenleistung, Quantity.ElektrischeLeistung, 1, out text, out unit);
			View.GesamtLeistung = text;
			View.GesamtLeistung_Unit = unit;

			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(pvInfo.Wirkungsgrad, Quantity.Anteil, 1, out text, out unit);
			View.PvModulWirkungsgrad = text;
			View.PvModulWirkungsgrad_Unit = unit;

			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(pvInfo.Bruttoflaeche, Quantity.Flaeche, 1, out text, out unit);
			View.Gesamtbruttoflaeche = text;
			View.Gesamtbruttoflaeche_Unit = unit;


			// Tilt and orientation format themselves, and their validity flags come from the same
			// validator the drawing methods use.
			pvInfo.Aufstellwinkel.GetGuiTextAndUnit(out text, out unit);
			View.Aufstellwinkel = text;
			View.Aufstellwinkel_Unit = unit;
			View.Aufstellwinkel_Valid = validator.CheckAufstellwinkel();

			pvInfo.Ausrichtung.GetGuiTextAndUnit(out text, out unit);
			View.Ausrichtung = text;
			View.Ausrichtung_Unit = unit;
			View.Ausrichtung_Valid = validator.CheckAusrichtung();

			if (_model.PhotovoltaikInfo.Validator.CheckAusrichtung())
			{
				// The converted azimuth is in radians, so it is scaled to degrees and rounded to a
				// whole number.
				int azimutInDegrees = (int)Math.Round(MeteoInfo.AusrichtungZuAzimut(pvInfo.Werte.Ausrichtung, _model.MeteoInfo.Werte.GeoBreite) * 180 / Math.PI);
				// A direction of -180 degrees is the same as 180, so it is folded to 180 and the
				// display never shows -180.
				if (azimutInDegrees == -180)
				{
					azimutInDegrees += 360;
				}

				View.Azimut = azimutInDegrees.ToString(CultureInfo.InvariantCulture);
				View.Azimut_Unit = "°";

				// Latitude zero counts as northern; the leading CRLF puts the bracketed hemisphere
				// on its own line under the azimuth.
				string hemisphaere = _model.MeteoInfo.Werte.GeoBreite >= 0 ? Resources.RS_Nordhalbkugel : Resources.RS_Suedhalbkugel;
				View.Hemisphaere = "\r\n(" + hemisphaere + ")";
			}
			else
			{
				View.Azimut = Resources.RS_UngueltigerWert;
				View.Azimut_Unit = string.Empty;
				View.Hemisphaere = string.Empty;
			}


			View.Anzahl = pvInfo.Werte.Anzahl;
			// Both drawings are requested as PicDimension squares; the orientation bitmap then
			// widens itself to make room for its side letters.
			View.KollektorAufstellung = GetKollektorAufstellung(View.PicDimension, View.PicDimension);
			View.KollektorAusrichtung = GetKollektorAusrichtung(View.PicDimension, View.PicDimension);

			/* Check, if there is a BufferStore.
			 * If there is no store, then PV Optimization is disabled.
			 */
			View.EnablePvOptimierung(_model.WpAnlageInfo.HasSpeicher);
			View.MitSpeichertemperaturAnhebung = pvInfo.Werte.Optimierung.SpeichertemperaturAnhebung;
			View.MitSpeichertemperaturAbsenkung = pvInfo.Werte.Optimierung.SpeichertemperaturAbsenkung;

			View.ResumeEvents();

			// The status panel is refreshed only after the view has been filled and events
			// resumed.
			_mainPresenter.UpdateStatusPanel();
		}

		public override void ReadFromView()
		{
			// A disabled page writes nothing back; the constructor enables the page.
			if (IsEnabled == false)
			{
				return;
			}

			PhotovoltaikInfo pvInfo = _model.PhotovoltaikInfo;
			// The module is replaced by the standard product for the chosen type rather than
			// edited in place.
			_model.PhotovoltaikInfo.PvModul = PvStandardProducts.GetPvModul(View.Modultyp);

			// The text entries are handed to SetUserValue, which turns them back into model
			// values.
			pvInfo.Aufstellwinkel.SetUserValue(View.Aufstellwinkel);
			pvInfo.Ausrichtung.SetUserValue(View.Ausrichtung);

			pvInfo.Werte.Anzahl = View.Anzahl;

			pvInfo.Werte.Optimierung.SpeichertemperaturAnhebung = View.MitSpeichertemperaturAnhebung;
			pvInfo.Werte.Optimierung.SpeichertemperaturAbsenkung = View.MitSpeichertemperaturAbsenkung;
		}

		public void DataChanged()
		{
			ReadFromView();
			_mainPresenter.CheckModel();
			UpdateView();
		}

		/// <summary>
		/// Draws a compass rose with a needle pointing along the stored orientation.
		/// </summary>
		private Bitmap GetKollektorAusrichtung(int width, int height)
		{
			Pen p = new Pen(System.Drawing.Brushes.Gray)
			{
				Width = 1.0f,
				LineJoin = LineJoin.Bevel
			};

			Font font = new Font(View.Display.Font, System.Drawing.FontStyle.Regular);
			SolidBrush textBrush = new SolidBrush(Properties.Settings.Default.ColorDarkGrey);

			Size sizeO = TextRenderer.MeasureText(Resources.RS_Osten_O, font);
			Size sizeW = TextRenderer.MeasureText(Resources.RS_Westen_W, font);
			Size sizeN = TextRenderer.MeasureText(Resources.RS_Norden_N, font);
			Size sizeS = TextRenderer.MeasureText(Resources.RS_Sueden_S, font);

			// Example: width 100, an O label 10 wide and a W label 12 wide give a bitmap 122 wide.
			int bmWidth = width + sizeO.Width + sizeW.Width;
			var bm = new Bitmap(bmWidth, height);

			// An invalid orientation yields a blank bitmap of the full size, so the view still
			// receives an image.
			if (_model.PhotovoltaikInfo.Validator.CheckAusrichtung() == false)
			{
				return bm;
			}

			using (Graphics g = Graphics.FromImage(bm))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				// This equals the W label width (122 - 10 - 100 = 12 in the example), so the rose
				// starts just right of the W label.
				int bmOffSetW = bmWidth - sizeO.Width - width;

				// The circle is inset by one font height on every side to leave room for the N and
				// S labels.
				g.DrawEllipse(p, new Rectangle(bmOffSetW + font.Height + 1, font.Height + 1, width - 2 * font.Height - 2, height - 2 * font.Height - 2));
				g.DrawLine(p, bmOffSetW + font.Height + 1, height / 2, bmOffSetW + width - font.Height - 1, height / 2);
				g.DrawLine(p, bmOffSetW + width / 2, font.Height + 1, bmOffSetW + width / 2, height - font.Height - 1);

				g.DrawString(Resources.RS_Norden_N, font, textBrush, bmOffSetW + (width - sizeN.Width) / 2, 0);
				g.DrawString(Resources.RS_Osten_O, font, textBrush, bmWidth - sizeO.Width - 10, (height - font.Height) / 2);
				g.DrawString(Resources.RS_Sueden_S, font, textBrush, bmOffSetW + (width - sizeS.Width) / 2, height - font.Height + 3);
				g.DrawString(Resources.RS_Westen_W, font, textBrush, 11, (height - font.Height) / 2);

				PointF p1;
				PointF p2;
				PointF p3;
				PointF p4;

				PointF center = new Point((int)bmOffSetW + width / 2, height / 2);
				// Integer division: a height of 100 gives 33 - 2 = 31 pixels.
				float radius = height / 3 - 2;
				var lineWidth = 6.0f;

				double spez = _model.PhotovoltaikInfo.Werte.Ausrichtung;
				// Subtracting a quarter turn makes angle 0 point straight up (cos = 0, sin = -1),
				// and since screen y grows downward, larger angles turn the needle clockwise.
				p1 = new PointF(center.X + (float)Math.Cos(spez - Math.PI / 2) * radius, center.Y + (float)Math.Sin(spez - Math.PI / 2) * radius);
				// p2 and p3 sit a third of the radius along the needle and lineWidth to either
				// side of it, forming the base shared by the blue tip and the gray tail.
				p2 = new PointF(center.X + (float)Math.Cos(spez - Math.PI / 2) * radius / 3 + (float)Math.Sin(spez - Math.PI / 2) * lineWidth, center.Y + (float)Math.Sin(spez - Math.PI / 2) * radius / 3 - (float)Math.Cos(spez - Math.PI / 2) * lineWidth);
				p3 = new PointF(center.X + (float)Math.Cos(spez - Math.PI / 2) * radius / 3 - (float)Math.Sin(spez - Math.PI / 2) * lineWidth, center.Y + (float)Math.Sin(spez - Math.PI / 2) * radius / 3 + (float)Math.Cos(spez - Math.PI / 2) * lineWidth);
				// p4 points the opposite way at two thirds of the radius, giving the needle's
				// tail.
				p4 = new PointF(center.X + (float)Math.Cos(spez + Math.PI / 2) * radius / 1.5f, center.Y + (float)Math.Sin(spez + Math.PI / 2) * radius / 1.5f);

				g.FillPolygon(new SolidBrush(Properties.Settings.Default.ColorMiddleBlue), new[] { p1, p2, p3 });
				g.FillPolygon(new SolidBrush(Properties.Settings.Default.ColorLightGray), new[] { p4, p2, p3 });

				g.DrawLines(p, new[] { p1, p2, p3, p1 });
				g.DrawLines(p, new[] { p4, p2, p3, p4 });

				// Font and pen are only disposed on this drawing path.
				font.Dispose();
				p.Dispose();
			}

			return bm;
		}
		/// <summary>
		/// Draws a side view of the module: a ground line, the panel tilted by the stored angle,
		/// and an arc marking that angle.
		/// </summary>
		private Bitmap GetKollektorAufstellung(int width, int height)
		{
			var bm = new Bitmap(width, height);

			using (Graphics g = Graphics.FromImage(bm))
			{
				// Returning here still disposes the Graphics through the using block and hands
				// back an empty bitmap.
				if (_model.PhotovoltaikInfo.Validator.CheckAufstellwinkel() == false)
				{
					return bm;
				}

				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				Pen p1 = new Pen(System.Drawing.Brushes.Gray);

				p1.Width = 3.0f;
				p1.LineJoin = LineJoin.Bevel;

				// Example: width 120 gives a panel 100 long and 8 thick.
				float linieNachUnten = (float)(width / 1.2);
				float collectorHeight = width / 15f;
				// The ground line runs between 10 and 90 percent of the width, at 90 percent of
				// the height.
				var p2 = new PointF(width - width / 10, height - height / 10);
				var p3 = new PointF(width / 10f, height - height / 10);
				g.DrawLine(p1, p2, p3);

				double angle = _model.PhotovoltaikInfo.Werte.Aufstellwinkel;
				// pt1 sits 2 pixels above the ground's left end; for 30 degrees and length 100,
				// pt2 lies 86.6 right and 50 up from it, and pt3 and pt4 shift both ends by the
				// thickness at right angles to the panel.
				PointF pt1 = new PointF(width / 10f, height - height / 10f - 2f);
				PointF pt2 = new PointF(pt1.X + (float)Math.Cos(angle) * linieNachUnten, pt1.Y - (float)Math.Sin(angle) * linieNachUnten);
				PointF pt3 = new PointF(pt1.X + (float)Math.Cos(angle) * linieNachUnten - (float)Math.Sin(angle) * collectorHeight, pt1.Y - (float)Math.Sin(angle) * linieNachUnten - (float)Math.Cos(angle) * collectorHeight);
				PointF pt4 = new PointF(pt1.X - (float)Math.Sin(angle) * collectorHeight, pt1.Y - (float)Math.Cos(angle) * collectorHeight);

				p1.Width = 1.0f;

				var brush = new SolidBrush(Properties.Settings.Default.ColorMiddleBlue);
				g.FillPolygon(brush, new[] { pt1, pt2, pt3, pt4 });

				p1.Color = Properties.Settings.Default.ColorDarkGrey;
				// GDI+ arc angles run clockwise from the x-axis, so starting at 360 minus the tilt
				// and sweeping the tilt draws the arc between the panel and the ground; 30 degrees
				// starts at 330 and ends at 360.
				Rectangle r1 = new Rectangle(-3, height * 2 / 3 + 3, width / 3, height / 3);
				float winkelGrad = (float)(angle * 180 / Math.PI);
				g.DrawArc(p1, r1, 360 - winkelGrad, winkelGrad);

				brush.Dispose();
				p1.Dispose();
				g.Dispose();
			}

			return bm;
		}
	}
}
