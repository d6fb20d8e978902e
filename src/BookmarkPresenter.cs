/*
 * Connects the bookmark view to two services. The first is a bookmark table fetched from the work
 * item's data table container under the key "m_Bookmark". The second is an IMapBookmarkManager
 * from the root work item that reads and sets the map extent. The table is resolved in OnViewSet,
 * so methods that touch it need the view to be set first. The map manager is looked up on first
 * use and cached. Each extent is stored as four numbers: lower-left X and Y, then upper-right X
 * and Y.
 */
namespace LANNOLOR.Amelia.Tools.BookmarkUI
{
    using System;
    using System.Collections.Generic;

    using CABDevExpress.SmartPartInfos;

    using DevExpress.XtraBars.Docking;

    using LANNOLOR.Amelia.DataModule.Interface.Services;
    using LANNOLOR.Amelia.Infrastructure.Interface;
    using LANNOLOR.Amelia.MapView.Interface.Services;
    using LANNOLOR.Amelia.SharedComponents;
    using LANNOLOR.Amelia.Tools.BookmarkUI.Properties;

    using Microsoft.Practices.CompositeUI.SmartParts;

    public class BookmarkPresenter : Presenter<IBookmarkFrom>
    {
        #region fields
        private IMSBookmarkTable _bookmarkTable;
        private IMapBookmarkManager _mapBookmarkManager;

        #endregion

        #region properties
        /// <summary>
        /// Queried from the table on every access, not cached.
        /// </summary>
        public List<string> BookmarkList
        {
            get
            {
                return this._bookmarkTable.GetBookmarkList();
            }
        }

        private IMapBookmarkManager MapBookmarkManager
        {
            get
            {
                return this._mapBookmarkManager ?? (this._mapBookmarkManager = this.WorkItem.RootWorkItem.Services.Get<IMapBookmarkManager>());
            }
        }

        #endregion

        #region methods
        /// <summary>
        /// Saves the current map extent's corners in lower-left, upper-right order and returns the
        /// name the table gives the new bookmark.
        /// </summary>
        public string AddBookmark()
        {
            Rectangle ext = this.MapBookmarkManager.GetExtent();
            return this._bookmarkTable.SaveBookmark(ext.LowerLeftPoint.X, ext.LowerLeftPoint.Y,
                ext.UpperRightPoint.X, ext.UpperRightPoint.Y);
        }

        public void DeleteBookmark(string muid)
        {
            this._bookmarkTable.DeleteBookmark(muid);
        }

        /// <summary>
        /// The name list is fetched once before the loop, and each entry is then deleted one by
        /// one.
        /// </summary>
        public void ClearAll()
        {
            foreach (string muid in this._bookmarkTable.GetBookmarkList())
            {
                this._bookmarkTable.DeleteBookmark(muid);
            }
        }

        /// <summary>
        /// Row columns 1 to 4 hold the corners in the order AddBookmark saved them. For example,
        /// values 10, 20, 30, 40 give lower-left (10, 20) and upper-right (30, 40).
        /// </summary>
        public Rectangle GetExtent(string muid)
        {
            IRowData row = ((IMUTable)this._bookmarkTable).GetRow(muid);
            return new Rectangle
                {
                    LowerLeftPoint = { X = Convert.ToDouble(row.Data[1]), Y = Convert.ToDouble(row.Data[2]) },
                    UpperRightPoint = { X = Convert.ToDouble(row.Data[3]), Y = Convert.ToDouble(row.Data[4]) }
                };
        }

        public void ZoomToExtent(string muid)
        {
            this.MapBookmarkManager.ZoomTo(this.GetExtent(muid));
        }

        public void PanToExtent(string muid)
        {
            this.MapBookmarkManager.PanTo(this.GetExtent(muid));
        }

        public void RenameBookmark(string oldName, string newName)
        {
            this._bookmarkTable.RenameBookmark(oldName, newName);
        }

        /// <summary>
        /// Types not derived from DockManagerSmartPartInfo come back as null from the as cast.
        /// Matching types are set to float at 220×350, placed at (100, 100).
        /// </summary>
        internal ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            var smartPartInfo = Activator.CreateInstance(smartPartInfoType) as DockManagerSmartPartInfo;
            if (smartPartInfo != null)
            {
                smartPartInfo.Title = Resources.BookmarkToolTitle;
                smartPartInfo.Dock = DockingStyle.Float;
                smartPartInfo.FloatSize = new System.Drawing.Size(220, 350);
                smartPartInfo.FloatLocation = new System.Drawing.Point(100, 100);
            }

            return smartPartInfo;
        }

        /// <summary>
        /// The as cast leaves _bookmarkTable null if the "m_Bookmark" entry is not an
        /// IMSBookmarkTable.
        /// </summary>
        protected override void OnViewSet()
        {
            this._bookmarkTable = this.WorkItem.Services.Get<IDataTableContainer>()["m_Bookmark"] as IMSBookmarkTable;
            base.OnViewSet();
        }
        #endregion
    }
}
