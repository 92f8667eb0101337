namespace SELRIVAN.Common.BrilaNor.Properties {
    using System.Globalization;
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal class Resources {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("SELRIVAN.Common.BrilaNor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ERR_REQUIRETOINPUT {
            get {
                return ResourceManager.GetString("ERR_REQUIRETOINPUT", resourceCulture);
            }
        }
    }
}
