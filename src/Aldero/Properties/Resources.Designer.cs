//------------------------------------------------------------------------------
// Strongly typed access to Properties/Resources.resx (the images are blank placeholders).
//------------------------------------------------------------------------------
namespace Aldero.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Aldero.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap add {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("add", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ArrangeSideBySideHS {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ArrangeSideBySideHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Book_openHS {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Book_openHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Calendar_scheduleHS {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Calendar_scheduleHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap CLSDFOLD {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CLSDFOLD", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OPENFOLD {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OPENFOLD", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Delete {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Delete", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Delete1 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Delete1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap DOC {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DOC", resourceCulture); }
        }

        internal static System.Drawing.Bitmap document {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("document", resourceCulture); }
        }

        internal static System.Drawing.Bitmap EditTableHS {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("EditTableHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap exitPng {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("exitPng", resourceCulture); }
        }

        internal static System.Drawing.Bitmap FindHS {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FindHS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap newBuild {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("newBuild", resourceCulture); }
        }

        internal static System.Drawing.Bitmap print {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("print", resourceCulture); }
        }

        internal static System.Drawing.Bitmap save {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("save", resourceCulture); }
        }

        internal static System.Drawing.Bitmap tfpdataexporter_200 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tfpdataexporter_200", resourceCulture); }
        }

        internal static System.Drawing.Bitmap tfpreport {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tfpreport", resourceCulture); }
        }

        internal static System.Drawing.Bitmap xmFilter {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("xmFilter", resourceCulture); }
        }

        internal static System.Drawing.Bitmap xx33 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("xx33", resourceCulture); }
        }

        internal static System.Drawing.Icon _205 {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("_205", resourceCulture); }
        }
    }
}
