/*
 * Holds fixed text keyed by integer id, including format strings with {0} and {1} placeholders,
 * file and folder names, and a timestamp-based log file name pattern.
 */
using System.Collections.Generic;

internal static class StringTable
{
    private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
    {
        { 1263700300, "JobSettings" },
        { 1263700334, "{0} started {1}" },
        { 1263700360, "Settings.xml" },
        { 1263700379, "Settings" },
        { 1263703347, "Log file {0}, started {1}" },
        { 1263703400, "Logs" },
        { 1263703401, "yyyyMMdd-HHmmss'.log'" },
        { 1263703402, "*.log" },
        { 1263703403, "Name" },
        { 1263703404, "Value" },
        { 1263703405, "Configuration" },
        { 1263703406, "Section {0} is missing in {1}" },
    };

    public static string Get(int id)
    {
        // An id missing from the table throws KeyNotFoundException; there is no fallback text.
        return strings[id];
    }
}
