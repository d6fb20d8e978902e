// Stand-in for the DevExpress controls and the CAB DevExpress kit that the bookmark module uses:
// a plain Windows Forms button with an appearance font, and the docking smart part info.
namespace DevExpress.XtraEditors
{
    using System.Drawing;
    using System.Windows.Forms;

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The appearance font while Appearance.Options.UseFont is true.</summary>
        public override Font Font
        {
            get { return this.Appearance.Options.UseFont ? this.Appearance.Font : base.Font; }
            set { base.Font = value; }
        }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle
    {
        Float
    }
}

namespace CABDevExpress.SmartPartInfos
{
    using System.Drawing;

    using DevExpress.XtraBars.Docking;

    using Microsoft.Practices.CompositeUI.SmartParts;

    /// <summary>How the host docks a smart part: here only read by the host's part.</summary>
    public class DockManagerSmartPartInfo : ISmartPartInfo
    {
        public string Title { get; set; }

        public DockingStyle Dock { get; set; }

        public Size FloatSize { get; set; }

        public Point FloatLocation { get; set; }
    }
}
