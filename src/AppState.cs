using System.Collections.Generic;

/// <summary>
/// State shared by the whole program: the keyword table used to address the service, and the
/// messages queued for the user.
/// </summary>
static class AppState
{
    #region Keywords

    /// <summary>
    /// One kind for each id in KeywordEntry.KeywordIds, in that order. A keyword that matches none
    /// of them gets the value after the last.
    /// </summary>
    public enum KeywordKind
    {
        ModelQuery,
        ModelQueryAlternate,
        ModelQuerySynchronous,
        ModelListQuery,
        LanguageQuery,
        PackageQuery,
        PersonQuery,
        Model,
        PartUpload,
        PartPropertyUpload,
        PartRelationUpload,
        AssemblyUpload,
        ReferenceModelUpload,
        RelationUpload,
        ModelInfoUpload,
        UserPropertyUpload,
        UserPropertyValueUpload,
        LinkUpload,
        PackageUpload,
        PackageFileUpload,
        DrawingArchiveCurrentUpload,
        DrawingArchiveNewUpload,
        DrawingUpload,
        DrawingFileUpload,
        DrawingRevisionUpload,
        DrawingLinkUpload
    }

    public static Dictionary<KeywordKind, KeywordEntry> Keywords = new Dictionary<KeywordKind, KeywordEntry>();

    public static List<string> Messages = new List<string>();

    /// <summary>
    /// Gives every kind its entry with the hidden keyword of its id, spelled as the keyword itself,
    /// and clears the queued messages.
    /// </summary>
    public static void ResetKeywords()
    {
        Keywords.Clear();
        Messages.Clear();

        foreach (int id in KeywordEntry.KeywordIds)
        {
            KeywordEntry entry = new KeywordEntry(StringResources.LookupString(id), StringResources.LookupString(id));
            if (!Keywords.ContainsKey(entry.Kind))
                Keywords.Add(entry.Kind, entry);
        }
    }

    /// <summary>
    /// Takes the spellings that the service sent for the known kinds. Entries of no known kind are
    /// passed over.
    /// </summary>
    public static void ApplyLanguage(ConfigNode config, List<KeywordEntry> spellings)
    {
        foreach (KeywordEntry entry in spellings)
        {
            if (Keywords.ContainsKey(entry.Kind))
                Keywords[entry.Kind].SetSpelling(entry.Spelling);
        }
    }

    #endregion
}
