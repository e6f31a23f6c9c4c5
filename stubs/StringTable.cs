// Stand-in for the obfuscator's hidden-string store. The store's data is not part of this
// repository; every id answers with its own decimal text (invariant culture). No table, no decoder.
internal static class StringTable {
    public static string Get(int id) {
        return id.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
    }

    public static string cha(int id) {
        return Get(id);
    }
}
