/*
 * Serves the program's display text as static string methods, each reading one named entry through
 * a single shared ResourceManager. Neither the resource base name nor any entry key appears here
 * as a literal; each comes from StringTable.Get, called with an integer at the moment it is
 * needed. GetResourceManager creates the manager on its first call and stores it in a static
 * field, and every string accessor goes through that method before looking anything up. SetCulture
 * stores one culture that all accessors then use, and while that culture is null each lookup
 * follows the calling thread's current UI culture. Returned strings are not cached here, so each
 * call fetches the key and runs the resource search again.
 */
using System.Reflection;
using System.Resources;
using System.Globalization;

/// <summary>
/// DebuggerNonUserCode marks these members as non-user code, so with Just My Code turned on the
/// debugger steps over the accessors instead of stopping inside them.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
internal sealed class StringResources {
    
    /// <summary>
    /// Cached manager used by all accessors on all threads. It is null until the first
    /// GetResourceManager call, and no code here ever sets it back to null, so only one creation
    /// point exists.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceManager;
    /// <summary>
    /// Culture passed to every GetString call. It starts as null, and a null culture makes
    /// ResourceManager use the CurrentUICulture of whichever thread performs the lookup. The field
    /// is static and not thread-local, so a value set from one thread applies to lookups on every
    /// thread.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    /// <summary>
    /// The constructor body is empty, and since no member is an instance member, an object of this
    /// class holds nothing the static methods need.
    /// </summary>
    internal StringResources() {
    }
    /// <summary>
    /// Returns the shared manager and builds it on the first call. Each string accessor calls this
    /// before its lookup, so no accessor can run against a missing manager. Every later call
    /// returns the same instance.
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        // The null test puts off building the manager until text is first needed, instead of doing
        // it when the type is loaded.
        if ((resourceManager == null)) {
            // The base name comes from StringTable.Get at this point and is paired with the
            // assembly that holds this class. ResourceManager expects the manifest name without
            // the .resources extension or a culture suffix. The constructor does not open any
            // resources, so a wrong base name shows up only later, as a
            // MissingManifestResourceException from the first GetString that cannot find the
            // neutral resources.
            global::System.Resources.ResourceManager manager = new global::System.Resources.ResourceManager(StringTable.Get(-1082001621), typeof(StringResources).Assembly);
            resourceManager = manager;
        }
        // Later calls reuse this manager, which keeps its own per-culture cache of loaded resource
        // sets. Only the first lookup for a given culture reads from the main assembly or a
        // satellite assembly; later lookups for that culture are served from memory.
        return resourceManager;
    }
    /// <summary>
    /// Returns the override last stored by SetCulture. A null result means no override is in effect
    /// and each lookup is following its own thread's current UI culture.
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }
    /// <summary>
    /// The new culture applies to every accessor from its next call on. Strings already returned
    /// keep the language they were fetched in, so visible text has to be fetched again to change
    /// language. Passing null goes back to each thread's current UI culture.
    /// </summary>
    internal static void SetCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
    /// <summary>
    /// Pattern shared by all the accessors below: get the key from StringTable.Get, then look it up
    /// under resourceCulture through the shared manager. GetString returns null when the key is
    /// found neither in the requested culture nor in any fallback, so a missing entry gives the
    /// caller null rather than an exception.
    /// </summary>
    internal static string ResourceText001() {
        // Fallback example: with resourceCulture set to de-AT, the manager tries de-AT, then de,
        // then the neutral resources in the main assembly, and returns the first match it finds.
        return GetResourceManager().GetString(StringTable.Get(-1082001723), resourceCulture);
    }
    /// <summary>
    /// Key matching is case-sensitive, because ResourceManager.IgnoreCase defaults to false and
    /// nothing here changes it. The text StringTable.Get produces must therefore match the stored
    /// entry name exactly, including letter case.
    /// </summary>
    internal static string ResourceText002() {
        return GetResourceManager().GetString(StringTable.Get(-1082001786), resourceCulture);
    }
    /// <summary>
    /// If the entry under this key holds a non-string object, GetString throws
    /// InvalidOperationException rather than converting the value to text.
    /// </summary>
    internal static string ResourceText003() {
        return GetResourceManager().GetString(StringTable.Get(-1082001818), resourceCulture);
    }
    /// <summary>
    /// StringTable.Get runs on every call, before the manager is consulted. Nothing in this class
    /// keeps its result, so the cost of producing the key recurs on each access.
    /// </summary>
    internal static string ResourceText004() {
        return GetResourceManager().GetString(StringTable.Get(-1082001901), resourceCulture);
    }
    /// <summary>
    /// The text is returned exactly as stored. Any placeholders inside it are not filled in here,
    /// and formatting is left to the caller.
    /// </summary>
    internal static string ResourceText005() {
        return GetResourceManager().GetString(StringTable.Get(-1082001858), resourceCulture);
    }
    internal static string ResourceText006() {
        return GetResourceManager().GetString(StringTable.Get(-1082005005), resourceCulture);
    }
    /// <summary>
    /// Which entry this method reads depends only on the integer passed to StringTable.Get, not on
    /// the method name. Renaming an accessor leaves its behaviour unchanged, while changing that
    /// integer points it at a different entry.
    /// </summary>
    internal static string ResourceText007() {
        return GetResourceManager().GetString(StringTable.Get(-1082005104), resourceCulture);
    }
    internal static string ResourceText008() {
        return GetResourceManager().GetString(StringTable.Get(-1082005080), resourceCulture);
    }
    internal static string ResourceText009() {
        return GetResourceManager().GetString(StringTable.Get(-1082005176), resourceCulture);
    }
    internal static string ResourceText010() {
        return GetResourceManager().GetString(StringTable.Get(-1082005130), resourceCulture);
    }
    internal static string ResourceText011() {
        return GetResourceManager().GetString(StringTable.Get(-1082005243), resourceCulture);
    }
    internal static string ResourceText012() {
        return GetResourceManager().GetString(StringTable.Get(-1082005190), resourceCulture);
    }
    /// <summary>
    /// Satellite assemblies are looked for in culture-named folders beside the main assembly. If a
    /// culture has no satellite, the search moves on to its parent culture without raising an
    /// error.
    /// </summary>
    internal static string ResourceText013() {
        return GetResourceManager().GetString(StringTable.Get(-1082005258), resourceCulture);
    }
    internal static string ResourceText014() {
        return GetResourceManager().GetString(StringTable.Get(-1082005340), resourceCulture);
    }
    internal static string ResourceText015() {
        return GetResourceManager().GetString(StringTable.Get(-1082005413), resourceCulture);
    }
    internal static string ResourceText016() {
        return GetResourceManager().GetString(StringTable.Get(-1082005485), resourceCulture);
    }
    internal static string ResourceText017() {
        return GetResourceManager().GetString(StringTable.Get(-1082004532), resourceCulture);
    }
    internal static string ResourceText018() {
        return GetResourceManager().GetString(StringTable.Get(-1082004593), resourceCulture);
    }
    internal static string ResourceText019() {
        return GetResourceManager().GetString(StringTable.Get(-1082004672), resourceCulture);
    }
    internal static string ResourceText020() {
        return GetResourceManager().GetString(StringTable.Get(-1082004618), resourceCulture);
    }
    internal static string ResourceText021() {
        return GetResourceManager().GetString(StringTable.Get(-1082004687), resourceCulture);
    }
    internal static string ResourceText022() {
        return GetResourceManager().GetString(StringTable.Get(-1082004768), resourceCulture);
    }
    internal static string ResourceText023() {
        return GetResourceManager().GetString(StringTable.Get(-1082004845), resourceCulture);
    }
    /// <summary>
    /// Like its neighbours, this accessor reads resourceCulture once, as an argument to GetString.
    /// A SetCulture call made on another thread affects only lookups that start after it.
    /// </summary>
    internal static string HelpLinkText() {
        return GetResourceManager().GetString(StringTable.Get(-1082004925), resourceCulture);
    }
    internal static string ResourceText025() {
        return GetResourceManager().GetString(StringTable.Get(-1082004882), resourceCulture);
    }
    internal static string ResourceText026() {
        return GetResourceManager().GetString(StringTable.Get(-1082004001), resourceCulture);
    }
    internal static string ResourceText027() {
        return GetResourceManager().GetString(StringTable.Get(-1082004081), resourceCulture);
    }
    internal static string ResourceText028() {
        return GetResourceManager().GetString(StringTable.Get(-1082004125), resourceCulture);
    }
    internal static string ResourceText029() {
        return GetResourceManager().GetString(StringTable.Get(-1082004206), resourceCulture);
    }
    internal static string ResourceText030() {
        return GetResourceManager().GetString(StringTable.Get(-1082004256), resourceCulture);
    }
    internal static string ResourceText031() {
        return GetResourceManager().GetString(StringTable.Get(-1082004341), resourceCulture);
    }
    internal static string ResourceText032() {
        return GetResourceManager().GetString(StringTable.Get(-1082004400), resourceCulture);
    }
    internal static string ResourceText033() {
        return GetResourceManager().GetString(StringTable.Get(-1082004419), resourceCulture);
    }
    internal static string ResourceText034() {
        return GetResourceManager().GetString(StringTable.Get(-1082003470), resourceCulture);
    }
    internal static string ResourceText035() {
        return GetResourceManager().GetString(StringTable.Get(-1082003602), resourceCulture);
    }
    /// <summary>
    /// MissingManifestResourceException is thrown only when even the neutral resources cannot be
    /// found. A resource file that exists but lacks this key gives null instead.
    /// </summary>
    internal static string InvalidStartupEntryName() {
        return GetResourceManager().GetString(StringTable.Get(-1082003677), resourceCulture);
    }
    internal static string ResourceText037() {
        return GetResourceManager().GetString(StringTable.Get(-1082003765), resourceCulture);
    }
    internal static string ResourceText038() {
        return GetResourceManager().GetString(StringTable.Get(-1082003722), resourceCulture);
    }
    internal static string ResourceText039() {
        return GetResourceManager().GetString(StringTable.Get(-1082003803), resourceCulture);
    }
    internal static string ResourceText040() {
        return GetResourceManager().GetString(StringTable.Get(-1082003870), resourceCulture);
    }
    internal static string UninstallScannerName() {
        return GetResourceManager().GetString(StringTable.Get(-1082003945), resourceCulture);
    }
    internal static string InvalidUninstallEntryName() {
        return GetResourceManager().GetString(StringTable.Get(-1082007086), resourceCulture);
    }
    /// <summary>
    /// An entry stored as an empty string comes back as an empty string, not null. A caller that
    /// has to tell a missing entry from a blank one must test for null itself.
    /// </summary>
    internal static string CreateRestorePointButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082007161), resourceCulture);
    }
    internal static string CreatingRestorePointStatus() {
        return GetResourceManager().GetString(StringTable.Get(-1082007135), resourceCulture);
    }
    internal static string RestorePointDateColumnHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082007203), resourceCulture);
    }
    internal static string RestorePointDescriptionColumnHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082007293), resourceCulture);
    }
    internal static string RestorePageDescription() {
        return GetResourceManager().GetString(StringTable.Get(-1082007261), resourceCulture);
    }
    internal static string ProtectionSwitchCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082007421), resourceCulture);
    }
    internal static string NewRestorePointDescriptionCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082007378), resourceCulture);
    }
    internal static string RestorePointCreatedStatus() {
        return GetResourceManager().GetString(StringTable.Get(-1082007448), resourceCulture);
    }
    internal static string DefaultRestorePointDescription() {
        return GetResourceManager().GetString(StringTable.Get(-1082007504), resourceCulture);
    }
    /// <summary>
    /// When resourceCulture is null, two threads with different CurrentUICulture values calling
    /// this at the same moment can get text in different languages, because the culture is resolved
    /// separately for each lookup.
    /// </summary>
    internal static string RestorePointTooRecentMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082006546), resourceCulture);
    }
    internal static string ResetRestorePointsWarning() {
        return GetResourceManager().GetString(StringTable.Get(-1082006778), resourceCulture);
    }
    internal static string DeleteRestorePointsQuestion() {
        return GetResourceManager().GetString(StringTable.Get(-1082006874), resourceCulture);
    }
    internal static string DeleteRestorePointsWarning() {
        return GetResourceManager().GetString(StringTable.Get(-1082006939), resourceCulture);
    }
    internal static string DeleteRestorePointFailedMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082006073), resourceCulture);
    }
    internal static string ProtectionOffCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082006122), resourceCulture);
    }
    internal static string ProtectionOnCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082006196), resourceCulture);
    }
    internal static string ProtectionOffStatus() {
        return GetResourceManager().GetString(StringTable.Get(-1082006267), resourceCulture);
    }
    internal static string ProtectionOnStatus() {
        return GetResourceManager().GetString(StringTable.Get(-1082006324), resourceCulture);
    }
    internal static string DisableProtectionWarning() {
        return GetResourceManager().GetString(StringTable.Get(-1082006378), resourceCulture);
    }
    internal static string DisableProtectionQuestion() {
        return GetResourceManager().GetString(StringTable.Get(-1082006421), resourceCulture);
    }
    internal static string NoRestorePointSelectedMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082005566), resourceCulture);
    }
    /// <summary>
    /// Calling this accessor changes neither resourceManager nor resourceCulture. Apart from the
    /// one-time creation inside GetResourceManager, lookups leave the shared state as they found
    /// it.
    /// </summary>
    internal static string RegisteredEditionName() {
        return GetResourceManager().GetString(StringTable.Get(-1082005606), resourceCulture);
    }
    internal static string UnregisteredEditionName() {
        return GetResourceManager().GetString(StringTable.Get(-1082005695), resourceCulture);
    }
    internal static string ForcedUpdateMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082005650), resourceCulture);
    }
    internal static string HelpMenuText() {
        return GetResourceManager().GetString(StringTable.Get(-1082005768), resourceCulture);
    }
    internal static string UpdateMenuText() {
        return GetResourceManager().GetString(StringTable.Get(-1082005855), resourceCulture);
    }
    internal static string SettingsMenuText() {
        return GetResourceManager().GetString(StringTable.Get(-1082005926), resourceCulture);
    }
    internal static string NoUpdateAvailableMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082006007), resourceCulture);
    }
    internal static string UpdateQuestion() {
        return GetResourceManager().GetString(StringTable.Get(-1082009145), resourceCulture);
    }
    internal static string UpdateAvailableMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082009113), resourceCulture);
    }
    internal static string SupportMenuText() {
        return GetResourceManager().GetString(StringTable.Get(-1082009164), resourceCulture);
    }
    internal static string UninstallMenuText() {
        return GetResourceManager().GetString(StringTable.Get(-1082009242), resourceCulture);
    }
    /// <summary>
    /// A satellite that holds only some entries still works entry by entry: any key it lacks falls
    /// back on its own to the parent culture or the neutral resources, while keys it has are taken
    /// from it.
    /// </summary>
    internal static string RestoreHomeTabText() {
        return GetResourceManager().GetString(StringTable.Get(-1082042843), resourceCulture);
    }
    internal static string RestoreThirdTabText() {
        return GetResourceManager().GetString(StringTable.Get(-1082042862), resourceCulture);
    }
    internal static string ResourceText077() {
        return GetResourceManager().GetString(StringTable.Get(-1082009309), resourceCulture);
    }
    /// <summary>
    /// Setting resourceCulture to CultureInfo.InvariantCulture sends lookups straight to the
    /// neutral resources and skips every satellite, which gives the same text whatever the thread
    /// cultures are.
    /// </summary>
    internal static string CancelButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082009300), resourceCulture);
    }
    internal static string ResourceText079() {
        return GetResourceManager().GetString(StringTable.Get(-1082000203), resourceCulture);
    }
    internal static string UpgradeLinkText() {
        return GetResourceManager().GetString(StringTable.Get(-1082009287), resourceCulture);
    }
    internal static string ResourceText081() {
        return GetResourceManager().GetString(StringTable.Get(-1082009400), resourceCulture);
    }
    internal static string ResourceText082() {
        return GetResourceManager().GetString(StringTable.Get(-1082009466), resourceCulture);
    }
    internal static string ResourceText083() {
        return GetResourceManager().GetString(StringTable.Get(-1082009507), resourceCulture);
    }
    internal static string ResourceText084() {
        return GetResourceManager().GetString(StringTable.Get(-1082009562), resourceCulture);
    }
    internal static string ResourceText085() {
        return GetResourceManager().GetString(StringTable.Get(-1082008608), resourceCulture);
    }
    internal static string ResourceText086() {
        return GetResourceManager().GetString(StringTable.Get(-1082008672), resourceCulture);
    }
    internal static string ResourceText087() {
        return GetResourceManager().GetString(StringTable.Get(-1082008811), resourceCulture);
    }
    internal static string ResourceText088() {
        return GetResourceManager().GetString(StringTable.Get(-1082008858), resourceCulture);
    }
    internal static string ResourceText089() {
        return GetResourceManager().GetString(StringTable.Get(-1082008914), resourceCulture);
    }
    internal static string ResourceText090() {
        return GetResourceManager().GetString(StringTable.Get(-1082008986), resourceCulture);
    }
    internal static string ResourceText091() {
        return GetResourceManager().GetString(StringTable.Get(-1082009069), resourceCulture);
    }
    internal static string ResourceText092() {
        return GetResourceManager().GetString(StringTable.Get(-1082008085), resourceCulture);
    }
    internal static string ResourceText093() {
        return GetResourceManager().GetString(StringTable.Get(-1082008146), resourceCulture);
    }
    /// <summary>
    /// The first call for a culture not yet seen makes the manager load that culture's resource
    /// set, which can cost more than later calls. After that, calls for the same culture are
    /// answered from the loaded set.
    /// </summary>
    internal static string DeepCleanerInfoIntro() {
        return GetResourceManager().GetString(StringTable.Get(-1082008213), resourceCulture);
    }
    internal static string DeepCleanerInfoLink1Detail() {
        return GetResourceManager().GetString(StringTable.Get(-1082008304), resourceCulture);
    }
    internal static string ResourceText096() {
        return GetResourceManager().GetString(StringTable.Get(-1082008447), resourceCulture);
    }
    internal static string ResourceText097() {
        return GetResourceManager().GetString(StringTable.Get(-1082008402), resourceCulture);
    }
    internal static string ResourceText098() {
        return GetResourceManager().GetString(StringTable.Get(-1082008489), resourceCulture);
    }
    internal static string ResourceText099() {
        return GetResourceManager().GetString(StringTable.Get(-1082008572), resourceCulture);
    }
    internal static string ResourceText100() {
        return GetResourceManager().GetString(StringTable.Get(-1082008552), resourceCulture);
    }
    internal static string CleanNavText() {
        return GetResourceManager().GetString(StringTable.Get(-1082007615), resourceCulture);
    }
    /// <summary>
    /// The method takes no arguments, so the caller cannot choose a culture for a single lookup.
    /// Getting text in another language means changing the shared culture through SetCulture, which
    /// affects every accessor.
    /// </summary>
    internal static string RiskyOptionWarning() {
        return GetResourceManager().GetString(StringTable.Get(-1082007599), resourceCulture);
    }
    internal static string ResourceText103() {
        return GetResourceManager().GetString(StringTable.Get(-1082007642), resourceCulture);
    }
    internal static string ResourceText104() {
        return GetResourceManager().GetString(StringTable.Get(-1082007708), resourceCulture);
    }
    internal static string ResourceText105() {
        return GetResourceManager().GetString(StringTable.Get(-1082007757), resourceCulture);
    }
    internal static string ResourceText106() {
        return GetResourceManager().GetString(StringTable.Get(-1082007916), resourceCulture);
    }
    internal static string ResourceText107() {
        return GetResourceManager().GetString(StringTable.Get(-1082007979), resourceCulture);
    }
    internal static string ResourceText108() {
        return GetResourceManager().GetString(StringTable.Get(-1082008048), resourceCulture);
    }
    internal static string ResourceText109() {
        return GetResourceManager().GetString(StringTable.Get(-1082011178), resourceCulture);
    }
    internal static string ResourceText110() {
        return GetResourceManager().GetString(StringTable.Get(-1082011241), resourceCulture);
    }
    internal static string ResourceText111() {
        return GetResourceManager().GetString(StringTable.Get(-1082011295), resourceCulture);
    }
    internal static string ResourceText112() {
        return GetResourceManager().GetString(StringTable.Get(-1082011351), resourceCulture);
    }
    /// <summary>
    /// Two accessors return the same text only if their integers lead to the same key, or if their
    /// entries hold equal text. The method names say nothing about which of these holds.
    /// </summary>
    internal static string RiskyOptions18And19Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082011404), resourceCulture);
    }
    internal static string RiskyOption14Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082011616), resourceCulture);
    }
    internal static string RiskyOption13Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082010725), resourceCulture);
    }
    internal static string RiskyOption17Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082010863), resourceCulture);
    }
    internal static string RiskyOption10Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082010986), resourceCulture);
    }
    internal static string RiskyOptions7To9Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082011089), resourceCulture);
    }
    internal static string RiskyOption11Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082010180), resourceCulture);
    }
    internal static string RiskyOption16Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082010388), resourceCulture);
    }
    internal static string RiskyOption15Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082010616), resourceCulture);
    }
    internal static string RiskyOption12Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082009693), resourceCulture);
    }
    /// <summary>
    /// Because typeof(StringResources).Assembly fixes where the neutral resources are searched,
    /// moving this class to another assembly would make every accessor search that assembly's
    /// manifest resources instead.
    /// </summary>
    internal static string SecondsUnit() {
        return GetResourceManager().GetString(StringTable.Get(-1082009892), resourceCulture);
    }
    internal static string DeepCleanerPageLabel4() {
        return GetResourceManager().GetString(StringTable.Get(-1082009976), resourceCulture);
    }
    internal static string DeepCleanerPageLabel5() {
        return GetResourceManager().GetString(StringTable.Get(-1082009933), resourceCulture);
    }
    internal static string DeepCleanerGroup8Option1() {
        return GetResourceManager().GetString(StringTable.Get(-1082009995), resourceCulture);
    }
    internal static string DeepCleanerGroup7Option1() {
        return GetResourceManager().GetString(StringTable.Get(-1082010083), resourceCulture);
    }
    internal static string ResourceText128() {
        return GetResourceManager().GetString(StringTable.Get(-1082013225), resourceCulture);
    }
    internal static string DeepCleanerSection4Title() {
        return GetResourceManager().GetString(StringTable.Get(-1082013301), resourceCulture);
    }
    internal static string DeepCleanerInfoLinks1And5Text() {
        return GetResourceManager().GetString(StringTable.Get(-1082013263), resourceCulture);
    }
    internal static string DeepCleanerPageLabel3() {
        return GetResourceManager().GetString(StringTable.Get(-1082013346), resourceCulture);
    }
    internal static string DeepCleanerSection7Title() {
        return GetResourceManager().GetString(StringTable.Get(-1082013428), resourceCulture);
    }
    internal static string WindowsUserLogsOption() {
        return GetResourceManager().GetString(StringTable.Get(-1082013378), resourceCulture);
    }
    internal static string DeepCleanerOptionsHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082013446), resourceCulture);
    }
    internal static string DeepCleanerInfoLink3Text() {
        return GetResourceManager().GetString(StringTable.Get(-1082013525), resourceCulture);
    }
    internal static string DeepCleanerGroup3Option5() {
        return GetResourceManager().GetString(StringTable.Get(-1082013610), resourceCulture);
    }
    internal static string DeepCleanerInfoLink6Text() {
        return GetResourceManager().GetString(StringTable.Get(-1082013687), resourceCulture);
    }
    internal static string DeepCleanerSubtitle() {
        return GetResourceManager().GetString(StringTable.Get(-1082013648), resourceCulture);
    }
    /// <summary>
    /// The culture fallback runs inside GetString on each call. With resourceCulture at fr-CA and
    /// no fr-CA or fr satellite present, the neutral text is returned and no error is reported.
    /// </summary>
    internal static string DeepCleanerTitle() {
        return GetResourceManager().GetString(StringTable.Get(-1082012897), resourceCulture);
    }
    internal static string DeepCleanerGroup3Option3() {
        return GetResourceManager().GetString(StringTable.Get(-1082012958), resourceCulture);
    }
    internal static string DeepCleanerGroups5And6Option9() {
        return GetResourceManager().GetString(StringTable.Get(-1082013047), resourceCulture);
    }
    internal static string ResourceText142() {
        return GetResourceManager().GetString(StringTable.Get(-1082012996), resourceCulture);
    }
    internal static string DeepCleanerGroup3Option11() {
        return GetResourceManager().GetString(StringTable.Get(-1082013083), resourceCulture);
    }
    internal static string DeepCleanerPageLabel1() {
        return GetResourceManager().GetString(StringTable.Get(-1082013160), resourceCulture);
    }
    internal static string DeepCleanerGroup3Option8() {
        return GetResourceManager().GetString(StringTable.Get(-1082012199), resourceCulture);
    }
    internal static string DeepCleanerGroups5And6Option4() {
        return GetResourceManager().GetString(StringTable.Get(-1082012284), resourceCulture);
    }
    internal static string DeepCleanerGroup3Option1() {
        return GetResourceManager().GetString(StringTable.Get(-1082012230), resourceCulture);
    }
    internal static string DeepCleanerGroup4Option2() {
        return GetResourceManager().GetString(StringTable.Get(-1082012311), resourceCulture);
    }
    internal static string ResourceText149() {
        return GetResourceManager().GetString(StringTable.Get(-1082012385), resourceCulture);
    }
    internal static string DeepCleanerGroup3Option9() {
        return GetResourceManager().GetString(StringTable.Get(-1082012476), resourceCulture);
    }
    internal static string ResourceText151() {
        return GetResourceManager().GetString(StringTable.Get(-1082012432), resourceCulture);
    }
    /// <summary>
    /// No exception is caught in the accessors, so anything thrown by StringTable.Get or GetString
    /// reaches the caller directly.
    /// </summary>
    internal static string WindowsSystemTempOption() {
        return GetResourceManager().GetString(StringTable.Get(-1082012509), resourceCulture);
    }
    internal static string DeepCleanerGroup4Option4() {
        return GetResourceManager().GetString(StringTable.Get(-1082012600), resourceCulture);
    }
    internal static string WindowsLogsOption() {
        return GetResourceManager().GetString(StringTable.Get(-1082012549), resourceCulture);
    }
    internal static string ResourceText155() {
        return GetResourceManager().GetString(StringTable.Get(-1082012632), resourceCulture);
    }
    internal static string DeepCleanerGroups5And6Option1() {
        return GetResourceManager().GetString(StringTable.Get(-1082011690), resourceCulture);
    }
    internal static string ResourceText157() {
        return GetResourceManager().GetString(StringTable.Get(-1082011770), resourceCulture);
    }
    internal static string DeepCleanerGroups5And6Option2() {
        return GetResourceManager().GetString(StringTable.Get(-1082011723), resourceCulture);
    }
    internal static string DeepCleanerGroups1And6Option6() {
        return GetResourceManager().GetString(StringTable.Get(-1082011797), resourceCulture);
    }
    internal static string DeepCleanerGroup3Option4() {
        return GetResourceManager().GetString(StringTable.Get(-1082011869), resourceCulture);
    }
    internal static string ResourceText161() {
        return GetResourceManager().GetString(StringTable.Get(-1082011955), resourceCulture);
    }
    internal static string ResourceText162() {
        return GetResourceManager().GetString(StringTable.Get(-1082012028), resourceCulture);
    }
    internal static string ResourceText163() {
        return GetResourceManager().GetString(StringTable.Get(-1082011981), resourceCulture);
    }
    internal static string ResourceText164() {
        return GetResourceManager().GetString(StringTable.Get(-1082012050), resourceCulture);
    }
    internal static string ResourceText165() {
        return GetResourceManager().GetString(StringTable.Get(-1082012140), resourceCulture);
    }
    internal static string ResourceText166() {
        return GetResourceManager().GetString(StringTable.Get(-1082015293), resourceCulture);
    }
    internal static string ResourceText167() {
        return GetResourceManager().GetString(StringTable.Get(-1082015249), resourceCulture);
    }
    /// <summary>
    /// The call order inside each accessor is fixed: GetResourceManager first, StringTable.Get next
    /// as the argument is evaluated, then GetString. A failure in StringTable.Get therefore happens
    /// after the manager already exists.
    /// </summary>
    internal static string DescriptionColumnHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082015333), resourceCulture);
    }
    internal static string DeepCleanerGroup2Option5() {
        return GetResourceManager().GetString(StringTable.Get(-1082015299), resourceCulture);
    }
    internal static string DeepCleanerPageLabel2() {
        return GetResourceManager().GetString(StringTable.Get(-1082015376), resourceCulture);
    }
    internal static string DeepCleanerGroup7Option2() {
        return GetResourceManager().GetString(StringTable.Get(-1082015440), resourceCulture);
    }
    internal static string FullPathColumnHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082015521), resourceCulture);
    }
    internal static string ResourceText173() {
        return GetResourceManager().GetString(StringTable.Get(-1082015604), resourceCulture);
    }
    internal static string DeepCleanerGroup2Option3() {
        return GetResourceManager().GetString(StringTable.Get(-1082015561), resourceCulture);
    }
    internal static string ResourceText175() {
        return GetResourceManager().GetString(StringTable.Get(-1082015640), resourceCulture);
    }
    internal static string RecycleBinOption() {
        return GetResourceManager().GetString(StringTable.Get(-1082015721), resourceCulture);
    }
    internal static string ResourceText177() {
        return GetResourceManager().GetString(StringTable.Get(-1082014776), resourceCulture);
    }
    internal static string ResourceText178() {
        return GetResourceManager().GetString(StringTable.Get(-1082014735), resourceCulture);
    }
    internal static string DeepCleanerResetDefaultsLinkText() {
        return GetResourceManager().GetString(StringTable.Get(-1082014815), resourceCulture);
    }
    internal static string DeepCleanerSecondListHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082014888), resourceCulture);
    }
    internal static string DeepCleanerGroup2Option2() {
        return GetResourceManager().GetString(StringTable.Get(-1082014962), resourceCulture);
    }
    internal static string DeepCleanerInfoLink2Text() {
        return GetResourceManager().GetString(StringTable.Get(-1082014916), resourceCulture);
    }
    internal static string DeepCleanerGroups5And6Option7() {
        return GetResourceManager().GetString(StringTable.Get(-1082014999), resourceCulture);
    }
    internal static string DeepCleanerGroups5And6Option8() {
        return GetResourceManager().GetString(StringTable.Get(-1082015072), resourceCulture);
    }
    internal static string WindowsInstallerOption() {
        return GetResourceManager().GetString(StringTable.Get(-1082015152), resourceCulture);
    }
    internal static string DeepCleanerGroups5And6Option5() {
        return GetResourceManager().GetString(StringTable.Get(-1082015231), resourceCulture);
    }
    internal static string DeepCleanerGroup5Option6() {
        return GetResourceManager().GetString(StringTable.Get(-1082015186), resourceCulture);
    }
    /// <summary>
    /// The returned value is an ordinary string owned by the caller. Holding on to it keeps the
    /// language that was current when it was fetched, even if SetCulture is called later.
    /// </summary>
    internal static string SizeColumnHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082014243), resourceCulture);
    }
    internal static string DeepCleanerGroup7Option3() {
        return GetResourceManager().GetString(StringTable.Get(-1082014329), resourceCulture);
    }
    internal static string DeepCleanerGroup3Option10() {
        return GetResourceManager().GetString(StringTable.Get(-1082014290), resourceCulture);
    }
    internal static string DeepCleanerSection3Title() {
        return GetResourceManager().GetString(StringTable.Get(-1082014368), resourceCulture);
    }
    internal static string DeepCleanerGroup8Option2() {
        return GetResourceManager().GetString(StringTable.Get(-1082014456), resourceCulture);
    }
    internal static string DeepCleanerGroup3Option2() {
        return GetResourceManager().GetString(StringTable.Get(-1082014411), resourceCulture);
    }
    internal static string WindowsTempOption() {
        return GetResourceManager().GetString(StringTable.Get(-1082014486), resourceCulture);
    }
    internal static string DeepCleanerGroup2Option4() {
        return GetResourceManager().GetString(StringTable.Get(-1082014560), resourceCulture);
    }
    internal static string DeepCleanerInfoLink4Text() {
        return GetResourceManager().GetString(StringTable.Get(-1082014639), resourceCulture);
    }
    internal static string DeepCleanerSection8Title() {
        return GetResourceManager().GetString(StringTable.Get(-1082014718), resourceCulture);
    }
    internal static string ResourceText198() {
        return GetResourceManager().GetString(StringTable.Get(-1082014679), resourceCulture);
    }
    internal static string ResourceText199() {
        return GetResourceManager().GetString(StringTable.Get(-1082013737), resourceCulture);
    }
    internal static string DeepCleanerGroup8Option3() {
        return GetResourceManager().GetString(StringTable.Get(-1082013700), resourceCulture);
    }
    internal static string DeepCleanerGroup3Option7() {
        return GetResourceManager().GetString(StringTable.Get(-1082013774), resourceCulture);
    }
    internal static string DeepCleanerGroup4Option1() {
        return GetResourceManager().GetString(StringTable.Get(-1082013845), resourceCulture);
    }
    internal static string DeepCleanerSection2Title() {
        return GetResourceManager().GetString(StringTable.Get(-1082013921), resourceCulture);
    }
    internal static string DeepCleanerGroup3Option6() {
        return GetResourceManager().GetString(StringTable.Get(-1082014003), resourceCulture);
    }
    internal static string ResourceText205() {
        return GetResourceManager().GetString(StringTable.Get(-1082014080), resourceCulture);
    }
    internal static string DeepCleanerGroup7Option4() {
        return GetResourceManager().GetString(StringTable.Get(-1082014022), resourceCulture);
    }
    internal static string DeepCleanerGroup4Option3() {
        return GetResourceManager().GetString(StringTable.Get(-1082014100), resourceCulture);
    }
    internal static string ResourceText208() {
        return GetResourceManager().GetString(StringTable.Get(-1082014179), resourceCulture);
    }
    /// <summary>
    /// Each lookup works on one key. There is no batch form here, so a screen that needs many texts
    /// calls many accessors, each paying for its own key fetch.
    /// </summary>
    internal static string ResourceText209() {
        return GetResourceManager().GetString(StringTable.Get(-1082017326), resourceCulture);
    }
    internal static string ResourceText210() {
        return GetResourceManager().GetString(StringTable.Get(-1082017283), resourceCulture);
    }
    internal static string ResourceText211() {
        return GetResourceManager().GetString(StringTable.Get(-1082017354), resourceCulture);
    }
    internal static string ResourceText212() {
        return GetResourceManager().GetString(StringTable.Get(-1082017535), resourceCulture);
    }
    internal static string ResourceText213() {
        return GetResourceManager().GetString(StringTable.Get(-1082017474), resourceCulture);
    }
    internal static string ResourceText214() {
        return GetResourceManager().GetString(StringTable.Get(-1082017705), resourceCulture);
    }
    internal static string ResourceText215() {
        return GetResourceManager().GetString(StringTable.Get(-1082017764), resourceCulture);
    }
    internal static string RiskyOptions1To4Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082016790), resourceCulture);
    }
    internal static string DeepCleanerInfoLinks2And6Message() {
        return GetResourceManager().GetString(StringTable.Get(-1082016927), resourceCulture);
    }
    internal static string DeepCleanerInfoLink5Detail() {
        return GetResourceManager().GetString(StringTable.Get(-1082016966), resourceCulture);
    }
    internal static string ResourceText219() {
        return GetResourceManager().GetString(StringTable.Get(-1082017128), resourceCulture);
    }
    internal static string RiskyOption5Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082017219), resourceCulture);
    }
    internal static string RiskyOption6Note() {
        return GetResourceManager().GetString(StringTable.Get(-1082016407), resourceCulture);
    }
    internal static string RiskyOptionNameSuffix() {
        return GetResourceManager().GetString(StringTable.Get(-1082016638), resourceCulture);
    }
    internal static string ResourceText223() {
        return GetResourceManager().GetString(StringTable.Get(-1082016605), resourceCulture);
    }
    internal static string ResourceText224() {
        return GetResourceManager().GetString(StringTable.Get(-1082016701), resourceCulture);
    }
    internal static string DeleteSelectedPointsButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082016669), resourceCulture);
    }
    /// <summary>
    /// Text for this entry, as for any other, can differ between cultures in length and in
    /// placeholder order. Callers that build messages from it should not assume the neutral
    /// wording.
    /// </summary>
    internal static string DuplicateScanStartProgress() {
        return GetResourceManager().GetString(StringTable.Get(-1082016660), resourceCulture);
    }
    internal static string DuplicateScanProgress() {
        return GetResourceManager().GetString(StringTable.Get(-1082016740), resourceCulture);
    }
    internal static string ResourceText228() {
        return GetResourceManager().GetString(StringTable.Get(-1082015791), resourceCulture);
    }
    internal static string ResourceText229() {
        return GetResourceManager().GetString(StringTable.Get(-1082015760), resourceCulture);
    }
    internal static string ResourceText230() {
        return GetResourceManager().GetString(StringTable.Get(-1082015819), resourceCulture);
    }
    internal static string ResourceText231() {
        return GetResourceManager().GetString(StringTable.Get(-1082015889), resourceCulture);
    }
    internal static string ResourceText232() {
        return GetResourceManager().GetString(StringTable.Get(-1082015982), resourceCulture);
    }
    internal static string ResourceText233() {
        return GetResourceManager().GetString(StringTable.Get(-1082015941), resourceCulture);
    }
    internal static string ResourceText234() {
        return GetResourceManager().GetString(StringTable.Get(-1082016031), resourceCulture);
    }
    internal static string ResourceText235() {
        return GetResourceManager().GetString(StringTable.Get(-1082016113), resourceCulture);
    }
    internal static string ResourceText236() {
        return GetResourceManager().GetString(StringTable.Get(-1082016075), resourceCulture);
    }
    internal static string ResourceText237() {
        return GetResourceManager().GetString(StringTable.Get(-1082016209), resourceCulture);
    }
    internal static string ResourceText238() {
        return GetResourceManager().GetString(StringTable.Get(-1082019371), resourceCulture);
    }
    internal static string ResourceText239() {
        return GetResourceManager().GetString(StringTable.Get(-1082019505), resourceCulture);
    }
    internal static string ResourceText240() {
        return GetResourceManager().GetString(StringTable.Get(-1082019552), resourceCulture);
    }
    internal static string ResourceText241() {
        return GetResourceManager().GetString(StringTable.Get(-1082019760), resourceCulture);
    }
    internal static string ResourceText242() {
        return GetResourceManager().GetString(StringTable.Get(-1082019819), resourceCulture);
    }
    internal static string ResourceText243() {
        return GetResourceManager().GetString(StringTable.Get(-1082018865), resourceCulture);
    }
    internal static string ResourceText244() {
        return GetResourceManager().GetString(StringTable.Get(-1082018854), resourceCulture);
    }
    /// <summary>
    /// The lookup reads the manager's cached resource set without changing it, so repeated calls
    /// with the same key and culture return equal text.
    /// </summary>
    internal static string ProgramEntriesCategory() {
        return GetResourceManager().GetString(StringTable.Get(-1082018821), resourceCulture);
    }
    internal static string FileExtensionsCategoryDetail() {
        return GetResourceManager().GetString(StringTable.Get(-1082018920), resourceCulture);
    }
    internal static string CleanerWarningDetail() {
        return GetResourceManager().GetString(StringTable.Get(-1082018961), resourceCulture);
    }
    internal static string ProgramEntriesCategoryDetail() {
        return GetResourceManager().GetString(StringTable.Get(-1082019122), resourceCulture);
    }
    internal static string RegistryKeysCategory() {
        return GetResourceManager().GetString(StringTable.Get(-1082019167), resourceCulture);
    }
    internal static string FileExtensionsCategory() {
        return GetResourceManager().GetString(StringTable.Get(-1082019260), resourceCulture);
    }
    internal static string ResultNoticeCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082019214), resourceCulture);
    }
    internal static string ResourceText252() {
        return GetResourceManager().GetString(StringTable.Get(-1082019299), resourceCulture);
    }
    internal static string SharedDllsCategory() {
        return GetResourceManager().GetString(StringTable.Get(-1082018360), resourceCulture);
    }
    internal static string ResourceText254() {
        return GetResourceManager().GetString(StringTable.Get(-1082018309), resourceCulture);
    }
    internal static string ResourceText255() {
        return GetResourceManager().GetString(StringTable.Get(-1082018388), resourceCulture);
    }
    internal static string SharedDllsCategoryDetail() {
        return GetResourceManager().GetString(StringTable.Get(-1082018452), resourceCulture);
    }
    internal static string ResourceText257() {
        return GetResourceManager().GetString(StringTable.Get(-1082018542), resourceCulture);
    }
    internal static string ActionButtonInitialText() {
        return GetResourceManager().GetString(StringTable.Get(-1082018518), resourceCulture);
    }
    /// <summary>
    /// If this entry's text is used as a composite format string, a null return from a missing key
    /// would fail in string.Format. The null case matters most for callers that pass the text on
    /// without checking it.
    /// </summary>
    internal static string ResultCountFormat() {
        return GetResourceManager().GetString(StringTable.Get(-1082018605), resourceCulture);
    }
    internal static string ScanCompletedStatus() {
        return GetResourceManager().GetString(StringTable.Get(-1082018567), resourceCulture);
    }
    internal static string UnlicensedResultNotice() {
        return GetResourceManager().GetString(StringTable.Get(-1082018653), resourceCulture);
    }
    internal static string ActionButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082018701), resourceCulture);
    }
    internal static string ActionButtonFinishedText() {
        return GetResourceManager().GetString(StringTable.Get(-1082018790), resourceCulture);
    }
    internal static string ScanStartLogPrefix() {
        return GetResourceManager().GetString(StringTable.Get(-1082017853), resourceCulture);
    }
    internal static string RepairLinkCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082017806), resourceCulture);
    }
    internal static string UnlicensedResultCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082017915), resourceCulture);
    }
    internal static string ResourceText267() {
        return GetResourceManager().GetString(StringTable.Get(-1082017877), resourceCulture);
    }
    internal static string ResourceText268() {
        return GetResourceManager().GetString(StringTable.Get(-1082017935), resourceCulture);
    }
    /// <summary>
    /// Each accessor resolves its culture when it is called, not when the class is loaded, so text
    /// fetched during startup before SetCulture runs follows the thread's UI culture at that
    /// moment.
    /// </summary>
    internal static string DuplicateEntryMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082018027), resourceCulture);
    }
    internal static string NameEntryDialogTitle() {
        return GetResourceManager().GetString(StringTable.Get(-1082018083), resourceCulture);
    }
    internal static string DialogCancelText() {
        return GetResourceManager().GetString(StringTable.Get(-1082018161), resourceCulture);
    }
    internal static string NameEntryHint() {
        return GetResourceManager().GetString(StringTable.Get(-1082018118), resourceCulture);
    }
    internal static string NameEntryOkButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082018184), resourceCulture);
    }
    internal static string EntryTypeCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082018269), resourceCulture);
    }
    /// <summary>
    /// Nothing here checks that the key produced by StringTable.Get is non-empty or well formed.
    /// Whatever string it returns is handed straight to GetString.
    /// </summary>
    internal static string EntryNameCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082021417), resourceCulture);
    }
    internal static string ResourceText276() {
        return GetResourceManager().GetString(StringTable.Get(-1082021491), resourceCulture);
    }
    internal static string ResourceText277() {
        return GetResourceManager().GetString(StringTable.Get(-1082021466), resourceCulture);
    }
    internal static string ResourceText278() {
        return GetResourceManager().GetString(StringTable.Get(-1082021443), resourceCulture);
    }
    internal static string ResourceText279() {
        return GetResourceManager().GetString(StringTable.Get(-1082021552), resourceCulture);
    }
    internal static string ResourceText280() {
        return GetResourceManager().GetString(StringTable.Get(-1082021511), resourceCulture);
    }
    internal static string ResourceText281() {
        return GetResourceManager().GetString(StringTable.Get(-1082021611), resourceCulture);
    }
    internal static string ResourceText282() {
        return GetResourceManager().GetString(StringTable.Get(-1082021681), resourceCulture);
    }
    internal static string ResourceText283() {
        return GetResourceManager().GetString(StringTable.Get(-1082021759), resourceCulture);
    }
    internal static string ResourceText284() {
        return GetResourceManager().GetString(StringTable.Get(-1082021705), resourceCulture);
    }
    internal static string ResourceText285() {
        return GetResourceManager().GetString(StringTable.Get(-1082021791), resourceCulture);
    }
    internal static string ResourceText286() {
        return GetResourceManager().GetString(StringTable.Get(-1082021873), resourceCulture);
    }
    internal static string ResourceText287() {
        return GetResourceManager().GetString(StringTable.Get(-1082020965), resourceCulture);
    }
    internal static string ResourceText288() {
        return GetResourceManager().GetString(StringTable.Get(-1082021108), resourceCulture);
    }
    internal static string ResourceText289() {
        return GetResourceManager().GetString(StringTable.Get(-1082021060), resourceCulture);
    }
    internal static string ResourceText290() {
        return GetResourceManager().GetString(StringTable.Get(-1082021238), resourceCulture);
    }
    internal static string ResourceText291() {
        return GetResourceManager().GetString(StringTable.Get(-1082021211), resourceCulture);
    }
    internal static string ResourceText292() {
        return GetResourceManager().GetString(StringTable.Get(-1082021292), resourceCulture);
    }
    internal static string ResourceText293() {
        return GetResourceManager().GetString(StringTable.Get(-1082021355), resourceCulture);
    }
    internal static string ResourceText294() {
        return GetResourceManager().GetString(StringTable.Get(-1082020406), resourceCulture);
    }
    internal static string ResourceText295() {
        return GetResourceManager().GetString(StringTable.Get(-1082020479), resourceCulture);
    }
    internal static string ResourceText296() {
        return GetResourceManager().GetString(StringTable.Get(-1082020527), resourceCulture);
    }
    internal static string ResourceText297() {
        return GetResourceManager().GetString(StringTable.Get(-1082020591), resourceCulture);
    }
    internal static string ResourceText298() {
        return GetResourceManager().GetString(StringTable.Get(-1082020733), resourceCulture);
    }
    internal static string ResourceText299() {
        return GetResourceManager().GetString(StringTable.Get(-1082020798), resourceCulture);
    }
    internal static string ResourceText300() {
        return GetResourceManager().GetString(StringTable.Get(-1082019843), resourceCulture);
    }
    internal static string ResourceText301() {
        return GetResourceManager().GetString(StringTable.Get(-1082020005), resourceCulture);
    }
    internal static string ResourceText302() {
        return GetResourceManager().GetString(StringTable.Get(-1082020071), resourceCulture);
    }
    internal static string ResourceText303() {
        return GetResourceManager().GetString(StringTable.Get(-1082020147), resourceCulture);
    }
    /// <summary>
    /// Adding an entry to the resources is not enough for it to be readable here: there must also
    /// be an accessor whose integer yields that entry's key, or the caller must use
    /// GetResourceManager and look the key up itself.
    /// </summary>
    internal static string RegisterLinkText() {
        return GetResourceManager().GetString(StringTable.Get(-1082020210), resourceCulture);
    }
    internal static string ResourceText305() {
        return GetResourceManager().GetString(StringTable.Get(-1082020163), resourceCulture);
    }
    internal static string ResourceText306() {
        return GetResourceManager().GetString(StringTable.Get(-1082020240), resourceCulture);
    }
    internal static string ResourceText307() {
        return GetResourceManager().GetString(StringTable.Get(-1082020325), resourceCulture);
    }
    internal static string ResourceText308() {
        return GetResourceManager().GetString(StringTable.Get(-1082023445), resourceCulture);
    }
    internal static string ResourceText309() {
        return GetResourceManager().GetString(StringTable.Get(-1082023518), resourceCulture);
    }
    internal static string ResourceText310() {
        return GetResourceManager().GetString(StringTable.Get(-1082023569), resourceCulture);
    }
    internal static string ResourceText311() {
        return GetResourceManager().GetString(StringTable.Get(-1082023638), resourceCulture);
    }
    internal static string ResourceText312() {
        return GetResourceManager().GetString(StringTable.Get(-1082023714), resourceCulture);
    }
    internal static string ResourceText313() {
        return GetResourceManager().GetString(StringTable.Get(-1082023766), resourceCulture);
    }
    internal static string ResourceText314() {
        return GetResourceManager().GetString(StringTable.Get(-1082023811), resourceCulture);
    }
    internal static string ResourceText315() {
        return GetResourceManager().GetString(StringTable.Get(-1082022948), resourceCulture);
    }
    internal static string ResourceText316() {
        return GetResourceManager().GetString(StringTable.Get(-1082023021), resourceCulture);
    }
    internal static string ResourceText317() {
        return GetResourceManager().GetString(StringTable.Get(-1082023093), resourceCulture);
    }
    internal static string ResourceText318() {
        return GetResourceManager().GetString(StringTable.Get(-1082023151), resourceCulture);
    }
    internal static string ResourceText319() {
        return GetResourceManager().GetString(StringTable.Get(-1082023171), resourceCulture);
    }
    internal static string ResourceText320() {
        return GetResourceManager().GetString(StringTable.Get(-1082023240), resourceCulture);
    }
    internal static string ResourceText321() {
        return GetResourceManager().GetString(StringTable.Get(-1082023299), resourceCulture);
    }
    internal static string ResourceText322() {
        return GetResourceManager().GetString(StringTable.Get(-1082023384), resourceCulture);
    }
    internal static string ResourceText323() {
        return GetResourceManager().GetString(StringTable.Get(-1082022547), resourceCulture);
    }
    internal static string ResourceText324() {
        return GetResourceManager().GetString(StringTable.Get(-1082022596), resourceCulture);
    }
    internal static string ResourceText325() {
        // The culture argument passed here is the field's value at this moment. A null value lets
        // ResourceManager substitute the current thread's UI culture inside the call.
        return GetResourceManager().GetString(StringTable.Get(-1082022834), resourceCulture);
    }
    internal static string ResourceText326() {
        return GetResourceManager().GetString(StringTable.Get(-1082022880), resourceCulture);
    }
    internal static string ResourceText327() {
        return GetResourceManager().GetString(StringTable.Get(-1082021970), resourceCulture);
    }
    internal static string ResourceText328() {
        return GetResourceManager().GetString(StringTable.Get(-1082022144), resourceCulture);
    }
    internal static string ResourceText329() {
        return GetResourceManager().GetString(StringTable.Get(-1082022203), resourceCulture);
    }
    internal static string ResourceText330() {
        return GetResourceManager().GetString(StringTable.Get(-1082022240), resourceCulture);
    }
    internal static string ResourceText331() {
        return GetResourceManager().GetString(StringTable.Get(-1082022373), resourceCulture);
    }
    internal static string ResourceText332() {
        return GetResourceManager().GetString(StringTable.Get(-1082025484), resourceCulture);
    }
    internal static string ResourceText333() {
        return GetResourceManager().GetString(StringTable.Get(-1082025552), resourceCulture);
    }
    internal static string ResourceText334() {
        return GetResourceManager().GetString(StringTable.Get(-1082025633), resourceCulture);
    }
    internal static string ResourceText335() {
        return GetResourceManager().GetString(StringTable.Get(-1082025693), resourceCulture);
    }
    internal static string ResourceText336() {
        return GetResourceManager().GetString(StringTable.Get(-1082025764), resourceCulture);
    }
    internal static string ResourceText337() {
        return GetResourceManager().GetString(StringTable.Get(-1082025849), resourceCulture);
    }
    internal static string ResourceText338() {
        return GetResourceManager().GetString(StringTable.Get(-1082025793), resourceCulture);
    }
    internal static string ResourceText339() {
        return GetResourceManager().GetString(StringTable.Get(-1082025861), resourceCulture);
    }
    internal static string ResourceText340() {
        return GetResourceManager().GetString(StringTable.Get(-1082024995), resourceCulture);
    }
    internal static string ResourceText341() {
        return GetResourceManager().GetString(StringTable.Get(-1082025069), resourceCulture);
    }
    internal static string ResourceText342() {
        return GetResourceManager().GetString(StringTable.Get(-1082025139), resourceCulture);
    }
    internal static string ResourceText343() {
        return GetResourceManager().GetString(StringTable.Get(-1082025213), resourceCulture);
    }
    internal static string ResourceText344() {
        return GetResourceManager().GetString(StringTable.Get(-1082025163), resourceCulture);
    }
    internal static string ResourceText345() {
        return GetResourceManager().GetString(StringTable.Get(-1082025230), resourceCulture);
    }
    internal static string ResourceText346() {
        return GetResourceManager().GetString(StringTable.Get(-1082025395), resourceCulture);
    }
    internal static string ResourceText347() {
        return GetResourceManager().GetString(StringTable.Get(-1082025456), resourceCulture);
    }
    /// <summary>
    /// Satellite assemblies are loaded once per culture and then stay cached in the manager, so
    /// switching back and forth between cultures costs a load only the first time each one is used.
    /// </summary>
    internal static string RegisterPanelText() {
        return GetResourceManager().GetString(StringTable.Get(-1082025422), resourceCulture);
    }
    internal static string RegisterPanelTitle() {
        return GetResourceManager().GetString(StringTable.Get(-1082024456), resourceCulture);
    }
    internal static string ResourceText350() {
        return GetResourceManager().GetString(StringTable.Get(-1082024522), resourceCulture);
    }
    internal static string ResourceText351() {
        return GetResourceManager().GetString(StringTable.Get(-1082024623), resourceCulture);
    }
    internal static string ScanHint() {
        return GetResourceManager().GetString(StringTable.Get(-1082024695), resourceCulture);
    }
    internal static string LastScanDatePlaceholder() {
        return GetResourceManager().GetString(StringTable.Get(-1082024663), resourceCulture);
    }
    internal static string ErrorsCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082024746), resourceCulture);
    }
    internal static string ResourceText355() {
        return GetResourceManager().GetString(StringTable.Get(-1082024829), resourceCulture);
    }
    internal static string ErrorsHint() {
        return GetResourceManager().GetString(StringTable.Get(-1082024791), resourceCulture);
    }
    internal static string HomeScanTitle() {
        return GetResourceManager().GetString(StringTable.Get(-1082024868), resourceCulture);
    }
    internal static string ScanButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082024949), resourceCulture);
    }
    internal static string ErrorCountPlaceholder() {
        return GetResourceManager().GetString(StringTable.Get(-1082024898), resourceCulture);
    }
    /// <summary>
    /// Each of these accessors is independent of the others, so the order in which callers use them
    /// has no effect on the text they return.
    /// </summary>
    internal static string HighErrorsStatus() {
        return GetResourceManager().GetString(StringTable.Get(-1082023967), resourceCulture);
    }
    internal static string LowErrorsStatus() {
        return GetResourceManager().GetString(StringTable.Get(-1082024032), resourceCulture);
    }
    internal static string MediumErrorsStatus() {
        return GetResourceManager().GetString(StringTable.Get(-1082024103), resourceCulture);
    }
    internal static string ResourceText363() {
        return GetResourceManager().GetString(StringTable.Get(-1082024170), resourceCulture);
    }
    internal static string NoLastScanText() {
        return GetResourceManager().GetString(StringTable.Get(-1082024133), resourceCulture);
    }
    internal static string FixButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082024228), resourceCulture);
    }
    internal static string ResourceText366() {
        return GetResourceManager().GetString(StringTable.Get(-1082024211), resourceCulture);
    }
    internal static string ResourceText367() {
        return GetResourceManager().GetString(StringTable.Get(-1082024312), resourceCulture);
    }
    internal static string ResourceText368() {
        return GetResourceManager().GetString(StringTable.Get(-1082024288), resourceCulture);
    }
    internal static string ResourceText369() {
        return GetResourceManager().GetString(StringTable.Get(-1082024259), resourceCulture);
    }
    internal static string ActivateMenuText() {
        return GetResourceManager().GetString(StringTable.Get(-1082024363), resourceCulture);
    }
    internal static string UpdateDeclineButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082024331), resourceCulture);
    }
    internal static string RepairLinkText() {
        return GetResourceManager().GetString(StringTable.Get(-1082024446), resourceCulture);
    }
    internal static string OkButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082058557), resourceCulture);
    }
    /// <summary>
    /// Entries that read as singular and plural forms are separate keys here. Choosing between them
    /// is left entirely to the caller, since this class only returns stored text.
    /// </summary>
    internal static string MonthSingular() {
        return GetResourceManager().GetString(StringTable.Get(-1082024429), resourceCulture);
    }
    internal static string MonthPlural() {
        return GetResourceManager().GetString(StringTable.Get(-1082024411), resourceCulture);
    }
    internal static string YearSingular() {
        return GetResourceManager().GetString(StringTable.Get(-1082024388), resourceCulture);
    }
    internal static string YearPlural() {
        return GetResourceManager().GetString(StringTable.Get(-1082027567), resourceCulture);
    }
    internal static string UndefinedDurationText() {
        return GetResourceManager().GetString(StringTable.Get(-1082027541), resourceCulture);
    }
    internal static string ActivationCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082027523), resourceCulture);
    }
    internal static string CopyrightSuffix() {
        return GetResourceManager().GetString(StringTable.Get(-1082027615), resourceCulture);
    }
    internal static string DurationCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082027698), resourceCulture);
    }
    internal static string KeyCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082027661), resourceCulture);
    }
    internal static string MacCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082027754), resourceCulture);
    }
    /// <summary>
    /// As with all accessors, the returned text is not trimmed or otherwise changed. Leading or
    /// trailing whitespace stored in the entry reaches the caller unchanged.
    /// </summary>
    internal static string KeyExpiringMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082027727), resourceCulture);
    }
    internal static string KeyCheckErrorMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082027904), resourceCulture);
    }
    internal static string DefaultKeyStatusMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082027930), resourceCulture);
    }
    internal static string KeyExpiredMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082027043), resourceCulture);
    }
    internal static string ForcedUpdateAcceptButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082027182), resourceCulture);
    }
    internal static string ResourceText389() {
        return GetResourceManager().GetString(StringTable.Get(-1082027152), resourceCulture);
    }
    internal static string DuplicateScanTitle() {
        return GetResourceManager().GetString(StringTable.Get(-1082027259), resourceCulture);
    }
    internal static string LicenseCheckFailedMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082027304), resourceCulture);
    }
    internal static string ScanNavText() {
        return GetResourceManager().GetString(StringTable.Get(-1082027348), resourceCulture);
    }
    internal static string DeepCleanerGroup2Option1() {
        return GetResourceManager().GetString(StringTable.Get(-1082027331), resourceCulture);
    }
    internal static string RenewalLeftText() {
        return GetResourceManager().GetString(StringTable.Get(-1082027409), resourceCulture);
    }
    internal static string RenewalLeftTitle() {
        return GetResourceManager().GetString(StringTable.Get(-1082027500), resourceCulture);
    }
    internal static string EnterKeyCaption() {
        return GetResourceManager().GetString(StringTable.Get(-1082026536), resourceCulture);
    }
    internal static string RenewalRightTitle() {
        return GetResourceManager().GetString(StringTable.Get(-1082026611), resourceCulture);
    }
    internal static string ActivateButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082026679), resourceCulture);
    }
    internal static string RenewalDialogHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082026750), resourceCulture);
    }
    internal static string BuyButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082026798), resourceCulture);
    }
    internal static string RenewalRightText() {
        return GetResourceManager().GetString(StringTable.Get(-1082026879), resourceCulture);
    }
    internal static string InvalidKeyMessage() {
        return GetResourceManager().GetString(StringTable.Get(-1082026022), resourceCulture);
    }
    internal static string RenewButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082026055), resourceCulture);
    }
    internal static string ResourceText404() {
        return GetResourceManager().GetString(StringTable.Get(-1082026168), resourceCulture);
    }
    /// <summary>
    /// The neutral resources in the main assembly act as the final fallback for every culture, so
    /// an entry present there always yields text, whatever culture is set.
    /// </summary>
    internal static string NothingFoundText() {
        return GetResourceManager().GetString(StringTable.Get(-1082026152), resourceCulture);
    }
    internal static string RegistryKeysCategoryDetail() {
        return GetResourceManager().GetString(StringTable.Get(-1082026116), resourceCulture);
    }
    internal static string ItemsFoundFootnote() {
        return GetResourceManager().GetString(StringTable.Get(-1082026293), resourceCulture);
    }
    internal static string FixStringColumnHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082026242), resourceCulture);
    }
    internal static string SectionIndexColumnHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082026331), resourceCulture);
    }
    internal static string IssueColumnHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082026416), resourceCulture);
    }
    internal static string ResultsTitle() {
        return GetResourceManager().GetString(StringTable.Get(-1082026494), resourceCulture);
    }
    internal static string ResourceText412() {
        return GetResourceManager().GetString(StringTable.Get(-1082026433), resourceCulture);
    }
    /// <summary>
    /// For a culture such as pt-BR, a satellite under pt-BR is tried first, then pt, then the
    /// neutral set. A key present only under pt still resolves for pt-BR.
    /// </summary>
    internal static string ExportDialogTitle() {
        return GetResourceManager().GetString(StringTable.Get(-1082029586), resourceCulture);
    }
    internal static string ResourceText414() {
        return GetResourceManager().GetString(StringTable.Get(-1082029671), resourceCulture);
    }
    internal static string ResourceText415() {
        return GetResourceManager().GetString(StringTable.Get(-1082029746), resourceCulture);
    }
    internal static string ResourceText416() {
        return GetResourceManager().GetString(StringTable.Get(-1082029697), resourceCulture);
    }
    internal static string ResourceText417() {
        return GetResourceManager().GetString(StringTable.Get(-1082029783), resourceCulture);
    }
    internal static string CloseText() {
        return GetResourceManager().GetString(StringTable.Get(-1082029867), resourceCulture);
    }
    internal static string ExportButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082029831), resourceCulture);
    }
    internal static string FixLinkColumnHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082029914), resourceCulture);
    }
    internal static string IssueInfoColumnHeader() {
        return GetResourceManager().GetString(StringTable.Get(-1082030004), resourceCulture);
    }
    internal static string SettingsNavText() {
        return GetResourceManager().GetString(StringTable.Get(-1082029962), resourceCulture);
    }
    internal static string ResourceText423() {
        return GetResourceManager().GetString(StringTable.Get(-1082030079), resourceCulture);
    }
    /// <summary>
    /// The accessor reads resourceCulture exactly once per call. A culture change on another thread
    /// cannot make one lookup mix two cultures.
    /// </summary>
    internal static string FileSettingsTabText() {
        return GetResourceManager().GetString(StringTable.Get(-1082029120), resourceCulture);
    }
    internal static string GeneralSettingsTabText() {
        return GetResourceManager().GetString(StringTable.Get(-1082029061), resourceCulture);
    }
    internal static string ResourceText426() {
        return GetResourceManager().GetString(StringTable.Get(-1082029141), resourceCulture);
    }
    internal static string ResourceText427() {
        return GetResourceManager().GetString(StringTable.Get(-1082029218), resourceCulture);
    }
    internal static string ResourceText428() {
        return GetResourceManager().GetString(StringTable.Get(-1082029298), resourceCulture);
    }
    internal static string RegistrySettingsTabText() {
        return GetResourceManager().GetString(StringTable.Get(-1082029370), resourceCulture);
    }
    internal static string IgnoreListTabText() {
        return GetResourceManager().GetString(StringTable.Get(-1082029323), resourceCulture);
    }
    internal static string UnregisteredScanButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082029398), resourceCulture);
    }
    internal static string ResourceText432() {
        return GetResourceManager().GetString(StringTable.Get(-1082029479), resourceCulture);
    }
    internal static string ResourceText433() {
        return GetResourceManager().GetString(StringTable.Get(-1082029541), resourceCulture);
    }
    internal static string ResourceText434() {
        return GetResourceManager().GetString(StringTable.Get(-1082028585), resourceCulture);
    }
    internal static string ResourceText435() {
        return GetResourceManager().GetString(StringTable.Get(-1082028548), resourceCulture);
    }
    internal static string ResourceText436() {
        return GetResourceManager().GetString(StringTable.Get(-1082028635), resourceCulture);
    }
    internal static string CleanerWarningNote() {
        return GetResourceManager().GetString(StringTable.Get(-1082028720), resourceCulture);
    }
    internal static string ResourceText438() {
        return GetResourceManager().GetString(StringTable.Get(-1082028793), resourceCulture);
    }
    internal static string ResourceText439() {
        return GetResourceManager().GetString(StringTable.Get(-1082028834), resourceCulture);
    }
    internal static string ResourceText440() {
        return GetResourceManager().GetString(StringTable.Get(-1082028895), resourceCulture);
    }
    internal static string ResourceText441() {
        return GetResourceManager().GetString(StringTable.Get(-1082028938), resourceCulture);
    }
    internal static string ResourceText442() {
        return GetResourceManager().GetString(StringTable.Get(-1082028093), resourceCulture);
    }
    internal static string ResourceText443() {
        return GetResourceManager().GetString(StringTable.Get(-1082028043), resourceCulture);
    }
    /// <summary>
    /// No validation is done on the returned text. An entry whose stored value is unexpected for
    /// its use is passed through as it is.
    /// </summary>
    internal static string ResetRestorePointsButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082028110), resourceCulture);
    }
    internal static string ResourceText445() {
        return GetResourceManager().GetString(StringTable.Get(-1082028187), resourceCulture);
    }
    internal static string ResourceText446() {
        return GetResourceManager().GetString(StringTable.Get(-1082028254), resourceCulture);
    }
    internal static string ResourceText447() {
        return GetResourceManager().GetString(StringTable.Get(-1082028330), resourceCulture);
    }
    internal static string ResourceText448() {
        return GetResourceManager().GetString(StringTable.Get(-1082028461), resourceCulture);
    }
    internal static string ResourceText449() {
        return GetResourceManager().GetString(StringTable.Get(-1082028527), resourceCulture);
    }
    internal static string ResourceText450() {
        return GetResourceManager().GetString(StringTable.Get(-1082031672), resourceCulture);
    }
    internal static string ResourceText451() {
        return GetResourceManager().GetString(StringTable.Get(-1082031619), resourceCulture);
    }
    internal static string ResourceText452() {
        return GetResourceManager().GetString(StringTable.Get(-1082031783), resourceCulture);
    }
    internal static string ResourceText453() {
        return GetResourceManager().GetString(StringTable.Get(-1082031832), resourceCulture);
    }
    internal static string ResourceText454() {
        return GetResourceManager().GetString(StringTable.Get(-1082031928), resourceCulture);
    }
    internal static string ResourceText455() {
        return GetResourceManager().GetString(StringTable.Get(-1082031983), resourceCulture);
    }
    internal static string ResourceText456() {
        return GetResourceManager().GetString(StringTable.Get(-1082032034), resourceCulture);
    }
    internal static string ResourceText457() {
        return GetResourceManager().GetString(StringTable.Get(-1082032116), resourceCulture);
    }
    internal static string ResourceText458() {
        return GetResourceManager().GetString(StringTable.Get(-1082032080), resourceCulture);
    }
    internal static string ResourceText459() {
        return GetResourceManager().GetString(StringTable.Get(-1082031139), resourceCulture);
    }
    internal static string ResourceText460() {
        return GetResourceManager().GetString(StringTable.Get(-1082031217), resourceCulture);
    }
    internal static string ResourceText461() {
        return GetResourceManager().GetString(StringTable.Get(-1082031290), resourceCulture);
    }
    internal static string ResourceText462() {
        return GetResourceManager().GetString(StringTable.Get(-1082031247), resourceCulture);
    }
    internal static string ResourceText463() {
        return GetResourceManager().GetString(StringTable.Get(-1082031326), resourceCulture);
    }
    internal static string ResourceText464() {
        return GetResourceManager().GetString(StringTable.Get(-1082031382), resourceCulture);
    }
    /// <summary>
    /// Since StringTable.Get is consulted on every call, the key for each accessor is always
    /// whatever that method returns at call time; this class keeps no copy that could go stale.
    /// </summary>
    internal static string ResourceText465() {
        return GetResourceManager().GetString(StringTable.Get(-1082031466), resourceCulture);
    }
    internal static string ResourceText466() {
        return GetResourceManager().GetString(StringTable.Get(-1082031552), resourceCulture);
    }
    internal static string ResourceText467() {
        return GetResourceManager().GetString(StringTable.Get(-1082031501), resourceCulture);
    }
    internal static string ResourceText468() {
        return GetResourceManager().GetString(StringTable.Get(-1082031587), resourceCulture);
    }
    internal static string ResourceText469() {
        return GetResourceManager().GetString(StringTable.Get(-1082030642), resourceCulture);
    }
    internal static string ResourceText470() {
        return GetResourceManager().GetString(StringTable.Get(-1082030597), resourceCulture);
    }
    internal static string ResourceText471() {
        return GetResourceManager().GetString(StringTable.Get(-1082030683), resourceCulture);
    }
    internal static string ResourceText472() {
        return GetResourceManager().GetString(StringTable.Get(-1082030764), resourceCulture);
    }
    internal static string ResourceText473() {
        return GetResourceManager().GetString(StringTable.Get(-1082030809), resourceCulture);
    }
    internal static string ResourceText474() {
        return GetResourceManager().GetString(StringTable.Get(-1082030889), resourceCulture);
    }
    internal static string ResourceText475() {
        return GetResourceManager().GetString(StringTable.Get(-1082030976), resourceCulture);
    }
    internal static string ResourceText476() {
        return GetResourceManager().GetString(StringTable.Get(-1082030927), resourceCulture);
    }
    internal static string ResourceText477() {
        return GetResourceManager().GetString(StringTable.Get(-1082031005), resourceCulture);
    }
    internal static string ResourceText478() {
        return GetResourceManager().GetString(StringTable.Get(-1082031091), resourceCulture);
    }
    internal static string ResourceText479() {
        return GetResourceManager().GetString(StringTable.Get(-1082030140), resourceCulture);
    }
    internal static string ResourceText480() {
        return GetResourceManager().GetString(StringTable.Get(-1082030090), resourceCulture);
    }
    internal static string ResourceText481() {
        return GetResourceManager().GetString(StringTable.Get(-1082030176), resourceCulture);
    }
    internal static string ResourceText482() {
        return GetResourceManager().GetString(StringTable.Get(-1082030257), resourceCulture);
    }
    internal static string ResourceText483() {
        return GetResourceManager().GetString(StringTable.Get(-1082030215), resourceCulture);
    }
    internal static string ResourceText484() {
        return GetResourceManager().GetString(StringTable.Get(-1082030400), resourceCulture);
    }
    internal static string ResourceText485() {
        return GetResourceManager().GetString(StringTable.Get(-1082030351), resourceCulture);
    }
    internal static string ResourceText486() {
        return GetResourceManager().GetString(StringTable.Get(-1082030522), resourceCulture);
    }
    internal static string ResourceText487() {
        return GetResourceManager().GetString(StringTable.Get(-1082030467), resourceCulture);
    }
    internal static string ResourceText488() {
        return GetResourceManager().GetString(StringTable.Get(-1082030538), resourceCulture);
    }
    /// <summary>
    /// GetString is given the culture directly, so CurrentUICulture is only consulted when
    /// resourceCulture is null, and the thread's culture setting has no effect while an override is
    /// set.
    /// </summary>
    internal static string ResourceText489() {
        return GetResourceManager().GetString(StringTable.Get(-1082099224), resourceCulture);
    }
    internal static string ResourceText490() {
        return GetResourceManager().GetString(StringTable.Get(-1082099298), resourceCulture);
    }
    internal static string ResourceText491() {
        return GetResourceManager().GetString(StringTable.Get(-1082099380), resourceCulture);
    }
    internal static string ResourceText492() {
        return GetResourceManager().GetString(StringTable.Get(-1082099456), resourceCulture);
    }
    internal static string ResourceText493() {
        return GetResourceManager().GetString(StringTable.Get(-1082099404), resourceCulture);
    }
    internal static string ResourceText494() {
        return GetResourceManager().GetString(StringTable.Get(-1082099474), resourceCulture);
    }
    internal static string ResourceText495() {
        return GetResourceManager().GetString(StringTable.Get(-1082099535), resourceCulture);
    }
    internal static string ResourceText496() {
        return GetResourceManager().GetString(StringTable.Get(-1082099586), resourceCulture);
    }
    internal static string ResourceText497() {
        return GetResourceManager().GetString(StringTable.Get(-1082099651), resourceCulture);
    }
    internal static string ResourceText498() {
        return GetResourceManager().GetString(StringTable.Get(-1082098701), resourceCulture);
    }
    internal static string ResourceText499() {
        return GetResourceManager().GetString(StringTable.Get(-1082098780), resourceCulture);
    }
    internal static string ResourceText500() {
        return GetResourceManager().GetString(StringTable.Get(-1082098853), resourceCulture);
    }
    internal static string ResourceText501() {
        return GetResourceManager().GetString(StringTable.Get(-1082098932), resourceCulture);
    }
    internal static string ResourceText502() {
        return GetResourceManager().GetString(StringTable.Get(-1082098994), resourceCulture);
    }
    internal static string ResourceText503() {
        return GetResourceManager().GetString(StringTable.Get(-1082099183), resourceCulture);
    }
    /// <summary>
    /// Accessors can be called from any thread. All of them share the single manager and the single
    /// culture field.
    /// </summary>
    internal static string CreatePointTabText() {
        return GetResourceManager().GetString(StringTable.Get(-1082099138), resourceCulture);
    }
    internal static string ResourceText505() {
        return GetResourceManager().GetString(StringTable.Get(-1082098232), resourceCulture);
    }
    internal static string ResourceText506() {
        return GetResourceManager().GetString(StringTable.Get(-1082098187), resourceCulture);
    }
    internal static string ResourceText507() {
        return GetResourceManager().GetString(StringTable.Get(-1082098272), resourceCulture);
    }
    internal static string ResourceText508() {
        return GetResourceManager().GetString(StringTable.Get(-1082098353), resourceCulture);
    }
    internal static string ResourceText509() {
        return GetResourceManager().GetString(StringTable.Get(-1082098306), resourceCulture);
    }
    internal static string ResourceText510() {
        return GetResourceManager().GetString(StringTable.Get(-1082098390), resourceCulture);
    }
    internal static string ResourceText511() {
        return GetResourceManager().GetString(StringTable.Get(-1082098470), resourceCulture);
    }
    internal static string ResourceText512() {
        return GetResourceManager().GetString(StringTable.Get(-1082098554), resourceCulture);
    }
    internal static string ResourceText513() {
        return GetResourceManager().GetString(StringTable.Get(-1082098515), resourceCulture);
    }
    internal static string ResourceText514() {
        return GetResourceManager().GetString(StringTable.Get(-1082098600), resourceCulture);
    }
    /// <summary>
    /// If several threads call accessors before the manager exists, each runs the null check in
    /// GetResourceManager; after the field is set, every call takes the cached path.
    /// </summary>
    internal static string HomeNavText() {
        return GetResourceManager().GetString(StringTable.Get(-1082098683), resourceCulture);
    }
    internal static string ResourceText516() {
        return GetResourceManager().GetString(StringTable.Get(-1082098666), resourceCulture);
    }
    internal static string ResourceText517() {
        return GetResourceManager().GetString(StringTable.Get(-1082098652), resourceCulture);
    }
    internal static string ResourceText518() {
        return GetResourceManager().GetString(StringTable.Get(-1082097705), resourceCulture);
    }
    internal static string ResourceText519() {
        return GetResourceManager().GetString(StringTable.Get(-1082097760), resourceCulture);
    }
    internal static string ResourceText520() {
        return GetResourceManager().GetString(StringTable.Get(-1082097889), resourceCulture);
    }
    internal static string ToolsSectionName() {
        return GetResourceManager().GetString(StringTable.Get(-1082098012), resourceCulture);
    }
    internal static string ResourceText522() {
        return GetResourceManager().GetString(StringTable.Get(-1082098000), resourceCulture);
    }
    internal static string ResourceText523() {
        return GetResourceManager().GetString(StringTable.Get(-1082098102), resourceCulture);
    }
    internal static string UpdateAcceptButtonText() {
        return GetResourceManager().GetString(StringTable.Get(-1082098077), resourceCulture);
    }
    internal static string ResourceText525() {
        return GetResourceManager().GetString(StringTable.Get(-1082098055), resourceCulture);
    }
    /// <summary>
    /// Text for this entry, like the rest, is looked up again on each call, so a caller that needs
    /// the same value many times can keep the returned string instead of calling again.
    /// </summary>
    internal static string LocalMachineRunScannerName() {
        return GetResourceManager().GetString(StringTable.Get(-1082098134), resourceCulture);
    }
    /// <summary>
    /// Culture-specific text for this key comes from a satellite only if that satellite was
    /// deployed; otherwise the neutral entry is used, with no sign given of which one was returned.
    /// </summary>
    internal static string CurrentUserRunScannerName() {
        return GetResourceManager().GetString(StringTable.Get(-1082101284), resourceCulture);
    }
    internal static string ResourceText528() {
        return GetResourceManager().GetString(StringTable.Get(-1082101361), resourceCulture);
    }
    /// <summary>
    /// Last accessor; like all the others, it depends on StringTable.Get and the shared manager,
    /// and it returns null when neither the set culture nor any fallback holds its key.
    /// </summary>
    internal static string ResourceText529() {
        return GetResourceManager().GetString(StringTable.Get(-1082101343), resourceCulture);
    }
}
