/*
 * Represents a named child record with two user-property keys that belongs to a parent export
 * item. Items are built from XML nodes and checked with IsValid. Write adds them as a row to one
 * workbook exporter, with the parent's Id in the last column. Remove deletes the stored record
 * through the client. Write only emits a row once the parent already has an Id.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Tekla.Structures;
using Tekla.Structures.Catalogs;
using Tekla.Structures.ModelInternal;
using cyrarel;
using Datatype = Tekla.Structures.Datatype;
using Model = Tekla.Structures.Model;
using TSD = Tekla.Structures.Drawing;

class ExportItem2 : ExportItem
{
  private UserProperty primaryKey;
  private UserProperty secondaryKey;

  public ExportItem2(ExportImportSettings settings) : base(settings)
  {
    this.Name = string.Empty;

    this.SecondaryKey = new UserProperty(StringResources.LookupString(48380));
    this.PrimaryKey = new UserProperty(StringResources.LookupString(48377));

    this.Id = string.Empty;
  }

  public UserProperty PrimaryKey
  {
    get { return primaryKey; }
    set { primaryKey = value; }
  }

  public UserProperty SecondaryKey
  {
    get { return secondaryKey; }
    set { secondaryKey = value; }
  }

  public static ExportItem2 FromXmlNode(XmlNode node, ExportImportSettings settings)
  {
    ExportItem2 item = new ExportItem2(settings);
    // A missing attribute makes the indexer return null, so reading Value throws; no default is
    // applied for Id or Name.
    item.Id = node.Attributes[StringResources.LookupString(48048)].Value;

    item.Name = node.Attributes[StringResources.LookupString(33722)].Value;

    foreach (XmlNode child in node.ChildNodes)
    {
      // Only children with this exact name are read, and each one fills properties of this item;
      // any other child node is ignored.
      if (child.Name == StringResources.LookupString(53051))
      { UserProperty.ReadAttribute(child, item); }
    }

    return item;
  }

  public override bool Remove(ActivationClient client)
  {
    // An item with no Id was never stored remotely, so there is nothing to delete and removal
    // counts as success.
    if (Id != string.Empty)
    {
      // Id is cleared whatever the result, so a failed removal is not retried through this
      // item.
      bool removed = client.DeleteRecord(Id);
      Id = string.Empty;

      return removed;
    }

    return true;
  }

  public void Write(Dictionary<string, WorkbookExporter> exporters, ExportItem parent)
  {
    // Rows are written for new items or items with an active key, and only when the parent already
    // has a Id; otherwise the row is skipped.
    if ((Id == string.Empty
      || PrimaryKey.IsActive == true || SecondaryKey.IsActive == true)
      && parent.Id != string.Empty)
    {
      // A new item gets a GUID on its first write, so a later call with both keys inactive skips
      // it; e.g. empty Id with parent Id "p" writes once, and the next call writes nothing.
      if (Id == string.Empty)
      { Id = Guid.NewGuid().ToString(); }

      // Columns are Id, Name, primary key, secondary key, parent Id; the keys sit in a string
      // array, so UserProperty converts implicitly to string.
      exporters[StringResources.LookupString(48370)].AddRow(new string[] { Id, Name, PrimaryKey, SecondaryKey, parent.Id });
    }
  }

  public override bool IsValid()
  {
    // SecondaryKey is only checked once Name is non-empty and PrimaryKey is valid; any failure
    // returns false.
    if (Name != string.Empty
      && PrimaryKey.IsValid() == true)
    { return SecondaryKey.IsValid(); }

    return false;
  }

  public override string ToString()
  { return StringResources.LookupString(33266); }
}
