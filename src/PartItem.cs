/*
 * Wraps a model part as an export item whose cells mirror its class, profile, material, numbering
 * prefix and start number, a report value and its GUID. Assigning ModelPart copies these values
 * out of the part, ApplyToModel writes them back and calls Modify, and WriteReport adds a row to
 * the sheet for the part's exact type. Linked child items live in LinkedItems and are paired with
 * the part through ExportMatch entries under AppState.PartMatchKey, which FromXml and AddChildren
 * fill and CollectItems skips. GroupByAssembly gathers parts by their assembly GUID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Tekla.Structures.Model;
using cyrarel;

internal class PartItem : ExportItem
{
    //Deklarationen
    private Part part;
    private UserProperty classEntry;
    private UserProperty materialEntry;
    private UserProperty reportEntry;
    private UserProperty prefixEntry;
    private UserProperty startNumberEntry;
    private UserProperty profileEntry;
    private UserProperty guidEntry;
    /// <summary>
    /// ToString returns this label when no part is attached; FromXml sets it from the part type
    /// attribute.
    /// </summary>
    private string kind;

    public PartItem(ExportImportSettings opSettings)
        : base(opSettings)
    {
        ClassEntry = new UserProperty(StringResources.LookupString(33664));
        ProfileEntry = new UserProperty(StringResources.LookupString(33807));
        MaterialEntry = new UserProperty(StringResources.LookupString(48153));
        PrefixEntry = new UserProperty(StringResources.LookupString(48128));
        StartNumberEntry = new UserProperty(StringResources.LookupString(48246));
        ReportEntry = new UserProperty(StringResources.LookupString(48239));
        GuidEntry = new UserProperty(StringResources.LookupString(47533));
        Properties.Add(ClassEntry.Name, ClassEntry);
        Properties.Add(ProfileEntry.Name, ProfileEntry);
        Properties.Add(MaterialEntry.Name, MaterialEntry);
        Properties.Add(PrefixEntry.Name, PrefixEntry);
        Properties.Add(StartNumberEntry.Name, StartNumberEntry);
        Properties.Add(ReportEntry.Name, ReportEntry);
        Properties.Add(GuidEntry.Name, GuidEntry);
        part = null;
        Kind = StringResources.LookupString(33170);
        // The PartMatchKey list has to exist before FromXml or AddChildren append to it.
        Matches.Add(AppState.PartMatchKey, new List<ExportMatch>());
    }

    //Attributen
    public UserProperty ClassEntry
    {
        get { return classEntry; }
        protected set { classEntry = value; }
    }
    public UserProperty MaterialEntry
    {
        get { return materialEntry; }
        protected set { materialEntry = value; }
    }
    public Part ModelPart
    {
        get { return part; }
        // Setting a part refreshes every cell from it. Id is read from a user property under the
        // same key that WriteReport writes a new Id to, so an Id assigned on export is found again
        // on the next read.
        set
        {
            part = value;

            if (part != null)
            {
                string identifier = string.Empty;
                part.GetUserProperty(StringResources.LookupString(47477), ref identifier);
                Id = identifier;

                GuidEntry.Value = part.Identifier.GUID.ToString();
                ClassEntry.Value = part.Class;
                ProfileEntry.Value = part.Profile.ProfileString;
                MaterialEntry.Value = part.Material.MaterialString;
                PrefixEntry.Value = part.PartNumber.Prefix;
                StartNumberEntry.Value = part.PartNumber.StartNumber.ToString();
                this.Name = part.Name;
                ReadUserProperties(part);
                string report = string.Empty;
                part.GetReportProperty(StringResources.LookupString(52905), ref report);
                ReportEntry.Value = report;
            }
            else
            {
                // A null part blanks every cell and the Id and drops all linked items.
                GuidEntry.Value = string.Empty;
                Id = string.Empty;
                ClassEntry.Value = string.Empty;
                ProfileEntry.Value = string.Empty;
                MaterialEntry.Value = string.Empty;
                PrefixEntry.Value = string.Empty;
                StartNumberEntry.Value = string.Empty;
                this.Name = string.Empty;
                LinkedItems.Clear();
                ReportEntry.Value = string.Empty;
            }
        }
    }
    public UserProperty ReportEntry
    {
        get { return reportEntry; }
        protected set { reportEntry = value; }
    }
    public UserProperty PrefixEntry
    {
        get { return prefixEntry; }
        protected set { prefixEntry = value; }
    }
    public UserProperty StartNumberEntry
    {
        get { return startNumberEntry; }
        protected set { startNumberEntry = value; }
    }
    public UserProperty ProfileEntry
    {
        get { return profileEntry; }
        protected set { profileEntry = value; }
    }
    public UserProperty GuidEntry
    {
        get { return guidEntry; }
        protected set { guidEntry = value; }
    }
    public string Kind
    {
        get { return kind; }
        set { kind = value; }
    }

    //Methoden

    public static PartItem FromXml(System.Xml.XmlNode xNodeActual, ExportImportSettings opSettings, ConfigNode config)
    {
        PartItem newPart = new PartItem(opSettings);
        newPart.Id = xNodeActual.Attributes[StringResources.LookupString(48048)].Value;
        newPart.Name = xNodeActual.Attributes[StringResources.LookupString(33722)].Value;

        NamedGroup beamGroup = config.FindGroup(StringResources.LookupString(33173));
        NamedGroup polyBeamGroup = config.FindGroup(StringResources.LookupString(33176));
        NamedGroup plateGroup = config.FindGroup(StringResources.LookupString(33159));
        string partType = xNodeActual.Attributes[StringResources.LookupString(48377)].Value;
        // The type attribute is compared with the values of three configured groups. When none
        // matches, Kind keeps the default set by the constructor.
        if (partType == beamGroup.Value)
            newPart.Kind = StringResources.LookupString(33173);
        else if (partType == polyBeamGroup.Value)
            newPart.Kind = StringResources.LookupString(33176);
        else if (partType == plateGroup.Value)
            newPart.Kind = StringResources.LookupString(33159);

        foreach (System.Xml.XmlNode oNodeMain in xNodeActual.ChildNodes)
        {
            if (oNodeMain.Name == StringResources.LookupString(53051))
            {
                UserProperty.AddProperty(oNodeMain, newPart);
            }
            else if (oNodeMain.Name == StringResources.LookupString(53040))
            {
                // A linked item is read from the node's first child and kept only if it is valid;
                // its ExportMatch carries the id attribute of the wrapping node.
                ExportItem2 child = ExportItem2.FromXmlNode(oNodeMain.FirstChild, opSettings);
                if (child.IsValid())
                {
                    newPart.LinkedItems.Add(child.Name, child);
                    ExportMatch match = new ExportMatch(child, newPart, AppState.PartMatchKey, oNodeMain.Attributes[StringResources.LookupString(48048)].Value);
                    newPart.Matches[AppState.PartMatchKey].Add(match);
                }
            }
        }
        return newPart;
    }

    public override void SetModelObject(ModelObject modelObject)
    {
        // Unlike ModelPart, this stores the part without reading any values from it, so the cells
        // keep what they already hold.
        part = modelObject as Part;
    }

    public void AddChildren()
    {
        foreach (ExportItem2 child in LinkedItems.Values)
        {
            // Adds one match per linked item to the PartMatchKey list, whatever that list already
            // holds.
            Matches[AppState.PartMatchKey].Add(new ExportMatch(child, this, AppState.PartMatchKey));
        }
    }

    /// <summary>
    /// Writes the part and its children to the export sheets
    /// </summary>
    public void WriteReport(Dictionary<string, WorkbookExporter> sheets, AssemblyNode assembly, BackgroundWorker worker)
    {
        // Only a modified part gets its own row, and part must then be set because its type is
        // read. Linked items are written and progress is reported in every case.
        if (IsModified)
        {
            Type partType = part.GetType();
            if (this.Id == string.Empty)
            {
                // A new GUID Id is stored on the model part as a user property, so ModelPart reads
                // the same Id back later.
                this.Id = System.Guid.NewGuid().ToString();
                part.SetUserProperty(StringResources.LookupString(47477), this.Id);
            }

            WorkbookExporter sheet = null;
            // The type comparison is exact: a subclass of Beam, ContourPlate or PolyBeam matches
            // none of these, so no sheet is picked and no row is added.
            if (partType == typeof(Beam))
            {
                if (this.Name == string.Empty)
                    this.Name = StringResources.LookupString(33173);
                sheet = sheets[StringResources.LookupString(48168)];
            }
            else if (partType == typeof(ContourPlate))
            {
                if (this.Name == string.Empty)
                    this.Name = StringResources.LookupString(33159);
                sheet = sheets[StringResources.LookupString(48212)];
            }
            else if (partType == typeof(PolyBeam))
            {
                if (this.Name == string.Empty)
                    this.Name = StringResources.LookupString(33176);
                sheet = sheets[StringResources.LookupString(48205)];
            }

            if (sheet != null)
                sheet.AddRow(new string[] { this.Id, this.Name, ClassEntry, MaterialEntry, PrefixEntry, StartNumberEntry, ReportEntry, ProfileEntry, GuidEntry, assembly.Id });
        }

        foreach (ExportItem2 child in LinkedItems.Values)
        {
            child.Write(sheets, this);
        }
        worker.ReportProgress(1);
    }

    public void RegisterIn(ref Dictionary<string, ExportItem> items)
    {
        // Adding an Id that is already in items throws, as Dictionary.Add does for a duplicate
        // key.
        items.Add(this.Id, this);
    }

    public void CollectItems(ref List<ExportMatch> matches)
    {
        // Gathers the matches of every key except PartMatchKey, so the part's own child matches
        // are left out.
        foreach (string key in Matches.Keys)
        {
            if (key != AppState.PartMatchKey)
                matches.AddRange(Matches[key]);
        }
    }

    public override ModelObject GetModelObject()
    {
        return part;
    }

    /// <summary>
    /// Adds the part to the node of its assembly
    /// </summary>
    public void GroupByAssembly(ref Dictionary<string, AssemblyNode> assemblies)
    {
        // Parts without an assembly are skipped. Nodes are keyed by assembly GUID, and a part is
        // added only if no part in the node has the same GUID cell value, so repeated calls don't
        // add it twice.
        Assembly partAssembly = part.GetAssembly();
        if (partAssembly == null)
            return;

        string key = partAssembly.Identifier.GUID.ToString();
        if (assemblies.ContainsKey(key))
        {
            AssemblyNode node = assemblies[key];
            bool found = false;
            foreach (PartItem actPart in node.Parts)
            {
                if (actPart.GuidEntry.Value == GuidEntry.Value)
                    found = true;
            }
            if (!found)
                node.Parts.Add(this);
        }
        else
        {
            AssemblyNode newNode = new AssemblyNode(Settings);
            newNode.SourceAssembly = partAssembly;
            newNode.Parts.Add(this);
            assemblies.Add(key, newNode);
        }
    }

    /// <summary>
    /// Writes the values back to the model part
    /// </summary>
    public void ApplyToModel(BackgroundWorker worker)
    {
        if (part != null)
        {
            part.Class = ClassEntry.Value;
            part.Material.MaterialString = MaterialEntry.Value;
            part.Name = this.Name;
            part.PartNumber.Prefix = PrefixEntry.Value;
            try
            {
                // A start number that doesn't parse as an int leaves the part's current start
                // number unchanged, because any exception here is swallowed.
                part.PartNumber.StartNumber = int.Parse(StartNumberEntry.Value);
            }
            catch { }
            part.Profile.ProfileString = ProfileEntry.Value;
            WriteUserProperties(part);
            part.Modify();
        }
        // Progress is reported even when no part is attached.
        worker.ReportProgress(1);
    }

    public bool IsExcludedFromExport()
    {
        // The default is excluded: a missing part, or a type other than the three exact ones, is
        // left out. Otherwise the matching Get setting decides.
        bool result = true;
        if (part != null)
        {
            Type partType = part.GetType();
            if (partType == typeof(Beam))
                result = !Settings.GetBeams;
            else if (partType == typeof(ContourPlate))
                result = !Settings.GetContourPlates;
            else if (partType == typeof(PolyBeam))
                result = !Settings.GetPolyBeams;
        }
        return result;
    }

    public override bool IsValid()
    {
        // Rebinds the entry properties to the cells in Properties with matching names, so after
        // XML loading the entries and Properties share the same objects. The report and GUID cells
        // aren't rebound. Validity depends only on a non-empty Id.
        foreach (UserProperty cell in Properties.Values)
        {
            if (cell.Name == StringResources.LookupString(33664))
                ClassEntry = cell;
            else if (cell.Name == StringResources.LookupString(33807))
                ProfileEntry = cell;
            else if (cell.Name == StringResources.LookupString(48153))
                MaterialEntry = cell;
            else if (cell.Name == StringResources.LookupString(48128))
                PrefixEntry = cell;
            else if (cell.Name == StringResources.LookupString(48246))
                StartNumberEntry = cell;
        }
        return this.Id != string.Empty;
    }

    public override string ToString()
    {
        // With a part attached, the label follows its exact type; with no part, or with another
        // type, Kind is returned.
        string result = Kind;
        if (part != null)
        {
            Type partType = part.GetType();
            if (partType == typeof(Beam))
                result = StringResources.LookupString(33173);
            else if (partType == typeof(PolyBeam))
                result = StringResources.LookupString(33176);
            else if (partType == typeof(ContourPlate))
                result = StringResources.LookupString(33159);
        }
        return result;
    }
}
