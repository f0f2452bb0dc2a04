/*
 * Builds a tree of configuration nodes from XML and answers lookups against it. Parse walks an
 * element recursively and sorts each child element by its name into a child node, a group, a value
 * or a keyword entry; keyword entries go into a caller-supplied list instead of the tree.
 * FindValue and FindGroup search a node first and then its descendants, depth first.
 * BuildGroupLines and the Resolve methods use those searches to check ids, returning lines that
 * describe each id not found and filling ref strings with the values of those that were.
 */
using System.Collections.Generic;
using System.Xml;

class ConfigNode
{
    #region Fields

    private List<ConfigNode> _children;
    private string _name;
    private string _title;
    private List<NamedValue> _values;
    private List<NamedGroup> _groups;

    #endregion

    #region Constructor
    /// <summary>
    /// Protected, so outside this class nodes come only from Parse; all three lists start empty,
    /// which the emptiness test at the end of Parse relies on.
    /// </summary>
    protected ConfigNode(string name, string title)
    {
        this.Name = name;
        this.Title = title;
        this.Children = new List<ConfigNode>();
        this.Groups = new List<NamedGroup>();
        this.Values = new List<NamedValue>();
    }
    #endregion

    #region Properties

    public List<ConfigNode> Children
    {
        get { return _children; }
        protected set { _children = value; }
    }

    public string Name
    {
        get { return _name; }
        protected set { _name = value; }
    }

    public string Title
    {
        get { return _title; }
        protected set { _title = value; }
    }

    public List<NamedValue> Values
    {
        get { return _values; }
        protected set { _values = value; }
    }

    public List<NamedGroup> Groups
    {
        get { return _groups; }
        protected set { _groups = value; }
    }
    #endregion

    #region Methods

    /// <summary>
    /// The element must carry the two attributes read here, or .Value on the missing attribute
    /// throws. units is an accumulator shared by every recursive call: keyword entries are appended
    /// in document order even when the node holding them is later dropped, and they do not count
    /// toward keeping a node. The result can be null, the root included, and child elements whose
    /// names match none of the four branches are ignored.
    /// </summary>
    public static ConfigNode Parse(XmlNode parentNode, ref List<KeywordEntry> units)
    {
        ConfigNode hierarchy = new ConfigNode(parentNode.Attributes[StringResources.LookupString(33722)].Value, parentNode.Attributes[StringResources.LookupString(48048)].Value);

        foreach (XmlNode childNode in parentNode.ChildNodes)
        {
            if (childNode.Name == StringResources.LookupString(52867))
            {
                // A child that is empty or holds only keywords comes back null and is skipped,
                // though its keywords are already in units.
                ConfigNode hr = Parse(childNode, ref units);

                if (hr != null)
                    hierarchy.Children.Add(hr);
            }
            else if (childNode.Name == StringResources.LookupString(48377))
            {
                hierarchy.Groups.Add(ConfigNode.ParseGroup(childNode));
            }
            else if (childNode.Name == StringResources.LookupString(52875))
            {
                hierarchy.Values.Add(ConfigNode.ParseValue(childNode));
            }
            else if (childNode.Name == StringResources.LookupString(52978))
            {
                units.Add(ConfigNode.ParseKeyword(childNode));
            }
        }

        //Do not keep a node without values, children or groups
        if (hierarchy.Values.Count == 0 && hierarchy.Children.Count == 0 && hierarchy.Groups.Count == 0)
            hierarchy = null;

        return hierarchy;
    }

    /// <summary>
    /// Matches on Name and returns the first hit in this order: this node's own values, then the
    /// items of each group in list order, then each child's whole subtree in turn. A name present
    /// both here and in a descendant therefore resolves to the copy here; null when nothing
    /// matches.
    /// </summary>
    public NamedValue FindValue(string uuidToMatch)
    {
        NamedValue foundProperty = null;

        foreach (NamedValue rp in Values)
        {
            if (rp.Name == uuidToMatch)
            {
                foundProperty = rp;
                break;
            }
        }

        if (foundProperty == null)
        {
            foreach (NamedGroup rc in Groups)
            {
                foundProperty = rc.FindItem(uuidToMatch);
                if (foundProperty != null)
                    break;
            }
        }


        if (foundProperty == null)
        {
            foreach (ConfigNode rhr in Children)
            {
                foundProperty = rhr.FindValue(uuidToMatch);
                if (foundProperty != null)
                    break;

            }
        }

        return foundProperty;
    }


