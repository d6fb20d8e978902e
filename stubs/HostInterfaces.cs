// Stand-in for the host application's interface assemblies (infrastructure, shared components,
// data module and map view): only the types and members that the bookmark module calls.
namespace LANNOLOR.Amelia.Infrastructure.Interface
{
    using Microsoft.Practices.CompositeUI;

    public abstract class Presenter<TView>
    {
        private TView view;

        public WorkItem WorkItem { get; set; }

        public TView View
        {
            get
            {
                return this.view;
            }

            set
            {
                this.view = value;
                this.OnViewSet();
            }
        }

        public virtual void OnViewReady()
        {
        }

        protected virtual void OnViewSet()
        {
        }
    }

    public class EventArgs<T> : System.EventArgs
    {
    }
}

namespace LANNOLOR.Amelia.Infrastructure.Interface.Enum
{
    public enum InvokeReason
    {
    }
}

namespace LANNOLOR.Amelia.SharedComponents
{
    public class Point
    {
        public double X { get; set; }

        public double Y { get; set; }
    }

    public class Rectangle
    {
        public Point LowerLeftPoint { get; } = new Point();

        public Point UpperRightPoint { get; } = new Point();
    }
}

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    using System.Collections.Generic;

    public interface IDataTableContainer
    {
        object this[string tableKey] { get; }
    }

    public interface IRowData
    {
        object[] Data { get; }
    }

    public interface IMUTable
    {
        IRowData GetRow(string muid);
    }

    public interface IMSBookmarkTable
    {
        List<string> GetBookmarkList();

        /// <summary>Saves an extent and gives the name that the table assigns to it.</summary>
        string SaveBookmark(double lowerLeftX, double lowerLeftY, double upperRightX, double upperRightY);

        void DeleteBookmark(string muid);

        void RenameBookmark(string oldName, string newName);
    }
}

namespace LANNOLOR.Amelia.MapView.Interface.Services
{
    using LANNOLOR.Amelia.SharedComponents;

    public interface IMapBookmarkManager
    {
        Rectangle GetExtent();

        void ZoomTo(Rectangle extent);

        void PanTo(Rectangle extent);
    }
}
