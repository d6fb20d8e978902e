/*
 * A dockable control that lists map bookmark names and lets the user add, remove, rename, zoom to
 * and pan to them, handing each action to a BookmarkPresenter. The object builder creates the
 * presenter and passes it in through the write-only Presenter property, which also gives the
 * presenter this view. Every other member uses that presenter. The list is filled on load and
 * rebuilt whenever a "MapInitialized" event arrives on the UI thread. Button and key handlers take
 * the selected item's text as the bookmark name. They then edit the ListView directly to match the
 * presenter's table, without reloading it.
 */
namespace LANNOLOR.Amelia.Tools.BookmarkUI
{
    using System;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    using LANNOLOR.Amelia.Infrastructure.Interface;
    using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
    using LANNOLOR.Amelia.SharedComponents;
    using LANNOLOR.Amelia.Tools.BookmarkUI.Properties;

    using Microsoft.Practices.CompositeUI.EventBroker;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using Microsoft.Practices.ObjectBuilder;

    using EventArgs = LANNOLOR.Amelia.Infrastructure.Interface.EventArgs<LANNOLOR.Amelia.Infrastructure.Interface.Enum.InvokeReason>;

    [SmartPart]
    public class BookmarkForm : UserControl, IBookmarkFrom, ISmartPartInfoProvider
    {
        #region fields
        private BookmarkPresenter _presenter;

        private System.ComponentModel.IContainer components;
        private SimpleButton simpleButtonAdd;
        private SimpleButton simpleButtonRemove;
        private SimpleButton simpleButtonZoomTo;
        private SimpleButton simpleButtonRemoveAll;
        private SimpleButton simpleButtonPanTo;
        private ListView listView1;

        #endregion

        public BookmarkForm()
        {
            InitializeComponent();

            // Single selection, so reading SelectedItems[0] in the handlers always covers the
            // whole selection.
            this.listView1.View = View.List;
            this.listView1.MultiSelect = false;
            // Localized texts replace the literal captions set in InitializeComponent.
            this.simpleButtonAdd.Text = Resources.BookmarkForm_Add;
            this.simpleButtonRemove.Text = Resources.BookmarkForm_Remove;
            this.simpleButtonZoomTo.Text = Resources.BookmarkForm_Zoom_to;
            this.simpleButtonRemoveAll.Text = Resources.BookmarkForm_Remove_All;
            this.simpleButtonPanTo.Text = Resources.BookmarkForm_Pan_to;
        }

        /// <summary>
        /// Must be set before the control loads, since every handler and OnLoad dereference
        /// _presenter.
        /// </summary>
        [CreateNew]
        public BookmarkPresenter Presenter
        {
            set
            {
                this._presenter = value;
                this._presenter.View = this;
            }
        }

        /// <summary>
        /// Placement comes from the presenter, which returns null for info types that are not
        /// DockManagerSmartPartInfo.
        /// </summary>
        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return this._presenter.GetSmartPartInfo(smartPartInfoType);
        }

        /// <summary>
        /// Rebuilds the list from scratch, which leaves nothing selected. The selection handler is
        /// then called directly (it ignores its arguments) so Zoom to, Pan to and Remove are
        /// disabled to match.
        /// </summary>
        [EventSubscription("MapInitialized", ThreadOption.UserInterface)]
        public void UpdateBookmarkList(object sender, EventArgs e)
        {
            this.listView1.Items.Clear();
            foreach (string bookmarkName in this._presenter.BookmarkList)
            {
                this.listView1.Items.Add(bookmarkName);
            }

            this.ListView1_ItemSelectionChanged(this, null);
        }

        /// <summary>
        /// The presenter saves the current map extent and returns the name the table assigned; only
        /// that one item is appended.
        /// </summary>
        public void AddBookmark()
        {            
            string name = this._presenter.AddBookmark();
            this.listView1.Items.Add(name);
        }

        /// <summary>
        /// Unknown names return null rather than reaching the table's row lookup.
        /// </summary>
        public Rectangle GetBookmark(string bookmark)
        {
            return this._presenter.BookmarkList.Contains(bookmark) ? this._presenter.GetExtent(bookmark) : null;
        }