    /// <summary>
    /// Same depth-first order as FindValue but over groups only; values and group items are never
    /// examined.
    /// </summary>
    public NamedGroup FindGroup(string uuidToMatch)
    {
        NamedGroup foundContext = null;

        foreach (NamedGroup rc in Groups)
        {
            if (rc.Name == uuidToMatch)
            {
                foundContext = rc;
                break;
            }
        }

        if (foundContext == null)
        {
            foreach (ConfigNode rhr in Children)
            {
                foundContext = rhr.FindGroup(uuidToMatch);
                if (foundContext != null)
                    break;

            }
        }

        return foundContext;
    }


    /// <summary>
    /// Returns an empty list when the group exists anywhere in the subtree, otherwise three lines:
    /// a header, the id wrapped between two copies of the same looked-up string, and a closing
    /// line. The found group itself is not used.
    /// </summary>
    public List<string> BuildGroupLines(string uuidToMatch)
    {
        List<string> groupAndUnitList = new List<string>();

        NamedGroup groupToMatch = FindGroup(uuidToMatch);

        if (groupToMatch == null)
        {
            groupAndUnitList.Add(StringResources.LookupString(47665));
            groupAndUnitList.Add(StringResources.LookupString(39105) + uuidToMatch + StringResources.LookupString(39105));
            groupAndUnitList.Add(StringResources.LookupString(33532));
        }

        return groupAndUnitList;
    }

    /// <summary>
    /// An empty result means every id resolved. The unit is looked up only after the group is
    /// found, so a missing group yields just its three lines and leaves nameUnit untouched.
    /// </summary>
    public List<string> ResolveValue(string uuidToMatch, string uuidUnit, ref string nameUnit)
    {
        List<string> groupAndUnitList = new List<string>();

        NamedGroup groupToMatch = FindGroup(uuidToMatch);

        if (groupToMatch == null)
        {
            groupAndUnitList.Add(StringResources.LookupString(47665));
            groupAndUnitList.Add(StringResources.LookupString(39105) + uuidToMatch + StringResources.LookupString(39105));
            groupAndUnitList.Add(StringResources.LookupString(33532));
        }
        else
        {
            if (uuidUnit != string.Empty)
            {
                NamedValue relPropertyUnit = FindValue(uuidUnit);

                // A missing unit adds three lines shaped like the group error but with a different
                // header; nameUnit keeps whatever the caller passed in.
                if (relPropertyUnit == null)
                {
                    groupAndUnitList.Add(StringResources.LookupString(52988));
                    groupAndUnitList.Add(StringResources.LookupString(39105) + uuidUnit + StringResources.LookupString(39105));
                    groupAndUnitList.Add(StringResources.LookupString(33532));
                }
                else
                {
                    nameUnit = relPropertyUnit.Value;
                }
            }
        }

        return groupAndUnitList;
    }

    /// <summary>
    /// Like ResolveValue with a second id; the unit and context lookups are independent, so both
    /// can fail and add six lines. Example: group found, unit missing, context found gives three
    /// lines and sets only nameContext.
    /// </summary>
    public List<string> ResolveValuePair(string uuidToMatch, string uuidUnit, ref string nameUnit, string uuidContext, ref string nameContext)
    {
        List<string> groupAndUnitList = new List<string>();

        NamedGroup groupToMatch = FindGroup(uuidToMatch);

        if (groupToMatch == null)
        {
            groupAndUnitList.Add(StringResources.LookupString(47665));
            groupAndUnitList.Add(StringResources.LookupString(39105) + uuidToMatch + StringResources.LookupString(39105));
            groupAndUnitList.Add(StringResources.LookupString(33532));
        }
        else
        {
            if (uuidUnit != string.Empty)
            {
                NamedValue relPropertyUnit = FindValue(uuidUnit);

                if (relPropertyUnit == null)
                {
                    groupAndUnitList.Add(StringResources.LookupString(52988));
                    groupAndUnitList.Add(StringResources.LookupString(39105) + uuidUnit + StringResources.LookupString(39105));
                    groupAndUnitList.Add(StringResources.LookupString(33532));
                }
                else
                {
                    nameUnit = relPropertyUnit.Value;
                }
            }

            if (uuidContext != string.Empty)
            {
                NamedValue relContext = FindValue(uuidContext);

                if (relContext == null)
                {
                    groupAndUnitList.Add(StringResources.LookupString(52988));
                    groupAndUnitList.Add(StringResources.LookupString(39105) + uuidContext + StringResources.LookupString(39105));
                    groupAndUnitList.Add(StringResources.LookupString(33532));
                }
                else
                {
                    nameContext = relContext.Value;
                }
            }
        }

        return groupAndUnitList;
    }

