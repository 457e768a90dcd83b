/*
 * A dialog with a two-column grid of twelve rows, holding month names and editable values, above a
 * bold annual-sum label and two buttons. It implements IMonatswerteView, so the presenter writes
 * cells, validity flags, the sum and the close-button state, and the window calls the presenter
 * back when a cell edit ends or the cancel button is clicked. Cells are found by the column names
 * "MonatsWertText" and "MonatsWert" set in InitializeComponent. _popupIndicator keeps the last
 * validity flag per row and is read when the value column is painted.
 */
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Deklarationen.Properties;
using GeoTSolClient.Presenters;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System;
using System.Drawing;
using System.Windows.Forms;
using Settings = QuareTix.GeoTSol.Properties.Settings;

namespace GeoTSolClient.Views
{
    internal class MonthlyValuesWindow : Form, IMonatswerteView
	{
		private MonthlyValuesPresenter _monatswertDSPresenter;

		/// <summary>
		/// One flag per row: true means valid with a plain border, false means an OrangeRed border.
		/// </summary>
		private readonly bool[] _popupIndicator;

		private System.ComponentModel.IContainer components;

		private DataGridView dataGridView_MonatsWerteEingabe;

		private Label label_Jahreswert;

		private Label jahreswertLabel;

		private UltraButton cancelButton;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

		private TableLayoutPanel tableLayoutPanel1;

		private UltraButton CloseButton;

		public MonthlyValuesWindow()
		{
            _popupIndicator = new bool[12];

            string[] monthNames = new[] { Resources.RS_MonatsWerteEingabeJanuar,
                                          Resources.RS_MonatsWerteEingabeFebruar,
                                          Resources.RS_MonatsWerteEingabeMaerz,
                                          Resources.RS_MonatsWerteEingabeApril,
                                          Resources.RS_MonatsWerteEingabeMai,
                                          Resources.RS_MonatsWerteEingabeJuni,
                                          Resources.RS_MonatsWerteEingabeJuli,
                                          Resources.RS_MonatsWerteEingabeAugust,
                                          Resources.RS_MonatsWerteEingabeSeptember,
                                          Resources.RS_MonatsWerteEingabeOktober,
                                          Resources.RS_MonatsWerteEingabeNovember,
                                          Resources.RS_MonatsWerteEingabeDezember };

            InitializeComponent();
            GuiConfigurator.ConfigureParentWithChildren(this);
            dataGridView_MonatsWerteEingabe.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView_MonatsWerteEingabe.AlternatingRowsDefaultCellStyle.BackColor = Color.Empty;
            // Columns[1] is the "MonatsWert" value column.
            dataGridView_MonatsWerteEingabe.Columns[1].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Rows must exist before the name cells below can be addressed.
            dataGridView_MonatsWerteEingabe.RowCount = 12;
            for (int i = 0; i < 12; i++)
            {
                dataGridView_MonatsWerteEingabe["MonatsWertText", i].Value = monthNames[i];
            }
        }

		public void SetPresenter(MonthlyValuesPresenter presenter)
		{
			_monatswertDSPresenter = presenter;
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			// Leaves the dialog open while the presenter has disabled the button because some
			// value is invalid.
			if (!CloseButton.Enabled)
			{
				return;
			}
			Close();
		}

		public string GetMonatswert(int monat)
		{
			// An empty cell yields string.Empty instead of a null reference.
			if (dataGridView_MonatsWerteEingabe["MonatsWert", monat].Value != null)
			{
				return dataGridView_MonatsWerteEingabe["MonatsWert", monat].Value.ToString();
			}
			return string.Empty;
		}

		public void SetMonatswert(int monat, string value, bool popup)
		{
			dataGridView_MonatsWerteEingabe["MonatsWert", monat].Value = value;
			_popupIndicator[monat] = popup;
		}

		public void SetJahreswert(string value)
		{
			label_Jahreswert.Text = value;
		}

		public void EnableCloseButton(bool enabled)
		{
			CloseButton.Enabled = enabled;
		}

