/*
 * Shows a list of status messages in a two-column grid: a category icon with a tooltip, and the
 * message text, which is a clickable link when the message names a page. The host calls
 * SetPresenter and Init after construction. ShowMessages then replaces the rows, sorted by
 * category, and keeps the sorted list so that a clicked row index maps back to its message, whose
 * PageId goes to the presenter's GoToPage. Selection is cleared on every change and drawn
 * transparent, so rows never look selected.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Properties;
using Resources = QuareTix.GeoTSol.Deklarationen.Properties.Resources;

#endregion

namespace QuareTix.GeoTSol
{
    public class StatusBarView : UserControl
    {
        #region  Member variables

        private StatusBarPresenter _presenter;
        /// <summary>
        /// Holds the messages in displayed order and stays null until ShowMessages runs.
        /// </summary>
        private IList<StatusMessage> _messages;
        private bool _withLinks;

        private IContainer components;
        private ImageList imageList;
        private DataGridView _dataGridView;
        private DataGridViewImageColumn dataGridViewImageColumn;
        private DataGridViewLinkColumn dataGridViewLinkColumn;
        
        #endregion

        public bool WithLinks
        {
            get { return _withLinks; }
            set { _withLinks = value; }
        }

        #region  Constructor

        public StatusBarView()
        {
            InitializeComponent();

        }

        #endregion

        #region  Public methods

        /// <summary>
        /// Must run after construction. The transparent selection colours here pair with the
        /// selection being cleared on every change, and the null NullValue keeps empty image cells
        /// from showing the grid's default missing-image picture.
        /// </summary>
        public void Init()
        {
            WithLinks = true;
            GuiConfigurator.ConfigureParentWithChildren(this);

            _dataGridView.BackgroundColor = Settings.Default.ColorOutputArea;
            _dataGridView.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.Transparent;
            _dataGridView.DefaultCellStyle.SelectionBackColor = Color.Transparent;
            _dataGridView.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.Transparent;
            _dataGridView.DefaultCellStyle.SelectionForeColor = Color.Transparent;
            _dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            _dataGridView.AlternatingRowsDefaultCellStyle.BackColor = _dataGridView.BackgroundColor;
            _dataGridView.DefaultCellStyle.BackColor = _dataGridView.BackgroundColor;
            _dataGridView.ColumnHeadersDefaultCellStyle.Font = GuiConfigurator.BoldFont;
            _dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Settings.Default.ColorHeaderText;
            _dataGridView.ColumnHeadersDefaultCellStyle.BackColor = _dataGridView.BackgroundColor;

            dataGridViewImageColumn.Width = 40;
            dataGridViewImageColumn.DefaultCellStyle.BackColor = _dataGridView.BackgroundColor;
            dataGridViewImageColumn.DefaultCellStyle.NullValue = null;

            Retranslate();
        }

        public void Clear()
        {
            _dataGridView.Rows.Clear();
            _dataGridView.Refresh();
        }

        /// <summary>
        /// The caller's list is not reordered, because sortByCategory only reassigns this local
        /// parameter to a new sorted list. Setting RowCount creates one row per message, each with
        /// a link cell in column 1.
        /// </summary>
        public void ShowMessages(List<StatusMessage> messages)
        {
            _dataGridView.Rows.Clear();
            sortByCategory(ref messages);
            _messages = messages;

            _dataGridView.RowCount = messages.Count;
            for (int i = 0; i < messages.Count; i++)
            {
                // A message without a page (negative PageId), or any message when links are off,
                // gets a plain text cell instead, so its text is not drawn as a link.
                if (messages[i].PageId < 0 || !WithLinks)
                {
                    _dataGridView.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                }
                // The image is found by the category's name: the list's images are keyed error,
                // warning and information; other categories get the list's blank last image (a
                // cell without an image draws a red cross on Mono).
                _dataGridView.Rows[i].Cells[0].Value = imageList.Images[messages[i].Category.ToString().ToLowerInvariant()] ?? imageList.Images[imageList.Images.Count - 1];
                _dataGridView.Rows[i].Cells[1].Value = messages[i].Text;
                // Only the three known categories get a tooltip; any other category keeps none.
                switch (messages[i].Category)
                {
                    case MessageCategory.Error:
                        _dataGridView.Rows[i].Cells[0].ToolTipText = Resources.RS_Fehler;
                        break;
                    case MessageCategory.Warning:
                        _dataGridView.Rows[i].Cells[0].ToolTipText = Resources.RS_Warnung;
                        break;
                    case MessageCategory.Information:
                        _dataGridView.Rows[i].Cells[0].ToolTipText = Resources.RS_Information;
                        break;
                }

            }

            _dataGridView.Refresh();
        }

        /// <summary>
        /// OrderBy sorts by the enum's underlying value and is stable, so messages of one category
        /// keep their input order. For example, Warning A, Error B, Warning C become Error B,
        /// Warning A, Warning C if Error has the smaller value.
        /// </summary>
        private void sortByCategory(ref List<StatusMessage> messages)
        {
            messages = messages.OrderBy(msg => msg.Category).ToList();
        }

        #endregion

        #region  Event handlers

        private void _dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            _dataGridView.ClearSelection();
        }

        private void _dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 for the header row, which is clickable before any message is shown;
            // an index past the stored messages is ignored.
            if (e.RowIndex == -1)
                return;
            if (e.RowIndex > _messages.Count)
                return;
            // A click on any cell of the row, the icon included, navigates; only the message's
            // PageId is checked here, not WithLinks.
            if (_messages[e.RowIndex].PageId < 0)
                return;
            _presenter.GoToPage(_messages[e.RowIndex].PageId);
        }

        #endregion

        /// <summary>
        /// Only the first column's header is set, to the localized text with a trailing colon.
        /// </summary>
        public void Retranslate()
        {
            _dataGridView.Columns[0].HeaderText = String.Format(Resources.RS_Meldungen + ":");
        }

        public void SetPresenter(StatusBarPresenter presenter)
        {
            _presenter = presenter;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StatusBarView));
            DataGridViewCellStyle linkCellStyle = new DataGridViewCellStyle();
            imageList = new ImageList(components);
            _dataGridView = new DataGridView();
            dataGridViewImageColumn = new DataGridViewImageColumn();
            dataGridViewLinkColumn = new DataGridViewLinkColumn();
            ((ISupportInitialize)_dataGridView).BeginInit();
            SuspendLayout();

            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = Color.Transparent;
            imageList.Images.SetKeyName(0, "error");
            imageList.Images.SetKeyName(1, "warning");
            imageList.Images.SetKeyName(2, "information");
            imageList.Images.SetKeyName(3, "");

            _dataGridView.AllowUserToAddRows = false;
            _dataGridView.AllowUserToDeleteRows = false;
            _dataGridView.AllowUserToResizeColumns = false;
            _dataGridView.AllowUserToResizeRows = false;
            _dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            _dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            _dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _dataGridView.Columns.AddRange(new DataGridViewColumn[] { dataGridViewImageColumn, dataGridViewLinkColumn });
            resources.ApplyResources(_dataGridView, "_dataGridView");
            _dataGridView.EnableHeadersVisualStyles = false;
            _dataGridView.MultiSelect = false;
            _dataGridView.Name = "_dataGridView";
            _dataGridView.ReadOnly = true;
            _dataGridView.RowHeadersVisible = false;
            _dataGridView.RowTemplate.ReadOnly = true;
            _dataGridView.RowTemplate.Resizable = DataGridViewTriState.False;
            _dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            _dataGridView.TabStop = false;
            _dataGridView.CellMouseClick += _dataGridView_CellMouseClick;
            _dataGridView.SelectionChanged += _dataGridView_SelectionChanged;

            resources.ApplyResources(dataGridViewImageColumn, "dataGridViewImageColumn");
            dataGridViewImageColumn.Name = "dataGridViewImageColumn";
            dataGridViewImageColumn.ReadOnly = true;

            dataGridViewLinkColumn.ActiveLinkColor = Color.Black;
            dataGridViewLinkColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            linkCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewLinkColumn.DefaultCellStyle = linkCellStyle;
            resources.ApplyResources(dataGridViewLinkColumn, "dataGridViewLinkColumn");
            dataGridViewLinkColumn.LinkBehavior = LinkBehavior.HoverUnderline;
            dataGridViewLinkColumn.LinkColor = Color.Black;
            dataGridViewLinkColumn.Name = "dataGridViewLinkColumn";
            dataGridViewLinkColumn.ReadOnly = true;
            dataGridViewLinkColumn.Resizable = DataGridViewTriState.False;
            dataGridViewLinkColumn.VisitedLinkColor = Color.Black;

            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(_dataGridView);
            resources.ApplyResources(this, "$this");
            Name = "StatusBarView";
            ((ISupportInitialize)_dataGridView).EndInit();
            ResumeLayout(false);
        }
    }
}
