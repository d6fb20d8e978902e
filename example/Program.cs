/*
 * Runs the bookmark form in a small Windows Forms host. A work item gets a data table container
 * whose "m_Bookmark" entry holds an in-memory bookmark table, and a text box that implements the
 * map bookmark manager. The form is built through the work item and placed in a floating window
 * laid out from its docking info. Once the main window is shown, the floating window opens and the
 * "MapInitialized" topic is fired.
 */
namespace LANNOLOR.Amelia.Tools.BookmarkUI.Example
{
    using System;
    using System.Windows.Forms;

    using CABDevExpress.SmartPartInfos;

    using LANNOLOR.Amelia.DataModule.Interface.Services;
    using LANNOLOR.Amelia.MapView.Interface.Services;

    using Microsoft.Practices.CompositeUI;

    /// <summary>
    /// Does the host's part: the services, the bookmark tool's window and the "MapInitialized" topic.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            WorkItem workItem = new WorkItem();
            // The map's extent is read back by parsing this text, so it must hold four
            // space-separated numbers in the order shown in the window title.
            MapExtentBox map = new MapExtentBox { Dock = DockStyle.Top, Text = "0 0 100 100" };
            // The tests register their table under the same "m_Bookmark" key.
            workItem.Services.Add<IDataTableContainer>(new DataTableContainer { { "m_Bookmark", new BookmarkTable() } });
            workItem.Services.Add<IMapBookmarkManager>(map);

            Form mainWindow = new Form { Text = "Map extent (llx lly urx ury)" };
            mainWindow.Controls.Add(map);

            // AddNew, unlike new, assigns the work item, fills [CreateNew] properties and records
            // [EventSubscription] methods, so the Fire call below can reach the form.
            BookmarkForm bookmarkForm = workItem.AddNew<BookmarkForm>();
            DockManagerSmartPartInfo info = (DockManagerSmartPartInfo)bookmarkForm.GetSmartPartInfo(typeof(DockManagerSmartPartInfo));
            // StartPosition must be Manual, or Windows Forms places the window itself and ignores
            // Location.
            Form floatWindow = new Form
                {
                    Text = info.Title,
                    StartPosition = FormStartPosition.Manual,
                    Location = info.FloatLocation,
                    Size = info.FloatSize
                };
            bookmarkForm.Dock = DockStyle.Fill;
            floatWindow.Controls.Add(bookmarkForm);

            // Show(mainWindow) makes the main window the owner of the floating window. The topic
            // is fired on the UI thread, after both windows are up.
            mainWindow.Shown += delegate
                {
                    floatWindow.Show(mainWindow);
                    workItem.Fire("MapInitialized", mainWindow, null);
                };
            Application.Run(mainWindow);
        }
    }
}
