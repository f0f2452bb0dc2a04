using System.Collections.Generic;
using System.IO;
using Tekla.Structures.Model;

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

    #region Link and relation keys

    // The relation names under which links are kept on the items and sent to the service.
    public const string AssemblyLinkKey = "ASSEMBLY_LINK";
    public const string AssemblyPartLinkKey = "ASSEMBLY_PART_LINK";
    public const string SubAssemblyLinkKey = "SUBASSEMBLY_LINK";
    public const string AssemblyItemLinkKey = "ASSEMBLY_ITEM_LINK";
    public const string ReferenceModelLinkKey = "REFERENCEMODEL_LINK";
    public const string ReferenceItemLinkKey = "REFERENCEMODEL_ITEM_LINK";
    public const string ReferenceObjectLinkKey = "REFERENCEMODEL_OBJECT_LINK";
    public const string ChildRelation = "CHILD_RELATION";
    public const string PartMatchKey = "PART_ITEM_LINK";
    public const string DrawingFileRelationKey = "DRAWING_FILE_RELATION";
    public const string DrawingRelationKey = "DRAWING_RELATION";
    public const string DeletedDrawingRelationKey = "DELETED_DRAWING_RELATION";

    #endregion

    #region Drawings

    /// <summary>The printer that drawings are printed on before they are converted.</summary>
    public static string PrinterName = string.Empty;

    /// <summary>The converter that turns a printed drawing into PostScript.</summary>
    public static string GhostscriptPath = string.Empty;

    /// <summary>
    /// The CAD formats written by the export macros (DWG and DXF) take numbered copies when a file
    /// of the same name is already kept; printed drawings reuse the kept file. Expects the
    /// extension upper-cased, with its dot.
    /// </summary>
    public static bool IsNumberedCopyExtension(string extension)
    {
        return extension == ".DWG" || extension == ".DXF";
    }

    #endregion

    #region Files

    /// <summary>Deletes the folder with all it holds; a missing folder is no error.</summary>
    public static void DeleteDirectory(DirectoryInfo directory)
    {
        directory.Refresh();
        if (!directory.Exists)
            return;
        foreach (FileInfo file in directory.GetFiles("*", SearchOption.AllDirectories))
            file.IsReadOnly = false;
        directory.Delete(true);
    }

    /// <summary>Deletes the file, also a read-only one; a missing file is no error.</summary>
    public static void DeleteFile(FileInfo file)
    {
        file.Refresh();
        if (!file.Exists)
            return;
        file.IsReadOnly = false;
        file.Delete();
    }

    /// <summary>Copies the folder with its files and subfolders into target, creating it.</summary>
    public static void CopyDirectory(DirectoryInfo source, DirectoryInfo target)
    {
        target.Create();
        foreach (FileInfo file in source.GetFiles())
            file.CopyTo(Path.Combine(target.FullName, file.Name), true);
        foreach (DirectoryInfo folder in source.GetDirectories())
            CopyDirectory(folder, new DirectoryInfo(Path.Combine(target.FullName, folder.Name)));
    }

    #endregion

    #region Mapping

    /// <summary>
    /// Whether a model object picked in the host may be linked to a mapping row: true when the
    /// object's kind is the one that the row's label (the item's ToString) names.
    /// </summary>
    public static bool check_guid_data(ModelObject modelObject, string label)
    {
        System.Type type = modelObject.GetType();
        if (type == typeof(Assembly))
            return label == StringResources.LookupString(33120);
        if (type == typeof(Beam))
            return label == StringResources.LookupString(33173);
        if (type == typeof(PolyBeam))
            return label == StringResources.LookupString(33176);
        if (type == typeof(ContourPlate))
            return label == StringResources.LookupString(33159);
        if (type == typeof(ReferenceModel))
            return label == StringResources.LookupString(33391);
        if (type == typeof(ReferenceModelObject))
            return label == StringResources.LookupString(33446);
        return false;
    }

    #endregion
}
