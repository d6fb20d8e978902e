/*
 * Exercises the form by reaching its private controls through reflection: the field listView1 and
 * fields named simpleButton plus an action name. It stands in for user input by calling the list
 * view's protected On... methods, which raise the public events. xUnit builds a new instance for
 * each test, so every test starts from the constructor's state, and Dispose closes the window.
 */
namespace LANNOLOR.Amelia.Tools.BookmarkUI.Tests
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using CABDevExpress.SmartPartInfos;

    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;

    using LANNOLOR.Amelia.DataModule.Interface.Services;
    using LANNOLOR.Amelia.MapView.Interface.Services;

    using Microsoft.Practices.CompositeUI;

    using Xunit;

    /// <summary>
    /// Each test opens the tool as the example program does, with "Bookmark 1" (0 0 4 4) in the
    /// table and the map at "10 20 30 40", and drives it through its controls. The host's
    /// "MapInitialized" topic is fired where a test needs it.
    /// </summary>
    public class BookmarkToolTests : IDisposable
    {
        /// <summary>
        /// The work item only records subscriptions for forms built by its own AddNew, so Fire in a
        /// test reaches only this test's form.
        /// </summary>
        private readonly WorkItem workItem = new WorkItem();
        /// <summary>
        /// Kept as a field so tests can read rows directly and add rows without going through the
        /// form.
        /// </summary>
        private readonly BookmarkTable table = new BookmarkTable();
        /// <summary>
        /// Add must save these four numbers, and actions that should change nothing are checked
        /// against this text.
        /// </summary>
        private readonly MapExtentBox map = new MapExtentBox { Text = "10 20 30 40" };
        private readonly Form window = new Form();
        private readonly BookmarkForm form;
        private bool loaded;

        public BookmarkToolTests()
        {
            // No row is named "Bookmark 1" yet, so SaveBookmark's counter stops at 1 and that
            // becomes the name.
            this.table.SaveBookmark(0, 0, 4, 4);
            this.workItem.Services.Add<IDataTableContainer>(new DataTableContainer { { "m_Bookmark", this.table } });
            this.workItem.Services.Add<IMapBookmarkManager>(this.map);
            this.form = this.workItem.AddNew<BookmarkForm>();
            // The handler is attached before the form joins a shown window, so a Load raised by
            // Show is seen.
            this.form.Load += (sender, e) => this.loaded = true;
            this.window.Controls.Add(this.form);
            // Nothing fires MapInitialized here, yet the first test expects the list to hold
            // "Bookmark 1" and loaded to be true after this call.
            this.window.Show();
        }

        private ListView List
        {
            get { return this.Field<ListView>("listView1"); }
        }

        private string[] Names
        {
            get { return this.List.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray(); }
        }

        public void Dispose()
        {
            this.window.Dispose();
        }

        [Fact]
        public void OpenShowsTheTableInAFloatingWindowWithTargetActionsOnlyForASelection()
        {
            var info = (DockManagerSmartPartInfo)this.form.GetSmartPartInfo(typeof(DockManagerSmartPartInfo));
            // FloatSize and FloatLocation are compared through their ToString text.
            Assert.Equal(new[] { "Bookmarks", "Float", "{Width=220, Height=350}", "{X=100,Y=100}" },
                new[] { info.Title, info.Dock.ToString(), info.FloatSize.ToString(), info.FloatLocation.ToString() });
            // Any type other than DockManagerSmartPartInfo must give null.
            Assert.Null(this.form.GetSmartPartInfo(typeof(object)));
            // Field suffixes differ from captions: "ZoomTo" is captioned "Zoom to".
            Assert.Equal(new[] { "Add", "Remove", "Zoom to", "Remove All", "Pan to" },
                new[] { "Add", "Remove", "ZoomTo", "RemoveAll", "PanTo" }.Select(name => this.Button(name).Text));
            Assert.Equal(new[] { "Bookmark 1" }, this.Names);
            Assert.True(this.loaded);

            // These three act on the selected bookmark; Add and RemoveAll are expected to stay
            // usable without one.
            string[] targetActions = { "ZoomTo", "PanTo", "Remove" };
            Assert.All(targetActions, name => Assert.False(this.Button(name).Enabled));
            this.List.Items[0].Selected = true;
            Assert.All(targetActions, name => Assert.True(this.Button(name).Enabled));
            this.List.Items[0].Selected = false;
            Assert.All(targetActions, name => Assert.False(this.Button(name).Enabled));
        }

        [Fact]
        public void MapInitializedRebuildsTheListFromTheTable()
        {
            // With an item selected beforehand, the last assertion shows that the rebuild clears
            // the selection and disables the target actions again.
            this.List.Items[0].Selected = true;
            // This row bypasses the form, so only the rebuild on MapInitialized can bring it into
            // the list.
            this.table.SaveBookmark(1, 2, 3, 4);
            this.workItem.Fire("MapInitialized", this, null);
            Assert.Equal(new[] { "Bookmark 1", "Bookmark 2" }, this.Names);
            Assert.False(this.Button("ZoomTo").Enabled);
        }

        [Fact]
        public void AddSavesTheMapExtentAndListsTheTablesName()
        {
            this.Button("Add").PerformClick();
            // The map text "10 20 30 40" is saved as doubles, and the name comes from the table:
            // "Bookmark 2", since "Bookmark 1" is taken.
            Assert.Equal(new object[] { "Bookmark 2", 10d, 20d, 30d, 40d }, this.table.GetRow("Bookmark 2").Data);
            Assert.Equal(new[] { "Bookmark 1", "Bookmark 2" }, this.Names);
        }

        [Fact]
        public void ZoomToByButtonOrDoubleClickShowsTheBookmark()
        {
            this.List.Items[0].Selected = true;
            this.Button("ZoomTo").PerformClick();
            Assert.Equal("0 0 4 4", this.map.Text);

            // Resetting the map first shows that the double click itself moved it.
            this.map.Text = "10 20 30 40";
            this.Raise(this.List, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal("0 0 4 4", this.map.Text);
        }

        [Fact]
        public void PanToCentresTheMapOnTheBookmarkAndKeepsItsSize()
        {
            this.List.Items[0].Selected = true;
            this.Button("PanTo").PerformClick();
            // The current extent 10 20 30 40 gives half-sizes of 10 and 10. Bookmark 0 0 4 4 has
            // its centre at (2, 2), so the result is 2±10 on both axes.
            Assert.Equal("-8 -8 12 12", this.map.Text);
        }

        [Fact]
        public void RemoveByButtonOrDeleteKeyDropsTheBookmark()
        {
            // A second row means that removing item 0 leaves "Bookmark 2" at index 0 for the
            // Delete-key step.
            this.Button("Add").PerformClick();
            this.List.Items[0].Selected = true;
            this.Button("Remove").PerformClick();
            Assert.Equal(new[] { "Bookmark 2" }, this.table.GetBookmarkList());
            Assert.Equal(new[] { "Bookmark 2" }, this.Names);

            this.List.Items[0].Selected = true;
            this.Raise(this.List, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Empty(this.table.GetBookmarkList());
            Assert.Empty(this.Names);
        }

        [Fact]
        public void RemoveAllEmptiesTableAndList()
        {
            this.Button("Add").PerformClick();
            this.Button("RemoveAll").PerformClick();
            Assert.Empty(this.table.GetBookmarkList());
            Assert.Empty(this.Names);
        }

        [Fact]
        public void RenameRenamesTheRowUnlessTheEditIsCancelled()
        {
            this.List.Items[0].Selected = true;
            // A LabelEditEventArgs without a label carries a null Label, which Windows Forms uses
            // for a cancelled edit, so the table must keep its name.
            this.Raise(this.List, "OnKeyDown", new KeyEventArgs(Keys.F2));
            this.Raise(this.List, "OnAfterLabelEdit", new LabelEditEventArgs(0));
            Assert.Equal(new[] { "Bookmark 1" }, this.table.GetBookmarkList());

            this.Raise(this.List, "OnAfterLabelEdit", new LabelEditEventArgs(0, "Home"));
            Assert.Equal(new[] { "Home" }, this.table.GetBookmarkList());
        }

        [Fact]
        public void GetBookmarkGivesTheSavedExtentOrNull()
        {
            // The extent is rebuilt from the table row; a name with no row gives null.
            var extent = this.form.GetBookmark("Bookmark 1");
            Assert.Equal(new[] { 0d, 0d, 4d, 4d },
                new[] { extent.LowerLeftPoint.X, extent.LowerLeftPoint.Y, extent.UpperRightPoint.X, extent.UpperRightPoint.Y });
            Assert.Null(this.form.GetBookmark("Bookmark 2"));
        }

        [Fact]
        public void ActionsLeftWithoutASelectionChangeNothing()
        {
            // Removing the selected item leaves the target actions enabled with nothing selected.
            this.Button("Add").PerformClick();
            this.List.Items[0].Selected = true;
            this.Button("Remove").PerformClick();
            foreach (string name in new[] { "ZoomTo", "PanTo", "Remove" })
                this.Button(name).PerformClick();
            this.Raise(this.List, "OnDoubleClick", EventArgs.Empty);
            this.Raise(this.List, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            // Nothing may move the map or drop the remaining row while nothing is selected.
            Assert.Equal("10 20 30 40", this.map.Text);
            Assert.Equal(new[] { "Bookmark 2" }, this.table.GetBookmarkList());
        }

        private SimpleButton Button(string name)
        {
            return this.Field<SimpleButton>("simpleButton" + name);
        }

        private T Field<T>(string name)
        {
            // GetField gives null for a field that does not exist, so a renamed control field
            // shows up as a NullReferenceException here.
            return (T)typeof(BookmarkForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.form);
        }

        private void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up by name on the control's runtime type; a misspelt name gives
            // null and fails at Invoke.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}
