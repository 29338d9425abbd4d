/*
 * Builds a tree whose visible nodes each pick a value from a drop-down list, and keeps those
 * values in a parallel tree of DropDownTreeViewPatternNode objects. CreateTreeNodes turns the
 * pattern tree into DropDownTreeNode controls. Clicking a node lays its ComboBox over the node and
 * opens it, and choosing or closing the list hides it again through HideComboBox. Every value
 * change goes through SetupNodeValue, which writes the pattern node's SetValue and then raises
 * ValueChanged, so the pattern objects hold the current choices that callers read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.GUI.Components {
    /// <summary>
    /// Describes one entry before it becomes a tree node. AvailableValues feeds its drop-down,
    /// SetValue holds the current choice and is overwritten by the view, and Items are its child
    /// entries.
    /// </summary>
    public class DropDownTreeViewPatternNode {
        private string _displayText;
        private List<object> _availableValues;
        private object _setValue;
        private bool _visible;
        private object _tag;
        private List<DropDownTreeViewPatternNode> _items;

        /// <summary>
        /// Both lists start empty, so CreateTreeNodes can walk and bind a new pattern without null
        /// checks.
        /// </summary>
        public DropDownTreeViewPatternNode() {
            Items = new List<DropDownTreeViewPatternNode>();
            AvailableValues = new List<object>();
        }
        
        public object Tag {
            get { return _tag; }
            set { _tag = value; }
        }

        public bool Visible {
            get { return _visible; }
            set { _visible = value; }
        }

        public string DisplayText {
            get { return _displayText; }
            set { _displayText = value; }
        }

        public List<object> AvailableValues {
            get { return _availableValues; }
            set { _availableValues = value; }
        }

        public object SetValue {
            get { return _setValue; }
            set { _setValue = value; }
        }

        public List<DropDownTreeViewPatternNode> Items {
            get { return _items; }
            set { _items = value; }
        }
    }

    public class ValueChangedEventArgs : EventArgs {
        public ValueChangedEventArgs() {
        }

        private Object _oldValue;

        private Object _newValue;

        /// <summary>
        /// SetupNodeValue has already stored NewValue in this node's PatternNode by the time
        /// handlers see it.
        /// </summary>
        private DropDownTreeNode _dropDownTreeNode;

        public DropDownTreeNode DropDownTreeNode {
            get { return _dropDownTreeNode; }
            set { _dropDownTreeNode = value; }
        }

        public object NewValue {
            get { return _newValue; }
            set { _newValue = value; }
        }

        public object OldValue {
            get { return _oldValue; }
            set { _oldValue = value; }
        }
    }

    public class DropDownTreeView : TreeView {
        private DropDownTreeNode currentNode;
        /// <summary>
        /// Expanding or collapsing clears this, so the click that toggled a node does not also open
        /// its drop-down. OnNodeMouseClick sets it back to true after every click.
        /// </summary>
        private bool showComboBox;

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public DropDownTreeView() {
            currentNode = null;
            showComboBox = true;
            BeforeCollapse += (sender, e) => {
                this.showComboBox = false;
            };
            BeforeExpand += (sender, e) => {
                this.showComboBox = false;
            };

        }

        /// <summary>
        /// Walks every root and its DropDownTreeNode descendants, parents before children, raising
        /// ValueChanged once per node. A plain TreeNode is skipped together with its whole subtree.
        /// </summary>
        public void SetToAll(Object value) {

            foreach (TreeNode item in this.Nodes) {
                SetupNodeValue(item, value);
                SetupChildNodesValue(item, value);
            }
        }

        /// <summary>
        /// The ComboBox is added to the tree's own Controls so it draws over the node. It is
        /// shifted one pixel up and left, is 150 pixels wide and is as tall as the node.
        /// </summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e) {
            if (this.showComboBox && e.Node is DropDownTreeNode) {
                currentNode = (DropDownTreeNode)e.Node;
                this.Controls.Add(currentNode.ComboBox);
                currentNode.ComboBox.SetBounds(currentNode.Bounds.X - 1, currentNode.Bounds.Y - 1, 150, currentNode.Bounds.Height);
                // Preselecting the stored value before the handlers are attached keeps this
                // assignment from closing the list at once.
                currentNode.ComboBox.SelectedItem = currentNode.PatternNode.SetValue;
                currentNode.ComboBox.SelectedValueChanged += new EventHandler(ComboBox_SelectedValueChanged);
                currentNode.ComboBox.DropDownClosed += new EventHandler(ComboBox_DropDownClosed);
                currentNode.ComboBox.Show();
                currentNode.ComboBox.DroppedDown = true;
            }
            showComboBox = true;
            base.OnNodeMouseClick(e);
        }

        private void ComboBox_SelectedValueChanged(object sender, EventArgs e) {
            HideComboBox();
        }

        private void ComboBox_DropDownClosed(object sender, EventArgs e) {
            HideComboBox();
        }

        public void CreateTreeNodes(DropDownTreeViewPatternNode item) {
            Nodes.Clear();
            CreateTreeNodes(item, Nodes);
        }

        /// <summary>
        /// An invisible pattern adds no node, and its children go into the same collection instead.
        /// For example, a hidden root with children A and B yields A and B as top-level nodes.
        /// </summary>
        private void CreateTreeNodes(DropDownTreeViewPatternNode item, TreeNodeCollection treeNodeCollection) {
            TreeNodeCollection childNodes;
            if (item.Visible) {
                DropDownTreeNode node = new DropDownTreeNode();
                node.PatternNode = item;
                node.Text = item.DisplayText;
                // Old and new values are both item.SetValue here, so building the tree raises
                // ValueChanged once per visible node without changing anything.
                SetupNodeValue(node, item.SetValue);
                node.ExpandAll();

                node.ComboBox.DataSource = item.AvailableValues;
                node.ComboBox.SelectedItem = item.SetValue;

                treeNodeCollection.Add(node);
                childNodes = node.Nodes;
            }else {
                childNodes = treeNodeCollection;
            }
            foreach (DropDownTreeViewPatternNode node1 in item.Items) {
                CreateTreeNodes(node1, childNodes);
            }

        }

        /// <summary>
        /// Handlers are detached first, so hiding and closing the list here cannot call back into
        /// this method. Clearing currentNode makes a second call, such as DropDownClosed after
        /// SelectedValueChanged, do nothing. A null selection leaves the stored value as it was.
        /// </summary>
        private void HideComboBox() {
            if (currentNode != null) {
				currentNode.ComboBox.SelectedValueChanged -= new EventHandler(ComboBox_SelectedValueChanged);
                currentNode.ComboBox.DropDownClosed -= new EventHandler(ComboBox_DropDownClosed);
                if (currentNode.ComboBox.SelectedItem != null) {
                    SetupNodeValue(currentNode, currentNode.ComboBox.SelectedItem);
                }
                currentNode.ComboBox.Hide();
                currentNode.ComboBox.DroppedDown = false;
                this.Controls.Remove(currentNode.ComboBox);
                currentNode = null;
            }
        }

        /// <summary>
        /// Nodes that are not DropDownTreeNode are ignored, and the event is raised even when value
        /// equals the old one.
        /// </summary>
        public void SetupNodeValue(TreeNode node, Object value) {
			DropDownTreeNode dNode = node as DropDownTreeNode;
			if (dNode == null)
            return;
			ValueChangedEventArgs valueChangedArg = new ValueChangedEventArgs();
			valueChangedArg.OldValue = dNode.PatternNode.SetValue;
			valueChangedArg.NewValue = value;
			valueChangedArg.DropDownTreeNode = dNode;
			dNode.PatternNode.SetValue = value;
			OnValueChanged(valueChangedArg);

		}

		private void SetupChildNodesValue(TreeNode node, Object value) {
			DropDownTreeNode dNode = node as DropDownTreeNode;
			if (dNode == null)
            return;
			foreach (TreeNode item in dNode.Nodes) {
				SetupNodeValue(item, value);
				dNode = item as DropDownTreeNode;
				if (item == null)
                continue;
				SetupChildNodesValue(item, value);
			}
		}


		protected void OnValueChanged(ValueChangedEventArgs e) {
			EventHandler<ValueChangedEventArgs> valueChanged = this.ValueChanged;
			if (valueChanged != null)
				valueChanged(this, e);
		}

       
    }

    public class DropDownTreeNode : TreeNode {
        private DropDownTreeViewPatternNode _patternNode;
         
        public DropDownTreeViewPatternNode PatternNode {
            get { return _patternNode; }
            set { _patternNode = value; }
        }

        /// <summary>
        /// Both accessors force the DropDownList style, so the user can only choose from the bound
        /// values and cannot type one.
        /// </summary>
        public ComboBox ComboBox {
            get {
                _comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                return _comboBox;
            }
            set {
                _comboBox = value;
                _comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }
        private ComboBox _comboBox = new ComboBox();
    }
}
