/*
 * Holds a named group that starts with three preset cells plus whatever property nodes its XML
 * adds. FromXml reads id and name from attributes and passes each child node to
 * UserProperty.AddProperty. DeliveryPackage.FromXml keeps a group only when IsValid holds, and
 * Dispatch writes its Id.
 */
using cyrarel;

internal class PropertyGroup : ExportItem
{
    public PropertyGroup(ExportImportSettings opSettings)
        : base(opSettings)
    {
        Properties.Add(StringResources.LookupString(53000), new UserProperty(StringResources.LookupString(53000)));
        Properties.Add(StringResources.LookupString(53091), new UserProperty(StringResources.LookupString(53091)));
        Properties.Add(StringResources.LookupString(53004), new UserProperty(StringResources.LookupString(53004)));
    }

    public static PropertyGroup FromXml(System.Xml.XmlNode xNodeActual, ExportImportSettings opSettings)
    {
        PropertyGroup newGroup = new PropertyGroup(opSettings);
        newGroup.Id = xNodeActual.Attributes[StringResources.LookupString(48048)].Value;
        newGroup.Name = xNodeActual.Attributes[StringResources.LookupString(33722)].Value;

        foreach (System.Xml.XmlNode oNodeMain in xNodeActual.ChildNodes)
        {
            UserProperty.AddProperty(oNodeMain, newGroup);
        }
        return newGroup;
    }
}
