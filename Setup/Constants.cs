// Constant holders of the dialogs. ControlNames holds control names, ActivationTexts and
// ControlTexts designer texts; the placeholder texts that the dialogs replace at run time are empty.
public static class DialogStrings
{
    public const string ARIAL_FAMILY = "Arial";
    public const string DOUBLE_DOT = ":";
    public const string TWO_STRING_FORMAT = "{0} {1}";
    /// <summary>
    /// The pattern is the same as TWO_STRING_FORMAT. An int argument is formatted through its own
    /// ToString, so ("Days", 5) gives "Days 5".
    /// </summary>
    public const string TWO_STRING_INT_FORMAT = "{0} {1}";
    /// <summary>
    /// The third argument is placed first, so ("a", "b", "v") gives "v a b".
    /// </summary>
    public const string VERSION_INFO_FORMAT = "{2} {0} {1}";
}

public static class ControlNames
{
    /// <summary>
    /// Each value equals its own identifier, so renaming a constant also changes the string it
    /// holds.
    /// </summary>
    public const string BUTTON_MESSAGE_ACCEPT = nameof(BUTTON_MESSAGE_ACCEPT);
    public const string BUTTON_MESSAGE_CANCEL = nameof(BUTTON_MESSAGE_CANCEL);
    public const string BUTTON_X_BUTTON = nameof(BUTTON_X_BUTTON);
    public const string FORM_ABOUT = nameof(FORM_ABOUT);
    public const string FORM_MESSAGE = nameof(FORM_MESSAGE);
    public const string LABEL_BUY_UPDATE = nameof(LABEL_BUY_UPDATE);
    public const string LABEL_CONTACT = nameof(LABEL_CONTACT);
    public const string LABEL_DURATION = nameof(LABEL_DURATION);
    public const string LABEL_DURATION_INFO = nameof(LABEL_DURATION_INFO);
    public const string LABEL_ERROR_MESSAGE = nameof(LABEL_ERROR_MESSAGE);
    public const string LABEL_EXPIRATION = nameof(LABEL_EXPIRATION);
    public const string LABEL_HISTORY = nameof(LABEL_HISTORY);
    public const string LABEL_MAC_ADDRESS = nameof(LABEL_MAC_ADDRESS);
    public const string LABEL_QUERY_MESSAGE = nameof(LABEL_QUERY_MESSAGE);
    public const string LABEL_SUPPORT_SITE = nameof(LABEL_SUPPORT_SITE);
    public const string LABEL_TRIAL_VERSION = nameof(LABEL_TRIAL_VERSION);
    public const string LABEL_USER = nameof(LABEL_USER);
    public const string TEXT_BOX_KEY_TRIAL_VERSION = nameof(TEXT_BOX_KEY_TRIAL_VERSION);
}

public static class ActivationTexts
{
    public const string DESC_UNDEFINED_VALUE = "undefined";
    public const string REVIEWS_COUNT = "";
    public const string SELL_URL = "";
    public const string SET_LIFETIME = "";
    public const string SUBSCRIPTION_INFO = "";
}

public static class ControlTexts
{
    public const string CANCEL = "Cancel";
    public const string ERROR_MESSAGE = "";
    public const string OK = "OK";
    public const string QUERY_MESSAGE = "";
    public const string SITE_LINK = "";
    public const string X_BUTTON = "X";
}

public static class CultureNames
{
    /// <summary>
    /// An empty name is how .NET names the invariant culture.
    /// </summary>
    public const string INVARIANT_CULTURE = "";
}

public static class DateFormats
{
    /// <summary>
    /// "d" is the standard short-date pattern, so the output depends on the culture used to format
    /// it.
    /// </summary>
    public const string DATE_STRING_FORMAT = "d";
}

public static class AppInfo
{
    /// <summary>
    /// This is a property rather than a const because LabelName is itself a property. It is read
    /// again on each access.
    /// </summary>
    public static string APPLICATION_DESCRIPTION => Setup.LabelSetup.LabelName;
}

public static class ImageKeys
{
    public const string UserAccount = nameof(UserAccount);
    public const string Computer = nameof(Computer);
}

// Registry names of Windows System Restore.
public static class RegKeyC
{
    /// <summary>
    /// The path carries no hive, so the caller chooses where it is opened.
    /// </summary>
    public const string SysRestorePath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\SystemRestore";
    public const string RpSessionInterval = "RPSessionInterval";
    public const string DisableSr = "DisableSR";
}
