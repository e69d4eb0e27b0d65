namespace CALRIVEX.control.GUI.Setup.Properties {
    
    
    /// <summary>
    ///   Strongly typed access to the setup panels' strings (the tab labels of the setup window).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CALRIVEX.control.GUI.Setup.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string msg3001 {
            get {
                return ResourceManager.GetString("msg3001", resourceCulture);
            }
        }
        
        public static string msg3002 {
            get {
                return ResourceManager.GetString("msg3002", resourceCulture);
            }
        }
        
        public static string msg3003 {
            get {
                return ResourceManager.GetString("msg3003", resourceCulture);
            }
        }
        
        public static string msg3004 {
            get {
                return ResourceManager.GetString("msg3004", resourceCulture);
            }
        }
        
        public static string msg3005 {
            get {
                return ResourceManager.GetString("msg3005", resourceCulture);
            }
        }
        
        public static string msg3110 {
            get {
                return ResourceManager.GetString("msg3110", resourceCulture);
            }
        }
        
        public static string msg3117 {
            get {
                return ResourceManager.GetString("msg3117", resourceCulture);
            }
        }
        
        public static string msg3132 {
            get {
                return ResourceManager.GetString("msg3132", resourceCulture);
            }
        }
        
        public static string msg3150 {
            get {
                return ResourceManager.GetString("msg3150", resourceCulture);
            }
        }
    }
}