		private void dataGridView_MonatsWerteEingabe_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// The row index is the month index that the presenter updates.
			_monatswertDSPresenter.OnMonatswertChanged(e.RowIndex);
		}

		private void MonthlyvaluesWindow_Load(object sender, EventArgs e)
		{
			BackColor = Settings.Default.ColorBack;
			cancelButton.BackColor = BackColor;
			dataGridViewTextBoxColumn1.DefaultCellStyle.BackColor = Settings.Default.ColorBack;
			dataGridViewTextBoxColumn1.ReadOnly = true;
			label_Jahreswert.Font = new Font(label_Jahreswert.Font, FontStyle.Bold);
			jahreswertLabel.Font = new Font(jahreswertLabel.Font, FontStyle.Bold);
			dataGridView_MonatsWerteEingabe.Refresh();
			// Both buttons sit 10 pixels below the sum label.
			CloseButton.Location = new Point(CloseButton.Location.X, label_Jahreswert.Bounds.Bottom + 10);
			cancelButton.Location = new Point(cancelButton.Location.X, label_Jahreswert.Bounds.Bottom + 10);
			// Adds the window frame to the client height. For example, a cancel bottom of 300 with
			// Height 340 and ClientSize.Height 310 gives a minimum height of 300 + 5 + 30 = 335.
			MinimumSize = new Size(MinimumSize.Width, cancelButton.Bounds.Bottom + 5 + Height - ClientSize.Height);
		}

		private void dataGridView_MonatsWerteEingabe_SelectionChanged(object sender, EventArgs e)
		{
			if (dataGridView_MonatsWerteEingabe.SelectedCells.Count == 0)
			{
				// Keeps one value cell selected, with January as the fallback.
				dataGridView_MonatsWerteEingabe["MonatsWert", 0].Selected = true;
			}
		}

