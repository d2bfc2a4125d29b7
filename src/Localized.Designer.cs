/// <summary>
///   The texts of the main window, the licence manager and the start that
///   Cymevio.Business.Main.Localized does not hold; its texts are reached through this class too.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal class Localized : Cymevio.Business.Main.Localized {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Localized() {
    }
    
    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static new global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Localized", typeof(Localized).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }
    
    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static new global::System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Application Error.
    /// </summary>
    internal static string ApplicationExceptionHandler {
        get {
            return ResourceManager.GetString("ApplicationExceptionHandler", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Build:.
    /// </summary>
    internal static string BuildNo {
        get {
            return ResourceManager.GetString("BuildNo", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Charts.
    /// </summary>
    internal static string Charts {
        get {
            return ResourceManager.GetString("Charts", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Days left in the trial:.
    /// </summary>
    internal static string DayLeft {
        get {
            return ResourceManager.GetString("DayLeft", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Enterprise.
    /// </summary>
    internal static string EnterpriseLicense {
        get {
            return ResourceManager.GetString("EnterpriseLicense", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to F#.
    /// </summary>
    internal static string FSharp {
        get {
            return ResourceManager.GetString("FSharp", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to F# Query Editor.
    /// </summary>
    internal static string FSharpQueryEditor {
        get {
            return ResourceManager.GetString("FSharpQueryEditor", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Full-Text Search.
    /// </summary>
    internal static string IndexSearch {
        get {
            return ResourceManager.GetString("IndexSearch", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to \nEdition:.
    /// </summary>
    internal static string LicenseEdition {
        get {
            return ResourceManager.GetString("LicenseEdition", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Edition.
    /// </summary>
    internal static string LicenseInfo {
        get {
            return ResourceManager.GetString("LicenseInfo", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to License Type.
    /// </summary>
    internal static string LicenseKindName {
        get {
            return ResourceManager.GetString("LicenseKindName", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to \nCompany:.
    /// </summary>
    internal static string LicenseKindString {
        get {
            return ResourceManager.GetString("LicenseKindString", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to License No.
    /// </summary>
    internal static string LicenseNo {
        get {
            return ResourceManager.GetString("LicenseNo", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to \nLicense No:.
    /// </summary>
    internal static string LicenseNoString {
        get {
            return ResourceManager.GetString("LicenseNoString", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Licensed to:.
    /// </summary>
    internal static string LicensedCompany {
        get {
            return ResourceManager.GetString("LicensedCompany", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Company.
    /// </summary>
    internal static string LicensedLocation {
        get {
            return ResourceManager.GetString("LicensedLocation", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Licensee.
    /// </summary>
    internal static string Licensee {
        get {
            return ResourceManager.GetString("Licensee", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Licensed to:.
    /// </summary>
    internal static string LicenseeCompany {
        get {
            return ResourceManager.GetString("LicenseeCompany", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to LINQ.
    /// </summary>
    internal static string Linq {
        get {
            return ResourceManager.GetString("Linq", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to LINQ to Mongo.
    /// </summary>
    internal static string LinqMongo {
        get {
            return ResourceManager.GetString("LinqMongo", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to JsonQueryEditor (the name of the Mongo editor's tab,
    ///   which the workbench asks to save on close).
    /// </summary>
    internal static string Mongo {
        get {
            return ResourceManager.GetString("Mongo", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Mongo Query Editor.
    /// </summary>
    internal static string MongoEditor {
        get {
            return ResourceManager.GetString("MongoEditor", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Professional.
    /// </summary>
    internal static string ProLicense {
        get {
            return ResourceManager.GetString("ProLicense", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Queries.
    /// </summary>
    internal static string Queries {
        get {
            return ResourceManager.GetString("Queries", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Search.
    /// </summary>
    internal static string Search {
        get {
            return ResourceManager.GetString("Search", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to QueryEditor (the name of the SQL editor's tab, which
    ///   the workbench asks to save on close).
    /// </summary>
    internal static string Sql {
        get {
            return ResourceManager.GetString("Sql", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to SQL Editor.
    /// </summary>
    internal static string SqlEditor {
        get {
            return ResourceManager.GetString("SqlEditor", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to The trial period has expired..
    /// </summary>
    internal static string TrialExpired {
        get {
            return ResourceManager.GetString("TrialExpired", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to An unknown error has occurred..
    /// </summary>
    internal static string UnknownError {
        get {
            return ResourceManager.GetString("UnknownError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Workflow.
    /// </summary>
    internal static string Workflow {
        get {
            return ResourceManager.GetString("Workflow", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Workflows.
    /// </summary>
    internal static string Workflows {
        get {
            return ResourceManager.GetString("Workflows", resourceCulture);
        }
    }
}
