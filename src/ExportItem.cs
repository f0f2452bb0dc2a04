using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using Tekla.Structures.Model;
using cyrarel;

/// <summary>
/// Base of every exported item: the record key and name, the cells, the links to other items and
/// the state that the comparison with the service sets.
/// </summary>
class ExportItem
{
    public ExportItem(ExportImportSettings settings)
    {
        Settings = settings;
        Id = string.Empty;
        Name = string.Empty;
        Properties = new Dictionary<string, UserProperty>();
        Matches = new Dictionary<string, List<ExportMatch>>();
        LinkedItems = new Dictionary<string, ExportItem2>();
        Exists = false;
        IsChanged = false;
    }

    /// <summary>The key of the service record; empty until the item has one.</summary>
    public string Id { get; set; }

    public string Name { get; set; }

    public ExportImportSettings Settings { get; protected set; }

    public Dictionary<string, UserProperty> Properties { get; protected set; }

    public Dictionary<string, List<ExportMatch>> Matches { get; protected set; }

    public Dictionary<string, ExportItem2> LinkedItems { get; protected set; }

    /// <summary>The service holds this record. Set by the comparison.</summary>
    public bool Exists { get; set; }

    /// <summary>A cell differs from the service's record. Set by the comparison.</summary>
    public bool IsChanged { get; set; }

    /// <summary>A row has to be written: the record is new or changed. Setting it marks it changed.</summary>
    public bool IsModified
    {
        get { return !Exists || IsChanged; }
        set { IsChanged = value; }
    }

    public virtual void SetModelObject(ModelObject modelObject)
    {
    }

    public virtual ModelObject GetModelObject()
    {
        return null;
    }

    /// <summary>
    /// Reads the user-defined attributes named in the settings into LinkedItems, one record per
    /// attribute: its type as the primary key and its value, as text, as the secondary key. An
    /// attribute the object does not hold reads as empty; a record already there keeps its Id.
    /// </summary>
    public void ReadUserProperties(ModelObject modelObject)
    {
        foreach (string name in Settings.UDAInt)
        {
            int value = 0;
            SetLinkedItem(name, "INT", modelObject.GetUserProperty(name, ref value) ? value.ToString(CultureInfo.InvariantCulture) : string.Empty);
        }
        foreach (string name in Settings.UDADouble)
        {
            double value = 0;
            SetLinkedItem(name, "DOUBLE", modelObject.GetUserProperty(name, ref value) ? value.ToString(CultureInfo.InvariantCulture) : string.Empty);
        }
        foreach (string name in Settings.UDAString)
        {
            string value = string.Empty;
            modelObject.GetUserProperty(name, ref value);
            SetLinkedItem(name, "STRING", value);
        }
    }

    /// <summary>
    /// Writes the user-defined attributes named in the settings from the values of their records in
    /// LinkedItems. A number that does not parse leaves the model's value as it is.
    /// </summary>
    public void WriteUserProperties(ModelObject modelObject)
    {
        foreach (string name in Settings.UDAInt)
        {
            int value;
            if (LinkedItems.ContainsKey(name) && int.TryParse(LinkedItems[name].SecondaryKey.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                modelObject.SetUserProperty(name, value);
        }
        foreach (string name in Settings.UDADouble)
        {
            double value;
            if (LinkedItems.ContainsKey(name) && double.TryParse(LinkedItems[name].SecondaryKey.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                modelObject.SetUserProperty(name, value);
        }
        foreach (string name in Settings.UDAString)
        {
            if (LinkedItems.ContainsKey(name))
                modelObject.SetUserProperty(name, LinkedItems[name].SecondaryKey.Value);
        }
    }

    /// <summary>Removes the record on the service; an item without a key has nothing to remove.</summary>
    public virtual bool Remove(ActivationClient client)
    {
        if (Id != string.Empty)
            return client.DeleteRecord(Id);

        return true;
    }

    public virtual bool IsValid()
    {
        return Id != string.Empty;
    }

    /// <summary>
    /// The same object or both null, or two items with the same non-empty key: how a local item
    /// finds its service record.
    /// </summary>
    public static bool operator ==(ExportItem first, ExportItem second)
    {
        if (ReferenceEquals(first, second))
            return true;
        if ((object)first == null || (object)second == null)
            return false;
        return first.Id != string.Empty && first.Id == second.Id;
    }

    public static bool operator !=(ExportItem first, ExportItem second)
    {
        return !(first == second);
    }

    public override bool Equals(object obj)
    {
        return this == obj as ExportItem;
    }

    public override int GetHashCode()
    {
        return Id != string.Empty ? Id.GetHashCode() : RuntimeHelpers.GetHashCode(this);
    }

    private void SetLinkedItem(string name, string type, string value)
    {
        if (!LinkedItems.ContainsKey(name))
            LinkedItems.Add(name, new ExportItem2(Settings) { Name = name });
        LinkedItems[name].PrimaryKey.Value = type;
        LinkedItems[name].SecondaryKey.Value = value;
    }
}
