using System;
using System.Collections.Generic;
using cyrarel;

/// <summary>
/// A delivery package: a named set of drawing files with a send method and an optional property
/// group.
/// </summary>
internal class DeliveryPackage : ExportItem
{
    private List<DrawingFile> files;
    private ExportImportSettings.SendOptions sendOption;
    private PropertyGroup group;

    public DeliveryPackage(ExportImportSettings opSettings)
        : base(opSettings)
    {
        this.Files = new List<DrawingFile>();
        this.Group = null;
        this.SendOption = ExportImportSettings.SendOptions.Mail;
    }

    public List<DrawingFile> Files
    {
        get { return files; }
        set { files = value; }
    }
    public ExportImportSettings.SendOptions SendOption
    {
        get { return sendOption; }
        set { sendOption = value; }
    }
    public PropertyGroup Group
    {
        get { return group; }
        set { group = value; }
    }

    /// <summary>
    /// Loads the Xml childnodes and fills it to an instance of DeliveryPackage
    /// </summary>
    /// <param name="xNodeActual">The actual XmlNode</param>
    /// <param name="opSettings">The export settings</param>
    /// <param name="groups">The groups that have been loaded already</param>
    /// <param name="packSingle">The list the loaded package is added to</param>
    public static void FromXml(System.Xml.XmlNode xNodeActual, ExportImportSettings opSettings, List<PropertyGroup> groups, List<DeliveryPackage> packSingle)
    {
        DeliveryPackage newPackage = new DeliveryPackage(opSettings);
        newPackage.Id = xNodeActual.Attributes[StringResources.LookupString(48048)].Value;
        newPackage.Name = xNodeActual.Attributes[StringResources.LookupString(33722)].Value;
        // A package read from the service is held by it.
        newPackage.Exists = true;

        foreach (System.Xml.XmlNode oNodeMain in xNodeActual.ChildNodes)
        {
            if (oNodeMain.Name == StringResources.LookupString(33235))
            {
                PropertyGroup group = PropertyGroup.FromXml(oNodeMain, opSettings);
                if (group.IsValid())
                    newPackage.Group = group;
            }
            else
                UserProperty.AddProperty(oNodeMain, newPackage);
        }
        // Packages that fail IsValid are dropped; valid ones get the already loaded group instance
        // that compares equal to their own, so packages share one group object.
        if (newPackage.IsValid())
        {
            foreach (PropertyGroup actGroup in groups)
                if (actGroup == newPackage.Group)
                {
                    newPackage.Group = actGroup;
                    break;
                }
            packSingle.Add(newPackage);
        }
    }

    /// <summary>
    /// Fills the package with the files of the given ids
    /// </summary>
    public void AddFilesById(Dictionary<int, DrawingFile> filesById, List<int> ids)
    {
        // An imported package keeps its identifier unless it is empty; new ones get a fresh GUID.
        if (!Exists || this.Id == string.Empty)
            this.Id = System.Guid.NewGuid().ToString();
        this.Name = Settings.PackageName;
        this.SendOption = Settings.SendOption;

        foreach (int id in ids)
            Files.Add(filesById[id]);
    }

    /// <summary>
    /// Fills the package with the files of the drawings that are no duplicates
    /// </summary>
    public void AddDrawingFiles(List<Drawing2> drawings)
    {
        if (!Exists || this.Id == string.Empty)
            this.Id = System.Guid.NewGuid().ToString();
        this.Name = Settings.DrawingPackageName;
        this.SendOption = Settings.DrawingPackageMethod;

        foreach (Drawing2 actDrawing in drawings)
        {
            foreach (DrawingFile actFile in actDrawing.DrawingFiles)
            {
                // Duplicates are left out, so each drawing contributes only its primary files.
                if (actFile.State != DrawingFile.FileState.Duplicate)
                    Files.Add(actFile);
            }
        }
    }

    /// <summary>
    /// Writes the package and its files to the export sheets
    /// </summary>
    public void Dispatch(Dictionary<string, WorkbookExporter> sheets, ModelDocument document)
    {
        // Mail and FTP get their own labels; any other option keeps this default.
        string sendMethod = StringResources.LookupString(52997);
        if (SendOption == ExportImportSettings.SendOptions.Mail)
            sendMethod = StringResources.LookupString(53000);
        else if (SendOption == ExportImportSettings.SendOptions.FTP)
            sendMethod = StringResources.LookupString(53004);

        if (this.Name == string.Empty)
            this.Name = StringResources.LookupString(33383);

        // The group column is left empty when no group is set, so every row has the same six
        // columns.
        if (Group != null)
            sheets[StringResources.LookupString(48450)].AddRow(new string[] { document.Id, this.Name, this.Id, DateTime.Now.ToString(StringResources.LookupString(52924)), sendMethod, Group.Id });
        else
            sheets[StringResources.LookupString(48450)].AddRow(new string[] { document.Id, this.Name, this.Id, DateTime.Now.ToString(StringResources.LookupString(52924)), sendMethod, string.Empty });

        foreach (DrawingFile actFile in Files)
        {
            // Files without an identifier get one here so the link row always has both keys.
            if (actFile.Id == string.Empty)
                actFile.Id = System.Guid.NewGuid().ToString();
            sheets[StringResources.LookupString(48551)].AddRow(new string[] { this.Id, actFile.Id });
        }
    }

    public override string ToString()
    {
        return StringResources.LookupString(33383);
    }
}
