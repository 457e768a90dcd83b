// Stand-in for the Infragistics tree (namespace Infragistics.Win.UltraWinTree) that the
// heat-pump program uses, built on the WinForms TreeView: keyed nodes, check boxes, label
// editing, selection events, and multi-column nodes whose cells are shown side by side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public enum ViewStyle { Default, Standard, OutlookExpress, Grid, FreeForm, MultiColumnTree }
    public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState, OptionButton, Synchronized }
    public enum NodeLayoutLabelPosition { Default, None, Left, Top, Right, Bottom, LabelOnly }
    public enum ColumnAutoSizeMode { Default, None, VisibleNodes, AllNodes, AllNodesWithDescendants }
    public enum HideExpansionIndicators { Never, Always, WhenNoChildren }
    public enum UltraTreeDisplayStyle { Standard, WindowsVista }
    public enum TipStyleCell { Default, Show, Hide }
    public enum SortType { Default, None, Ascending, Descending }
    public enum AllowCellEdit { Default, RowEdit }
    public enum ShowExpansionIndicator { Default, Always, Never, CheckOnExpand, CheckOnDisplay }
    public enum SelectionBehavior { Default, ExplorerStyle, AllowSelectDisabled }
    public enum NodeConnectorStyle { Default, None, Dotted, Solid, Dashed, Inset }
    public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }
    public enum NodeDoubleClickAction { Default, None, ToggleExpansion, ToggleExpansionWhenExpansionIndicatorVisible }
    public enum AllowAutoDragExpand { Default, None, ExpandOnDragHover, ExpandOnDragHoverWhenExpansionIndicatorVisible }
    public enum Scrollbar { Default, None, Vertical, Horizontal, Both }
    public enum HotTrackingStyle { Default, None, Text, Node, Full }

    /// <summary>Settings of the whole tree or of one node; the node's own settings win.</summary>
    public class Override
    {
        /// <summary>
        /// The stub acts only on NodeStyle, LabelEdit, ColumnSet, ItemHeight and the node colours
        /// and bold font; every other setting here is stored without effect, unlike in
        /// Infragistics.
        /// </summary>
        private NodeStyle nodeStyle;
        private UltraTreeColumnSet columnSet;
        internal Action Changed;

        public Override() { NodeAppearance = new Infragistics.Win.Appearance(); NodeAppearance.Changed += (s, e) => Changed?.Invoke(); }

        public NodeStyle NodeStyle { get => nodeStyle; set { nodeStyle = value; Changed?.Invoke(); } }
        public DefaultableBoolean LabelEdit { get; set; }
        public UltraTreeColumnSet ColumnSet { get => columnSet; set { columnSet = value; Changed?.Invoke(); } }
        public Infragistics.Win.Appearance NodeAppearance { get; }
        public Infragistics.Win.Appearance SelectedNodeAppearance { get; set; } = new Infragistics.Win.Appearance();
        public Infragistics.Win.Appearance ActiveNodeAppearance { get; set; } = new Infragistics.Win.Appearance();
        public Infragistics.Win.Appearance HotTrackingNodeAppearance { get; set; } = new Infragistics.Win.Appearance();
        public Size ImageSize { get; set; }
        public int NodeSpacingBefore { get; set; }
        public int NodeSpacingAfter { get; set; }
        public int ItemHeight { get; set; }
        public SelectType SelectionType { get; set; }
        public SortType Sort { get; set; }
        public ShowExpansionIndicator ShowExpansionIndicator { get; set; }
        public NodeDoubleClickAction NodeDoubleClickAction { get; set; }
        public UIElementBorderStyle BorderStyleNode { get; set; }
        public DefaultableBoolean HotTracking { get; set; }
        public DefaultableBoolean UseEditor { get; set; }
        public AllowAutoDragExpand AllowAutoDragExpand { get; set; }
        public DefaultableBoolean AllowCopy { get; set; }
        public DefaultableBoolean AllowCut { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowPaste { get; set; }
    }

    public class UltraTreeNodeColumnLayoutInfo
    {
        public NodeLayoutLabelPosition LabelPosition { get; set; }
        public Size PreferredCellSize { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
    }

    public class UltraTreeNodeColumn
    {
        public string Key { get; set; }
        public string Text { get; set; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public DefaultableBoolean CanShowExpansionIndicator { get; set; }
        public Infragistics.Win.Appearance CellAppearance { get; set; } = new Infragistics.Win.Appearance();
        public DefaultableBoolean CellWrapText { get; set; }
        public UltraTreeNodeColumnLayoutInfo LayoutInfo { get; } = new UltraTreeNodeColumnLayoutInfo();
        public DefaultableBoolean ShowSortIndicators { get; set; }
        public TipStyleCell TipStyleCell { get; set; }
    }

    public class UltraTreeNodeColumnsCollection : List<UltraTreeNodeColumn>
    {
        public UltraTreeNodeColumn this[string key] => Find(c => c.Key == key);
        public UltraTreeNodeColumn Add(string key) { var c = new UltraTreeNodeColumn { Key = key }; Add(c); return c; }
    }

    public class UltraTreeColumnSet
    {
        public string Key { get; set; }
        public UltraTreeNodeColumnsCollection Columns { get; } = new UltraTreeNodeColumnsCollection();
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public DefaultableBoolean CellWrapText { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public NodeLayoutLabelPosition LabelPosition { get; set; }
        public DefaultableBoolean ShowSortIndicators { get; set; }
    }

    public class UltraTreeColumnSetsCollection : List<UltraTreeColumnSet>
    {
        public UltraTreeColumnSet this[string key] => Find(c => c.Key == key);
        public UltraTreeColumnSet Add(string key) { var c = new UltraTreeColumnSet { Key = key }; Add(c); return c; }
    }

    public class ColumnSettings
    {
        public UltraTreeColumnSetsCollection ColumnSets { get; } = new UltraTreeColumnSetsCollection();
        public UIElementBorderStyle BorderStyleColumnHeader { get; set; }
        public DefaultableBoolean CellWrapText { get; set; }
        public NodeLayoutLabelPosition LabelPosition { get; set; }
    }

    /// <summary>One cell of a multi-column node; its value is shown in the node's text.</summary>
    public class UltraTreeNodeCell
    {
        private readonly UltraTreeNode node;
        private object value;
        internal UltraTreeNodeCell(UltraTreeNode node) { this.node = node; Appearance.Changed += (s, e) => node.ShowCells(); }
        public object Value { get => value; set { this.value = value; node.ShowCells(); } }
        public string Text => value == null ? string.Empty : value.ToString();
        public Infragistics.Win.Appearance Appearance { get; } = new Infragistics.Win.Appearance();
    }

    public class UltraTreeNodeCellsCollection
    {
        private readonly UltraTreeNode node;
        private readonly List<UltraTreeNodeCell> cells = new List<UltraTreeNodeCell>();
        internal UltraTreeNodeCellsCollection(UltraTreeNode node) { this.node = node; }
        public int Count => cells.Count;
        internal IEnumerable<UltraTreeNodeCell> All => cells;
        public UltraTreeNodeCell this[int index]
        {
            get { while (cells.Count <= index) cells.Add(new UltraTreeNodeCell(node)); return cells[index]; }
        }
    }

    /// <summary>A tree node with a key, a check state, an enabled flag and cells.</summary>
    public class UltraTreeNode : TreeNode
    {
        private Override nodeOverride;
        private bool enabled = true;

        public UltraTreeNode() { Cells = new UltraTreeNodeCellsCollection(this); }
        public UltraTreeNode(string key) : this() { Key = key; }
        public UltraTreeNode(string key, string text) : this() { Key = key; Text = text; }

        public string Key { get => Name; set => Name = value; }
        public UltraTreeNodeCellsCollection Cells { get; }
        public AllowCellEdit AllowCellEdit { get; set; }
        public new UltraTreeNodesCollection Nodes => new UltraTreeNodesCollection(base.Nodes);
        public UltraTree Control => TreeView as UltraTree;
        public new UltraTreeNode Parent => base.Parent as UltraTreeNode;

        public Override Override
        {
            get
            {
                if (nodeOverride == null) { nodeOverride = new Override(); nodeOverride.Changed = ApplyOverride; }
                return nodeOverride;
            }
        }
        internal bool HasOverride => nodeOverride != null;

        public CheckState CheckedState
        {
            // Indeterminate reads back as Unchecked, because a TreeView node has only two check
            // states; Infragistics keeps Indeterminate on tri-state nodes.
            get => Checked ? CheckState.Checked : CheckState.Unchecked;
            set => Checked = value == CheckState.Checked;
        }

        public bool Enabled
        {
            get => enabled;
            // Disabling only greys the text and stops the user from checking the node; the node
            // can still be selected and its label edited, whereas Infragistics by default does not
            // select a disabled node.
            set { enabled = value; ForeColor = value ? Color.Empty : SystemColors.GrayText; }
        }

        public bool Selected
        {
            get => TreeView != null && TreeView.SelectedNode == this;
            // Setting false clears the tree's selection even when another node is the selected
            // one; in Infragistics it unselects only this node.
            set { if (TreeView != null) TreeView.SelectedNode = value ? this : null; }
        }

        internal void ApplyOverride()
        {
            var o = nodeOverride;
            if (o == null) return;
            if (!o.NodeAppearance.BackColor.IsEmpty) BackColor = o.NodeAppearance.BackColor;
            if (!o.NodeAppearance.ForeColor.IsEmpty && enabled) ForeColor = o.NodeAppearance.ForeColor;
            if (o.NodeAppearance.FontData.Bold == DefaultableBoolean.True && TreeView != null) NodeFont = new Font(TreeView.Font, FontStyle.Bold);
            // A node that asks for check boxes turns them on for every node in the tree, because
            // TreeView has no per-node switch, and CheckBoxTriState or OptionButton give no box at
            // all; Infragistics draws each style only on the nodes the override covers.
            if (o.NodeStyle == NodeStyle.CheckBox && TreeView != null) TreeView.CheckBoxes = true;
        }

        /// <summary>Shows the cell values, one after the other, as the node's text.</summary>
        internal void ShowCells()
        {
            var texts = Cells.All.Select(c => c.Text).Where(t => t.Length > 0).ToArray();
            // Cell values overwrite the node's label, e.g. cells "A", empty and "B" give the text
            // "A  B", and cells that are all empty leave the label as it was; in Infragistics the
            // cells and the node text stay separate.
            if (texts.Length > 0) Text = string.Join("  ", texts);
        }
    }

    /// <summary>The child nodes of a tree or a node, found by position or key.</summary>
    public class UltraTreeNodesCollection : IEnumerable
    {
        private readonly TreeNodeCollection nodes;
        internal UltraTreeNodesCollection(TreeNodeCollection nodes) { this.nodes = nodes; }

        public int Count => nodes.Count;
        public UltraTreeNode this[int index] => (UltraTreeNode)nodes[index];
        public UltraTreeNode this[string key] => nodes.Cast<UltraTreeNode>().FirstOrDefault(n => n.Key == key);

        public UltraTreeNode Add() => Add(new UltraTreeNode());
        public UltraTreeNode Add(string key) => Add(new UltraTreeNode(key, key));
        public UltraTreeNode Add(string key, string text) => Add(new UltraTreeNode(key, text));
        public UltraTreeNode Add(UltraTreeNode node)
        {
            nodes.Add(node);
            node.ApplyOverride();
            return node;
        }
        public void AddRange(UltraTreeNode[] range) { foreach (var n in range) Add(n); }
        public void Remove(UltraTreeNode node) => nodes.Remove(node);
        public void Clear() => nodes.Clear();
        public bool Exists(string key) => this[key] != null;
        public IEnumerator GetEnumerator() => nodes.GetEnumerator();
    }

    public class SelectedNodesCollection : IEnumerable
    {
        private readonly UltraTree tree;
        internal SelectedNodesCollection(UltraTree tree) { this.tree = tree; }
        /// <summary>
        /// At most one node, the TreeView's SelectedNode, is ever selected, so an Extended
        /// SelectionType has no effect; Infragistics can hold several selected nodes.
        /// </summary>
        private List<UltraTreeNode> List => tree.SelectedNode is UltraTreeNode n ? new List<UltraTreeNode> { n } : new List<UltraTreeNode>();
        public int Count => List.Count;
        public UltraTreeNode this[int index] => List[index];
        public void Clear() => tree.SelectedNode = null;
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; }
    }
    public class CancelableNodeEventArgs : CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; }
    }
    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection selection) { NewSelections = selection; }
        public SelectedNodesCollection NewSelections { get; }
    }
    public class BeforeSelectEventArgs : CancelEventArgs
    {
        public BeforeSelectEventArgs(List<UltraTreeNode> selection) { NewSelections = selection; }
        public List<UltraTreeNode> NewSelections { get; }
    }
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
    public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);

    /// <summary>
    /// A tree view of UltraTreeNodes. Check boxes appear when the tree's or a node's Override asks
    /// for them; label editing follows Override.LabelEdit; disabled nodes can't be checked.
    /// </summary>
    public class UltraTree : TreeView, ISupportInitialize
    {
        private Override treeOverride;

        public UltraTree()
        {
            Override = new Override();
            base.LabelEdit = true;
            HideSelection = false;
        }

        public new UltraTreeNodesCollection Nodes => new UltraTreeNodesCollection(base.Nodes);
        public SelectedNodesCollection SelectedNodes => new SelectedNodesCollection(this);
        public UltraTreeNode ActiveNode { get => SelectedNode as UltraTreeNode; set => SelectedNode = value; }
        public ColumnSettings ColumnSettings { get; } = new ColumnSettings();
        public Override Override
        {
            get => treeOverride;
            set
            {
                treeOverride = value ?? new Override();
                treeOverride.Changed = ApplyOverride;
                ApplyOverride();
            }
        }
        public Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
        public new UIElementBorderStyle BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        private UIElementBorderStyle borderStyle;
        /// <summary>In the multi-column view the cells of a node are drawn side by side in their columns.</summary>
        public ViewStyle ViewStyle
        {
            get => viewStyle;
            set { viewStyle = value; DrawMode = value == ViewStyle.MultiColumnTree ? TreeViewDrawMode.OwnerDrawText : TreeViewDrawMode.Normal; }
        }
        private ViewStyle viewStyle;
        public UltraTreeDisplayStyle DisplayStyle { get; set; }
        public bool AllowAutoDragScrolling { get; set; }
        public bool AllowKeyboardSearch { get; set; }
        public DefaultableBoolean DrawsFocusRect { get; set; }
        public new Scrollbar Scrollable { get => base.Scrollable ? Scrollbar.Both : Scrollbar.None; set => base.Scrollable = value != Scrollbar.None; }
        public int ExpansionIndicatorPadding { get; set; }
        public HideExpansionIndicators HideExpansionIndicators { get; set; }
        public Color ImageTransparentColor { get; set; }
        public Color NodeConnectorColor { get => LineColor; set => LineColor = value; }
        /// <summary>
        /// Solid, Dashed and Inset all show TreeView's dotted lines and read back as Dotted,
        /// whereas Infragistics draws each style.
        /// </summary>
        public NodeConnectorStyle NodeConnectorStyle { get => ShowLines ? NodeConnectorStyle.Dotted : NodeConnectorStyle.None; set => ShowLines = value != NodeConnectorStyle.None; }
        public SelectionBehavior SelectionBehavior { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public new event AfterNodeChangedEventHandler AfterCheck;
        public new event AfterNodeChangedEventHandler AfterLabelEdit;
        public new event BeforeNodeChangedEventHandler BeforeLabelEdit;
        public new event AfterNodeSelectEventHandler AfterSelect;
        public new event BeforeNodeSelectEventHandler BeforeSelect;

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            if (!(e.Node is UltraTreeNode node) || node.Cells.Count == 0) { e.DrawDefault = true; return; }
            // Widths come only from the node's own Override.ColumnSet, not from one set on the
            // tree's Override, and no column headers are drawn, unlike the Infragistics
            // multi-column view; a cell without a preferred width gets the width from the node's
            // left edge divided by the cell count, e.g. 300 pixels and three cells give 100 each.
            var columns = node.HasOverride ? node.Override.ColumnSet?.Columns : null;
            var font = e.Node.NodeFont ?? Font;
            var color = e.Node.ForeColor.IsEmpty ? ForeColor : e.Node.ForeColor;
            int x = e.Bounds.X, width = Math.Max(1, ClientSize.Width - x);
            int i = 0;
            foreach (var cell in node.Cells.All)
            {
                int w = columns != null && i < columns.Count && columns[i].LayoutInfo.PreferredCellSize.Width > 0
                    ? columns[i].LayoutInfo.PreferredCellSize.Width : width / node.Cells.Count;
                var r = new Rectangle(x, e.Bounds.Y, w, e.Bounds.Height);
                // An image in a cell's appearance replaces the cell's text and is scaled to the
                // row height, e.g. a 32 by 16 image in a 20-pixel row is drawn 40 wide, capped at
                // the cell width; Infragistics shows an appearance image beside the text.
                if (cell.Appearance.ImageAsImage is Image img && img.Height > 0)
                    e.Graphics.DrawImage(img, new Rectangle(x, r.Y, Math.Min(w, img.Width * r.Height / img.Height), r.Height));
                else
                    TextRenderer.DrawText(e.Graphics, cell.Text, font, r, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                x += w;
                i++;
            }
        }

        public UltraTreeNode GetNodeFromPoint(Point point) => GetNodeAt(point) as UltraTreeNode;
        public UltraTreeNode GetNodeByKey(string key) => Find(base.Nodes, key);

        private static UltraTreeNode Find(TreeNodeCollection nodes, string key)
        {
            foreach (UltraTreeNode n in nodes)
            {
                if (n.Key == key) return n;
                var inner = Find(((TreeNode)n).Nodes, key);
                if (inner != null) return inner;
            }
            return null;
        }

        private void ApplyOverride()
        {
            if (treeOverride.NodeStyle == NodeStyle.CheckBox) CheckBoxes = true;
            if (treeOverride.ItemHeight > 0) ItemHeight = treeOverride.ItemHeight;
            if (!treeOverride.NodeAppearance.BackColor.IsEmpty) BackColor = treeOverride.NodeAppearance.BackColor;
        }

        private bool MayEditLabel(UltraTreeNode node)
        {
            var own = node.HasOverride ? node.Override.LabelEdit : DefaultableBoolean.Default;
            return (own == DefaultableBoolean.Default ? treeOverride.LabelEdit : own) == DefaultableBoolean.True;
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            // A disabled node can't be checked by the user; code may still set its state.
            if (e.Node is UltraTreeNode n && !n.Enabled && e.Action != TreeViewAction.Unknown) e.Cancel = true;
            base.OnBeforeCheck(e);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (e.Node is UltraTreeNode n) AfterCheck?.Invoke(this, new NodeEventArgs(n));
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);
            if (!(e.Node is UltraTreeNode n) || !MayEditLabel(n)) { e.CancelEdit = true; return; }
            var args = new CancelableNodeEventArgs(n);
            BeforeLabelEdit?.Invoke(this, args);
            e.CancelEdit = args.Cancel;
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (e.Label == null || !(e.Node is UltraTreeNode n)) return;
            // The new text is in place before the handler runs; the handler may change it again.
            n.Text = e.Label;
            e.CancelEdit = true;
            AfterLabelEdit?.Invoke(this, new NodeEventArgs(n));
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            var list = new List<UltraTreeNode>();
            if (e.Node is UltraTreeNode n) list.Add(n);
            var args = new BeforeSelectEventArgs(list);
            BeforeSelect?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            AfterSelect?.Invoke(this, new SelectEventArgs(SelectedNodes));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
