/*
 * Holds a named group of NamedValue items, filled by ConfigNode.ParseGroup and searched through
 * FindItem when ConfigNode.FindValue looks inside groups.
 */
using System.Collections.Generic;

class NamedGroup
{
    #region Fields

    private string _name;
    private string _value;
    private List<NamedValue> _items;

    #endregion

    #region Constructor
    public NamedGroup(string name, string value)
    {
        this.Name = name;
        this.Value = value;
        this.Items = new List<NamedValue>();
    }
    #endregion

    #region Properties

    public string Name
    {
        get { return _name; }
        protected set { _name = value; }
    }

    public string Value
    {
        get { return _value; }
        protected set { _value = value; }
    }

    public List<NamedValue> Items
    {
        get { return _items; }
        protected set { _items = value; }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Linear search by Name that returns the first matching item, or null when none matches or the
    /// list is empty; later duplicates are never reached.
    /// </summary>
    public NamedValue FindItem(string uuidToMatch)
    {
        NamedValue foundProperty = null;

        foreach (NamedValue prop in Items)
        {
            if (prop.Name == uuidToMatch)
            {
                foundProperty = prop;
                break;
            }
        }

       return foundProperty;
    }
    #endregion

}
