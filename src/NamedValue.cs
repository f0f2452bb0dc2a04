/// <summary>
/// Carries a name and value fixed at construction, plus a parameter name and value that stay null
/// unless ConfigNode.ParseValue finds a first child element; ConfigNode's lookups match on Name and
/// hand out Value.
/// </summary>
class NamedValue
{
    #region Fields

    private string _name;
    private string _paramName;
    private string _value;
    private string _paramValue;

    #endregion

    #region Constructor
    public NamedValue(string name, string value)
    {
        this.Name = name;
        this.Value = value;
    }
    #endregion
    
    #region Properties

    public string Name
    {
        get { return _name; }
        protected set { _name = value; }
    }

    public string ParamName
    {
        get { return _paramName; }
        set { _paramName = value; }
    }

    public string Value
    {
        get { return _value; }
        protected set { _value = value; }
    }

    public string ParamValue
    {
        get { return _paramValue; }
        set { _paramValue = value; }
    }
    #endregion
}
