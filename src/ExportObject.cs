/*
 * Wraps a Tekla reference model object as an export item. The object's GUID goes into a Header
 * property, and its stored record id is read from a user property. Linked ExportItem2 children are
 * kept in LinkedItems, with ChildRelation matches pointing at this object. Objects are filled
 * either from the model through ReferenceObject or from XML through FromXmlNode. Save writes this
 * object's row before its children's rows, and CollectEntries hands out matches from every other
 * relation.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Tekla.Structures;
using Tekla.Structures.Catalogs;
using Tekla.Structures.ModelInternal;
using cyrarel;
using Datatype = Tekla.Structures.Datatype;
using Model = Tekla.Structures.Model;
using TSD = Tekla.Structures.Drawing;

class ExportObject : ExportItem
{
  private Model.ReferenceModelObject referenceObject;
  private UserProperty header;

  public ExportObject(ExportImportSettings settings)
    : base(settings)
  {
    this.Header = new UserProperty(StringResources.LookupString(47533));
    this.Properties.Add(Header.Name, Header);
    // The ChildRelation list must exist before the ReferenceObject setter or FromXmlNode index
    // into it, or they throw KeyNotFoundException.
    Matches.Add(AppState.ChildRelation, new List<ExportMatch>());
  }

  public Model.ReferenceModelObject ReferenceObject
  {
    get { return referenceObject; }
    set
    {
      referenceObject = value;

      // Assigning null clears identity and drops all children and child matches.
      if (referenceObject == null)
      {
        Header.Value = string.Empty;
        Id = string.Empty;
        Name = string.Empty;
        LinkedItems.Clear();
        Matches[AppState.ChildRelation].Clear();
      }
      else
      {
        // Select loads the object's data from the model before its user property and identifier
        // are read.
        referenceObject.Select();

        var recordId = string.Empty;
        // recordId starts empty, so an object with no stored id ends with an empty Id; Save fills
        // it later.
        referenceObject.GetUserProperty(StringResources.LookupString(47477), ref recordId);
        Id = recordId;

        Header.Value = referenceObject.Identifier.GUID.ToString();
        // A missing or placeholder GUID aborts the assignment, leaving Id and Header set but
        // Name and properties not yet read.
        if (Header.Value == string.Empty || Header.Value == StringResources.LookupString(61547))
        { throw new Exception(StringResources.LookupString(61518)); }

        Name = ObjectReader.GetName(referenceObject, ObjectReader.ReferenceKind.Default);

        // Falls back to a fixed name so IsValid-style checks on Name do not fail for unnamed
        // objects.
        if (Name == string.Empty)
        { Name = StringResources.LookupString(33446); }

        this.ReadUserProperties(referenceObject);
      }
    }
  }

  public UserProperty Header
  {
    get { return header; }
    protected set { header = value; }
  }

  public static ExportObject FromXmlNode(XmlNode node, ExportImportSettings settings)
  {
    ExportObject exportObject = new ExportObject(settings);
    exportObject.Id = node.Attributes[StringResources.LookupString(48048)].Value;

    exportObject.Name = node.Attributes[StringResources.LookupString(33722)].Value;

    foreach (XmlNode child in node.ChildNodes)
    {
      if (child.Name == StringResources.LookupString(53040))
      {
        // Only the first child of the wrapper node is parsed; an invalid item is neither linked
        // nor matched.
        ExportItem2 item = ExportItem2.FromXmlNode(child.FirstChild, settings);
        if (item.IsValid() == false)
        { continue; }

        // Dictionary.Add throws on a duplicate, so two children with the same Name abort loading.
        exportObject.LinkedItems.Add(item.Name, item);

        // The relation id comes from the wrapper node, so Release can later delete that relation.
        ExportMatch match = new ExportMatch(item, exportObject, AppState.ChildRelation, child.Attributes[StringResources.LookupString(48048)].Value);
        exportObject.Matches[AppState.ChildRelation].Add(match);
      }
      else if (child.Name == StringResources.LookupString(53051))
      { UserProperty.AddProperty(child, exportObject); }
    }

    return exportObject;
  }

  public override void SetModelObject(Model.ModelObject modelObject)
  { referenceObject = modelObject as Model.ReferenceModelObject; }

  public void AddChildEntries()
  {
    // Matches are created without ids and appended to the ones already there, so calling this
    // twice duplicates them.
    foreach (ExportItem2 item in LinkedItems.Values)
    { Matches[AppState.ChildRelation].Add(new ExportMatch(item, this, AppState.ChildRelation)); }
  }

  public void Save(Dictionary<string, WorkbookExporter> exporters, ReferenceModelEntry entry)
  {
    if (IsModified)
    {
      if (Id == string.Empty)
      {
        Id = Guid.NewGuid().ToString();
        // The new id is also stored on the model object, so the next ReferenceObject assignment
        // reads it back; this needs referenceObject to be non-null.
        this.referenceObject.SetUserProperty(StringResources.LookupString(47477), Id);
      }

      exporters[StringResources.LookupString(48277)].AddRow(new string[] { Id, Name, Header, entry.Id });
    }

    // Children are written after the parent row so they see a Id that may have just been
    // created.
    foreach (ExportItem2 item in LinkedItems.Values)
    { item.Write(exporters, this); }
  }

  /// <summary>
  /// Throws on a duplicate Id; empty identifiers collide too.
  /// </summary>
  public void Register(Dictionary<string, ExportItem> items)
  { items.Add(Id, this); }

  public void CollectEntries(ref List<ExportMatch> matches)
  {
    // Every relation except ChildRelation is appended to the caller's list.
    foreach (string key in Matches.Keys)
    {
      if (key != AppState.ChildRelation)
      { matches.AddRange(Matches[key]); }
    }
  }

  public override Model.ModelObject GetModelObject()
  { return referenceObject; }

  public void ApplyAndReport(BackgroundWorker worker)
  {
    // Progress is reported once per object even when there is no model object to write.
    if (referenceObject != null)
    { this.WriteUserProperties(referenceObject); }

    worker.ReportProgress(1);
  }

  public override string ToString()
  { return StringResources.LookupString(33446); }
}
