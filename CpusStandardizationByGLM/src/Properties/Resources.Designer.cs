namespace CpusStandardizationByGLM.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CpusStandardizationByGLM.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// R code of the GLM ('Run GLM'); %WS% stands for the workbook's folder.
        /// </summary>
        internal static string KAW_with_NA_yearcode {
            get {
                return ResourceManager.GetString("KAW_with_NA_yearcode");
            }
        }
        
        /// <summary>
        /// Word template of the report ('create output').
        /// </summary>
        internal static byte[] output_template {
            get {
                return ((byte[])(ResourceManager.GetObject("output_template")));
            }
        }
    }
}