    /// <summary>
    /// Adds a third independent lookup, so the result holds 0, 3, 6 or 9 lines once the group is
    /// found, and exactly 3 when it is not.
    /// </summary>
    public List<string> ResolveValueTriple(string uuidToMatch, string uuidUnit, ref string nameUnit, string uuidContext, ref string nameContext, string uuidExtra, ref string nameExtra)
    {
        List<string> groupAndUnitList = new List<string>();

        NamedGroup groupToMatch = FindGroup(uuidToMatch);

        if (groupToMatch == null)
        {
            groupAndUnitList.Add(StringResources.LookupString(47665));
            groupAndUnitList.Add(StringResources.LookupString(39105) + uuidToMatch + StringResources.LookupString(39105));
            groupAndUnitList.Add(StringResources.LookupString(33532));
        }
        else
        {
            if (uuidUnit != string.Empty)
            {
                NamedValue relPropertyUnit = FindValue(uuidUnit);

                if (relPropertyUnit == null)
                {
                    groupAndUnitList.Add(StringResources.LookupString(52988));
                    groupAndUnitList.Add(StringResources.LookupString(39105) + uuidUnit + StringResources.LookupString(39105));
                    groupAndUnitList.Add(StringResources.LookupString(33532));
                }
                else
                {
                    nameUnit = relPropertyUnit.Value;
                }
            }

            if (uuidContext != string.Empty)
            {
                NamedValue relContext = FindValue(uuidContext);

                if (relContext == null)
                {
                    groupAndUnitList.Add(StringResources.LookupString(52988));
                    groupAndUnitList.Add(StringResources.LookupString(39105) + uuidContext + StringResources.LookupString(39105));
                    groupAndUnitList.Add(StringResources.LookupString(33532));
                }
                else
                {
                    nameContext = relContext.Value;
                }
            }

            if (uuidExtra != string.Empty)
            {
                NamedValue relExtra = FindValue(uuidExtra);

                if (relExtra == null)
                {
                    groupAndUnitList.Add(StringResources.LookupString(52988));
                    groupAndUnitList.Add(StringResources.LookupString(39105) + uuidExtra + StringResources.LookupString(39105));
                    groupAndUnitList.Add(StringResources.LookupString(33532));
                }
                else
                {
                    nameExtra = relExtra.Value;
                }
            }
        }

        return groupAndUnitList;
    }

    /// <summary>
    /// The keyword comes from the element's name attribute and the spelling from an attribute of
    /// its first child, so a keyword element must have a first child carrying that attribute.
    /// </summary>
    private static KeywordEntry ParseKeyword(XmlNode xmlNode)
    {
        return new KeywordEntry(xmlNode.Attributes[StringResources.LookupString(33722)].Value, xmlNode.FirstChild.Attributes[StringResources.LookupString(48380)].Value);
    }

    /// <summary>
    /// Only the first child is read, and only if present; its two attributes fill ParamName and
    /// ParamValue, later children are ignored, and without a child both properties stay null.
    /// </summary>
    private static NamedValue ParseValue(XmlNode xmlNode)
    {
        NamedValue valueToReturn = new NamedValue(xmlNode.Attributes[StringResources.LookupString(33722)].Value, xmlNode.Attributes[StringResources.LookupString(48048)].Value);

        XmlNode firstChild = xmlNode.FirstChild;

        if (firstChild != null)
        {
            valueToReturn.ParamName = firstChild.Attributes[StringResources.LookupString(33722)].Value;
            valueToReturn.ParamValue = firstChild.Attributes[StringResources.LookupString(48048)].Value;
        }

        return valueToReturn;
    }

    /// <summary>
    /// Keeps only children whose element name equals the one Parse uses for values, so groups or
    /// keywords nested inside a group are dropped.
    /// </summary>
    private static NamedGroup ParseGroup(XmlNode xmlNode)
    {
        NamedGroup groupToReturn = new NamedGroup(xmlNode.Attributes[StringResources.LookupString(33722)].Value, xmlNode.Attributes[StringResources.LookupString(48048)].Value);

        foreach (XmlNode childNode in xmlNode)
        {
            if (childNode.Name == StringResources.LookupString(52875))
                groupToReturn.Items.Add(ParseValue(childNode));
        }

        return groupToReturn;
    }
    #endregion
}
