/*
 * Holds tabs in a collection that raises events and shows them in an abstract user control, as a
 * strip docked on one side of a content panel. The control listens to the collection's before and
 * after events. When a tab is inserted, removed or cleared, it wires or unwires the tab's Click
 * and calls the subclass's abstract InsertPage, RemovePage or ClearPage. A tab click updates
 * highlighting, asks the subclass to select the page asynchronously, records the selection and
 * raises SelectedTabChanged. RefreshTabPosition rebuilds the strip on the UI thread, behind a
 * reentrancy flag, using scroll arrows when horizontal tabs overflow. Resize and layout events
 * queue that rebuild through the thread pool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using DrariRia.UIElements.Common;

namespace DrariRia.UIElements.Tabs
{
    /// <summary>
    /// Color
    /// </summary>
    public class ColorTabCollection : CollectionWithEvents
    {
        /// <summary>
        /// Returns the same instance it was given, so a caller can create and add a tab in one
        /// expression.
        /// </summary>
        public ColorTab Add(ColorTab value)
        {
            base.List.Add(value);

            return value;
        }

        /// <summary>
        /// Adds each tab in array order through Add, so every element takes the single-add path; a
        /// null array throws when enumerated.
        /// </summary>
        public void AddRange(ColorTab[] values)
        {
            foreach (ColorTab ct in values)
            {
                Add(ct);
            }
        }


        /// <summary>
        /// Removes only a tab that is present, so removing an absent tab is a silent no-op and
        /// never reaches the underlying list.
        /// </summary>
        public void Remove(ColorTab value)
        {
            if (!Contains(value))
            {
                return;
            }
            base.List.Remove(value);
        }

        public void Insert(int index, ColorTab value)
        {
            base.List.Insert(index, value);
        }

        public bool Contains(ColorTab value)
        {
            return base.List.Contains(value);
        }

        /// <summary>
        /// Read-only indexer; the as-cast yields null for an element that is not a ColorTab instead
        /// of throwing.
        /// </summary>
        public ColorTab this[int index]
        {
            get
            {
                return base.List[index] as ColorTab;
            }
        }


        /// <summary>
        /// Returns -1 when the tab is not in the list.
        /// </summary>
        public int IndexOf(ColorTab value)
        {
            return base.List.IndexOf(value);
        }

        /// <summary>
        /// Shallow copy: the new collection holds the same tab instances in the same order, not
        /// clones.
        /// </summary>
        public ColorTabCollection Copy()
        {
            ColorTabCollection newCollection = new ColorTabCollection();

            foreach (ColorTab ct in this.List)
            {
                newCollection.Add(ct);
            }

            return newCollection;
        }

    }

    /// <summary>
    /// Color
    /// </summary>
    public abstract class ColorTabControl : UserControl
    {
        /// <summary>
        /// Contains the TabPages
        /// </summary>
        protected Panel panelTab;
        /// <summary>
        /// Takes the area not used by panelTab; which side that is depends on how
        /// RefreshTabPosition docks panelTab for the current alignment.
        /// </summary>
        protected Panel panelMain;
        /// <summary>
        /// Left blank space panel
        /// </summary>
        protected Panel panelTabLeft;
        /// <summary>
        /// Main panel 
        /// </summary>
        protected Panel panelTabMain;
        /// <summary>
        /// Right blank space panel
        /// </summary>
        public Panel panelTabRight;
        /// <summary>
        /// TabBottom panel
        /// </summary>
        protected Panel panelTabBottom;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Navigation tab that scrolls to the right
        /// </summary>
        private ListTab listTabRight;
        /// <summary>
        /// Navigation tab that scrolls to the left
        /// </summary>
        private ListTab listTabLeft;

        /// <summary>
        /// Tab thickness in pixels: each tab's height in horizontal layout and its width in
        /// vertical layout; plus _bottomOffset it gives the strip's depth.
        /// </summary>
        protected int _tabHeight = 48;
        /// <summary>
        /// Tab length along the strip: width in horizontal layout, height in vertical; also the
        /// divisor for how many tabs fit.
        /// </summary>
        protected int _tabWidth = 72;

        /// <summary>
        /// Blank space before the first tab: panelTabLeft's width for Top alignment, its height for
        /// Left and Right.
        /// </summary>
        protected int _leftOffset = 20;
        /// <summary>
        /// Applied as panelTabRight's width, and only in the Top alignment branch.
        /// </summary>
        protected int _rightOffset = 20;
        protected int _bottomOffset = 2;

        protected TabAlignment _tabAlign = TabAlignment.Top;
        protected ImageList _imgList;
        /// <summary>
        /// Cached selection, set by ct_Click and filled lazily by SelectedTab from the highlighted
        /// tab.
        /// </summary>
        protected ColorTab _selectedTab;
        readonly protected ColorTabCollection _tabList = new ColorTabCollection();
        private TabDockStyle _tabDockStyle;

        /// <summary>
        /// Used to start RefreshTabPosition asynchronously from a pool thread.
        /// </summary>
        private delegate void DlgNoParameter();
        /// <summary>
        /// Used to run the subclass's SelectPage asynchronously.
        /// </summary>
        private delegate void DlgOneParameter(ColorTab ct);
        /// <summary>
        /// Used with Invoke to re-run layout methods on the UI thread.
        /// </summary>
        private delegate void SetCallback();

        public ColorTabControl()
        {
            // Panels must exist first, because the collection handlers reach RefreshTabPosition,
            // which uses them.
            InitializeComponent();

            // The collection handlers and the arrow tabs must exist before the subclass's
            // InitailizeTabControl adds tabs. That abstract call runs before the subclass
            // constructor body.
            InitailizeTabs();

            InitailizeNevTab();

            InitailizeTabControl();
        }

        /// <summary>
        /// Builds the two 25-pixel arrow tabs at the TabHeight current at construction; later
        /// TabHeight changes do not resize them. RefreshTabLayoutH adds them to panelTabMain only
        /// when the tabs overflow.
        /// </summary>
        private void InitailizeNevTab()
        {
            listTabRight = new ListTab(">");
            listTabRight.Width = 25;
            listTabRight.Height = this.TabHeight;
            listTabRight.ForeColor = System.Drawing.Color.Red;
            listTabRight.Click += new EventHandler(listTabRight_Click);

           
            listTabLeft = new ListTab("<");
            listTabLeft.Width = 25;
            listTabLeft.Height = this.TabHeight;
            listTabLeft.ForeColor = System.Drawing.Color.Red;
            listTabLeft.Click += new EventHandler(listTabLeft_Click);
            
        }

        /// <summary>
        /// Index of the first tab shown in horizontal layout. The arrows move it by one, and
        /// RefreshTabLayoutH clamps it so the window stays full and holds the selected tab.
        /// </summary>
        private int firstTabIndex = 0;
        /// <summary>
        /// Scrolls one tab left; if the selected tab would drop off the right end, the last visible
        /// tab is clicked instead. Example: 10 tabs, 4 fit, first 3→2, selected 6: 6 &gt;= 2+4, so
        /// tab 5 is selected.
        /// </summary>
        void listTabLeft_Click(object sender, EventArgs e)
        {
            if (firstTabIndex > 0)
            {
                firstTabIndex--;

                int index = GetSelectTabIndex();
                int nbOfShow = GetNBOfShowTab();
                if (index >= firstTabIndex + nbOfShow)
                {
                    int tmppageIndex = firstTabIndex + nbOfShow - 1;
                    if (tmppageIndex >= 0 && tmppageIndex < this._tabList.Count)
                    {
                        ColorTab cttmp = this._tabList[tmppageIndex];
                        ct_Click(cttmp, new EventArgs());
                    }
                }

                RefreshTabPosition();
            }
        }

        /// <summary>
        /// Scrolls one tab right, up to Count-1; if the selected tab falls before the new first
        /// index, that first tab is clicked. Example: first 2→3 with tab 2 selected selects tab 3.
        /// </summary>
        void listTabRight_Click(object sender, EventArgs e)
        {
            if (firstTabIndex < this._tabList.Count - 1)
            {
                firstTabIndex++;

                int index = GetSelectTabIndex();
                if (index < firstTabIndex)
                {
                    int tmppageIndex = firstTabIndex;
                    if (tmppageIndex >= 0 && tmppageIndex < this._tabList.Count)
                    {
                        ColorTab cttmp = this._tabList[tmppageIndex];
                        ct_Click(cttmp, new EventArgs());
                    }
                }

                // The rebuild may pull firstTabIndex back so no empty slots remain at the right.
                RefreshTabPosition();
            }
        }

      
        /// <summary>
        /// Initailize Tab Control
        /// </summary>
        protected abstract void InitailizeTabControl();


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases components only on explicit disposal, not from the finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();

                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTab = new System.Windows.Forms.Panel();
            this.panelTabMain = new System.Windows.Forms.Panel();
            this.panelTabRight = new System.Windows.Forms.Panel();
            this.panelTabLeft = new System.Windows.Forms.Panel();
            this.panelTabBottom = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelTab.SuspendLayout();
            this.SuspendLayout();
            //
            // panelTab
            //
            this.panelTab.BackColor = System.Drawing.SystemColors.Info;
            this.panelTab.Controls.Add(this.panelTabMain);
            this.panelTab.Controls.Add(this.panelTabRight);
            this.panelTab.Controls.Add(this.panelTabLeft);
            this.panelTab.Controls.Add(this.panelTabBottom);
            this.panelTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTab.Location = new System.Drawing.Point(0, 0);
            this.panelTab.Name = "panelTab";
            this.panelTab.Size = new System.Drawing.Size(752, 80);
            this.panelTab.TabIndex = 0;
            //
            // panelTabMain
            //
            this.panelTabMain.BackColor = System.Drawing.Color.Transparent;
            this.panelTabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabMain.Location = new System.Drawing.Point(112, 0);
            this.panelTabMain.Name = "panelTabMain";
            this.panelTabMain.Size = new System.Drawing.Size(476, 72);
            this.panelTabMain.TabIndex = 2;
            //
            // panelTabRight
            //
            this.panelTabRight.BackColor = System.Drawing.Color.Transparent;
            this.panelTabRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTabRight.Location = new System.Drawing.Point(588, 0);
            this.panelTabRight.Name = "panelTabRight";
            this.panelTabRight.Size = new System.Drawing.Size(60, 24);
            this.panelTabRight.TabIndex = 1;
            //
            // panelTabLeft
            //
            this.panelTabLeft.BackColor = System.Drawing.Color.Transparent;
            this.panelTabLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTabLeft.Location = new System.Drawing.Point(0, 0);
            this.panelTabLeft.Name = "panelTabLeft";
            this.panelTabLeft.Size = new System.Drawing.Size(5, 72);
            this.panelTabLeft.TabIndex = 0;
            //
            // panelTabBottom
            //
            this.panelTabBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelTabBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTabBottom.Location = new System.Drawing.Point(0, 72);
            this.panelTabBottom.Name = "panelTabBottom";
            this.panelTabBottom.Size = new System.Drawing.Size(752, 8);
            this.panelTabBottom.TabIndex = 3;
            //
            // panelMain
            //
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 80);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(752, 160);
            this.panelMain.TabIndex = 1;
            //
            // ColorTabControl
            //
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelTab);
            this.Font = new System.Drawing.Font("Arial", 12F);
            this.Name = "ColorTabControl";
            this.Size = new System.Drawing.Size(752, 240);
            this.panelTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Gets or sets the height of the tab.
        /// </summary>
        public int TabHeight
        {
            get
            {
                return _tabHeight;
            }
            // Relayouts immediately; the arrow tabs keep the height they were built with.
            set
            {
                _tabHeight = value;
                RefreshTabPosition();
            }
        }

        public int TabWidth
        {
            get
            {
                return _tabWidth;
            }
            set
            {
                _tabWidth = value;
                RefreshTabPosition();
            }
        }

        public int LeftOffset
        {
            get
            {
                return _leftOffset;
            }
            set
            {
                _leftOffset = value;
                RefreshTabPosition();
            }
        }

        public int RightOffset
        {
            get
            {
                return _rightOffset;
            }
            set
            {
                _rightOffset = value;
                RefreshTabPosition();
            }
        }

        public int BottomOffset
        {
            get
            {
                return _bottomOffset;
            }
            // Only stores the value; it takes effect at the next RefreshTabPosition.
            set
            {
                _bottomOffset = value;
            }
        }

        public TabAlignment Alignment
        {
            get
            {
                return _tabAlign;
            }
            // Top and Bottom use horizontal layout with scrolling; Left and Right use vertical
            // layout without it.
            set
            {
                _tabAlign = value;
                RefreshTabPosition();
            }
        }

        public ImageList ImageList
        {
            get
            {
                return _imgList;
            }
            // Assigned to each tab the next time it is laid out.
            set
            {
                _imgList = value;
                RefreshTabPosition();
            }
        }

        public ColorTab SelectedTab
        {
            // With no cached tab, scans every tab and caches the last highlighted one (the loop
            // does not stop early); returns null if none is highlighted.
            get
            {
                if (_selectedTab == null)
                {
                    foreach (ColorTab ct in _tabList)
                    {
                        if (ct.HighLight)
                        {
                            _selectedTab = ct;

                        }
                    }
                }

                return _selectedTab;
            }
        }

        public int SelectedIndex
        {
            // -1 when no tab is selected or the selected tab is no longer in the list.
            get
            {
                ColorTab ct = this.SelectedTab;
                return _tabList.IndexOf(ct);
            }
        }

        public ColorTabCollection Tabs
        {
            // Returns the live collection; changing it drives page creation, removal and relayout
            // through the handlers.
            get
            {
                return _tabList;
            }
        }


        /// <summary>
        /// Hidden from the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public Panel RightBlank
        {
            get
            {
                return panelTabRight;
            }
        }

        [Browsable(false)]
        public Panel LeftBlank
        {
            get
            {
                return panelTabLeft;
            }
        }

        /// <summary>
        /// Raised only from ct_Click, when a different instance becomes selected.
        /// </summary>
        public event EventHandler SelectedTabChanged;

        /// <summary>
        /// Handlers run before the strip is rebuilt.
        /// </summary>
        private void NotifySelectedTabChanged()
        {
            if (SelectedTabChanged != null)
            {
                SelectedTabChanged(this, EventArgs.Empty);
            }
            RefreshTabPosition();
        }

        /// <summary>
        /// Called through BeginInvoke from tab clicks, so it runs on a pool thread there; OnLoad
        /// calls it synchronously for every tab.
        /// </summary>
        protected abstract void SelectPage(ColorTab ct);

        /// <summary>
        /// Called while inserting, after the tab's Click is wired.
        /// </summary>
        protected abstract void InsertPage(ColorTab ct);

        /// <summary>
        /// Called before the tab leaves the list, after its Click is unwired.
        /// </summary>
        protected abstract void RemovePage(ColorTab ct);

        /// <summary>
        /// Called before clearing, while the tabs are still in the list.
        /// </summary>
        protected abstract void ClearPage();

        /// <summary>
        /// Initailize Tabs
        /// </summary>
        private void InitailizeTabs()
        {
            // The "-ing" handlers wire Click and manage pages before each change; the "-ed"
            // handlers rebuild layout after it.
            _tabList.Cleared += new CollectionClear(_tabList_Cleared);
            _tabList.Clearing += new CollectionClear(_tabList_Clearing);
            _tabList.Inserted += new CollectionChange(_tabList_Inserted);
            _tabList.Inserting += new CollectionChange(_tabList_Inserting);
            _tabList.Removed += new CollectionChange(_tabList_Removed);
            _tabList.Removing += new CollectionChange(_tabList_Removing);

        }

        /// <summary>
        /// Unsubscribing with a new delegate works because delegates compare equal by target and
        /// method.
        /// </summary>
        private void _tabList_Clearing()
        {
            this.ClearPage();

            foreach (Object o in this._tabList)
            {
                ColorTab ct = (ColorTab)o;
                ct.Click -= new EventHandler(ct_Click);
            }

        }

        /// <summary>
        /// Values that are not ColorTab are ignored.
        /// </summary>
        private void _tabList_Inserting(int index, object value)
        {
            ColorTab ct = value as ColorTab;

            if (ct == null)
            {
                return;
            }

            ct.Click += new EventHandler(ct_Click);

            // Clears the highlight on every other tab in the list.
            RefreshTabColor(ct);

            InsertPage(ct);
        }

        /// <summary>
        /// Non-ColorTab values are ignored; the Click must be unwired so a removed tab cannot still
        /// change the selection.
        /// </summary>
        private void _tabList_Removing(int index, object value)
        {
            ColorTab ct = value as ColorTab;

            if (ct == null)
            {
                return;
            }

            ct.Click -= new EventHandler(ct_Click);

            RemovePage(ct);
        }

        /// <summary>
        /// Rebuilds the strip after the collection has changed.
        /// </summary>
        private void _tabList_Cleared()
        {
            RefreshTabPosition();
        }

        private void _tabList_Inserted(int index, object value)
        {
            RefreshTabPosition();
        }

        private void _tabList_Removed(int index, object value)
        {
            RefreshTabPosition();
        }


        /// <summary>
        /// Serves user clicks and arrow-driven selection. It highlights, then requests the page,
        /// then records the tab. Clicking the already-selected tab still re-requests its page but
        /// raises no event.
        /// </summary>
        private void ct_Click(object sender, EventArgs e)
        {
            ColorTab ct = sender as ColorTab;

            RefreshTabColor(ct);

            SelectPage2(ct);

            if (!Object.ReferenceEquals(_selectedTab, ct))
            {
                _selectedTab = ct;

                NotifySelectedTabChanged();
            }
        }

        public TabDockStyle tabDockStyle
        {
            get { return _tabDockStyle; }
            set { _tabDockStyle = value; }
        }
        /// <summary>
        /// Sort Tab
        /// </summary>
        private void RefreshTabPosition()
        {
            // After disposal the panels are gone, so nothing is laid out.
            if (this.IsDisposed)
            {
                return;
            }

            // From another thread, re-runs synchronously on the UI thread; a disposal racing the
            // Invoke surfaces as ObjectDisposedException, which is caught and logged.
            if (this.InvokeRequired)
            {
                try
               {
                    SetCallback d = new SetCallback(RefreshTabPosition);

                    this.Invoke(d);
                }
                catch (ObjectDisposedException e)
                {
                    Console.WriteLine("Caught: {0}", e.Message);
                }
                return;
            }

            // Reentrancy guard: the dock and size changes below raise layout events, and a nested
            // call returns here.
            if (_working)
            {
                Console.WriteLine("ColorTabControl is panelTabRight");
                return;
            }

            _working = true;

            // Suspends every panel so all dock and size changes apply in one pass at ResumeLayout.
            SuspendLayout();
            panelTab.SuspendLayout();
            panelMain.SuspendLayout();
            panelTabBottom.SuspendLayout();
            panelTabMain.SuspendLayout();
            panelTabLeft.SuspendLayout();
            panelTabRight.SuspendLayout();

            // Strip depth is _tabHeight + _bottomOffset, e.g. 48 + 2 = 50 pixels.
            switch (_tabAlign)
            {
                case TabAlignment.Top:
                   
                    RefreshTabLayoutH();
                    panelTab.Dock = DockStyle.Top;
                    panelTab.Height = this._tabHeight + this._bottomOffset;

                    panelTabLeft.Width = this._leftOffset;
                    panelTabRight.Width = this._rightOffset;
                    panelTabLeft.Dock = DockStyle.Left;
                    panelTabMain.Dock = DockStyle.Fill;
                    panelTabRight.Dock = DockStyle.Right;
                    panelTabBottom.Dock = DockStyle.Bottom;
                    break;
                // Strip docked left with its width as the depth; blank panels go top and bottom,
                // and the separator sits on the content side.
                case TabAlignment.Left:

                    RefreshTabLayoutV();
                    panelTab.Dock = DockStyle.Left;
                    panelTab.Width = this._tabHeight + this._bottomOffset;
                    panelTabLeft.Height = this._leftOffset;
                    panelTabLeft.Dock = DockStyle.Top;
                    panelTabRight.Dock = DockStyle.Bottom;
                    panelTabBottom.Dock = DockStyle.Right;
                    break;
                case TabAlignment.Right:
                    RefreshTabLayoutV();
                    panelTab.Dock = DockStyle.Right;
                    panelTab.Width = this._tabHeight + this._bottomOffset;
                    panelTabLeft.Height = this._leftOffset;
                    panelTabLeft.Dock = DockStyle.Top;
                    panelTabMain.Dock = DockStyle.Fill;
                    panelTabRight.Dock = DockStyle.Bottom;
                    panelTabBottom.Dock = DockStyle.Left;
                    break;
                // Separator docked on top so it faces the content above.
                case TabAlignment.Bottom:
                    RefreshTabLayoutH();
                    panelTab.Dock = DockStyle.Bottom;
                    panelTab.Height = this._tabHeight + this._bottomOffset;
                    panelTabLeft.Dock = DockStyle.Left;
                    panelTabRight.Dock = DockStyle.Right;
                    panelTabMain.Dock = DockStyle.Fill;
                    panelTabBottom.Dock = DockStyle.Top;
                    break;
            }

            panelTabMain.ResumeLayout();
            panelTabLeft.ResumeLayout();
            panelTabRight.ResumeLayout();
            panelTab.ResumeLayout();
            panelMain.ResumeLayout();
            panelTabBottom.ResumeLayout();
            ResumeLayout();

            // Cleared only after ResumeLayout, so layout events raised while resuming see _working
            // set and skip.
            _working = false;

        }
        /// <summary>
        /// Stacks tabs from index 0 with no scrolling, showing only as many as fit. Example: panel
        /// height 200, TabWidth 72 → 200/72 = 2 tabs.
        /// </summary>
        protected virtual void RefreshTabLayoutV()
        {
            if (panelTabMain.InvokeRequired )
            {
                SetCallback d = new SetCallback(RefreshTabLayoutV);
                this.Invoke(d);
                return;
            }

            // Controls.Clear removes the tabs from the panel without disposing them, so they can
            // be re-added.
            panelTabMain.Controls.Clear();
            int pages = 0;
            int tabsizetotal = this._tabHeight;
            int maxTabs = this._tabList.Count;
            if (panelTabMain.Height / this._tabWidth < maxTabs)
            {
                maxTabs = panelTabMain.Height / this._tabWidth;
            }

            for (int i = 0; i < maxTabs; i++)
            {
                ColorTab ct = this._tabList[i];

                ct.Left = 0;
                ct.Top = this.TabWidth * pages++;
                ct.Height = this.TabWidth;
                ct.Width = tabsizetotal;
                ct.OptimizeAlignV();
                ct.ImageList = this._imgList;

                panelTabMain.Controls.Add(ct);
            }

            // Remaining height below the tabs, e.g. 240 - 20 - 72*3 = 4.
            this.panelTabRight.Height = this.panelTab.Height - _leftOffset - this.TabWidth * this._tabList.Count;
            this.panelTabBottom.Width = _bottomOffset;
        }

        /// <summary>
        /// Lays out a scrolling window of tabs. It works out how many fit and which comes first,
        /// adds arrows on overflow, keeps the selected tab in view, and places tabs after the left
        /// arrow.
        /// </summary>
        protected virtual void RefreshTabLayoutH()
        {
            if (panelTabMain.InvokeRequired)
            {
                SetCallback d = new SetCallback(RefreshTabLayoutH);
                this.Invoke(d);
                return;
            }


            panelTabMain.ResumeLayout();
            panelTabMain.Controls.Clear();
            int pages = 0;
            int tabsizetotal = this._tabHeight;

            int firstRight = 0;

            int nbOfShow = this._tabList.Count;
            int cur = GetSelectTabIndex();

            // Overflow is tested on the full width, while nbOfShow then excludes both arrows.
            // Example: width 476, TabWidth 72, 8 tabs: 476/72 = 6 < 8, so nbOfShow = (476-50)/72 =
            // 5.
            if (panelTabMain.Width / this._tabWidth < nbOfShow)// tab is too many, may need to add left and right control
            {
                nbOfShow = GetNBOfShowTab();


                // Keeps the window full: with 8 tabs, 5 shown and first 5, 8-5 = 3 < 5, so first
                // becomes 3.
                if (this._tabList.Count - firstTabIndex < nbOfShow)
                {
                    firstTabIndex = this._tabList.Count - nbOfShow;
                }

                //left
                listTabLeft.Top = 0;
                listTabLeft.Left = 0;
                panelTabMain.Controls.Add(listTabLeft);

                //right
                listTabRight.Top = 0;
                listTabRight.Left = panelTabMain.Width - listTabRight.Width;
                panelTabMain.Controls.Add(listTabRight);

                firstRight = listTabLeft.Width;
            }
            else
            {
                // No overflow: every tab is shown from index 0 and the arrows are not re-added.
                firstTabIndex = 0;
            }

            // Moves the window to the selected tab: first 3, 5 shown, cur 1 → first 1; cur 9 →
            // first 5.
            if (cur < firstTabIndex)
            {
                firstTabIndex = cur;
            }
            else if (cur >= firstTabIndex + nbOfShow)
            {
                firstTabIndex = cur - nbOfShow + 1;
            }


            // Enabled state is set even when the arrows are not on the panel.
            listTabLeft.Enabled = firstTabIndex > 0;
            listTabRight.Enabled = firstTabIndex + nbOfShow < this._tabList.Count;




            // Also bounded by Count so a short list never indexes past its end.
            for (int i = firstTabIndex; i < firstTabIndex + nbOfShow && i < this._tabList.Count; i++)
            {
                ColorTab ct = this._tabList[i];

                ct.Top = 0;
                // firstRight is 25 on overflow, else 0; slot 2 lands at 25 + 144 = 169.
                ct.Left = this.TabWidth * pages++ + firstRight;
                ct.Width = this.TabWidth;
                ct.Height = tabsizetotal;
                ct.OptimizeAlignH();
                ct.ImageList = this._imgList;

                panelTabMain.Controls.Add(ct);
            }

            panelTabMain.SuspendLayout();

            this.panelTabBottom.Height = _bottomOffset;
          
        }

        /// <summary>
        /// Integer division floors, e.g. (476-25-25)/72 = 5; a panel narrower than both arrows
        /// gives zero or less.
        /// </summary>
        private int GetNBOfShowTab()
        {
            return (panelTabMain.Width - listTabRight.Width - listTabLeft.Width) / this._tabWidth;
        }

        /// <summary>
        /// Uses each tab's Selected flag, not HighLight, and returns 0 when none is selected or the
        /// list is empty.
        /// </summary>
        private int GetSelectTabIndex()
        {
            int cur = 0;
            for (int i = 0; i < this._tabList.Count; i++)
            {
                if (this._tabList[i].Selected)
                {
                    cur = i;
                    break;
                }
            }
            return cur;
        }

        /// <summary>
        /// Exactly the reference-equal tab is highlighted; a null or foreign ct clears every
        /// highlight.
        /// </summary>
        private void RefreshTabColor(ColorTab ct)
        {
            foreach (ColorTab i in _tabList)
            {
                i.HighLight = (object)ct == (object)i;
            }
        }

        /// <summary>
        /// Set only by RefreshTabPosition during a rebuild; RedrawPosition and _RefreshTabPosition
        /// read it to skip requests.
        /// </summary>
        bool _working = false;

        /// <summary>
        /// Only layout events naming both a control and a property queue a rebuild.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (levent.AffectedControl != null && levent.AffectedProperty != null)
            {
                RedrawPosition();
            }

        }
        /// <summary>
        /// Runs on a pool thread and hands off again through BeginInvoke; RefreshTabPosition then
        /// Invokes onto the UI thread.
        /// </summary>
        void _RefreshTabPosition(object obj)
        {
            if (_working)
            {
                return;
            }

            DlgNoParameter dnp = new DlgNoParameter(this.RefreshTabPosition);
            dnp.BeginInvoke(null, null);
        }

        /// <summary>
        /// Redraw the TabPage
        /// </summary>
        private void RedrawPosition()
        {
            // Invoke needs a window handle, so requests before the handle and Created exist are
            // dropped.
            if (!this.IsHandleCreated)
            {
                return;
            }

            if (!this.Created)
            {
                return;
            }

            if (_working)
            {
                return;
            }

            // Queued so the triggering event returns before the rebuild starts.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this._RefreshTabPosition));


        }

        /// <summary>
        /// Page selection runs asynchronously, so it may finish after SelectedTabChanged has been
        /// raised.
        /// </summary>
        private void SelectPage2(ColorTab ct)
        {
            _SelectPage2(ct);
        }

        void _SelectPage2(object o)
        {
            ColorTab ct = o as ColorTab;

            if (ct == null)
            {
                return;
            }

            DlgOneParameter d1 = new DlgOneParameter(this.SelectPage);

            d1.BeginInvoke(ct, null, null);
        }

        protected override void OnLoad(EventArgs e)
        {
          
            // Each tab's page is selected once, then the first tab is highlighted and its page
            // selected, all before Load handlers run. With no tabs, nothing is selected.
            SelectPage3();

            base.OnLoad(e);
        }

        /// <summary>
        /// Selects each page in order on the UI thread, then re-selects the first so it ends up
        /// shown. _selectedTab is not set here, so SelectedTab later finds tab 0 through its
        /// highlight.
        /// </summary>
        private void SelectPage3()
        {
            foreach( ColorTab ct in this.Tabs)
            {
                SelectPage(ct);
            }

            if (this.Tabs.Count > 0)
            {
                RefreshTabColor(this.Tabs[0]);
                SelectPage(this.Tabs[0]);
                RefreshTabPosition();
            }
        }

        /// <summary>
        /// Both resize notifications queue a rebuild; the guards in RedrawPosition drop early ones.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            RedrawPosition();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            RedrawPosition();
        }

        /// <summary>
        /// Copies the font to every tab in the collection, including hidden ones; the arrow tabs
        /// keep their own.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            foreach (Object o in this.Tabs)
            {
                ((ColorTab)o).Font = this.Font;
            }
        }

    }
}