        /// <summary>
        /// The list is filled before the presenter is told the view is ready, and base.OnLoad runs
        /// last.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            this.UpdateBookmarkList(this, null);
            this._presenter.OnViewReady();
            base.OnLoad(e);
        }

        /// <summary>
        /// Does nothing without a selection; double-clicking the list also lands here.
        /// </summary>
        private void SimpleButtonZoomTo_Click(object sender, System.EventArgs e)
        {
            if (this.listView1.SelectedItems.Count == 0)
                return;

            string bookmarkName = this.listView1.SelectedItems[0].Text;
            this._presenter.ZoomToExtent(bookmarkName);
        }

        private void SimpleButtonPanTo_Click(object sender, System.EventArgs e)
        {
            if (this.listView1.SelectedItems.Count == 0)
                return;

            string bookmarkName = this.listView1.SelectedItems[0].Text;
            this._presenter.PanToExtent(bookmarkName);
        }

        private void SimpleButtonAdd_Click(object sender, System.EventArgs e)
        {
            this.AddBookmark();
        }

        /// <summary>
        /// The table entry is deleted before the list item is removed; the Delete key also lands
        /// here.
        /// </summary>
        private void SimpleButtonRemove_Click(object sender, System.EventArgs e)
        {
            if (this.listView1.SelectedItems.Count == 0)
                return;

            string bookmarkName = this.listView1.SelectedItems[0].Text;
            this._presenter.DeleteBookmark(bookmarkName);
            this.listView1.Items.Remove(this.listView1.SelectedItems[0]);
        }

        /// <summary>
        /// Remove All stays enabled whatever the selection, so this also runs on an empty list.
        /// </summary>
        private void SimpleButtonRemoveAll_Click(object sender, System.EventArgs e)
        {
            this._presenter.ClearAll();
            this.listView1.Items.Clear();
        }

        /// <summary>
        /// Label is null when the edit is cancelled. At this point the item still shows its old
        /// text, which is passed as the old name.
        /// </summary>
        private void ListView1_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label == null)
                return;

            string bookmarkName = this.listView1.SelectedItems[0].Text;
            this._presenter.RenameBookmark(bookmarkName, e.Label);
        }

        /// <summary>
        /// F2 starts renaming the single selected item; Delete reuses the Remove handler.
        /// </summary>
        private void ListView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 && this.listView1.SelectedItems.Count == 1)
                this.listView1.SelectedItems[0].BeginEdit();
            if (e.KeyCode == Keys.Delete && this.listView1.SelectedItems.Count > 0)
                this.SimpleButtonRemove_Click(sender, e);
        }

        private void ListView1_DoubleClick(object sender, System.EventArgs e)
        {
            this.SimpleButtonZoomTo_Click(sender, e);
        }

        /// <summary>
        /// Add and Remove All are not touched here and stay enabled.
        /// </summary>
        private void ListView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            bool itemSelected = this.listView1.SelectedItems.Count > 0;
            this.simpleButtonZoomTo.Enabled = itemSelected;
            this.simpleButtonPanTo.Enabled = itemSelected;
            this.simpleButtonRemove.Enabled = itemSelected;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Ascending sorting keeps names alphabetical however they were added. HideSelection false
        /// keeps the selection visible while a button has focus, and LabelEdit enables renaming.
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButtonAdd = new SimpleButton();
            this.simpleButtonRemove = new SimpleButton();
            this.simpleButtonZoomTo = new SimpleButton();
            this.simpleButtonRemoveAll = new SimpleButton();
            this.simpleButtonPanTo = new SimpleButton();
            this.listView1 = new ListView();
            this.SuspendLayout();

            this.simpleButtonAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.simpleButtonAdd.Location = new System.Drawing.Point(384, 61);
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonAdd.TabIndex = 0;
            this.simpleButtonAdd.Text = "Add";
            this.simpleButtonAdd.Click += new System.EventHandler(this.SimpleButtonAdd_Click);

            this.simpleButtonRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.simpleButtonRemove.Location = new System.Drawing.Point(384, 90);
            this.simpleButtonRemove.Name = "simpleButtonRemove";
            this.simpleButtonRemove.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonRemove.TabIndex = 1;
            this.simpleButtonRemove.Text = "Remove";
            this.simpleButtonRemove.Click += new System.EventHandler(this.SimpleButtonRemove_Click);

            this.simpleButtonZoomTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.simpleButtonZoomTo.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleButtonZoomTo.Appearance.Options.UseFont = true;
            this.simpleButtonZoomTo.Location = new System.Drawing.Point(384, 3);
            this.simpleButtonZoomTo.Name = "simpleButtonZoomTo";
            this.simpleButtonZoomTo.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonZoomTo.TabIndex = 3;
            this.simpleButtonZoomTo.Text = "Zoom to";
            this.simpleButtonZoomTo.Click += new System.EventHandler(this.SimpleButtonZoomTo_Click);

            this.simpleButtonRemoveAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.simpleButtonRemoveAll.Location = new System.Drawing.Point(384, 119);
            this.simpleButtonRemoveAll.Name = "simpleButtonRemoveAll";
            this.simpleButtonRemoveAll.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonRemoveAll.TabIndex = 4;
            this.simpleButtonRemoveAll.Text = "Remove All";
            this.simpleButtonRemoveAll.Click += new System.EventHandler(this.SimpleButtonRemoveAll_Click);

            this.simpleButtonPanTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.simpleButtonPanTo.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleButtonPanTo.Appearance.Options.UseFont = true;
            this.simpleButtonPanTo.Location = new System.Drawing.Point(384, 32);
            this.simpleButtonPanTo.Name = "simpleButtonPanTo";
            this.simpleButtonPanTo.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonPanTo.TabIndex = 5;
            this.simpleButtonPanTo.Text = "Pan to";
            this.simpleButtonPanTo.Click += new System.EventHandler(this.SimpleButtonPanTo_Click);

            this.listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView1.HideSelection = false;
            this.listView1.LabelEdit = true;
            this.listView1.Location = new System.Drawing.Point(3, 3);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(375, 324);
            this.listView1.Sorting = SortOrder.Ascending;
            this.listView1.TabIndex = 6;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.AfterLabelEdit += new LabelEditEventHandler(this.ListView1_AfterLabelEdit);
            this.listView1.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.ListView1_ItemSelectionChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.ListView1_DoubleClick);
            this.listView1.KeyDown += new KeyEventHandler(this.ListView1_KeyDown);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.simpleButtonPanTo);
            this.Controls.Add(this.simpleButtonRemoveAll);
            this.Controls.Add(this.simpleButtonZoomTo);
            this.Controls.Add(this.simpleButtonRemove);
            this.Controls.Add(this.simpleButtonAdd);
            this.Name = "BookmarkForm";
            this.Size = new System.Drawing.Size(462, 330);
            this.ResumeLayout(false);
        }
    }
}
