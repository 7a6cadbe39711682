namespace X10_Firmware_Update_WPF.Properties {
    using System;
    
    
    /// <summary>
    ///   Strongly typed access to Resources.resx (only the entries the program reads).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("X10_Firmware_Update_WPF.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   The firmware image sent in 12 blocks of 2048 bytes (at most 0x8000 bytes).
        /// </summary>
        internal static byte[] Firmware {
            get {
                object obj = ResourceManager.GetObject("Firmware", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
