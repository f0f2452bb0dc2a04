/*
 * Builds and exports a tree of model assemblies, where each node holds its parts, sub-assemblies
 * and linked items along with the link records between them. A tree is filled in one of two ways.
 * From the live model, LoadChildren walks downward and AttachToParent walks upward, both sharing a
 * GUID-keyed dictionary of nodes. From XML, FromXml builds it, and BuildLinks can then add link
 * records. Export writes a node as a top-level row and passes each included sub-assembly to
 * WriteSubAssembly, reporting worker progress as it goes; ApplyChanges walks the same tree to push
 * edited values back into the model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using Tekla.Structures.Model;

class AssemblyNode
    : ExportItem
{
    /// <summary>
    /// Backing model object, shared by SourceAssembly, SetModelObject, GetModelObject, Export,
    /// LoadChildren, AttachToParent and ApplyChanges; null for a node read from XML until
    /// SetModelObject is called.
    /// </summary>
    private Assembly assembly;

    // Subs
    public List<AssemblyNode> SubAssemblies { get; set; }
    // Attributes 
    public Assembly SourceAssembly
    {
        // Setting a non-null assembly copies its stored key, GUID, name, user properties,
        // numbering and one report property into this node; setting null blanks those values and
        // drops linked items.
        get
        {
            return this.assembly;
        }
        set
        {
            this.assembly = value;
            if (this.assembly != null)
            {
                string listPosition = string.Empty;
                // The key is kept in a user property on the model assembly; Export writes a new
                // GUID under the same property name when the key is empty, so a later load reads
                // that GUID back as Id.
                this.assembly.GetUserProperty(StringResources.LookupString(47477), ref listPosition);
                this.Id = listPosition;
                this.GuidValue.Value = this.assembly.Identifier.GUID.ToString();
                this.Name = this.assembly.Name;
                this.ReadUserProperties(this.assembly);
                this.PrefixNumber.Value = this.assembly.AssemblyNumber.Prefix;
                this.StartNumber.Value = this.assembly.AssemblyNumber.StartNumber.ToString();
                string typeCode = string.Empty;
                this.assembly.GetReportProperty(StringResources.LookupString(52880), ref typeCode);
                this.ReportValue.Value = typeCode;
                // An assembly with no name gets the same resource string that ToString returns, so
                // the row never carries an empty name.
                if (this.Name == string.Empty)
                    this.Name = StringResources.LookupString(33120);
            }
            else
            {
                this.GuidValue.Value = string.Empty;
                this.Id = string.Empty;
                this.Name = string.Empty;
                this.PrefixNumber.Value = string.Empty;
                this.StartNumber.Value = string.Empty;
                this.ReportValue.Value = string.Empty;
                this.LinkedItems.Clear();
            }
        }
    }
    public UserProperty PrefixNumber { get; protected set; }
    public UserProperty StartNumber { get; protected set; }
    public UserProperty ReportValue { get; protected set; }
    public List<PartItem> Parts { get; set; }
    public UserProperty GuidValue { get; protected set; }
    /// <summary>
    /// Starts false in the constructor, and AttachToParent is the only method here that sets it.
    /// </summary>
    public bool IsOrphan { get; set; }

    /// <summary>
    /// Registers an empty match list under each of the three link keys, because FromXml,
    /// BuildLinks, Export and CollectLinks index Matches by these keys without checking for them.
    /// It also adds the four numbering and identity properties to Properties under their own names.
    /// </summary>
    public AssemblyNode(cyrarel.ExportImportSettings settings) : 
            base(settings)
    {
        this.IsOrphan = false;
        this.assembly = null;
        this.SubAssemblies = new List<AssemblyNode>();
        this.Parts = new List<PartItem>();
        this.Matches.Add(AppState.AssemblyPartLinkKey, new List<ExportMatch>());
        this.Matches.Add(AppState.SubAssemblyLinkKey, new List<ExportMatch>());
        this.Matches.Add(AppState.AssemblyItemLinkKey, new List<ExportMatch>());
        this.PrefixNumber = new UserProperty(StringResources.LookupString(48012));
        this.StartNumber = new UserProperty(StringResources.LookupString(48102));
        this.ReportValue = new UserProperty(StringResources.LookupString(48067));
        this.GuidValue = new UserProperty(StringResources.LookupString(47533));
        this.Properties.Add(this.PrefixNumber.Name, this.PrefixNumber);
        this.Properties.Add(this.StartNumber.Name, this.StartNumber);
        this.Properties.Add(this.ReportValue.Name, this.ReportValue);
        this.Properties.Add(this.GuidValue.Name, this.GuidValue);
    }

    /// <summary>
    /// Reads Id and Name from the element's attributes, then dispatches each child element by name:
    /// sub-assembly, part, linked item or user property. Any other name is ignored. Each kept child
    /// also gets an ExportMatch whose id comes from the wrapping element's attribute, read with the
    /// same attribute name as the node's Id.
    /// </summary>
    public static AssemblyNode FromXml(XmlNode node , cyrarel.ExportImportSettings settings , ConfigNode config)
    {
        AssemblyNode result = new AssemblyNode(settings);
        result.Id = node.Attributes[StringResources.LookupString(48048)].Value;
        result.Name = node.Attributes[StringResources.LookupString(33722)].Value;
        foreach (XmlNode child in node.ChildNodes)
        {
            if (child.Name == StringResources.LookupString(52929))
            {
                // Recursion descends one level per nested sub-assembly element, and the child's
                // content is read from the wrapper's first child.
                AssemblyNode subAssembly = AssemblyNode.FromXml(child.FirstChild, settings, config);
                // A sub-assembly with an empty Id fails IsValid and is dropped together with its
                // link, which keeps SubAssemblies and the sub-assembly match list the same length
                // and in the same order.
                if (subAssembly.IsValid())
                {
                    result.SubAssemblies.Add(subAssembly);
                    ExportMatch subMatch = new ExportMatch(subAssembly, result, AppState.SubAssemblyLinkKey, child.Attributes[StringResources.LookupString(48048)].Value);
                    result.Matches[AppState.SubAssemblyLinkKey].Add(subMatch);
                }
            }
            else
            {
                if (child.Name == StringResources.LookupString(52942))
                {
                    PartItem partItem = PartItem.FromXml(child.FirstChild, settings, config);
                    if (partItem.IsValid())
                    {
                        result.Parts.Add(partItem);
                        ExportMatch partMatch = new ExportMatch(partItem, result, AppState.AssemblyPartLinkKey, child.Attributes[StringResources.LookupString(48048)].Value);
                        result.Matches[AppState.AssemblyPartLinkKey].Add(partMatch);
                    }
                }
                else
                {
                    if (child.Name == StringResources.LookupString(53040))
                    {
                        ExportItem2 item = ExportItem2.FromXmlNode(child.FirstChild, settings);
                        if (item.IsValid())
                        {
                            result.LinkedItems.Add(item.Name, item);
                            ExportMatch itemMatch = new ExportMatch(item, result, AppState.AssemblyItemLinkKey, child.Attributes[StringResources.LookupString(48048)].Value);
                            result.Matches[AppState.AssemblyItemLinkKey].Add(itemMatch);
                        }
                    }
                    else
                        if (child.Name == StringResources.LookupString(53051))
                            UserProperty.AddProperty(child, result);
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Only swaps the backing object; unlike the SourceAssembly setter it leaves Id, Name and the
    /// numbering values as they are.
    /// </summary>
    public override void SetModelObject(ModelObject modelObject)
    {
        this.assembly = modelObject as Assembly;
    }
    /// <summary>
    /// Recurses into sub-assemblies before adding their links, so a whole subtree gets its link
    /// records in one call. The new matches carry no match id.
    /// </summary>
    public void BuildLinks()
    {
        foreach (AssemblyNode subAssembly in this.SubAssemblies)
        {
            subAssembly.BuildLinks();
            this.Matches[AppState.SubAssemblyLinkKey].Add(new ExportMatch(subAssembly, this, AppState.SubAssemblyLinkKey));
        }
        foreach (PartItem partItem in this.Parts)
        {
            partItem.AddChildren();
            this.Matches[AppState.AssemblyPartLinkKey].Add(new ExportMatch(partItem, this, AppState.AssemblyPartLinkKey));
        }
        foreach (ExportItem2 item in this.LinkedItems.Values)
        {
            this.Matches[AppState.AssemblyItemLinkKey].Add(new ExportMatch(item, this, AppState.AssemblyItemLinkKey));
        }
    }
    public void Export(Dictionary<string, WorkbookExporter> sheets , ModelDocument document , BackgroundWorker worker , ActivationClient client)
    {
        // An unmodified node writes no row of its own, but its children are still visited below.
        if (this.IsModified)
        {
            if (this.Id == string.Empty)
            {
                this.Id = Guid.NewGuid().ToString();
                this.assembly.SetUserProperty(StringResources.LookupString(47477) , this.Id);
            }
            // The top-level row carries the document's Id; WriteSubAssembly writes a different
            // sheet whose last column is the parent's Id.
            sheets[StringResources.LookupString(48024)].AddRow(new string[] {  
                this.Id ,  
                this.Name ,  
                document.Id ,  
                this.PrefixNumber ,  
                this.StartNumber ,  
                this.ReportValue ,  
                this.GuidValue
            });
        }
        for (int i = 0; i < this.SubAssemblies.Count; i++)
        {
            AssemblyNode subAssembly = this.SubAssemblies[i];
            // The link at index i is assumed to belong to SubAssemblies[i]; this holds only if
            // Matches[SubAssemblyLinkKey] was filled in the same order as SubAssemblies, either by
            // FromXml or by BuildLinks, and not by both.
            ExportMatch subMatch = this.Matches[AppState.SubAssemblyLinkKey][i];
            // A child whose parts and sub-assemblies are all excluded from export is skipped
            // entirely and counts as a single progress step, so the worker's total must be sized
            // with the same rule.
            if (!subAssembly.IsExcludedFromExport())
            {
                subAssembly.WriteSubAssembly(sheets , this , worker , client);
                // A modified child already names this node as parent in its own row. So a separate
                // link row is needed only for an unmodified child with no recorded match id. For
                // example, an unmodified child read from XML with link id "" gets one link row,
                // while one with a non-empty id gets none.
                if (!subAssembly.IsModified && subMatch.MatchId == string.Empty)
                    sheets[StringResources.LookupString(48323)].AddRow(new string[] { subAssembly.Id , this.Id });
            }
            else
                worker.ReportProgress(1);
        }
        int j = 0;
        while (j < this.Parts.Count)
        {
            PartItem partItem = this.Parts[j];
            // Same positional pairing as for sub-assemblies: Matches[AssemblyPartLinkKey][j] must
            // correspond to Parts[j], otherwise the wrong MatchId decides whether a link row is
            // written.
            ExportMatch partMatch = this.Matches[AppState.AssemblyPartLinkKey][j];
            if (!partItem.IsExcludedFromExport())
            {
                partItem.WriteReport(sheets , this , worker);
                if (!partItem.IsModified && partMatch.MatchId == string.Empty)
                    sheets[StringResources.LookupString(48361)].AddRow(new string[] { partItem.Id , this.Id });
            }
            else
                worker.ReportProgress(1);
            j++;
        }
        foreach (ExportItem2 item in this.LinkedItems.Values)
            item.Write(sheets , this);
        // Each node adds one progress step after its children. For example, a node with two
        // excluded sub-assemblies reports three steps itself, plus whatever its included parts
        // report.
        worker.ReportProgress(1);
    }
    /// <summary>
    /// Appends the direct parts and sub-assemblies of this level, then recurses, so every
    /// descendant part and assembly is added once per appearance in SubAssemblies. The node itself
    /// is not added.
    /// </summary>
    public void CollectAll(ref List<ExportItem> items)
    {
        items.AddRange(this.Parts);
        items.AddRange(this.SubAssemblies);
        foreach (AssemblyNode subAssembly in this.SubAssemblies)
            subAssembly.CollectAll(ref items);
    }
    /// <summary>
    /// Keys on Id, so an empty or repeated Id makes Dictionary.Add throw an ArgumentException and
    /// stops indexing partway through.
    /// </summary>
    public void IndexByKey(ref Dictionary<string, ExportItem> index)
    {
        index.Add(this.Id , this);
        foreach (AssemblyNode subAssembly in this.SubAssemblies)
            subAssembly.IndexByKey(ref index);
        foreach (PartItem partItem in this.Parts)
            partItem.RegisterIn(ref index);
    }
    /// <summary>
    /// Gathers the link records of this node and all descendants, then asks each part to add its
    /// own.
    /// </summary>
    public void CollectLinks(ref List<ExportMatch> links)
    {
        foreach (string key in this.Matches.Keys)
        {
            // Linked-item links are left out here; only part and sub-assembly links are collected.
            if (key != AppState.AssemblyItemLinkKey)
                links.AddRange(this.Matches[key]);
        }
        foreach (AssemblyNode subAssembly in this.SubAssemblies)
            subAssembly.CollectLinks(ref links);
        foreach (PartItem partItem in this.Parts)
            partItem.CollectItems(ref links);
    }
    public override ModelObject GetModelObject()
    {
        return this.assembly as ModelObject;
    }
    /// <summary>
    /// Loads parts and sub-assemblies from the live model, using the nodes dictionary keyed by GUID
    /// string to avoid visiting an assembly twice.
    /// </summary>
    public void LoadChildren(Dictionary<string, AssemblyNode> nodes)
    {
        ArrayList subAssemblies = (ArrayList)this.assembly.GetSubAssemblies();
        ArrayList parts = (ArrayList)this.assembly.GetSecondaries();
        // The main part is not among the secondaries, so it is appended to cover every part of the
        // assembly.
        parts.Add(this.assembly.GetMainPart());

        foreach (Part part in parts)
        {
            try
            {
                if (part != null)
                {
                    part.Select();
                    Guid partGuid = part.Identifier.GUID;
                    string guid = partGuid.ToString();
                    bool exists = false;
                    // Parts already present with the same GUID are skipped, so calling
                    // LoadChildren again adds only new parts.
                    foreach (PartItem existing in this.Parts)
                    {
                        if (existing.GuidEntry.Value == guid)
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        PartItem partItem = new PartItem(this.Settings);
                        partItem.ModelPart = part;
                        this.Parts.Add(partItem);
                    }
                }
            }
            catch { }
        }

        foreach (Assembly subAssembly in subAssemblies)
        {
            try
            {
                if (subAssembly != null)
                {
                    subAssembly.Select();
                    Guid subGuid = subAssembly.Identifier.GUID;
                    string guid = subGuid.ToString();
                    // Each new sub-assembly node is only registered in nodes and loaded
                    // recursively, not added to SubAssemblies; AttachToParent is the method in
                    // this class that adds a node to a parent's SubAssemblies.
                    if (!nodes.ContainsKey(guid))
                    {
                        AssemblyNode subNode = new AssemblyNode(this.Settings);
                        subNode.SourceAssembly = subAssembly;
                        nodes.Add(guid, subNode);
                        subNode.LoadChildren(nodes);
                    }
                }
            }
            catch { }
        }

    }
    public void AttachToParent(Dictionary<string, AssemblyNode> nodes)
    {
        // Goes one level up: a missing parent node is created and registered, and the scan's next
        // pass attaches it in turn, so the passes build a single chain up to the root. An assembly
        // without a parent is marked as an orphan, which makes it a root.
        Assembly parentAssembly = this.assembly.GetAssembly() as Assembly;
        if (parentAssembly != null)
        {
            Guid parentGuid = parentAssembly.Identifier.GUID;
            string key = parentGuid.ToString();
            if (nodes.ContainsKey(key))
            {
                nodes[key].SubAssemblies.Add(this);
                return;
            }
            // The new parent reads its values through the SourceAssembly setter, exactly like
            // nodes built in LoadChildren.
            AssemblyNode parentNode = new AssemblyNode(this.Settings);
            parentNode.SourceAssembly = parentAssembly;
            parentNode.SubAssemblies.Add(this);
            nodes.Add(key, parentNode);
        }
        else
            this.IsOrphan = true;
    }
    /// <summary>
    /// Writes name, prefix, start number and user properties back to the model assembly, then
    /// recurses with the same progress pattern as Export. A node without a model object skips its
    /// own write but still processes its children.
    /// </summary>
    public void ApplyChanges(BackgroundWorker worker)
    {
        if (this.assembly != null)
        {
            this.assembly.Name = this.Name;
            this.assembly.AssemblyNumber.Prefix = this.PrefixNumber.Value;
            try
            {
                // A start number that is not a valid integer throws, and the model keeps its
                // previous start number while the other values still go through.
                this.assembly.AssemblyNumber.StartNumber = int.Parse(this.StartNumber.Value);
            }
            catch { }
            this.WriteUserProperties(this.assembly);
            // Modify commits the name, prefix, start number and the values written by WriteUserProperties in a
            // single call.
            this.assembly.Modify();
        }
        foreach (AssemblyNode subAssembly in this.SubAssemblies)
        {
            if (!subAssembly.IsExcludedFromExport())
                subAssembly.ApplyChanges(worker);
            else
                worker.ReportProgress(1);
        }
        foreach (PartItem partItem in this.Parts)
        {
            if (!partItem.IsExcludedFromExport())
                partItem.ApplyToModel(worker);
            else
                worker.ReportProgress(1);
        }
        worker.ReportProgress(1);
    }
    /// <summary>
    /// True only when every part, and recursively every sub-assembly, is excluded from export; a node
    /// with no children is excluded.
    /// </summary>
    public bool IsExcludedFromExport()
    {
        // Starts true so that a node with no parts and no sub-assemblies counts as excluded. The
        // sub-assembly loop runs only when every part is excluded, and both loops stop at the
        // first included child.
        bool result = true;
        foreach (PartItem partItem in this.Parts)
        {
            result = partItem.IsExcludedFromExport();
            if (!result)
                break;
        }
        if (result)
        {
            foreach (AssemblyNode subAssembly in this.SubAssemblies)
            {
                result = subAssembly.IsExcludedFromExport();
                if (!result)
                    break;
            }
        }
        return result;
    }
    /// <summary>
    /// Rebinds PrefixNumber and StartNumber to the instances loaded into Properties from XML; the node is
    /// valid only when it has a key.
    /// </summary>
    public override bool IsValid()
    {
        foreach (UserProperty property in this.Properties.Values)
        {
            if (property.Name == StringResources.LookupString(48012))
                this.PrefixNumber = property;
            else
                if (property.Name == StringResources.LookupString(48102))
                this.StartNumber = property;
        }
        // The rebinding above happens before this check, so FromXml's numbering values land in
        // PrefixNumber and StartNumber even when the node is then rejected.
        return this.Id != string.Empty;
    }
    public override string ToString()
    {
        return StringResources.LookupString(33120);
    }
    /// <summary>
    /// Writes one row per modified nested assembly with parent.Id as the last column, then walks
    /// this node's children with the same rules and progress steps as Export. It recurses into
    /// itself for deeper levels.
    /// </summary>
    private void WriteSubAssembly(Dictionary<string, WorkbookExporter> sheets , AssemblyNode parent , BackgroundWorker worker , ActivationClient client)
    {
        if (this.IsModified)
        {
            if (this.Id == string.Empty)
            {
                // A node that needs a key here must have a model assembly, because the new GUID is
                // stored on it at once for the next load.
                this.Id = Guid.NewGuid().ToString();
                this.assembly.SetUserProperty(StringResources.LookupString(47477) , this.Id);
            }
            sheets[StringResources.LookupString(48076)].AddRow(new string[] {  
                this.Id ,  
                this.Name ,  
                this.PrefixNumber ,  
                this.StartNumber ,  
                this.ReportValue ,  
                this.GuidValue ,  
                parent.Id
            });
        }
        for (int i = 0; i < this.SubAssemblies.Count; i++)
        {
            AssemblyNode subAssembly = this.SubAssemblies[i];
            ExportMatch subMatch = this.Matches[AppState.SubAssemblyLinkKey][i];
            if (!subAssembly.IsExcludedFromExport())
            {
                subAssembly.WriteSubAssembly(sheets , this , worker , client);
                if (!subAssembly.IsModified && subMatch.MatchId == string.Empty)
                    sheets[StringResources.LookupString(48323)].AddRow(new string[] { subAssembly.Id , this.Id });
            }
            else
                worker.ReportProgress(1);
        }
        int j = 0;
        while (j < this.Parts.Count)
        {
            PartItem partItem = this.Parts[j];
            ExportMatch partMatch = this.Matches[AppState.AssemblyPartLinkKey][j];
            if (!partItem.IsExcludedFromExport())
            {
                partItem.WriteReport(sheets , this , worker);
                if (!partItem.IsModified && partMatch.MatchId == string.Empty)
                    sheets[StringResources.LookupString(48361)].AddRow(new string[] { partItem.Id , this.Id });
            }
            else
                worker.ReportProgress(1);
            j++;
        }
        foreach (ExportItem2 item in this.LinkedItems.Values)
            item.Write(sheets , this);
        // One progress step for this nested assembly, matching the single step Export reports for
        // a child it skips.
        worker.ReportProgress(1);
    }
}
