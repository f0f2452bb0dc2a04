/*
 * Holds one named, typed string value and converts implicitly to its Value. AddProperty merges
 * parsed XML properties into an item's Properties by name. ReadAttribute routes attribute nodes
 * into an item's primary or secondary key. SplitValues and RemoveValue treat Value as a
 * comma-separated list.
 */
using System;
using System.Xml;

internal class UserProperty : IComparable<UserProperty>
{
	private bool isActive;
	private string name;
	private string kind;
	private string value;

	public UserProperty()
	{
		// Every string starts empty rather than null, so IsValid and the list methods work on a
		// new instance.
		this.IsActive = false;
		this.Name = string.Empty;
		this.Kind = string.Empty;
		this.Value = string.Empty;
	}

	public UserProperty(string name)
		: this()
	{
		this.Name = name;
	}

	public bool IsActive
	{
		get
		{
			return this.isActive;
		}
		set
		{
			this.isActive = value;
		}
	}

	public string Name
	{
		get
		{
			return this.name;
		}
		set
		{
			this.name = value;
		}
	}

	public string Kind
	{
		get
		{
			return this.kind;
		}
		set
		{
			this.kind = value;
		}
	}

	public string Value
	{
		get
		{
			return this.value;
		}
		set
		{
			this.value = value;
		}
	}

	/// <summary>
	/// Lets a property stand in a string array, as in exporter rows; a null property throws
	/// NullReferenceException.
	/// </summary>
	public static implicit operator string(UserProperty property)
	{
		return property.Value;
	}

	public static void AddProperty(XmlNode node, ExportItem item)
	{
		UserProperty property = new UserProperty();
		property.Kind = node.Attributes[StringResources.LookupString(48048)].Value;
		property.Name = node.Attributes[StringResources.LookupString(33722)].Value;
		property.Value = node.Attributes[StringResources.LookupString(48380)].Value;
		if (property.IsValid())
		{
			// An existing entry keeps its object and IsActive flag and takes the new kind and
			// value.
			if (item.Properties.ContainsKey(property.Name))
			{
				UserProperty existing = item.Properties[property.Name];
				existing.Kind = property.Kind;
				existing.Value = property.Value;
			}
			else
			{
				item.Properties.Add(property.Name, property);
			}
		}
	}

	public static void ReadAttribute(XmlNode node, ExportItem2 item)
	{
		string attributeName = node.Attributes[StringResources.LookupString(33722)].Value;
		string attributeKind = node.Attributes[StringResources.LookupString(48048)].Value;
		string attributeValue = node.Attributes[StringResources.LookupString(48380)].Value;
		// The attribute name selects the target key, and names matching neither key are ignored.
		if (attributeName != StringResources.LookupString(48380))
		{
			if (attributeName != StringResources.LookupString(48377))
			{
				return;
			}
			item.PrimaryKey.Kind = attributeKind;
			item.PrimaryKey.Value = attributeValue;
		}
		else
		{
			item.SecondaryKey.Kind = attributeKind;
			item.SecondaryKey.Value = attributeValue;
		}
	}

	public int CompareTo(UserProperty other)
	{
		// Orders by Name using culture-sensitive string.Compare.
		return string.Compare(this.Name, other.Name);
	}

	public bool IsValid()
	{
		// Valid only when both Kind and Name are non-empty; Value may be empty.
		if (this.Kind == string.Empty)
		{
			return false;
		}
		return this.Name != string.Empty;
	}

	public string[] SplitValues()
	{
		// Empty entries are dropped, so "a,,b" yields two values.
		return this.Value.Split(new char[]
		{
			','
		}, StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// IsActive reports whether entry was found, and the first occurrence is removed along with one
	/// comma. With Value "a,b,c", removing "c" (index 4, the last character) drops ",c" to give
	/// "a,b". Removing "a" (index 0) drops "a," to give "b,c". An entry as long as Value empties
	/// it.
	/// </summary>
	public void RemoveValue(string entry)
	{
		this.IsActive = false;
		int index = this.Value.IndexOf(entry);
		if (index <= -1)
		{
			return;
		}
		this.IsActive = true;
		if (entry.Length == this.Value.Length)
		{
			this.Value = string.Empty;
		}
		else if (index + entry.Length == this.Value.Length)
		{
			this.Value = this.Value.Remove(index - 1, entry.Length + 1);
		}
		else
		{
			this.Value = this.Value.Remove(index, entry.Length + 1);
		}
	}
}
