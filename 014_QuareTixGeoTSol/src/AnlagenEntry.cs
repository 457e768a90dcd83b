/*
 * Builds one selectable tile for a heat pump system: a 220×167 picture box that shows one of three
 * images made for the system's ID and heat source, a caption of name and short name below it, and
 * a white 240×222 panel that holds both. Only the panel is exposed, so callers place `Container`
 * in their layout. The picture changes on hover only while the tile is not selected, and
 * `Selected` switches between the normal and pressed images. Single and double clicks are passed
 * on through the `Clicked` and `DoubleClicked` delegates, with the tile itself as the argument.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol
{
	public class AnlagenEntry
	{
		#region Fields

		private bool _selected;

		#endregion

		#region Properties

		public WpAnlageInfo Anlage { get; private set; }

		public readonly Bitmap Bitmap;
		private readonly Bitmap _hoverBitmap;
		private readonly Bitmap _selectedBitmap;
		private readonly PictureBox _pictureBox;
		private Label Title { get; set; }

		public Panel Container { get; private set; }

		/// <summary>
		/// The setter always replaces the shown image, so deselecting while the pointer is over the
		/// tile shows the normal image, not the hover image.
		/// </summary>
		public bool Selected
		{
			get { return _selected; }
			set
			{
				_selected = value;
				_pictureBox.Image = _selected ? _selectedBitmap : Bitmap;
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// These are plain public delegate fields rather than events, and raising them with `?.`
		/// makes having no subscriber harmless.
		/// </summary>
		public AnlagenEntryEventHandler Clicked;
		public AnlagenEntryEventHandler DoubleClicked;

		#endregion

		#region Constructors

		public AnlagenEntry(WpAnlageInfo anlage, WaermequellenTyp quelle)
		{
			Localization.LocalizeForQuareTixNamespace();
			Anlage = anlage;
			Bitmap = AnlagenImageBuilder.Bitmap(anlage.ID, quelle, AnlagenImageStatus.Normal);
			_hoverBitmap = AnlagenImageBuilder.Bitmap(anlage.ID, quelle, AnlagenImageStatus.Hover);
			_selectedBitmap = AnlagenImageBuilder.Bitmap(anlage.ID, quelle, AnlagenImageStatus.Pressed);
			Title = new Label
			{
				Margin = new Padding(2, 0, 2, 0),
				TextAlign = ContentAlignment.TopCenter,
				Text = anlage.Name + " (" + anlage.Kurzbezeichnung + ")"
			};
			_pictureBox = new PictureBox
			{
				Size = new Size(220, 167),
				Location = new Point(0, 0),
				Cursor = Cursors.Hand,
				Margin = new Padding(2),
				TabStop = false,
				Image = Bitmap
			};
			_pictureBox.MouseEnter += PictureBoxMouseEnter;
			_pictureBox.MouseLeave += PictureBoxMouseLeave;
			_pictureBox.Click += PictureBoxClick;
			_pictureBox.DoubleClick += PictureBoxDoubleClick;

			Container = new Panel
			{
				Size = new Size(240, 222)
			};
			Container.Controls.Add(Title);
			Container.Controls.Add(_pictureBox);
			Container.Margin = new Padding(1);
			GuiConfigurator.ConfigureParentWithChildren(Container);
			// The caption is measured with a wrap width of 240 and centred under the 220-wide
			// picture; for example, a text width of 180 gives x = (220 − 180) / 2 = 20, and y =
			// 170 places it just below the picture's height of 167.
			using (var graphics = Title.CreateGraphics())
			{
				var size = graphics.MeasureString(Title.Text, Title.Font, 240);
				Title.Size = new Size((int)size.Width, (int)size.Height);
				Title.Location = new Point((int)((220 - size.Width) / 2f), 170);
			}

			Container.BackColor = Color.White;
			// Sets the normal image again through the setter, so the tile starts unselected.
			Selected = false;
		}

		#endregion

		#region Methods

		private void PictureBoxMouseEnter(object sender, EventArgs e)
		{
			// A selected tile keeps its pressed image while the pointer enters or leaves.
			if (Selected) return;
			_pictureBox.Image = _hoverBitmap;
		}

		private void PictureBoxMouseLeave(object sender, EventArgs e)
		{
			if (Selected) return;
			_pictureBox.Image = Bitmap;
		}

		private void PictureBoxClick(object sender, EventArgs e)
		{
			Clicked?.Invoke(this);
		}

		private void PictureBoxDoubleClick(object sender, EventArgs e)
		{
			DoubleClicked?.Invoke(this);
		}

		#endregion
	}
}