		private void dataGridView_MonatsWerteEingabe_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			e.Handled = true;
			// Only the value cells of rows 0 to 11 are drawn by hand; headers and the name column
			// fall back to default painting.
			if (e.ColumnIndex != 1 || e.RowIndex < 0 || e.RowIndex > 11)
			{
				e.Handled = false;
				return;
			}
			// Even rows are white and odd rows are light gray.
			Brush brush = new SolidBrush((e.RowIndex % 2 == 0) ? Color.White : Color.FromArgb(240, 240, 240));
			e.Graphics.FillRectangle(brush, e.CellBounds);
			e.PaintContent(e.CellBounds);
			bool flag = _popupIndicator[e.RowIndex];
			Pen pen = flag ? new Pen(Color.FromArgb(220, 220, 220)) : new Pen(Color.OrangeRed);
			pen.Width = (flag ? 1 : 2);
			int num = (!flag) ? 1 : 0;
			// An invalid cell is inset by 1 pixel with a 2-pixel pen. For a 100×22 cell this gives
			// (X+1, Y+1, 98, 20), while a valid cell gives (X, Y, 99, 22).
			Rectangle rect = new Rectangle(e.CellBounds.X + num, e.CellBounds.Y + num, e.CellBounds.Width - 1 - num, e.CellBounds.Height - 2 * num);
			e.Graphics.DrawRectangle(pen, rect);
			brush.Dispose();
			pen.Dispose();
		}

		private void dataGridView_MonatsWerteEingabe_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 0)
			{
				// Sends a Tab so focus moves off the read-only name column into the value cell.
				SendKeys.Send(((char)9).ToString());
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// The cancel button's Click is wired here, so cancelling restores the saved values.
			_monatswertDSPresenter.Ok_button_Clicked();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires CellEndEdit, CellEnter, CellPainting and SelectionChanged to the handlers above.
		/// EditOnEnter opens the editor as soon as a cell is entered.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonthlyValuesWindow));
			dataGridView_MonatsWerteEingabe = new DataGridView();
			dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
			label_Jahreswert = new Label();
			jahreswertLabel = new Label();
			cancelButton = new UltraButton();
			tableLayoutPanel1 = new TableLayoutPanel();
			CloseButton = new UltraButton();
			((System.ComponentModel.ISupportInitialize)dataGridView_MonatsWerteEingabe).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();

			dataGridView_MonatsWerteEingabe.AllowUserToAddRows = false;
			dataGridView_MonatsWerteEingabe.AllowUserToDeleteRows = false;
			dataGridView_MonatsWerteEingabe.AllowUserToResizeColumns = false;
			dataGridView_MonatsWerteEingabe.AllowUserToResizeRows = false;
			resources.ApplyResources(dataGridView_MonatsWerteEingabe, "dataGridView_MonatsWerteEingabe");
			dataGridView_MonatsWerteEingabe.BorderStyle = BorderStyle.None;
			dataGridView_MonatsWerteEingabe.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			dataGridView_MonatsWerteEingabe.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			dataGridView_MonatsWerteEingabe.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dataGridView_MonatsWerteEingabe.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2 });
			tableLayoutPanel1.SetColumnSpan(dataGridView_MonatsWerteEingabe, 2);
			dataGridView_MonatsWerteEingabe.EditMode = DataGridViewEditMode.EditOnEnter;
			dataGridView_MonatsWerteEingabe.MultiSelect = false;
			dataGridView_MonatsWerteEingabe.Name = "dataGridView_MonatsWerteEingabe";
			dataGridView_MonatsWerteEingabe.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			dataGridView_MonatsWerteEingabe.RowHeadersVisible = false;
			dataGridView_MonatsWerteEingabe.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
			dataGridView_MonatsWerteEingabe.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dataGridView_MonatsWerteEingabe.ShowEditingIcon = false;
			dataGridView_MonatsWerteEingabe.CellEndEdit += new DataGridViewCellEventHandler(dataGridView_MonatsWerteEingabe_CellEndEdit);
			dataGridView_MonatsWerteEingabe.CellEnter += new DataGridViewCellEventHandler(dataGridView_MonatsWerteEingabe_CellEnter);
			dataGridView_MonatsWerteEingabe.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView_MonatsWerteEingabe_CellPainting);
			dataGridView_MonatsWerteEingabe.SelectionChanged += new EventHandler(dataGridView_MonatsWerteEingabe_SelectionChanged);

			dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewTextBoxColumn1.HeaderText = Resources.RS_leer;
			dataGridViewTextBoxColumn1.Name = "MonatsWertText";
			dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.False;
			dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
			resources.ApplyResources(dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");

			dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
			dataGridViewTextBoxColumn2.Name = "MonatsWert";
			dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
			dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;

			resources.ApplyResources(label_Jahreswert, "label_Jahreswert");
			label_Jahreswert.Name = "label_Jahreswert";

			resources.ApplyResources(jahreswertLabel, "jahreswertLabel");
			jahreswertLabel.Name = "jahreswertLabel";

			cancelButton.ButtonStyle = UIElementButtonStyle.Button3D;
			resources.ApplyResources(cancelButton, "cancelButton");
			cancelButton.Name = "cancelButton";
			cancelButton.Click += new EventHandler(okButton_Click);

			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(dataGridView_MonatsWerteEingabe, 0, 0);
			tableLayoutPanel1.Controls.Add(jahreswertLabel, 0, 1);
			tableLayoutPanel1.Controls.Add(label_Jahreswert, 1, 1);
			tableLayoutPanel1.Name = "tableLayoutPanel1";

			CloseButton.ButtonStyle = UIElementButtonStyle.Button3D;
			resources.ApplyResources(CloseButton, "CloseButton");
			CloseButton.Name = "CloseButton";
			CloseButton.Click += new EventHandler(CloseButton_Click);

			AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			ControlBox = false;
			Controls.Add(CloseButton);
			Controls.Add(tableLayoutPanel1);
			Controls.Add(cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "MonthlyValuesWindow";
			SizeGripStyle = SizeGripStyle.Hide;
			Load += new EventHandler(MonthlyvaluesWindow_Load);
			((System.ComponentModel.ISupportInitialize)dataGridView_MonatsWerteEingabe).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Explicit implementation so the presenter can close the form through the view interface.
		/// </summary>
		void IMonatswerteView.Close()
		{
			base.Close();
		}
	}
}
