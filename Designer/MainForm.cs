/*
 * Builds the designer's main window and runs every module through it. The constructor finds the
 * concrete IDesignerModule classes of this assembly that have a public parameterless constructor.
 * It creates and initialises each one, registers it with the inter-module invoker, gathers all
 * modules' tree items into one agenda tree, and opens at once the modules of instance type
 * OneClientForMainWindow. Choosing a tree node opens its module's page through OpenModule, or
 * brings an existing page to the front. The dictionary opened ties each live module to its page
 * until CloseModule, or closing the window, disposes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.Actions;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer
{
    /// <summary>
    /// The designer's main window: the agenda tree of every module's tree items on the left, the
    /// opened agendas as pages on the right, the status bar below. The modules are the
    /// IDesignerModule classes of this program.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The id under which the main window answers other modules' calls.
        /// </summary>
        public static readonly Guid MainWindowID = new Guid("{C24814E8-9D31-457d-9C64-5C9665ADB07E}");

        /// <summary>
        /// Key of the saved window placement; the constructor loads and OnFormClosing saves under
        /// this same id, so both must keep one value.
        /// </summary>
        private const int FORM_PLACEMENT_ID = 1;

        private readonly DesignerInfrastructure infrastructure;
        private readonly List<IDesignerModule> modules = new List<IDesignerModule>();
        /// <summary>
        /// Holds one page per module with a live instance; a module found here is brought to the
        /// front instead of being created a second time.
        /// </summary>
        private readonly Dictionary<IDesignerModule, TabPage> opened = new Dictionary<IDesignerModule, TabPage>();
        private readonly TreeView tvAgendas = new TreeView();
        private readonly TabControl tcClients = new TabControl();
        private readonly ToolStripStatusLabel slInfo = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel slRecords = new ToolStripStatusLabel();

        public MainForm(DesignerInfrastructure infrastructure)
        {
            this.infrastructure = infrastructure;
            // Registered before any module exists, so the status bar already answers under
            // MainWindowID while modules are initialised and opened below.
            infrastructure.InterModuleMethodInvoker.Register(MainWindowID, new StatusBar(this).InvokeMethod);
            BuildWindow();
            // Comes after BuildWindow, so the size and start position set there are only defaults
            // and cannot replace a loaded placement.
            infrastructure.FormPlacementManager.LoadFormPlacement(this, FORM_PLACEMENT_ID);

            // GetConstructor(Type.EmptyTypes) finds only a public parameterless constructor, so a
            // module without one is never loaded; abstract bases such as CodebookModule are
            // skipped by IsAbstract.
            foreach (Type type in typeof(MainForm).Assembly.GetTypes()
                .Where(t => typeof(IDesignerModule).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null))
            {
                IDesignerModule module = (IDesignerModule)Activator.CreateInstance(type);
                module.InitInfrastructure(infrastructure, module, infrastructure.InterModuleMethodInvoker);
                infrastructure.InterModuleMethodInvoker.Register(module.ModuleUniqueID, module.InvokeMethod);
                modules.Add(module);
            }
            // One TreeItems list is shared by all modules, so an item can name another module's
            // item as its parent; FillTree therefore runs only after every module has added its
            // items.
            TreeItems treeItems = new TreeItems();
            foreach (IDesignerModule module in modules)
            {
                module.CreateMenuItems(new MenuItems());
                module.CreateToolBars(new ToolBars());
                module.CreateTreeItems(treeItems);
            }
            FillTree(treeItems.Items);

            // These open while the window is still hidden, as their Show may need it so.
            foreach (IDesignerModule module in modules.Where(m => m.InstanceType == DesignerModuleInstanceType.OneClientForMainWindow))
            {
                // The page caption is the module's tree item caption, or its ModuleName when it
                // added no tree item.
                TreeItemInfo item = treeItems.Items.FirstOrDefault(i => i.ModuleUniqueID == module.ModuleUniqueID);
                OpenModule(module, item == null ? module.ModuleName : item.Caption);
            }

            // Runs last, so it replaces any status text that a module set while opening.
            ShowConnected();
        }

        public IList<IDesignerModule> Modules
        {
            get { return modules.AsReadOnly(); }
        }

        public TreeView AgendaTree
        {
            get { return tvAgendas; }
        }

        public string StatusText
        {
            get { return slInfo.Text; }
        }

        public string RecordsText
        {
            get { return slRecords.Text; }
        }

        private string GetString(string key)
        {
            return infrastructure.LanguageManager.GetString(key);
        }

        /// <summary>
        /// The status label's text while nothing is loading: the database connected to.
        /// </summary>
        private void ShowConnected()
        {
            // The text under "MainForm.Connected" receives the database name as {0}; a missing key
            // gives an empty label.
            slInfo.Text = string.Format(GetString("MainForm.Connected"), infrastructure.DbEngine.Database);
        }

        private void BuildWindow()
        {
            Text = GetString("MainForm.Caption");
            Size = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem(GetString("MainForm.File"));
            file.DropDownItems.Add(GetString("MainForm.Exit"), null, (s, e) => Close());
            ToolStripMenuItem window = new ToolStripMenuItem(GetString("MainForm.Window"));
            ToolStripMenuItem close = new ToolStripMenuItem(GetString("MainForm.CloseAgenda"), null, (s, e) => CloseActiveModule());
            close.ShortcutKeys = Keys.Control | Keys.F4;
            window.DropDownItems.Add(close);
            menu.Items.Add(file);
            menu.Items.Add(window);

            StatusStrip status = new StatusStrip();
            slInfo.Spring = true;
            slInfo.TextAlign = ContentAlignment.MiddleLeft;
            status.Items.Add(slInfo);
            status.Items.Add(slRecords);

            // The client area of an agenda (a page of tcClients) sits four parents below this
            // window: page, tab control, split panel, split container.
            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.FixedPanel = FixedPanel.Panel1;
            // Set once the window loads and the docked container has its full width;
            // FixedPanel.Panel1 then keeps the tree at 260 pixels while the window is resized.
            Load += (s, e) => split.SplitterDistance = 260;
            tvAgendas.Dock = DockStyle.Fill;
            tvAgendas.ShowNodeToolTips = true;
            tvAgendas.HideSelection = false;
            tvAgendas.ImageList = new ImageList();
            tvAgendas.ImageList.ColorDepth = ColorDepth.Depth32Bit;
            tvAgendas.NodeMouseClick += (s, e) => OpenItem(e.Node);
            // With nothing selected, SelectedNode is null, which OpenItem ignores.
            tvAgendas.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) OpenItem(tvAgendas.SelectedNode); };
            tcClients.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(tvAgendas);
            split.Panel2.Controls.Add(tcClients);

            // Docking is laid out from the last added control backwards, so the menu and status
            // strip take their top and bottom space first and the Fill split gets what remains.
            Controls.Add(split);
            Controls.Add(status);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        private void FillTree(List<TreeItemInfo> items)
        {
            // Two passes let a child come before its parent in the list: nodes are first made and
            // keyed by ItemID, then each is hung under the node whose ItemID equals its ParentID,
            // or becomes a root when no item has that id.
            Dictionary<int, TreeNode> nodes = new Dictionary<int, TreeNode>();
            foreach (TreeItemInfo item in items)
            {
                TreeNode node = new TreeNode(item.Caption);
                node.ToolTipText = item.ToolTip;
                node.Tag = item;
                if (item.Image != null)
                {
                    tvAgendas.ImageList.Images.Add(item.Image);
                    // Each item's image is appended to the list, so its index is the last
                    // position.
                    node.ImageIndex = node.SelectedImageIndex = tvAgendas.ImageList.Images.Count - 1;
                }
                nodes[item.ItemID] = node;
            }
            foreach (TreeItemInfo item in items)
            {
                TreeNode parent;
                if (nodes.TryGetValue(item.ParentID, out parent)) parent.Nodes.Add(nodes[item.ItemID]);
                else tvAgendas.Nodes.Add(nodes[item.ItemID]);
            }
            tvAgendas.ExpandAll();
        }

        /// <summary>
        /// Opens the agenda of a tree item, then tells its module which item was chosen.
        /// </summary>
        public void OpenItem(TreeNode node)
        {
            TreeItemInfo item = node == null ? null : node.Tag as TreeItemInfo;
            if (item == null) return;
            // Every tree item's ModuleUniqueID must belong to a loaded module; otherwise First
            // throws InvalidOperationException.
            IDesignerModule module = modules.First(m => m.ModuleUniqueID == item.ModuleUniqueID);
            // ContentTreeNodeSelected is sent only when the page is open, including when it was
            // already open, so the module hears of every chosen item.
            if (OpenModule(module, item.Caption))
                module.InvokeMethod("ContentTreeNodeSelected", item);
        }

        private bool OpenModule(IDesignerModule module, string caption)
        {
            TabPage page;
            if (opened.TryGetValue(module, out page))
            {
                tcClients.SelectedTab = page;
                return true;
            }
            // A module that refuses creation gets no page at all.
            if (!module.CreatingInstance()) return false;
            page = new TabPage(caption);
            tcClients.TabPages.Add(page);
            // A null ClientInstance is allowed; such a module must fill the page itself in Show.
            if (module.ClientInstance != null)
            {
                module.ClientInstance.Dock = DockStyle.Fill;
                page.Controls.Add(module.ClientInstance);
            }
            // The page is added to the tab control before Show, so the client area already sits
            // inside the window when the module draws into it; on failure the instance is released
            // and the page removed.
            if (!module.Show(page))
            {
                module.DisposingInstance();
                tcClients.TabPages.Remove(page);
                return false;
            }
            opened[module] = page;
            tcClients.SelectedTab = page;
            // A ModalWithoutCaption module disables the tree, so no other agenda can be opened
            // until CloseModule enables it again.
            if (module.LayoutType == DesignerModuleLayoutType.ModalWithoutCaption) tvAgendas.Enabled = false;
            return true;
        }

        /// <summary>
        /// Closes the agenda on the front page, unless its module refuses.
        /// </summary>
        public void CloseActiveModule()
        {
            // Matches the front page against the pages in opened; with no open page, nothing is
            // closed.
            IDesignerModule module = opened.Keys.FirstOrDefault(m => opened[m] == tcClients.SelectedTab);
            if (module != null) CloseModule(module);
        }

        private bool CloseModule(IDesignerModule module)
        {
            // The page stays open when CanDispose is false or the module's own disposal returns
            // false.
            if (!module.CanDispose || !module.DisposingInstance()) return false;
            TabPage page = opened[module];
            opened.Remove(module);
            tcClients.TabPages.Remove(page);
            page.Dispose();
            if (module.LayoutType == DesignerModuleLayoutType.ModalWithoutCaption) tvAgendas.Enabled = true;
            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Every open module is disposed without asking CanDispose, and a false result does not
            // stop the window from closing.
            foreach (IDesignerModule module in opened.Keys)
                module.DisposingInstance();
            infrastructure.FormPlacementManager.SaveFormPlacement(this, FORM_PLACEMENT_ID);
            base.OnFormClosing(e);
        }

        /// <summary>
        /// The main window's answers to the modules: its status bar.
        /// </summary>
        private class StatusBar : ModuleMethodInvoker
        {
            private readonly MainForm form;

            public StatusBar(MainForm form)
            {
                this.form = form;
            }

            /// <summary>
            /// Modules reach this through InvokeMethod("UpdateStatusLabelInfo", text) under
            /// MainWindowID; the text stays until ShowRecordsCount or ShowConnected replaces it.
            /// </summary>
            public void UpdateStatusLabelInfo(string text)
            {
                form.slInfo.Text = text;
            }

            public void ShowRecordsCount(int count, int selected)
            {
                // "MainForm.RecordsCount" receives the count as {0} and the selection as {1}, e.g.
                // 25 and 3; the info label then returns to the connected text.
                form.slRecords.Text = string.Format(form.GetString("MainForm.RecordsCount"), count, selected);
                form.ShowConnected();
            }
        }
    }
}
