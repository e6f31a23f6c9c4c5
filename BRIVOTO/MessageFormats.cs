/// <summary>
/// Typed resource class for the formats that join message texts. As for the program's other
/// resources, a text is its key followed by one slot for each argument that the callers pass.
/// </summary>
internal static class MessageFormats
{
    internal static string Str_f_p_15
    {
        get { return "Str_f_p_15 {0} {1} {2}"; }
    }
}
