namespace LANNOLOR.Amelia.Tools.BookmarkUI.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("LANNOLOR.Amelia.Tools.BookmarkUI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string BookmarkForm_Add
        {
            get
            {
                return ResourceManager.GetString("BookmarkForm_Add", resourceCulture);
            }
        }

        internal static string BookmarkForm_Pan_to
        {
            get
            {
                return ResourceManager.GetString("BookmarkForm_Pan_to", resourceCulture);
            }
        }

        internal static string BookmarkForm_Remove
        {
            get
            {
                return ResourceManager.GetString("BookmarkForm_Remove", resourceCulture);
            }
        }

        internal static string BookmarkForm_Remove_All
        {
            get
            {
                return ResourceManager.GetString("BookmarkForm_Remove_All", resourceCulture);
            }
        }

        internal static string BookmarkForm_Zoom_to
        {
            get
            {
                return ResourceManager.GetString("BookmarkForm_Zoom_to", resourceCulture);
            }
        }

        internal static string BookmarkToolTitle
        {
            get
            {
                return ResourceManager.GetString("BookmarkToolTitle", resourceCulture);
            }
        }
    }
}
