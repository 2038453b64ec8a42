namespace VComConf.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VComConf.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string AfterImpersonation {
            get {
                return ResourceManager.GetString("AfterImpersonation", resourceCulture);
            }
        }
        
        internal static string AppTitle {
            get {
                return ResourceManager.GetString("AppTitle", resourceCulture);
            }
        }

        internal static string BeforeImpersonation {
            get {
                return ResourceManager.GetString("BeforeImpersonation", resourceCulture);
            }
        }
        
        internal static string Completed {
            get {
                return ResourceManager.GetString("Completed", resourceCulture);
            }
        }
        
        internal static string ConfigChangesUnsaved {
            get {
                return ResourceManager.GetString("ConfigChangesUnsaved", resourceCulture);
            }
        }
        
        internal static string ConnectedTo {
            get {
                return ResourceManager.GetString("ConnectedTo", resourceCulture);
            }
        }
        
        internal static string DoYouWantToSaveChanges {
            get {
                return ResourceManager.GetString("DoYouWantToSaveChanges", resourceCulture);
            }
        }
        
        internal static string DuplicateTokenFailed {
            get {
                return ResourceManager.GetString("DuplicateTokenFailed", resourceCulture);
            }
        }
        
        internal static string Err {
            get {
                return ResourceManager.GetString("Err", resourceCulture);
            }
        }
        
        internal static string ErrInvalidRemotingParameters {
            get {
                return ResourceManager.GetString("ErrInvalidRemotingParameters", resourceCulture);
            }
        }
        
        internal static string ErrLoadingSettings {
            get {
                return ResourceManager.GetString("ErrLoadingSettings", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap error {
            get {
                object obj = ResourceManager.GetObject("error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string LogonUserFailed {
            get {
                return ResourceManager.GetString("LogonUserFailed", resourceCulture);
            }
        }
        
        internal static string NewCom {
            get {
                return ResourceManager.GetString("NewCom", resourceCulture);
            }
        }
        
        internal static string NoConfigChanges {
            get {
                return ResourceManager.GetString("NoConfigChanges", resourceCulture);
            }
        }
        
        internal static string NotConnected {
            get {
                return ResourceManager.GetString("NotConnected", resourceCulture);
            }
        }
        
        internal static string nplAppSettings {
            get {
                return ResourceManager.GetString("nplAppSettings", resourceCulture);
            }
        }
        
        internal static string nplCom {
            get {
                return ResourceManager.GetString("nplCom", resourceCulture);
            }
        }
        
        internal static string nplInfo {
            get {
                return ResourceManager.GetString("nplInfo", resourceCulture);
            }
        }
        
        internal static string nplLog {
            get {
                return ResourceManager.GetString("nplLog", resourceCulture);
            }
        }
        
        internal static string nplRemoting {
            get {
                return ResourceManager.GetString("nplRemoting", resourceCulture);
            }
        }
        
        internal static string nplService {
            get {
                return ResourceManager.GetString("nplService", resourceCulture);
            }
        }
        
        internal static string Quit {
            get {
                return ResourceManager.GetString("Quit", resourceCulture);
            }
        }
        
        internal static string RemotingServerUnreachable {
            get {
                return ResourceManager.GetString("RemotingServerUnreachable", resourceCulture);
            }
        }
        
        internal static string ServerRestartPending {
            get {
                return ResourceManager.GetString("ServerRestartPending", resourceCulture);
            }
        }
        
        internal static string ServiceStopped {
            get {
                return ResourceManager.GetString("ServiceStopped", resourceCulture);
            }
        }
        
        internal static string Since {
            get {
                return ResourceManager.GetString("Since", resourceCulture);
            }
        }
        
        internal static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap top_bar {
            get {
                object obj = ResourceManager.GetObject("top_bar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
