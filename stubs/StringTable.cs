// Stand-in for the obfuscator's hidden-string store. The store's data is not part of this
// repository; every id answers with its own decimal text (invariant culture). No decoder.
// An id that the code passes to string.Format/AppendFormat as the format answers its text followed
// by one slot " {0}", " {1}" … for each argument its callers pass (the fewest where they differ), as
// the resources do; the table below is written from those callers and holds no hidden text.
internal static class StringTable {
    private static readonly global::System.Collections.Generic.Dictionary<int, int> Slots = new global::System.Collections.Generic.Dictionary<int, int> {
        { -963470748, 2 }, { -963471524, 2 }, { -963472755, 2 }, { -963470945, 2 }, { -963471236, 6 },
        { -1082062135, 3 }, { -1082047204, 2 }, { -1082044947, 3 }, { -1082043946, 2 }, { -1082043264, 2 },
        { -1082047858, 1 }, { -1082044172, 1 }, { -1082045029, 4 }, { -1082033910, 3 }, { -1082063037, 4 },
        { -1082034536, 1 }, { -1082034633, 1 }, { -1082053283, 1 }, { -1082053369, 1 }, { -1082053337, 1 },
        { -1082053412, 3 }, { -1082053463, 2 }, { -1082044065, 1 }, { -1082053223, 1 },
    };

    public static string Get(int id) {
        var text = id.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
        int slots;
        Slots.TryGetValue(id, out slots);
        for (int i = 0; i < slots; i++) {
            text += " {" + i + "}";
        }
        return text;
    }
}
