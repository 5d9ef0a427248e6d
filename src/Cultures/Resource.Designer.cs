namespace ObnoNix.Cultures {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObnoNix.Cultures.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        internal static string Audio {
            get {
                return ResourceManager.GetString("Audio", resourceCulture);
            }
        }
        
        internal static string Cant_open_error {
            get {
                return ResourceManager.GetString("Cant_open_error", resourceCulture);
            }
        }
        
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        internal static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        internal static string DCSupportMessage {
            get {
                return ResourceManager.GetString("DCSupportMessage", resourceCulture);
            }
        }
        
        internal static string Disclaimer {
            get {
                return ResourceManager.GetString("Disclaimer", resourceCulture);
            }
        }
        
        internal static string DoNotDisturb {
            get {
                return ResourceManager.GetString("DoNotDisturb", resourceCulture);
            }
        }
        
        internal static string EnableLync {
            get {
                return ResourceManager.GetString("EnableLync", resourceCulture);
            }
        }
        
        internal static string EnableProduct {
            get {
                return ResourceManager.GetString("EnableProduct", resourceCulture);
            }
        }
        
        internal static string EnableQuietHours {
            get {
                return ResourceManager.GetString("EnableQuietHours", resourceCulture);
            }
        }
        
        internal static string EnableS3DND {
            get {
                return ResourceManager.GetString("EnableS3DND", resourceCulture);
            }
        }
        
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        internal static string FlowDirection {
            get {
                return ResourceManager.GetString("FlowDirection", resourceCulture);
            }
        }
        
        internal static string FontFamily {
            get {
                return ResourceManager.GetString("FontFamily", resourceCulture);
            }
        }
        
        internal static string FullScreen {
            get {
                return ResourceManager.GetString("FullScreen", resourceCulture);
            }
        }
        
        internal static string LearnMore {
            get {
                return ResourceManager.GetString("LearnMore", resourceCulture);
            }
        }
        
        internal static string LearnMore_page {
            get {
                return ResourceManager.GetString("LearnMore_page", resourceCulture);
            }
        }
        
        internal static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        internal static string Lync {
            get {
                return ResourceManager.GetString("Lync", resourceCulture);
            }
        }
        
        internal static string Maximize {
            get {
                return ResourceManager.GetString("Maximize", resourceCulture);
            }
        }
        
        internal static string Minimize {
            get {
                return ResourceManager.GetString("Minimize", resourceCulture);
            }
        }
        
        internal static string MuteAudio {
            get {
                return ResourceManager.GetString("MuteAudio", resourceCulture);
            }
        }
        
        internal static string Opening_link_error {
            get {
                return ResourceManager.GetString("Opening_link_error", resourceCulture);
            }
        }
        
        internal static string Product {
            get {
                return ResourceManager.GetString("Product", resourceCulture);
            }
        }
        
        internal static string Product_first_use {
            get {
                return ResourceManager.GetString("Product_first_use", resourceCulture);
            }
        }
        
        internal static string ProductDescription {
            get {
                return ResourceManager.GetString("ProductDescription", resourceCulture);
            }
        }
        
        internal static string QuietHoursEnd {
            get {
                return ResourceManager.GetString("QuietHoursEnd", resourceCulture);
            }
        }
        
        internal static string QuietHoursStart {
            get {
                return ResourceManager.GetString("QuietHoursStart", resourceCulture);
            }
        }
        
        internal static string Restore {
            get {
                return ResourceManager.GetString("Restore", resourceCulture);
            }
        }
        
        internal static string Service_not_running_error {
            get {
                return ResourceManager.GetString("Service_not_running_error", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string Support {
            get {
                return ResourceManager.GetString("Support", resourceCulture);
            }
        }
        
        internal static string Support_page {
            get {
                return ResourceManager.GetString("Support_page", resourceCulture);
            }
        }
        
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
    }
}
