/*
 * Wraps one reference model as an export item. Assigning ReferenceModel reads its record id, GUID,
 * file name and user properties, then builds one ExportObject for each ReferenceModelObject child.
 * FromXml rebuilds children, linked items and properties from saved XML. The constructor creates
 * two match lists, one for child objects and one for linked items, which FromXml and
 * RegisterChildren fill. Save writes rows through the exporters and Commit writes user properties
 * back; both return at once when reference models are turned off in settings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using Tekla.Structures.Model;
using cyrarel;

internal class ReferenceModelEntry : ExportItem
{
	private ReferenceModel referenceModel;
	private List<ExportObject> children;
	private UserProperty guidProperty;

	public ReferenceModelEntry(ExportImportSettings settings)
        : base(settings)
	{
		this.Children = new List<ExportObject>();
		// Kept as a user property so the GUID sits in Properties like any other value.
		this.GuidProperty = new UserProperty(StringResources.LookupString(47533));
		Properties.Add(this.GuidProperty.Name, this.GuidProperty);
		Matches.Add(AppState.ReferenceItemLinkKey, new List<ExportMatch>());
		Matches.Add(AppState.ReferenceObjectLinkKey, new List<ExportMatch>());
	}

	public ReferenceModel ReferenceModel
	{
		get
		{
			return referenceModel;
		}
		set
		{
			referenceModel = value;
			if (referenceModel != null)
			{
				// Select fills the object from the model before its user property, identifier and
				// filename are read.
				referenceModel.Select();
				string id = string.Empty;
				referenceModel.GetUserProperty(StringResources.LookupString(47477), ref id);
				Id = id;
				GuidProperty.Value = referenceModel.Identifier.GUID.ToString();
				Name = referenceModel.Filename;
				ReadUserProperties(referenceModel);
				LoadChildren();
				return;
			}
			// A null model clears children and linked items but leaves Properties and the match
			// lists as they are.
			GuidProperty.Value = string.Empty;
			Id = string.Empty;
			Name = string.Empty;
			Children.Clear();
			LinkedItems.Clear();
		}
	}

	public List<ExportObject> Children
	{
		get
		{
			return children;
		}
		protected set
		{
			children = value;
		}
	}

	public UserProperty GuidProperty
	{
		get
		{
			return guidProperty;
		}
		protected set
		{
			guidProperty = value;
		}
	}

	/// <summary>
	/// Unlike ModelDocument.FromXml, children load without any id check. Children and linked items
	/// that fail IsValid are skipped without a match, and elements with other names are ignored.
	/// </summary>
	public static ReferenceModelEntry FromXml(XmlNode node, ExportImportSettings settings)
	{
		ReferenceModelEntry entry = new ReferenceModelEntry(settings);
		entry.Id = node.Attributes[StringResources.LookupString(48048)].Value;
		entry.Name = node.Attributes[StringResources.LookupString(33722)].Value;
		foreach (XmlNode item in node.ChildNodes)
		{
			if (item.Name == StringResources.LookupString(61553))
			{
				ExportObject child = ExportObject.FromXmlNode(item.FirstChild, settings);
				if (!child.IsValid())
				{
					continue;
				}
				entry.Children.Add(child);
				ExportMatch childMatch = new ExportMatch(child, entry, AppState.ReferenceObjectLinkKey, item.Attributes[StringResources.LookupString(48048)].Value);
				entry.Matches[AppState.ReferenceObjectLinkKey].Add(childMatch);
			}
			else if (item.Name == StringResources.LookupString(53040))
			{
				ExportItem2 subItem = ExportItem2.FromXmlNode(item.FirstChild, settings);
				if (!subItem.IsValid())
				{
					continue;
				}
				entry.LinkedItems.Add(subItem.Name, subItem);
				ExportMatch subItemMatch = new ExportMatch(subItem, entry, AppState.ReferenceItemLinkKey, item.Attributes[StringResources.LookupString(48048)].Value);
				entry.Matches[AppState.ReferenceItemLinkKey].Add(subItemMatch);
			}
			else
			{
				if (item.Name != StringResources.LookupString(53051))
				{
					continue;
				}
				UserProperty.AddProperty(item, entry);
			}
		}
		return entry;
	}

	public override void SetModelObject(ModelObject modelObject)
	{
		// Sets only the field, so unlike the property setter it leaves Id, Name, the GUID and
		// children unchanged.
		referenceModel = modelObject as ReferenceModel;
	}

	public void RegisterChildren()
	{
		foreach (ExportObject child in Children)
		{
			child.AddChildEntries();
			Matches[AppState.ReferenceObjectLinkKey].Add(new ExportMatch(child, this, AppState.ReferenceObjectLinkKey));
		}
		foreach (ExportItem2 item in LinkedItems.Values)
		{
			Matches[AppState.ReferenceItemLinkKey].Add(new ExportMatch(item, this, AppState.ReferenceItemLinkKey));
		}
	}

	public void Save(Dictionary<string, WorkbookExporter> exporters, ModelDocument document, BackgroundWorker worker)
	{
		if (!Settings.GetReferenceModels)
		{
			return;
		}
		// A new GUID becomes the Id, stored on the reference model, only when the entry is
		// modified and has none. The row's last cell comes from GuidProperty through its implicit
		// string conversion.
		if (IsModified)
		{
			if (Id == string.Empty)
			{
				Id = System.Guid.NewGuid().ToString();
				referenceModel.SetUserProperty(StringResources.LookupString(47477), Id);
			}
			exporters[StringResources.LookupString(48290)].AddRow(new string[] { Id, Name, document.Id, GuidProperty });
		}
		foreach (ExportItem2 item in LinkedItems.Values)
		{
			item.Write(exporters, this);
		}
		foreach (ExportObject child in Children)
		{
			child.Save(exporters, this);
			// One progress step per child; linked items report none.
			worker.ReportProgress(1);
		}
	}

	public void CollectItems(ref List<ExportItem> items)
	{
		items.Add(this);
		items.AddRange(Children);
	}

	public void CollectItemsByKey(ref Dictionary<string, ExportItem> items)
	{
		// Keyed by Id, so Dictionary.Add throws ArgumentException if another entry already used
		// the same Id.
		items.Add(Id, this);
		foreach (ExportObject child in Children)
		{
			child.Register(items);
		}
	}

	public void CollectLinks(ref List<ExportMatch> links)
	{
		foreach (string key in Matches.Keys)
		{
			// Linked-item matches are left out of the result, while child-object matches and the
			// children's own entries are included.
			if (key == AppState.ReferenceItemLinkKey)
			{
				continue;
			}
			links.AddRange(Matches[key]);
		}
		foreach (ExportObject child in Children)
		{
			child.CollectEntries(ref links);
		}
	}

	public override ModelObject GetModelObject()
	{
		return referenceModel;
	}

	public void Commit(BackgroundWorker worker)
	{
		if (!Settings.GetReferenceModels)
		{
			return;
		}
		if (referenceModel != null)
		{
			WriteUserProperties(referenceModel);
		}
		// The entry's own progress step is reported even when there is no reference model to write
		// to.
		worker.ReportProgress(1);
		foreach (ExportObject child in Children)
		{
			child.ApplyAndReport(worker);
		}
	}

	public override string ToString()
	{
		return StringResources.LookupString(33391);
	}

	/// <summary>
	/// Only objects whose exact runtime type is ReferenceModelObject become children, so derived
	/// and other types are skipped. An exception while reading one child is swallowed, so the
	/// remaining children still load.
	/// </summary>
	private void LoadChildren()
	{
		Children.Clear();
		ModelObjectEnumerator enumerator = referenceModel.GetChildren();
		ReadUserProperties(referenceModel);
		while (enumerator.MoveNext())
		{
			try
			{
				ModelObject current = enumerator.Current;
				if (current != null)
				{
					if (current.GetType() == typeof(ReferenceModelObject))
					{
						ExportObject item = new ExportObject(Settings);
						item.ReferenceObject = current as ReferenceModelObject;
						Children.Add(item);
					}
				}
			}
			catch
			{
			}
		}
	}
}
