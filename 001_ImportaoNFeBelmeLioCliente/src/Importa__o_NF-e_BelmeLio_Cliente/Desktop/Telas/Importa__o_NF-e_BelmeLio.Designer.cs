namespace ImportacaoNFeBelmeLioCliente
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Localization;
    
    
    public class ImportacaoNFeBelmeLioForm : System.Windows.Forms.Form
    {
        public System.EventHandler SearchClick;
        public System.EventHandler CloseClick;
        public System.Windows.Forms.KeyEventHandler EnterPressed;
        public System.Windows.Forms.KeyEventHandler EscapePressed;
        public System.EventHandler GridActionClick;
        private System.ComponentModel.IContainer components;
        private HeaderControl header;
        private FilterControl filter;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button gridActionButton;
        private System.Windows.Forms.Button closeButton;
        private ToggleTabControl mainTabs;
        private ToggleTabControl group1Tabs;
        private ToggleTabPage group1PrimaryPage;
        private ToggleTabControl group1PrimaryTabs;
        private DocumentGrid group1PrimaryDocumentsGrid;
        private ExtraGrid group1PrimaryExtraGrid;
        private DetailGrid group1PrimaryDetailGrid;
        private FirstEventGrid group1PrimaryFirstEventGrid;
        private SecondEventGrid group1PrimarySecondEventGrid;
        private ToggleTabPage group1SecondaryPage;
        private ToggleTabControl group1SecondaryTabs;
        private SummaryDocumentGrid group1SecondaryDocumentsGrid;
        private SummaryFirstEventGrid group1SecondaryFirstEventGrid;
        private SummarySecondEventGrid group1SecondarySecondEventGrid;
        private ToggleTabControl group3Tabs;
        private ToggleTabPage group3PrimaryPage;
        private ToggleTabControl group3PrimaryTabs;
        private ToggleTabPage group3PrimaryDocumentsPage;
        private ToggleTabPage group3PrimaryDetailPage;
        private DetailGrid group3PrimaryDetailGrid;
        private ToggleTabPage group3PrimaryFirstEventPage;
        private FirstEventGrid group3PrimaryFirstEventGrid;
        private ToggleTabPage group3PrimarySecondEventPage;
        private SecondEventGrid group3PrimarySecondEventGrid;
        private ToggleTabPage group3SecondaryPage;
        private ToggleTabControl group3SecondaryTabs;
        private SummaryDocumentGrid group3SecondaryDocumentsGrid;
        private SummaryFirstEventGrid group3SecondaryFirstEventGrid;
        private SummarySecondEventGrid group3SecondarySecondEventGrid;
        public DocumentGrid group3PrimaryDocumentsGrid;
        private ToggleTabPage group1Page;
        private ToggleTabPage group1PrimaryDocumentsPage;
        private ToggleTabPage group1PrimaryExtraPage;
        private ToggleTabPage group1PrimaryDetailPage;
        private ToggleTabPage group1PrimaryFirstEventPage;
        private ToggleTabPage group1PrimarySecondEventPage;
        private ToggleTabPage group1SecondaryDocumentsPage;
        private ToggleTabPage group1SecondaryFirstEventPage;
        private ToggleTabPage group1SecondarySecondEventPage;
        private ToggleTabPage group3Page;
        private ToggleTabPage group3SecondaryDocumentsPage;
        private ToggleTabPage group3SecondaryFirstEventPage;
        private ToggleTabPage group3SecondarySecondEventPage;
        private ToggleTabPage group1PrimaryItemsPage;
        private ItemGrid group1PrimaryItemsGrid;
        private ToggleTabPage group1SecondaryItemsPage;
        private SummaryItemGrid group1SecondaryItemsGrid;
        private ToggleTabPage group3SecondaryItemsPage;
        private ToggleTabPage group3PrimaryItemsPage;
        private ItemGrid group3PrimaryItemsGrid;
        private SummaryItemGrid group3SecondaryItemsGrid;
        private ToggleTabPage group4Page;
        private ToggleTabControl group4Tabs;
        private ToggleTabPage group4PrimaryPage;
        private ToggleTabControl group4PrimaryTabs;
        private ToggleTabPage group4PrimaryDocumentsPage;
        private ToggleTabPage group4PrimaryItemsPage;
        private ToggleTabPage group4PrimaryFirstEventPage;
        private ToggleTabPage group4PrimarySecondEventPage;
        private ToggleTabPage group4SecondaryPage;
        private ToggleTabControl group4SecondaryTabs;
        private ToggleTabPage group4SecondaryDocumentsPage;
        private ToggleTabPage group4SecondaryItemsPage;
        private ToggleTabPage group4SecondaryFirstEventPage;
        private ToggleTabPage group4SecondarySecondEventPage;
        private DocumentGrid group4PrimaryDocumentsGrid;
        private ItemGrid group4PrimaryItemsGrid;
        private FirstEventGrid group4PrimaryFirstEventGrid;
        private SecondEventGrid group4PrimarySecondEventGrid;
        private SummaryDocumentGrid group4SecondaryDocumentsGrid;
        private SummaryItemGrid group4SecondaryItemsGrid;
        private SummaryFirstEventGrid group4SecondaryFirstEventGrid;
        private SummarySecondEventGrid group4SecondarySecondEventGrid;
        private ToggleTabPage group2Page;
        private ToggleTabControl group2Tabs;
        private ToggleTabPage group2DocumentsPage;
        private SummaryDocumentGrid group2DocumentsGrid;
        private ToggleTabPage group2FirstEventPage;
        private SummaryFirstEventGrid group2FirstEventGrid;
        private ToggleTabPage group2SecondEventPage;
        private SummarySecondEventGrid group2SecondEventGrid;
        private ToggleTabPage group2ItemsPage;
        private SummaryItemGrid group2ItemsGrid;
        private System.Windows.Forms.ContextMenuStrip gridContextMenu;
        private System.Windows.Forms.ToolStripMenuItem gridActionMenuItem;
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public DocumentGrid GetGroup3PrimaryDocumentsGrid()
        {
            return this.group3PrimaryDocumentsGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public ItemGrid GetGroup3PrimaryItemsGrid()
        {
            return this.group3PrimaryItemsGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public FirstEventGrid GetGroup3PrimaryFirstEventGrid()
        {
            return this.group3PrimaryFirstEventGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public SecondEventGrid GetGroup3PrimarySecondEventGrid()
        {
            return this.group3PrimarySecondEventGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public DetailGrid GetGroup3PrimaryDetailGrid()
        {
            return this.group3PrimaryDetailGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public SummaryDocumentGrid GetGroup3SecondaryDocumentsGrid()
        {
            return this.group3SecondaryDocumentsGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public SummaryItemGrid GetGroup3SecondaryItemsGrid()
        {
            return this.group3SecondaryItemsGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public SummaryFirstEventGrid GetGroup3SecondaryFirstEventGrid()
        {
            return this.group3SecondaryFirstEventGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public SummarySecondEventGrid GetGroup3SecondarySecondEventGrid()
        {
            return this.group3SecondarySecondEventGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public SummaryDocumentGrid GetGroup2DocumentsGrid()
        {
            return this.group2DocumentsGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public SummaryItemGrid GetGroup2ItemsGrid()
        {
            return this.group2ItemsGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public SummaryFirstEventGrid GetGroup2FirstEventGrid()
        {
            return this.group2FirstEventGrid;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public SummarySecondEventGrid GetGroup2SecondEventGrid()
        {
            return this.group2SecondEventGrid;
        }

        public ImportacaoNFeBelmeLioForm()
        {
            this.InitializeComponent();
            this.AttachContextMenu(this.mainTabs);
        }

        private void searchButton_Click(object sender, System.EventArgs e)
        {
            this.SearchClick(sender, e);
        }

        private void closeButton_Click(object sender, System.EventArgs e)
        {
            this.CloseClick(sender, e);
        }

        private void gridActionButton_Click(object sender, System.EventArgs e)
        {
            this.OnGridActionClick(sender, e);
        }

        private void gridActionMenuItem_Click(object sender, System.EventArgs e)
        {
            this.OnGridActionClick(sender, e);
        }

        private void OnGridActionClick(object sender, System.EventArgs e)
        {
            if (this.GridActionClick != null)
            {
                this.GridActionClick(sender, e);
            }
        }

        private void gridContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Collections.Generic.List<string> path;
            GridControl selected = this.GetSelectedGrid(out path);
            System.Windows.Forms.DataGridView grid = selected == null ? null : selected.GetGrid();
            this.gridActionMenuItem.Enabled = grid != null && grid.Rows.Count > 0;
        }

        private void AttachContextMenu(System.Windows.Forms.Control control)
        {
            GridControl gridControl = control as GridControl;
            if (gridControl != null)
            {
                System.Windows.Forms.DataGridView grid = gridControl.GetGrid();
                if (grid != null)
                {
                    grid.ContextMenuStrip = this.gridContextMenu;
                }

                return;
            }

            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                this.AttachContextMenu(child);
            }
        }

        public GridControl GetSelectedGrid(out System.Collections.Generic.List<string> path)
        {
            path = new System.Collections.Generic.List<string>();
            return this.FindSelectedGrid(this.mainTabs, path);
        }

        private GridControl FindSelectedGrid(System.Windows.Forms.Control control, System.Collections.Generic.List<string> path)
        {
            GridControl found = control as GridControl;
            if (found != null)
            {
                return found;
            }

            int count = path.Count;
            System.Windows.Forms.TabControl tabs = control as System.Windows.Forms.TabControl;
            if (tabs != null)
            {
                if (tabs.SelectedTab != null)
                {
                    path.Add(tabs.SelectedTab.Text);
                    found = this.FindSelectedGrid(tabs.SelectedTab, path);
                }
            }
            else
            {
                foreach (System.Windows.Forms.Control child in control.Controls)
                {
                    found = this.FindSelectedGrid(child, path);
                    if (found != null)
                    {
                        break;
                    }
                }
            }

            if (found == null)
            {
                path.RemoveRange(count, path.Count - count);
            }

            return found;
        }

        public DocumentGrid Group1PrimaryDocumentsGrid()
        {
            return this.group1PrimaryDocumentsGrid;
        }

        public ItemGrid Group1PrimaryItemsGrid()
        {
            return this.group1PrimaryItemsGrid;
        }

        public ExtraGrid Group1PrimaryExtraGrid()
        {
            return this.group1PrimaryExtraGrid;
        }

        public DetailGrid Group1PrimaryDetailGrid()
        {
            return this.group1PrimaryDetailGrid;
        }

        public FirstEventGrid Group1PrimaryFirstEventGrid()
        {
            return this.group1PrimaryFirstEventGrid;
        }

        public SecondEventGrid Group1PrimarySecondEventGrid()
        {
            return this.group1PrimarySecondEventGrid;
        }

        public SummaryDocumentGrid Group1SecondaryDocumentsGrid()
        {
            return this.group1SecondaryDocumentsGrid;
        }

        public SummaryItemGrid Group1SecondaryItemsGrid()
        {
            return this.group1SecondaryItemsGrid;
        }

        public SummaryFirstEventGrid Group1SecondaryFirstEventGrid()
        {
            return this.group1SecondaryFirstEventGrid;
        }

        public SummarySecondEventGrid Group1SecondarySecondEventGrid()
        {
            return this.group1SecondarySecondEventGrid;
        }

        public SummaryDocumentGrid Group2DocumentsGrid()
        {
            return this.group2DocumentsGrid;
        }

        public SummaryItemGrid Group2ItemsGrid()
        {
            return this.group2ItemsGrid;
        }

        public SummaryFirstEventGrid Group2FirstEventGrid()
        {
            return this.group2FirstEventGrid;
        }

        public SummarySecondEventGrid Group2SecondEventGrid()
        {
            return this.group2SecondEventGrid;
        }

        public DocumentGrid Group4PrimaryDocumentsGrid()
        {
            return this.group4PrimaryDocumentsGrid;
        }

        public ItemGrid Group4PrimaryItemsGrid()
        {
            return this.group4PrimaryItemsGrid;
        }

        public FirstEventGrid Group4PrimaryFirstEventGrid()
        {
            return this.group4PrimaryFirstEventGrid;
        }

        public SecondEventGrid Group4PrimarySecondEventGrid()
        {
            return this.group4PrimarySecondEventGrid;
        }

        public SummaryDocumentGrid Group4SecondaryDocumentsGrid()
        {
            return this.group4SecondaryDocumentsGrid;
        }

        public SummaryItemGrid Group4SecondaryItemsGrid()
        {
            return this.group4SecondaryItemsGrid;
        }

        public SummaryFirstEventGrid Group4SecondaryFirstEventGrid()
        {
            return this.group4SecondaryFirstEventGrid;
        }

        public SummarySecondEventGrid Group4SecondarySecondEventGrid()
        {
            return this.group4SecondarySecondEventGrid;
        }

        public HeaderControl GetHeader()
        {
            return this.header;
        }

        public FilterControl GetFilter()
        {
            return this.filter;
        }

        private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return && this.EnterPressed != null)
            {
                this.EnterPressed(this, e);
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Escape && this.EscapePressed != null)
            {
                this.EscapePressed(this, e);
            }
        }

        public void UpdateEventTabTexts(bool useDefaultTexts)
        {
            if (useDefaultTexts)
            {
                this.group1PrimaryFirstEventPage.Text = Texts.Group1FirstEventTabText();
                this.group1PrimarySecondEventPage.Text = Texts.Group1SecondEventTabText();
                this.group1SecondaryFirstEventPage.Text = Texts.Group1FirstEventTabText();
                this.group1SecondarySecondEventPage.Text = Texts.Group1SecondEventTabText();
                this.group3PrimaryFirstEventPage.Text = Texts.Group3FirstEventTabText();
                this.group3PrimarySecondEventPage.Text = Texts.Group3SecondEventTabText();
                this.group3SecondaryFirstEventPage.Text = Texts.Group3FirstEventTabText();
                this.group3SecondarySecondEventPage.Text = Texts.Group3SecondEventTabText();
                this.group4PrimaryFirstEventPage.Text = Texts.Group4FirstEventTabText();
                this.group4PrimarySecondEventPage.Text = Texts.Group4SecondEventTabText();
                this.group4SecondaryFirstEventPage.Text = Texts.Group4FirstEventTabText();
                this.group4SecondarySecondEventPage.Text = Texts.Group4SecondEventTabText();
                this.group2FirstEventPage.Text = Texts.Group2FirstEventTabText();
                this.group2SecondEventPage.Text = Texts.Group2SecondEventTabText();
            }
            else
            {
                this.group1PrimaryFirstEventPage.Text = Texts.Group1FirstEventTabAlternateText();
                this.group1PrimarySecondEventPage.Text = Texts.Group1SecondEventTabAlternateText();
                this.group1SecondaryFirstEventPage.Text = Texts.Group1FirstEventTabAlternateText();
                this.group1SecondarySecondEventPage.Text = Texts.Group1SecondEventTabAlternateText();
                this.group3PrimaryFirstEventPage.Text = Texts.Group3FirstEventTabAlternateText();
                this.group3PrimarySecondEventPage.Text = Texts.Group3SecondEventTabAlternateText();
                this.group3SecondaryFirstEventPage.Text = Texts.Group3FirstEventTabAlternateText();
                this.group3SecondarySecondEventPage.Text = Texts.Group3SecondEventTabAlternateText();
                this.group4PrimaryFirstEventPage.Text = Texts.Group4FirstEventTabAlternateText();
                this.group4PrimarySecondEventPage.Text = Texts.Group4SecondEventTabAlternateText();
                this.group4SecondaryFirstEventPage.Text = Texts.Group4FirstEventTabAlternateText();
                this.group4SecondarySecondEventPage.Text = Texts.Group4SecondEventTabAlternateText();
                this.group2FirstEventPage.Text = Texts.Group2FirstEventTabAlternateText();
                this.group2SecondEventPage.Text = Texts.Group2SecondEventTabAlternateText();
            }
        }

        private void SelectFirstVisibleTab(bool showGroup1Primary, bool showGroup1Secondary, bool showGroup3Primary, bool showGroup3Secondary, bool showGroup2, bool showGroup4Primary, bool showGroup4Secondary)
        {
            if (showGroup1Primary || showGroup1Secondary)
            {
                this.mainTabs.SelectedTab = this.group1Page;
                if (showGroup1Primary)
                {
                    this.group1Tabs.SelectedTab = this.group1PrimaryPage;
                }
                else
                {
                    this.group1Tabs.SelectedTab = this.group1SecondaryPage;
                }
            }
            else if (showGroup2)
            {
                this.mainTabs.SelectedTab = this.group2Page;
                this.group2Tabs.SelectedTab = this.group2DocumentsPage;
            }
            else if (showGroup3Primary || showGroup3Secondary)
            {
                this.mainTabs.SelectedTab = this.group3Page;
                if (showGroup3Primary)
                {
                    this.group3Tabs.SelectedTab = this.group3PrimaryPage;
                }
                else
                {
                    this.group3Tabs.SelectedTab = this.group3SecondaryPage;
                }
            }
            else if (showGroup4Primary || showGroup4Secondary)
            {
                this.mainTabs.SelectedTab = this.group4Page;
                if (showGroup4Primary)
                {
                    this.group4Tabs.SelectedTab = this.group4PrimaryPage;
                }
                else
                {
                    this.group4Tabs.SelectedTab = this.group4SecondaryPage;
                }
            }
        }

        public void ConfigureTabs(bool showGroup1Primary, bool showGroup1Secondary, bool showGroup3Primary, bool showGroup3Secondary)
        {
            this.ConfigureTabs(showGroup1Primary, showGroup1Secondary, showGroup3Primary, showGroup3Secondary, false, false, false);
        }

        public void ConfigureTabs(bool showGroup1Primary, bool showGroup1Secondary, bool showGroup3Primary, bool showGroup3Secondary, bool showGroup2, bool showGroup4Primary, bool showGroup4Secondary)
        {
            this.group1PrimaryTabs.SetVisible(showGroup1Primary);
            this.group1SecondaryTabs.SetVisible(showGroup1Secondary || showGroup1Primary);
            this.group3PrimaryTabs.SetVisible(showGroup3Primary);
            this.group3SecondaryTabs.SetVisible(showGroup3Secondary);
            this.group2Tabs.SetVisible(showGroup2);
            this.group4PrimaryTabs.SetVisible(showGroup4Primary);
            this.group4SecondaryTabs.SetVisible(showGroup4Secondary);
            this.group1PrimaryPage.SetVisible(showGroup1Primary);
            this.group1PrimaryFirstEventPage.SetVisible(showGroup1Primary);
            this.group1PrimarySecondEventPage.SetVisible(showGroup1Primary);
            this.group1SecondaryPage.SetVisible(showGroup1Secondary || showGroup1Primary);
            this.group1SecondaryFirstEventPage.SetVisible(showGroup1Secondary);
            this.group1SecondarySecondEventPage.SetVisible(showGroup1Secondary);
            this.group3PrimaryPage.SetVisible(showGroup3Primary);
            this.group3SecondaryPage.SetVisible(showGroup3Secondary);
            this.group2DocumentsPage.SetVisible(showGroup2);
            this.group2ItemsPage.SetVisible(showGroup2);
            this.group2FirstEventPage.SetVisible(showGroup2);
            this.group2SecondEventPage.SetVisible(showGroup2);
            this.group4PrimaryPage.SetVisible(showGroup4Primary);
            this.group4PrimaryFirstEventPage.SetVisible(showGroup4Primary);
            this.group4PrimarySecondEventPage.SetVisible(showGroup4Primary);
            this.group4SecondaryPage.SetVisible(showGroup4Secondary);
            this.group4SecondaryFirstEventPage.SetVisible(showGroup4Secondary);
            this.group4SecondarySecondEventPage.SetVisible(showGroup4Secondary);
            this.group1Page.SetVisible(showGroup1Primary || showGroup1Secondary);
            this.group2Page.SetVisible(showGroup2);
            this.group3Page.SetVisible(showGroup3Primary || showGroup3Secondary);
            this.group4Page.SetVisible(showGroup4Primary || showGroup4Secondary);
            if (showGroup1Primary == false && showGroup1Secondary == false)
            {
                this.group1Tabs.SetVisible(false);
            }

            if (showGroup3Primary == false && showGroup3Secondary == false)
            {
                this.group3Tabs.SetVisible(false);
            }

            if (showGroup2 == false)
            {
                this.group2Tabs.SetVisible(false);
            }

            if (showGroup4Primary == false && showGroup4Secondary == false)
            {
                this.group4Tabs.SetVisible(false);
            }

            this.SelectFirstVisibleTab(showGroup1Primary, showGroup1Secondary, showGroup3Primary, showGroup3Secondary, showGroup2, showGroup4Primary, showGroup4Secondary);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportacaoNFeBelmeLioForm));
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridActionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.header = new HeaderControl();
            this.filter = new FilterControl();
            this.searchButton = new System.Windows.Forms.Button();
            this.gridActionButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.mainTabs = new ToggleTabControl();
            this.group1Page = new ToggleTabPage();
            this.group1Tabs = new ToggleTabControl();
            this.group1PrimaryPage = new ToggleTabPage();
            this.group1PrimaryTabs = new ToggleTabControl();
            this.group1PrimaryDocumentsPage = new ToggleTabPage();
            this.group1PrimaryDocumentsGrid = new DocumentGrid();
            this.group1PrimaryItemsPage = new ToggleTabPage();
            this.group1PrimaryItemsGrid = new ItemGrid();
            this.group1PrimaryExtraPage = new ToggleTabPage();
            this.group1PrimaryExtraGrid = new ExtraGrid();
            this.group1PrimaryDetailPage = new ToggleTabPage();
            this.group1PrimaryDetailGrid = new DetailGrid();
            this.group1PrimaryFirstEventPage = new ToggleTabPage();
            this.group1PrimaryFirstEventGrid = new FirstEventGrid();
            this.group1PrimarySecondEventPage = new ToggleTabPage();
            this.group1PrimarySecondEventGrid = new SecondEventGrid();
            this.group1SecondaryPage = new ToggleTabPage();
            this.group1SecondaryTabs = new ToggleTabControl();
            this.group1SecondaryDocumentsPage = new ToggleTabPage();
            this.group1SecondaryDocumentsGrid = new SummaryDocumentGrid();
            this.group1SecondaryItemsPage = new ToggleTabPage();
            this.group1SecondaryItemsGrid = new SummaryItemGrid();
            this.group1SecondaryFirstEventPage = new ToggleTabPage();
            this.group1SecondaryFirstEventGrid = new SummaryFirstEventGrid();
            this.group1SecondarySecondEventPage = new ToggleTabPage();
            this.group1SecondarySecondEventGrid = new SummarySecondEventGrid();
            this.group3Page = new ToggleTabPage();
            this.group3Tabs = new ToggleTabControl();
            this.group3PrimaryPage = new ToggleTabPage();
            this.group3PrimaryTabs = new ToggleTabControl();
            this.group3PrimaryDocumentsPage = new ToggleTabPage();
            this.group3PrimaryDocumentsGrid = new DocumentGrid();
            this.group3PrimaryItemsPage = new ToggleTabPage();
            this.group3PrimaryItemsGrid = new ItemGrid();
            this.group3PrimaryDetailPage = new ToggleTabPage();
            this.group3PrimaryDetailGrid = new DetailGrid();
            this.group3PrimaryFirstEventPage = new ToggleTabPage();
            this.group3PrimaryFirstEventGrid = new FirstEventGrid();
            this.group3PrimarySecondEventPage = new ToggleTabPage();
            this.group3PrimarySecondEventGrid = new SecondEventGrid();
            this.group3SecondaryPage = new ToggleTabPage();
            this.group3SecondaryTabs = new ToggleTabControl();
            this.group3SecondaryDocumentsPage = new ToggleTabPage();
            this.group3SecondaryDocumentsGrid = new SummaryDocumentGrid();
            this.group3SecondaryItemsPage = new ToggleTabPage();
            this.group3SecondaryItemsGrid = new SummaryItemGrid();
            this.group3SecondaryFirstEventPage = new ToggleTabPage();
            this.group3SecondaryFirstEventGrid = new SummaryFirstEventGrid();
            this.group3SecondarySecondEventPage = new ToggleTabPage();
            this.group3SecondarySecondEventGrid = new SummarySecondEventGrid();
            this.group4Page = new ToggleTabPage();
            this.group4Tabs = new ToggleTabControl();
            this.group4PrimaryPage = new ToggleTabPage();
            this.group4PrimaryTabs = new ToggleTabControl();
            this.group4PrimaryDocumentsPage = new ToggleTabPage();
            this.group4PrimaryDocumentsGrid = new DocumentGrid();
            this.group4PrimaryItemsPage = new ToggleTabPage();
            this.group4PrimaryItemsGrid = new ItemGrid();
            this.group4PrimaryFirstEventPage = new ToggleTabPage();
            this.group4PrimaryFirstEventGrid = new FirstEventGrid();
            this.group4PrimarySecondEventPage = new ToggleTabPage();
            this.group4PrimarySecondEventGrid = new SecondEventGrid();
            this.group4SecondaryPage = new ToggleTabPage();
            this.group4SecondaryTabs = new ToggleTabControl();
            this.group4SecondaryDocumentsPage = new ToggleTabPage();
            this.group4SecondaryDocumentsGrid = new SummaryDocumentGrid();
            this.group4SecondaryItemsPage = new ToggleTabPage();
            this.group4SecondaryItemsGrid = new SummaryItemGrid();
            this.group4SecondaryFirstEventPage = new ToggleTabPage();
            this.group4SecondaryFirstEventGrid = new SummaryFirstEventGrid();
            this.group4SecondarySecondEventPage = new ToggleTabPage();
            this.group4SecondarySecondEventGrid = new SummarySecondEventGrid();
            this.group2Page = new ToggleTabPage();
            this.group2Tabs = new ToggleTabControl();
            this.group2DocumentsPage = new ToggleTabPage();
            this.group2DocumentsGrid = new SummaryDocumentGrid();
            this.group2FirstEventPage = new ToggleTabPage();
            this.group2FirstEventGrid = new SummaryFirstEventGrid();
            this.group2SecondEventPage = new ToggleTabPage();
            this.group2SecondEventGrid = new SummarySecondEventGrid();
            this.group2ItemsPage = new ToggleTabPage();
            this.group2ItemsGrid = new SummaryItemGrid();
            this.gridContextMenu.SuspendLayout();
            this.mainTabs.SuspendLayout();
            this.group1Page.SuspendLayout();
            this.group1Tabs.SuspendLayout();
            this.group1PrimaryPage.SuspendLayout();
            this.group1PrimaryTabs.SuspendLayout();
            this.group1PrimaryDocumentsPage.SuspendLayout();
            this.group1PrimaryItemsPage.SuspendLayout();
            this.group1PrimaryExtraPage.SuspendLayout();
            this.group1PrimaryDetailPage.SuspendLayout();
            this.group1PrimaryFirstEventPage.SuspendLayout();
            this.group1PrimarySecondEventPage.SuspendLayout();
            this.group1SecondaryPage.SuspendLayout();
            this.group1SecondaryTabs.SuspendLayout();
            this.group1SecondaryDocumentsPage.SuspendLayout();
            this.group1SecondaryItemsPage.SuspendLayout();
            this.group1SecondaryFirstEventPage.SuspendLayout();
            this.group1SecondarySecondEventPage.SuspendLayout();
            this.group3Page.SuspendLayout();
            this.group3Tabs.SuspendLayout();
            this.group3PrimaryPage.SuspendLayout();
            this.group3PrimaryTabs.SuspendLayout();
            this.group3PrimaryDocumentsPage.SuspendLayout();
            this.group3PrimaryItemsPage.SuspendLayout();
            this.group3PrimaryDetailPage.SuspendLayout();
            this.group3PrimaryFirstEventPage.SuspendLayout();
            this.group3PrimarySecondEventPage.SuspendLayout();
            this.group3SecondaryPage.SuspendLayout();
            this.group3SecondaryTabs.SuspendLayout();
            this.group3SecondaryDocumentsPage.SuspendLayout();
            this.group3SecondaryItemsPage.SuspendLayout();
            this.group3SecondaryFirstEventPage.SuspendLayout();
            this.group3SecondarySecondEventPage.SuspendLayout();
            this.group4Page.SuspendLayout();
            this.group4Tabs.SuspendLayout();
            this.group4PrimaryPage.SuspendLayout();
            this.group4PrimaryTabs.SuspendLayout();
            this.group4PrimaryDocumentsPage.SuspendLayout();
            this.group4PrimaryItemsPage.SuspendLayout();
            this.group4PrimaryFirstEventPage.SuspendLayout();
            this.group4PrimarySecondEventPage.SuspendLayout();
            this.group4SecondaryPage.SuspendLayout();
            this.group4SecondaryTabs.SuspendLayout();
            this.group4SecondaryDocumentsPage.SuspendLayout();
            this.group4SecondaryItemsPage.SuspendLayout();
            this.group4SecondaryFirstEventPage.SuspendLayout();
            this.group4SecondarySecondEventPage.SuspendLayout();
            this.group2Page.SuspendLayout();
            this.group2Tabs.SuspendLayout();
            this.group2DocumentsPage.SuspendLayout();
            this.group2FirstEventPage.SuspendLayout();
            this.group2SecondEventPage.SuspendLayout();
            this.group2ItemsPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // header
            // 
            this.header.Location = new System.Drawing.Point(13, 11);
            this.header.Name = Texts.HeaderName();
            this.header.Size = new System.Drawing.Size(860, 24);
            this.header.TabIndex = 0;
            this.header.TabStop = false;
            // 
            // filter
            // 
            this.filter.Location = new System.Drawing.Point(13, 41);
            this.filter.Name = Texts.FilterName();
            this.filter.Size = new System.Drawing.Size(860, 60);
            this.filter.TabIndex = 0;
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(888, 10);
            this.searchButton.Name = Texts.SearchButtonName();
            this.searchButton.Size = new System.Drawing.Size(78, 23);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = Texts.SearchButtonText();
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // gridActionButton
            // 
            this.gridActionButton.Location = new System.Drawing.Point(888, 40);
            this.gridActionButton.Name = Texts.GridActionButtonName();
            this.gridActionButton.Size = new System.Drawing.Size(78, 23);
            this.gridActionButton.TabIndex = 3;
            this.gridActionButton.Text = Texts.GridActionText();
            this.gridActionButton.UseVisualStyleBackColor = true;
            this.gridActionButton.Click += new System.EventHandler(this.gridActionButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(888, 70);
            this.closeButton.Name = Texts.CloseButtonName();
            this.closeButton.Size = new System.Drawing.Size(78, 23);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = Texts.CloseButtonText();
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // mainTabs
            // 
            this.mainTabs.Controls.Add(this.group1Page);
            this.mainTabs.Controls.Add(this.group2Page);
            this.mainTabs.Controls.Add(this.group3Page);
            this.mainTabs.Controls.Add(this.group4Page);
            this.mainTabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.mainTabs.Location = new System.Drawing.Point(13, 108);
            this.mainTabs.Name = Texts.MainTabsName();
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new System.Drawing.Size(860, 487);
            this.mainTabs.TabIndex = 5;
            // 
            // group1Page
            // 
            this.group1Page.BackColor = System.Drawing.SystemColors.Control;
            this.group1Page.Controls.Add(this.group1Tabs);
            this.group1Page.Location = new System.Drawing.Point(4, 22);
            this.group1Page.Name = Texts.Group1PageName();
            this.group1Page.Padding = new System.Windows.Forms.Padding(3);
            this.group1Page.Size = new System.Drawing.Size(852, 461);
            this.group1Page.TabIndex = 0;
            this.group1Page.Text = Texts.Group1TabText();
            // 
            // group1Tabs
            // 
            this.group1Tabs.Controls.Add(this.group1PrimaryPage);
            this.group1Tabs.Controls.Add(this.group1SecondaryPage);
            this.group1Tabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.group1Tabs.Location = new System.Drawing.Point(0, 6);
            this.group1Tabs.Name = Texts.Group1TabsName();
            this.group1Tabs.SelectedIndex = 0;
            this.group1Tabs.Size = new System.Drawing.Size(860, 459);
            this.group1Tabs.TabIndex = 5;
            // 
            // group1PrimaryPage
            // 
            this.group1PrimaryPage.BackColor = System.Drawing.SystemColors.Control;
            this.group1PrimaryPage.Controls.Add(this.group1PrimaryTabs);
            this.group1PrimaryPage.Location = new System.Drawing.Point(4, 22);
            this.group1PrimaryPage.Name = Texts.Group1PrimaryPageName();
            this.group1PrimaryPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1PrimaryPage.Size = new System.Drawing.Size(852, 433);
            this.group1PrimaryPage.TabIndex = 0;
            this.group1PrimaryPage.Text = Texts.PrimaryTabText();
            // 
            // group1PrimaryTabs
            // 
            this.group1PrimaryTabs.Controls.Add(this.group1PrimaryDocumentsPage);
            this.group1PrimaryTabs.Controls.Add(this.group1PrimaryItemsPage);
            this.group1PrimaryTabs.Controls.Add(this.group1PrimaryExtraPage);
            this.group1PrimaryTabs.Controls.Add(this.group1PrimaryDetailPage);
            this.group1PrimaryTabs.Controls.Add(this.group1PrimaryFirstEventPage);
            this.group1PrimaryTabs.Controls.Add(this.group1PrimarySecondEventPage);
            this.group1PrimaryTabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.group1PrimaryTabs.Location = new System.Drawing.Point(6, 7);
            this.group1PrimaryTabs.Name = Texts.Group1PrimaryTabsName();
            this.group1PrimaryTabs.SelectedIndex = 0;
            this.group1PrimaryTabs.Size = new System.Drawing.Size(834, 448);
            this.group1PrimaryTabs.TabIndex = 0;
            // 
            // group1PrimaryDocumentsPage
            // 
            this.group1PrimaryDocumentsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group1PrimaryDocumentsPage.Controls.Add(this.group1PrimaryDocumentsGrid);
            this.group1PrimaryDocumentsPage.Location = new System.Drawing.Point(4, 22);
            this.group1PrimaryDocumentsPage.Name = Texts.Group1PrimaryDocumentsPageName();
            this.group1PrimaryDocumentsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1PrimaryDocumentsPage.Size = new System.Drawing.Size(826, 422);
            this.group1PrimaryDocumentsPage.TabIndex = 0;
            this.group1PrimaryDocumentsPage.Text = Texts.DocumentsTabText();
            // 
            // group1PrimaryDocumentsGrid
            // 
            this.group1PrimaryDocumentsGrid.Location = new System.Drawing.Point(6, 6);
            this.group1PrimaryDocumentsGrid.Name = Texts.Group1PrimaryDocumentsGridName();
            this.group1PrimaryDocumentsGrid.Size = new System.Drawing.Size(820, 399);
            this.group1PrimaryDocumentsGrid.TabIndex = 1;
            // 
            // group1PrimaryItemsPage
            // 
            this.group1PrimaryItemsPage.Controls.Add(this.group1PrimaryItemsGrid);
            this.group1PrimaryItemsPage.Location = new System.Drawing.Point(4, 22);
            this.group1PrimaryItemsPage.Name = Texts.Group1PrimaryItemsPageName();
            this.group1PrimaryItemsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1PrimaryItemsPage.Size = new System.Drawing.Size(826, 422);
            this.group1PrimaryItemsPage.TabIndex = 5;
            this.group1PrimaryItemsPage.Text = Texts.ItemsTabText();
            // 
            // group1PrimaryItemsGrid
            // 
            this.group1PrimaryItemsGrid.Location = new System.Drawing.Point(6, 6);
            this.group1PrimaryItemsGrid.Name = Texts.Group1PrimaryItemsGridName();
            this.group1PrimaryItemsGrid.Size = new System.Drawing.Size(822, 400);
            this.group1PrimaryItemsGrid.TabIndex = 0;
            // 
            // group1PrimaryExtraPage
            // 
            this.group1PrimaryExtraPage.BackColor = System.Drawing.SystemColors.Control;
            this.group1PrimaryExtraPage.Controls.Add(this.group1PrimaryExtraGrid);
            this.group1PrimaryExtraPage.Location = new System.Drawing.Point(4, 22);
            this.group1PrimaryExtraPage.Name = Texts.Group1PrimaryExtraPageName();
            this.group1PrimaryExtraPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1PrimaryExtraPage.Size = new System.Drawing.Size(826, 422);
            this.group1PrimaryExtraPage.TabIndex = 1;
            this.group1PrimaryExtraPage.Text = Texts.ExtraTabText();
            // 
            // group1PrimaryExtraGrid
            // 
            this.group1PrimaryExtraGrid.Location = new System.Drawing.Point(6, 6);
            this.group1PrimaryExtraGrid.Name = Texts.Group1PrimaryExtraGridName();
            this.group1PrimaryExtraGrid.Size = new System.Drawing.Size(821, 400);
            this.group1PrimaryExtraGrid.TabIndex = 0;
            // 
            // group1PrimaryDetailPage
            // 
            this.group1PrimaryDetailPage.BackColor = System.Drawing.SystemColors.Control;
            this.group1PrimaryDetailPage.Controls.Add(this.group1PrimaryDetailGrid);
            this.group1PrimaryDetailPage.Location = new System.Drawing.Point(4, 22);
            this.group1PrimaryDetailPage.Name = Texts.Group1PrimaryDetailPageName();
            this.group1PrimaryDetailPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1PrimaryDetailPage.Size = new System.Drawing.Size(826, 422);
            this.group1PrimaryDetailPage.TabIndex = 2;
            this.group1PrimaryDetailPage.Text = Texts.DetailTabText();
            // 
            // group1PrimaryDetailGrid
            // 
            this.group1PrimaryDetailGrid.Location = new System.Drawing.Point(6, 6);
            this.group1PrimaryDetailGrid.Name = Texts.Group1PrimaryDetailGridName();
            this.group1PrimaryDetailGrid.Size = new System.Drawing.Size(821, 400);
            this.group1PrimaryDetailGrid.TabIndex = 0;
            // 
            // group1PrimaryFirstEventPage
            // 
            this.group1PrimaryFirstEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group1PrimaryFirstEventPage.Controls.Add(this.group1PrimaryFirstEventGrid);
            this.group1PrimaryFirstEventPage.Location = new System.Drawing.Point(4, 22);
            this.group1PrimaryFirstEventPage.Name = Texts.Group1PrimaryFirstEventPageName();
            this.group1PrimaryFirstEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1PrimaryFirstEventPage.Size = new System.Drawing.Size(826, 422);
            this.group1PrimaryFirstEventPage.TabIndex = 3;
            // 
            // group1PrimaryFirstEventGrid
            // 
            this.group1PrimaryFirstEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group1PrimaryFirstEventGrid.Name = Texts.Group1PrimaryFirstEventGridName();
            this.group1PrimaryFirstEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group1PrimaryFirstEventGrid.TabIndex = 0;
            // 
            // group1PrimarySecondEventPage
            // 
            this.group1PrimarySecondEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group1PrimarySecondEventPage.Controls.Add(this.group1PrimarySecondEventGrid);
            this.group1PrimarySecondEventPage.Location = new System.Drawing.Point(4, 22);
            this.group1PrimarySecondEventPage.Name = Texts.Group1PrimarySecondEventPageName();
            this.group1PrimarySecondEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1PrimarySecondEventPage.Size = new System.Drawing.Size(826, 422);
            this.group1PrimarySecondEventPage.TabIndex = 4;
            // 
            // group1PrimarySecondEventGrid
            // 
            this.group1PrimarySecondEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group1PrimarySecondEventGrid.Name = Texts.Group1PrimarySecondEventGridName();
            this.group1PrimarySecondEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group1PrimarySecondEventGrid.TabIndex = 0;
            // 
            // group1SecondaryPage
            // 
            this.group1SecondaryPage.BackColor = System.Drawing.SystemColors.Control;
            this.group1SecondaryPage.Controls.Add(this.group1SecondaryTabs);
            this.group1SecondaryPage.Location = new System.Drawing.Point(4, 22);
            this.group1SecondaryPage.Name = Texts.Group1SecondaryPageName();
            this.group1SecondaryPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1SecondaryPage.Size = new System.Drawing.Size(852, 433);
            this.group1SecondaryPage.TabIndex = 1;
            this.group1SecondaryPage.Text = Texts.SecondaryTabText();
            // 
            // group1SecondaryTabs
            // 
            this.group1SecondaryTabs.Controls.Add(this.group1SecondaryDocumentsPage);
            this.group1SecondaryTabs.Controls.Add(this.group1SecondaryItemsPage);
            this.group1SecondaryTabs.Controls.Add(this.group1SecondaryFirstEventPage);
            this.group1SecondaryTabs.Controls.Add(this.group1SecondarySecondEventPage);
            this.group1SecondaryTabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.group1SecondaryTabs.Location = new System.Drawing.Point(6, 7);
            this.group1SecondaryTabs.Name = Texts.Group1SecondaryTabsName();
            this.group1SecondaryTabs.SelectedIndex = 0;
            this.group1SecondaryTabs.Size = new System.Drawing.Size(834, 431);
            this.group1SecondaryTabs.TabIndex = 1;
            // 
            // group1SecondaryDocumentsPage
            // 
            this.group1SecondaryDocumentsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group1SecondaryDocumentsPage.Controls.Add(this.group1SecondaryDocumentsGrid);
            this.group1SecondaryDocumentsPage.Location = new System.Drawing.Point(4, 22);
            this.group1SecondaryDocumentsPage.Name = Texts.Group1SecondaryDocumentsPageName();
            this.group1SecondaryDocumentsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1SecondaryDocumentsPage.Size = new System.Drawing.Size(826, 405);
            this.group1SecondaryDocumentsPage.TabIndex = 0;
            this.group1SecondaryDocumentsPage.Text = Texts.DocumentsTabText();
            // 
            // group1SecondaryDocumentsGrid
            // 
            this.group1SecondaryDocumentsGrid.Location = new System.Drawing.Point(6, 6);
            this.group1SecondaryDocumentsGrid.Name = Texts.Group1SecondaryDocumentsGridName();
            this.group1SecondaryDocumentsGrid.Size = new System.Drawing.Size(821, 400);
            this.group1SecondaryDocumentsGrid.TabIndex = 0;
            // 
            // group1SecondaryItemsPage
            // 
            this.group1SecondaryItemsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group1SecondaryItemsPage.Controls.Add(this.group1SecondaryItemsGrid);
            this.group1SecondaryItemsPage.Location = new System.Drawing.Point(4, 22);
            this.group1SecondaryItemsPage.Name = Texts.Group1SecondaryItemsPageName();
            this.group1SecondaryItemsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1SecondaryItemsPage.Size = new System.Drawing.Size(826, 405);
            this.group1SecondaryItemsPage.TabIndex = 5;
            this.group1SecondaryItemsPage.Text = Texts.ItemsTabText();
            // 
            // group1SecondaryItemsGrid
            // 
            this.group1SecondaryItemsGrid.Location = new System.Drawing.Point(6, 6);
            this.group1SecondaryItemsGrid.Name = Texts.Group1SecondaryItemsGridName();
            this.group1SecondaryItemsGrid.Size = new System.Drawing.Size(831, 400);
            this.group1SecondaryItemsGrid.TabIndex = 0;
            // 
            // group1SecondaryFirstEventPage
            // 
            this.group1SecondaryFirstEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group1SecondaryFirstEventPage.Controls.Add(this.group1SecondaryFirstEventGrid);
            this.group1SecondaryFirstEventPage.Location = new System.Drawing.Point(4, 22);
            this.group1SecondaryFirstEventPage.Name = Texts.Group1SecondaryFirstEventPageName();
            this.group1SecondaryFirstEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1SecondaryFirstEventPage.Size = new System.Drawing.Size(826, 405);
            this.group1SecondaryFirstEventPage.TabIndex = 3;
            // 
            // group1SecondaryFirstEventGrid
            // 
            this.group1SecondaryFirstEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group1SecondaryFirstEventGrid.Name = Texts.Group1SecondaryFirstEventGridName();
            this.group1SecondaryFirstEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group1SecondaryFirstEventGrid.TabIndex = 0;
            // 
            // group1SecondarySecondEventPage
            // 
            this.group1SecondarySecondEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group1SecondarySecondEventPage.Controls.Add(this.group1SecondarySecondEventGrid);
            this.group1SecondarySecondEventPage.Location = new System.Drawing.Point(4, 22);
            this.group1SecondarySecondEventPage.Name = Texts.Group1SecondarySecondEventPageName();
            this.group1SecondarySecondEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group1SecondarySecondEventPage.Size = new System.Drawing.Size(826, 405);
            this.group1SecondarySecondEventPage.TabIndex = 4;
            // 
            // group1SecondarySecondEventGrid
            // 
            this.group1SecondarySecondEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group1SecondarySecondEventGrid.Name = Texts.Group1SecondarySecondEventGridName();
            this.group1SecondarySecondEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group1SecondarySecondEventGrid.TabIndex = 0;
            // 
            // group2Page
            // 
            this.group2Page.BackColor = System.Drawing.SystemColors.Control;
            this.group2Page.Controls.Add(this.group2Tabs);
            this.group2Page.Location = new System.Drawing.Point(4, 22);
            this.group2Page.Name = Texts.Group2PageName();
            this.group2Page.Padding = new System.Windows.Forms.Padding(3);
            this.group2Page.Size = new System.Drawing.Size(852, 461);
            this.group2Page.TabIndex = 2;
            this.group2Page.Text = Texts.Group2TabText();
            // 
            // group2Tabs
            // 
            this.group2Tabs.Controls.Add(this.group2DocumentsPage);
            this.group2Tabs.Controls.Add(this.group2ItemsPage);
            this.group2Tabs.Controls.Add(this.group2FirstEventPage);
            this.group2Tabs.Controls.Add(this.group2SecondEventPage);
            this.group2Tabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.group2Tabs.Location = new System.Drawing.Point(0, 6);
            this.group2Tabs.Name = Texts.Group2TabsName();
            this.group2Tabs.SelectedIndex = 0;
            this.group2Tabs.Size = new System.Drawing.Size(860, 459);
            this.group2Tabs.TabIndex = 0;
            // 
            // group2DocumentsPage
            // 
            this.group2DocumentsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group2DocumentsPage.Controls.Add(this.group2DocumentsGrid);
            this.group2DocumentsPage.Location = new System.Drawing.Point(4, 22);
            this.group2DocumentsPage.Name = Texts.Group2DocumentsPageName();
            this.group2DocumentsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group2DocumentsPage.Size = new System.Drawing.Size(826, 405);
            this.group2DocumentsPage.TabIndex = 0;
            this.group2DocumentsPage.Text = Texts.Group2DocumentsTabText();
            // 
            // group2DocumentsGrid
            // 
            this.group2DocumentsGrid.Location = new System.Drawing.Point(6, 6);
            this.group2DocumentsGrid.Name = Texts.Group2DocumentsGridName();
            this.group2DocumentsGrid.Size = new System.Drawing.Size(821, 399);
            this.group2DocumentsGrid.TabIndex = 0;
            // 
            // group2ItemsPage
            // 
            this.group2ItemsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group2ItemsPage.Controls.Add(this.group2ItemsGrid);
            this.group2ItemsPage.Location = new System.Drawing.Point(4, 22);
            this.group2ItemsPage.Name = Texts.Group2ItemsPageName();
            this.group2ItemsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group2ItemsPage.Size = new System.Drawing.Size(826, 405);
            this.group2ItemsPage.TabIndex = 3;
            this.group2ItemsPage.Text = Texts.Group2ItemsTabText();
            // 
            // group2ItemsGrid
            // 
            this.group2ItemsGrid.Location = new System.Drawing.Point(6, 6);
            this.group2ItemsGrid.Name = Texts.Group2ItemsGridName();
            this.group2ItemsGrid.Size = new System.Drawing.Size(821, 399);
            this.group2ItemsGrid.TabIndex = 0;
            // 
            // group2FirstEventPage
            // 
            this.group2FirstEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group2FirstEventPage.Controls.Add(this.group2FirstEventGrid);
            this.group2FirstEventPage.Location = new System.Drawing.Point(4, 22);
            this.group2FirstEventPage.Name = Texts.Group2FirstEventPageName();
            this.group2FirstEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group2FirstEventPage.Size = new System.Drawing.Size(826, 405);
            this.group2FirstEventPage.TabIndex = 1;
            this.group2FirstEventPage.Text = Texts.Group2FirstEventTabDesignText();
            // 
            // group2FirstEventGrid
            // 
            this.group2FirstEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group2FirstEventGrid.Name = Texts.Group2FirstEventGridName();
            this.group2FirstEventGrid.Size = new System.Drawing.Size(821, 399);
            this.group2FirstEventGrid.TabIndex = 0;
            // 
            // group2SecondEventPage
            // 
            this.group2SecondEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group2SecondEventPage.Controls.Add(this.group2SecondEventGrid);
            this.group2SecondEventPage.Location = new System.Drawing.Point(4, 22);
            this.group2SecondEventPage.Name = Texts.Group2SecondEventPageName();
            this.group2SecondEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group2SecondEventPage.Size = new System.Drawing.Size(826, 405);
            this.group2SecondEventPage.TabIndex = 2;
            this.group2SecondEventPage.Text = Texts.Group2SecondEventTabDesignText();
            // 
            // group2SecondEventGrid
            // 
            this.group2SecondEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group2SecondEventGrid.Name = Texts.Group2SecondEventGridName();
            this.group2SecondEventGrid.Size = new System.Drawing.Size(821, 399);
            this.group2SecondEventGrid.TabIndex = 0;
            // 
            // group3Page
            // 
            this.group3Page.BackColor = System.Drawing.SystemColors.Control;
            this.group3Page.Controls.Add(this.group3Tabs);
            this.group3Page.Location = new System.Drawing.Point(4, 22);
            this.group3Page.Name = Texts.Group3PageName();
            this.group3Page.Padding = new System.Windows.Forms.Padding(3);
            this.group3Page.Size = new System.Drawing.Size(852, 461);
            this.group3Page.TabIndex = 3;
            this.group3Page.Text = Texts.Group3TabText();
            // 
            // group3Tabs
            // 
            this.group3Tabs.Controls.Add(this.group3PrimaryPage);
            this.group3Tabs.Controls.Add(this.group3SecondaryPage);
            this.group3Tabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.group3Tabs.Location = new System.Drawing.Point(0, 6);
            this.group3Tabs.Name = Texts.Group3TabsName();
            this.group3Tabs.SelectedIndex = 0;
            this.group3Tabs.Size = new System.Drawing.Size(860, 459);
            this.group3Tabs.TabIndex = 6;
            // 
            // group3PrimaryPage
            // 
            this.group3PrimaryPage.BackColor = System.Drawing.SystemColors.Control;
            this.group3PrimaryPage.Controls.Add(this.group3PrimaryTabs);
            this.group3PrimaryPage.Location = new System.Drawing.Point(4, 22);
            this.group3PrimaryPage.Name = Texts.Group3PrimaryPageName();
            this.group3PrimaryPage.Padding = new System.Windows.Forms.Padding(3);
            this.group3PrimaryPage.Size = new System.Drawing.Size(852, 433);
            this.group3PrimaryPage.TabIndex = 0;
            this.group3PrimaryPage.Text = Texts.PrimaryTabText();
            // 
            // group3PrimaryTabs
            // 
            this.group3PrimaryTabs.Controls.Add(this.group3PrimaryDocumentsPage);
            this.group3PrimaryTabs.Controls.Add(this.group3PrimaryItemsPage);
            this.group3PrimaryTabs.Controls.Add(this.group3PrimaryDetailPage);
            this.group3PrimaryTabs.Controls.Add(this.group3PrimaryFirstEventPage);
            this.group3PrimaryTabs.Controls.Add(this.group3PrimarySecondEventPage);
            this.group3PrimaryTabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.group3PrimaryTabs.Location = new System.Drawing.Point(6, 7);
            this.group3PrimaryTabs.Name = Texts.Group3PrimaryTabsName();
            this.group3PrimaryTabs.SelectedIndex = 0;
            this.group3PrimaryTabs.Size = new System.Drawing.Size(842, 448);
            this.group3PrimaryTabs.TabIndex = 0;
            // 
            // group3PrimaryDocumentsPage
            // 
            this.group3PrimaryDocumentsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group3PrimaryDocumentsPage.Controls.Add(this.group3PrimaryDocumentsGrid);
            this.group3PrimaryDocumentsPage.Location = new System.Drawing.Point(4, 22);
            this.group3PrimaryDocumentsPage.Name = Texts.Group3PrimaryDocumentsPageName();
            this.group3PrimaryDocumentsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group3PrimaryDocumentsPage.Size = new System.Drawing.Size(834, 422);
            this.group3PrimaryDocumentsPage.TabIndex = 0;
            this.group3PrimaryDocumentsPage.Text = Texts.Group3DocumentsTabText();
            // 
            // group3PrimaryDocumentsGrid
            // 
            this.group3PrimaryDocumentsGrid.Location = new System.Drawing.Point(6, 6);
            this.group3PrimaryDocumentsGrid.Name = Texts.Group3PrimaryDocumentsGridName();
            this.group3PrimaryDocumentsGrid.Size = new System.Drawing.Size(821, 399);
            this.group3PrimaryDocumentsGrid.TabIndex = 1;
            // 
            // group3PrimaryItemsPage
            // 
            this.group3PrimaryItemsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group3PrimaryItemsPage.Controls.Add(this.group3PrimaryItemsGrid);
            this.group3PrimaryItemsPage.Location = new System.Drawing.Point(4, 22);
            this.group3PrimaryItemsPage.Name = Texts.Group3PrimaryItemsPageName();
            this.group3PrimaryItemsPage.Size = new System.Drawing.Size(834, 422);
            this.group3PrimaryItemsPage.TabIndex = 1;
            this.group3PrimaryItemsPage.Text = Texts.Group3ItemsTabText();
            // 
            // group3PrimaryItemsGrid
            // 
            this.group3PrimaryItemsGrid.Location = new System.Drawing.Point(6, 6);
            this.group3PrimaryItemsGrid.Name = Texts.Group3PrimaryItemsGridName();
            this.group3PrimaryItemsGrid.Size = new System.Drawing.Size(821, 400);
            this.group3PrimaryItemsGrid.TabIndex = 0;
            // 
            // group3PrimaryDetailPage
            // 
            this.group3PrimaryDetailPage.BackColor = System.Drawing.SystemColors.Control;
            this.group3PrimaryDetailPage.Controls.Add(this.group3PrimaryDetailGrid);
            this.group3PrimaryDetailPage.Location = new System.Drawing.Point(4, 22);
            this.group3PrimaryDetailPage.Name = Texts.Group3PrimaryDetailPageName();
            this.group3PrimaryDetailPage.Padding = new System.Windows.Forms.Padding(3);
            this.group3PrimaryDetailPage.Size = new System.Drawing.Size(834, 422);
            this.group3PrimaryDetailPage.TabIndex = 2;
            this.group3PrimaryDetailPage.Text = Texts.Group3DetailTabText();
            // 
            // group3PrimaryDetailGrid
            // 
            this.group3PrimaryDetailGrid.Location = new System.Drawing.Point(6, 6);
            this.group3PrimaryDetailGrid.Name = Texts.Group3PrimaryDetailGridName();
            this.group3PrimaryDetailGrid.Size = new System.Drawing.Size(821, 400);
            this.group3PrimaryDetailGrid.TabIndex = 0;
            // 
            // group3PrimaryFirstEventPage
            // 
            this.group3PrimaryFirstEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group3PrimaryFirstEventPage.Controls.Add(this.group3PrimaryFirstEventGrid);
            this.group3PrimaryFirstEventPage.Location = new System.Drawing.Point(4, 22);
            this.group3PrimaryFirstEventPage.Name = Texts.Group3PrimaryFirstEventPageName();
            this.group3PrimaryFirstEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group3PrimaryFirstEventPage.Size = new System.Drawing.Size(834, 422);
            this.group3PrimaryFirstEventPage.TabIndex = 3;
            this.group3PrimaryFirstEventPage.Text = Texts.Group3FirstEventTabText();
            // 
            // group3PrimaryFirstEventGrid
            // 
            this.group3PrimaryFirstEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group3PrimaryFirstEventGrid.Name = Texts.Group3PrimaryFirstEventGridName();
            this.group3PrimaryFirstEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group3PrimaryFirstEventGrid.TabIndex = 0;
            // 
            // group3PrimarySecondEventPage
            // 
            this.group3PrimarySecondEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group3PrimarySecondEventPage.Controls.Add(this.group3PrimarySecondEventGrid);
            this.group3PrimarySecondEventPage.Location = new System.Drawing.Point(4, 22);
            this.group3PrimarySecondEventPage.Name = Texts.Group3PrimarySecondEventPageName();
            this.group3PrimarySecondEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group3PrimarySecondEventPage.Size = new System.Drawing.Size(834, 422);
            this.group3PrimarySecondEventPage.TabIndex = 4;
            this.group3PrimarySecondEventPage.Text = Texts.Group3SecondEventTabText();
            // 
            // group3PrimarySecondEventGrid
            // 
            this.group3PrimarySecondEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group3PrimarySecondEventGrid.Name = Texts.Group3PrimarySecondEventGridName();
            this.group3PrimarySecondEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group3PrimarySecondEventGrid.TabIndex = 0;
            // 
            // group3SecondaryPage
            // 
            this.group3SecondaryPage.BackColor = System.Drawing.SystemColors.Control;
            this.group3SecondaryPage.Controls.Add(this.group3SecondaryTabs);
            this.group3SecondaryPage.Location = new System.Drawing.Point(4, 22);
            this.group3SecondaryPage.Name = Texts.Group3SecondaryPageName();
            this.group3SecondaryPage.Padding = new System.Windows.Forms.Padding(3);
            this.group3SecondaryPage.Size = new System.Drawing.Size(852, 433);
            this.group3SecondaryPage.TabIndex = 1;
            this.group3SecondaryPage.Text = Texts.SecondaryTabText();
            // 
            // group3SecondaryTabs
            // 
            this.group3SecondaryTabs.Controls.Add(this.group3SecondaryDocumentsPage);
            this.group3SecondaryTabs.Controls.Add(this.group3SecondaryItemsPage);
            this.group3SecondaryTabs.Controls.Add(this.group3SecondaryFirstEventPage);
            this.group3SecondaryTabs.Controls.Add(this.group3SecondarySecondEventPage);
            this.group3SecondaryTabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.group3SecondaryTabs.Location = new System.Drawing.Point(6, 7);
            this.group3SecondaryTabs.Name = Texts.Group3SecondaryTabsName();
            this.group3SecondaryTabs.SelectedIndex = 0;
            this.group3SecondaryTabs.Size = new System.Drawing.Size(842, 448);
            this.group3SecondaryTabs.TabIndex = 1;
            // 
            // group3SecondaryDocumentsPage
            // 
            this.group3SecondaryDocumentsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group3SecondaryDocumentsPage.Controls.Add(this.group3SecondaryDocumentsGrid);
            this.group3SecondaryDocumentsPage.Location = new System.Drawing.Point(4, 22);
            this.group3SecondaryDocumentsPage.Name = Texts.Group3SecondaryDocumentsPageName();
            this.group3SecondaryDocumentsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group3SecondaryDocumentsPage.Size = new System.Drawing.Size(834, 422);
            this.group3SecondaryDocumentsPage.TabIndex = 0;
            this.group3SecondaryDocumentsPage.Text = Texts.Group3DocumentsTabText();
            // 
            // group3SecondaryDocumentsGrid
            // 
            this.group3SecondaryDocumentsGrid.Location = new System.Drawing.Point(6, 6);
            this.group3SecondaryDocumentsGrid.Name = Texts.Group3SecondaryDocumentsGridName();
            this.group3SecondaryDocumentsGrid.Size = new System.Drawing.Size(821, 400);
            this.group3SecondaryDocumentsGrid.TabIndex = 0;
            // 
            // group3SecondaryItemsPage
            // 
            this.group3SecondaryItemsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group3SecondaryItemsPage.Controls.Add(this.group3SecondaryItemsGrid);
            this.group3SecondaryItemsPage.Location = new System.Drawing.Point(4, 22);
            this.group3SecondaryItemsPage.Name = Texts.Group3SecondaryItemsPageName();
            this.group3SecondaryItemsPage.Size = new System.Drawing.Size(834, 422);
            this.group3SecondaryItemsPage.TabIndex = 5;
            this.group3SecondaryItemsPage.Text = Texts.Group3ItemsTabText();
            // 
            // group3SecondaryItemsGrid
            // 
            this.group3SecondaryItemsGrid.Location = new System.Drawing.Point(6, 6);
            this.group3SecondaryItemsGrid.Name = Texts.Group3SecondaryItemsGridName();
            this.group3SecondaryItemsGrid.Size = new System.Drawing.Size(821, 400);
            this.group3SecondaryItemsGrid.TabIndex = 0;
            // 
            // group3SecondaryFirstEventPage
            // 
            this.group3SecondaryFirstEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group3SecondaryFirstEventPage.Controls.Add(this.group3SecondaryFirstEventGrid);
            this.group3SecondaryFirstEventPage.Location = new System.Drawing.Point(4, 22);
            this.group3SecondaryFirstEventPage.Name = Texts.Group3SecondaryFirstEventPageName();
            this.group3SecondaryFirstEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group3SecondaryFirstEventPage.Size = new System.Drawing.Size(834, 422);
            this.group3SecondaryFirstEventPage.TabIndex = 3;
            this.group3SecondaryFirstEventPage.Text = Texts.Group3FirstEventTabText();
            // 
            // group3SecondaryFirstEventGrid
            // 
            this.group3SecondaryFirstEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group3SecondaryFirstEventGrid.Name = Texts.Group3SecondaryFirstEventGridName();
            this.group3SecondaryFirstEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group3SecondaryFirstEventGrid.TabIndex = 0;
            // 
            // group3SecondarySecondEventPage
            // 
            this.group3SecondarySecondEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group3SecondarySecondEventPage.Controls.Add(this.group3SecondarySecondEventGrid);
            this.group3SecondarySecondEventPage.Location = new System.Drawing.Point(4, 22);
            this.group3SecondarySecondEventPage.Name = Texts.Group3SecondarySecondEventPageName();
            this.group3SecondarySecondEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group3SecondarySecondEventPage.Size = new System.Drawing.Size(834, 422);
            this.group3SecondarySecondEventPage.TabIndex = 4;
            this.group3SecondarySecondEventPage.Text = Texts.Group3SecondEventTabText();
            // 
            // group3SecondarySecondEventGrid
            // 
            this.group3SecondarySecondEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group3SecondarySecondEventGrid.Name = Texts.Group3SecondarySecondEventGridName();
            this.group3SecondarySecondEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group3SecondarySecondEventGrid.TabIndex = 0;
            // 
            // group4Page
            // 
            this.group4Page.BackColor = System.Drawing.SystemColors.Control;
            this.group4Page.Controls.Add(this.group4Tabs);
            this.group4Page.Location = new System.Drawing.Point(4, 22);
            this.group4Page.Name = Texts.Group4PageName();
            this.group4Page.Padding = new System.Windows.Forms.Padding(3);
            this.group4Page.Size = new System.Drawing.Size(852, 461);
            this.group4Page.TabIndex = 4;
            this.group4Page.Text = Texts.Group4TabText();
            // 
            // group4Tabs
            // 
            this.group4Tabs.Controls.Add(this.group4PrimaryPage);
            this.group4Tabs.Controls.Add(this.group4SecondaryPage);
            this.group4Tabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.group4Tabs.Location = new System.Drawing.Point(0, 6);
            this.group4Tabs.Name = Texts.Group4TabsName();
            this.group4Tabs.SelectedIndex = 0;
            this.group4Tabs.Size = new System.Drawing.Size(860, 459);
            this.group4Tabs.TabIndex = 5;
            // 
            // group4PrimaryPage
            // 
            this.group4PrimaryPage.BackColor = System.Drawing.SystemColors.Control;
            this.group4PrimaryPage.Controls.Add(this.group4PrimaryTabs);
            this.group4PrimaryPage.Location = new System.Drawing.Point(4, 22);
            this.group4PrimaryPage.Name = Texts.Group4PrimaryPageName();
            this.group4PrimaryPage.Padding = new System.Windows.Forms.Padding(3);
            this.group4PrimaryPage.Size = new System.Drawing.Size(852, 433);
            this.group4PrimaryPage.TabIndex = 0;
            this.group4PrimaryPage.Text = Texts.PrimaryTabText();
            // 
            // group4PrimaryTabs
            // 
            this.group4PrimaryTabs.Controls.Add(this.group4PrimaryDocumentsPage);
            this.group4PrimaryTabs.Controls.Add(this.group4PrimaryItemsPage);
            this.group4PrimaryTabs.Controls.Add(this.group4PrimaryFirstEventPage);
            this.group4PrimaryTabs.Controls.Add(this.group4PrimarySecondEventPage);
            this.group4PrimaryTabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.group4PrimaryTabs.Location = new System.Drawing.Point(6, 7);
            this.group4PrimaryTabs.Name = Texts.Group4PrimaryTabsName();
            this.group4PrimaryTabs.SelectedIndex = 0;
            this.group4PrimaryTabs.Size = new System.Drawing.Size(842, 431);
            this.group4PrimaryTabs.TabIndex = 6;
            // 
            // group4PrimaryDocumentsPage
            // 
            this.group4PrimaryDocumentsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group4PrimaryDocumentsPage.Controls.Add(this.group4PrimaryDocumentsGrid);
            this.group4PrimaryDocumentsPage.Location = new System.Drawing.Point(4, 22);
            this.group4PrimaryDocumentsPage.Name = Texts.Group4PrimaryDocumentsPageName();
            this.group4PrimaryDocumentsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group4PrimaryDocumentsPage.Size = new System.Drawing.Size(834, 405);
            this.group4PrimaryDocumentsPage.TabIndex = 0;
            this.group4PrimaryDocumentsPage.Text = Texts.Group4DocumentsTabText();
            // 
            // group4PrimaryDocumentsGrid
            // 
            this.group4PrimaryDocumentsGrid.Location = new System.Drawing.Point(6, 6);
            this.group4PrimaryDocumentsGrid.Name = Texts.Group4PrimaryDocumentsGridName();
            this.group4PrimaryDocumentsGrid.Size = new System.Drawing.Size(821, 400);
            this.group4PrimaryDocumentsGrid.TabIndex = 0;
            // 
            // group4PrimaryItemsPage
            // 
            this.group4PrimaryItemsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group4PrimaryItemsPage.Controls.Add(this.group4PrimaryItemsGrid);
            this.group4PrimaryItemsPage.Location = new System.Drawing.Point(4, 22);
            this.group4PrimaryItemsPage.Name = Texts.Group4PrimaryItemsPageName();
            this.group4PrimaryItemsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group4PrimaryItemsPage.Size = new System.Drawing.Size(852, 405);
            this.group4PrimaryItemsPage.TabIndex = 1;
            this.group4PrimaryItemsPage.Text = Texts.Group4ItemsTabText();
            // 
            // group4PrimaryItemsGrid
            // 
            this.group4PrimaryItemsGrid.Location = new System.Drawing.Point(6, 6);
            this.group4PrimaryItemsGrid.Name = Texts.Group4PrimaryItemsGridName();
            this.group4PrimaryItemsGrid.Size = new System.Drawing.Size(821, 400);
            this.group4PrimaryItemsGrid.TabIndex = 0;
            // 
            // group4PrimaryFirstEventPage
            // 
            this.group4PrimaryFirstEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group4PrimaryFirstEventPage.Controls.Add(this.group4PrimaryFirstEventGrid);
            this.group4PrimaryFirstEventPage.Location = new System.Drawing.Point(4, 22);
            this.group4PrimaryFirstEventPage.Name = Texts.Group4PrimaryFirstEventPageName();
            this.group4PrimaryFirstEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group4PrimaryFirstEventPage.Size = new System.Drawing.Size(852, 405);
            this.group4PrimaryFirstEventPage.TabIndex = 2;
            this.group4PrimaryFirstEventPage.Text = Texts.Group4FirstEventTabText();
            // 
            // group4PrimaryFirstEventGrid
            // 
            this.group4PrimaryFirstEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group4PrimaryFirstEventGrid.Name = Texts.Group4PrimaryFirstEventGridName();
            this.group4PrimaryFirstEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group4PrimaryFirstEventGrid.TabIndex = 0;
            // 
            // group4PrimarySecondEventPage
            // 
            this.group4PrimarySecondEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group4PrimarySecondEventPage.Controls.Add(this.group4PrimarySecondEventGrid);
            this.group4PrimarySecondEventPage.Location = new System.Drawing.Point(4, 22);
            this.group4PrimarySecondEventPage.Name = Texts.Group4PrimarySecondEventPageName();
            this.group4PrimarySecondEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group4PrimarySecondEventPage.Size = new System.Drawing.Size(852, 405);
            this.group4PrimarySecondEventPage.TabIndex = 3;
            this.group4PrimarySecondEventPage.Text = Texts.Group4SecondEventTabText();
            // 
            // group4PrimarySecondEventGrid
            // 
            this.group4PrimarySecondEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group4PrimarySecondEventGrid.Name = Texts.Group4PrimarySecondEventGridName();
            this.group4PrimarySecondEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group4PrimarySecondEventGrid.TabIndex = 0;
            // 
            // group4SecondaryPage
            // 
            this.group4SecondaryPage.BackColor = System.Drawing.SystemColors.Control;
            this.group4SecondaryPage.Controls.Add(this.group4SecondaryTabs);
            this.group4SecondaryPage.Location = new System.Drawing.Point(4, 22);
            this.group4SecondaryPage.Name = Texts.Group4SecondaryPageName();
            this.group4SecondaryPage.Padding = new System.Windows.Forms.Padding(3);
            this.group4SecondaryPage.Size = new System.Drawing.Size(852, 433);
            this.group4SecondaryPage.TabIndex = 1;
            this.group4SecondaryPage.Text = Texts.Group4SecondaryTabText();
            // 
            // group4SecondaryTabs
            // 
            this.group4SecondaryTabs.Controls.Add(this.group4SecondaryDocumentsPage);
            this.group4SecondaryTabs.Controls.Add(this.group4SecondaryItemsPage);
            this.group4SecondaryTabs.Controls.Add(this.group4SecondaryFirstEventPage);
            this.group4SecondaryTabs.Controls.Add(this.group4SecondarySecondEventPage);
            this.group4SecondaryTabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.group4SecondaryTabs.Location = new System.Drawing.Point(6, 7);
            this.group4SecondaryTabs.Name = Texts.Group4SecondaryTabsName();
            this.group4SecondaryTabs.SelectedIndex = 0;
            this.group4SecondaryTabs.Size = new System.Drawing.Size(842, 431);
            this.group4SecondaryTabs.TabIndex = 6;
            // 
            // group4SecondaryDocumentsPage
            // 
            this.group4SecondaryDocumentsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group4SecondaryDocumentsPage.Controls.Add(this.group4SecondaryDocumentsGrid);
            this.group4SecondaryDocumentsPage.Location = new System.Drawing.Point(4, 22);
            this.group4SecondaryDocumentsPage.Name = Texts.Group4SecondaryDocumentsPageName();
            this.group4SecondaryDocumentsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group4SecondaryDocumentsPage.Size = new System.Drawing.Size(834, 405);
            this.group4SecondaryDocumentsPage.TabIndex = 0;
            this.group4SecondaryDocumentsPage.Text = Texts.Group4DocumentsTabText();
            // 
            // group4SecondaryDocumentsGrid
            // 
            this.group4SecondaryDocumentsGrid.Location = new System.Drawing.Point(6, 6);
            this.group4SecondaryDocumentsGrid.Name = Texts.Group4SecondaryDocumentsGridName();
            this.group4SecondaryDocumentsGrid.Size = new System.Drawing.Size(821, 400);
            this.group4SecondaryDocumentsGrid.TabIndex = 0;
            // 
            // group4SecondaryItemsPage
            // 
            this.group4SecondaryItemsPage.BackColor = System.Drawing.SystemColors.Control;
            this.group4SecondaryItemsPage.Controls.Add(this.group4SecondaryItemsGrid);
            this.group4SecondaryItemsPage.Location = new System.Drawing.Point(4, 22);
            this.group4SecondaryItemsPage.Name = Texts.Group4SecondaryItemsPageName();
            this.group4SecondaryItemsPage.Padding = new System.Windows.Forms.Padding(3);
            this.group4SecondaryItemsPage.Size = new System.Drawing.Size(852, 405);
            this.group4SecondaryItemsPage.TabIndex = 1;
            this.group4SecondaryItemsPage.Text = Texts.Group4ItemsTabText();
            // 
            // group4SecondaryItemsGrid
            // 
            this.group4SecondaryItemsGrid.Location = new System.Drawing.Point(6, 6);
            this.group4SecondaryItemsGrid.Name = Texts.Group4SecondaryItemsGridName();
            this.group4SecondaryItemsGrid.Size = new System.Drawing.Size(821, 400);
            this.group4SecondaryItemsGrid.TabIndex = 0;
            // 
            // group4SecondaryFirstEventPage
            // 
            this.group4SecondaryFirstEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group4SecondaryFirstEventPage.Controls.Add(this.group4SecondaryFirstEventGrid);
            this.group4SecondaryFirstEventPage.Location = new System.Drawing.Point(4, 22);
            this.group4SecondaryFirstEventPage.Name = Texts.Group4SecondaryFirstEventPageName();
            this.group4SecondaryFirstEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group4SecondaryFirstEventPage.Size = new System.Drawing.Size(852, 405);
            this.group4SecondaryFirstEventPage.TabIndex = 2;
            this.group4SecondaryFirstEventPage.Text = Texts.Group4FirstEventTabText();
            // 
            // group4SecondaryFirstEventGrid
            // 
            this.group4SecondaryFirstEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group4SecondaryFirstEventGrid.Name = Texts.Group4SecondaryFirstEventGridName();
            this.group4SecondaryFirstEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group4SecondaryFirstEventGrid.TabIndex = 0;
            // 
            // group4SecondarySecondEventPage
            // 
            this.group4SecondarySecondEventPage.BackColor = System.Drawing.SystemColors.Control;
            this.group4SecondarySecondEventPage.Controls.Add(this.group4SecondarySecondEventGrid);
            this.group4SecondarySecondEventPage.Location = new System.Drawing.Point(4, 22);
            this.group4SecondarySecondEventPage.Name = Texts.Group4SecondarySecondEventPageName();
            this.group4SecondarySecondEventPage.Padding = new System.Windows.Forms.Padding(3);
            this.group4SecondarySecondEventPage.Size = new System.Drawing.Size(852, 405);
            this.group4SecondarySecondEventPage.TabIndex = 3;
            this.group4SecondarySecondEventPage.Text = Texts.Group4SecondEventTabText();
            // 
            // group4SecondarySecondEventGrid
            // 
            this.group4SecondarySecondEventGrid.Location = new System.Drawing.Point(6, 6);
            this.group4SecondarySecondEventGrid.Name = Texts.Group4SecondarySecondEventGridName();
            this.group4SecondarySecondEventGrid.Size = new System.Drawing.Size(821, 400);
            this.group4SecondarySecondEventGrid.TabIndex = 0;
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridActionMenuItem});
            this.gridContextMenu.Name = Texts.GridContextMenuName();
            this.gridContextMenu.Size = new System.Drawing.Size(165, 26);
            this.gridContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.gridContextMenu_Opening);
            // 
            // gridActionMenuItem
            // 
            this.gridActionMenuItem.Name = Texts.GridActionMenuItemName();
            this.gridActionMenuItem.Size = new System.Drawing.Size(164, 22);
            this.gridActionMenuItem.Text = Texts.GridActionText();
            this.gridActionMenuItem.Click += new System.EventHandler(this.gridActionMenuItem_Click);
            // 
            // ImportacaoNFeBelmeLioForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(985, 595);
            this.Controls.Add(this.mainTabs);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.gridActionButton);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.filter);
            this.Controls.Add(this.header);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Texts.IconKey())));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1001, 634);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1001, 634);
            this.Name = Texts.FormName();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Texts.FormTitle();
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.mainTabs.ResumeLayout(false);
            this.group1Page.ResumeLayout(false);
            this.group1Tabs.ResumeLayout(false);
            this.group1PrimaryPage.ResumeLayout(false);
            this.group1PrimaryTabs.ResumeLayout(false);
            this.group1PrimaryDocumentsPage.ResumeLayout(false);
            this.group1PrimaryItemsPage.ResumeLayout(false);
            this.group1PrimaryExtraPage.ResumeLayout(false);
            this.group1PrimaryDetailPage.ResumeLayout(false);
            this.group1PrimaryFirstEventPage.ResumeLayout(false);
            this.group1PrimarySecondEventPage.ResumeLayout(false);
            this.group1SecondaryPage.ResumeLayout(false);
            this.group1SecondaryTabs.ResumeLayout(false);
            this.group1SecondaryDocumentsPage.ResumeLayout(false);
            this.group1SecondaryItemsPage.ResumeLayout(false);
            this.group1SecondaryFirstEventPage.ResumeLayout(false);
            this.group1SecondarySecondEventPage.ResumeLayout(false);
            this.group3Page.ResumeLayout(false);
            this.group3Tabs.ResumeLayout(false);
            this.group3PrimaryPage.ResumeLayout(false);
            this.group3PrimaryTabs.ResumeLayout(false);
            this.group3PrimaryDocumentsPage.ResumeLayout(false);
            this.group3PrimaryItemsPage.ResumeLayout(false);
            this.group3PrimaryDetailPage.ResumeLayout(false);
            this.group3PrimaryFirstEventPage.ResumeLayout(false);
            this.group3PrimarySecondEventPage.ResumeLayout(false);
            this.group3SecondaryPage.ResumeLayout(false);
            this.group3SecondaryTabs.ResumeLayout(false);
            this.group3SecondaryDocumentsPage.ResumeLayout(false);
            this.group3SecondaryItemsPage.ResumeLayout(false);
            this.group3SecondaryFirstEventPage.ResumeLayout(false);
            this.group3SecondarySecondEventPage.ResumeLayout(false);
            this.group4Page.ResumeLayout(false);
            this.group4Tabs.ResumeLayout(false);
            this.group4PrimaryPage.ResumeLayout(false);
            this.group4PrimaryTabs.ResumeLayout(false);
            this.group4PrimaryDocumentsPage.ResumeLayout(false);
            this.group4PrimaryItemsPage.ResumeLayout(false);
            this.group4PrimaryFirstEventPage.ResumeLayout(false);
            this.group4PrimarySecondEventPage.ResumeLayout(false);
            this.group4SecondaryPage.ResumeLayout(false);
            this.group4SecondaryTabs.ResumeLayout(false);
            this.group4SecondaryDocumentsPage.ResumeLayout(false);
            this.group4SecondaryItemsPage.ResumeLayout(false);
            this.group4SecondaryFirstEventPage.ResumeLayout(false);
            this.group4SecondarySecondEventPage.ResumeLayout(false);
            this.group2SecondEventPage.ResumeLayout(false);
            this.group2FirstEventPage.ResumeLayout(false);
            this.group2ItemsPage.ResumeLayout(false);
            this.group2DocumentsPage.ResumeLayout(false);
            this.group2Tabs.ResumeLayout(false);
            this.group2Page.ResumeLayout(false);
            this.gridContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
