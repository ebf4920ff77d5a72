// Stand-in for the PLM client (SmApplic COM server): SmConfig.get_ExpandValue as the BOM filters call it,
// with the key's variables given as an array: "$User\Tree Filter-$SuperClassId-$ProductId\DateFrom"
// with { "12", "7" } reads the value the host set under "$User\Tree Filter-12-7\DateFrom" (the leading
// section, $User or $Local, stays). A key the host did not set gives null, as for a missing COM value.
using System.Text.RegularExpressions;

namespace JalvoVan.Std.Interop.JalvoVan.SmApplic
{
    public static class SmConfigExpandValue
    {
        public static string get_ExpandValue(this ISmConfig config, string key, string[] environment)
        {
            int next = 0;
            string expanded = Regex.Replace(key, @"(?<!^)\$\w+", m => environment != null && next < environment.Length ? environment[next++] : m.Value);
            SmConfigClass values = config as SmConfigClass;
            string value;
            return values != null && values.Values.TryGetValue(expanded, out value) ? value : null;
        }
    }
}
