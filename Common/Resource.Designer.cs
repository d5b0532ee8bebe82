namespace Common {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Common.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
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
        
        public static string PROJECT_NOT_DECLARED_IN_TFS {
            get {
                return ResourceManager.GetString("PROJECT_NOT_DECLARED_IN_TFS", resourceCulture);
            }
        }

        public static string SpecFlowFile_Parameter_US {
            get {
                return ResourceManager.GetString("SpecFlowFile_Parameter_US", resourceCulture);
            }
        }

        public static string STATEMENT_SHOULD_HAVE_A_VALUE {
            get {
                return ResourceManager.GetString("STATEMENT_SHOULD_HAVE_A_VALUE", resourceCulture);
            }
        }

        public static string T4_COMPILATION_FAILED {
            get {
                return ResourceManager.GetString("T4_COMPILATION_FAILED", resourceCulture);
            }
        }

        public static string T4_ERROR_IN_TEMPLATE {
            get {
                return ResourceManager.GetString("T4_ERROR_IN_TEMPLATE", resourceCulture);
            }
        }

        public static string TEST_CASE_BUILD_G_W_T {
            get {
                return ResourceManager.GetString("TEST_CASE_BUILD_G_W_T", resourceCulture);
            }
        }

        public static string TFS_ITEM_CANNOT_BE_NULL {
            get {
                return ResourceManager.GetString("TFS_ITEM_CANNOT_BE_NULL", resourceCulture);
            }
        }

        public static string US_BUILD_FAIL_ONE_TEST_CASE {
            get {
                return ResourceManager.GetString("US_BUILD_FAIL_ONE_TEST_CASE", resourceCulture);
            }
        }

        public static string US_BUILD_FAILED {
            get {
                return ResourceManager.GetString("US_BUILD_FAILED", resourceCulture);
            }
        }

        public static string VS_CAN_ONLY_ADD_ITEM_PROJECT_FOLDER {
            get {
                return ResourceManager.GetString("VS_CAN_ONLY_ADD_ITEM_PROJECT_FOLDER", resourceCulture);
            }
        }
        
        public static string VS_NO_SELECTED_ITEM {
            get {
                return ResourceManager.GetString("VS_NO_SELECTED_ITEM", resourceCulture);
            }
        }
    }
}
