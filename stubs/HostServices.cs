// Stand-ins for the host's services: the data module's table container and bookmark table, kept
// in memory, and the map view, which is not rebuilt: a text box holds the map's current extent
// as "llx lly urx ury".
namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    using System.Collections.Generic;

    public class DataTableContainer : Dictionary<string, object>, IDataTableContainer
    {
    }

    public class BookmarkRow : IRowData
    {
        public object[] Data { get; set; }
    }

    /// <summary>Each row holds the name, then lower-left X, Y and upper-right X, Y.</summary>
    public class BookmarkTable : IMSBookmarkTable, IMUTable
    {
        private readonly List<BookmarkRow> rows = new List<BookmarkRow>();

        public List<string> GetBookmarkList()
        {
            return this.rows.ConvertAll(row => (string)row.Data[0]);
        }

        public string SaveBookmark(double lowerLeftX, double lowerLeftY, double upperRightX, double upperRightY)
        {
            int number = 1;
            while (this.GetRow("Bookmark " + number) != null)
                number++;

            string name = "Bookmark " + number;
            this.rows.Add(new BookmarkRow { Data = new object[] { name, lowerLeftX, lowerLeftY, upperRightX, upperRightY } });
            return name;
        }

        public void DeleteBookmark(string muid)
        {
            this.rows.Remove((BookmarkRow)this.GetRow(muid));
        }

        public void RenameBookmark(string oldName, string newName)
        {
            this.GetRow(oldName).Data[0] = newName;
        }

        public IRowData GetRow(string muid)
        {
            return this.rows.Find(row => (string)row.Data[0] == muid);
        }
    }
}

namespace LANNOLOR.Amelia.MapView.Interface.Services
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;

    using LANNOLOR.Amelia.SharedComponents;

    public class MapExtentBox : TextBox, IMapBookmarkManager
    {
        public Rectangle GetExtent()
        {
            double[] values = Array.ConvertAll(
                this.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries),
                value => double.Parse(value, CultureInfo.InvariantCulture));
            return new Rectangle
                {
                    LowerLeftPoint = { X = values[0], Y = values[1] },
                    UpperRightPoint = { X = values[2], Y = values[3] }
                };
        }

        public void ZoomTo(Rectangle extent)
        {
            this.ShowExtent(extent.LowerLeftPoint.X, extent.LowerLeftPoint.Y, extent.UpperRightPoint.X, extent.UpperRightPoint.Y);
        }

        /// <summary>Keeps the current width and height, centred on the given extent's centre.</summary>
        public void PanTo(Rectangle extent)
        {
            Rectangle current = this.GetExtent();
            double halfWidth = (current.UpperRightPoint.X - current.LowerLeftPoint.X) / 2;
            double halfHeight = (current.UpperRightPoint.Y - current.LowerLeftPoint.Y) / 2;
            double centreX = (extent.LowerLeftPoint.X + extent.UpperRightPoint.X) / 2;
            double centreY = (extent.LowerLeftPoint.Y + extent.UpperRightPoint.Y) / 2;
            this.ShowExtent(centreX - halfWidth, centreY - halfHeight, centreX + halfWidth, centreY + halfHeight);
        }

        private void ShowExtent(params double[] values)
        {
            this.Text = string.Join(" ", Array.ConvertAll(values, value => value.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
