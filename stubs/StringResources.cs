// Stand-in for the class that hides the program's strings. It holds no table of texts and decodes
// nothing: every id gives the key "S" + id, which is distinct for each id and a valid XML name,
// file name and dictionary key.
internal static class StringResources
{
    public static string LookupString(int id)
    {
        return "S" + id;
    }
}
