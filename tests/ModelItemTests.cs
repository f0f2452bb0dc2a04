using System.Collections.Generic;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Model;
using Xunit;
using cyrarel;

public class ModelDocumentTests
{
    // Model S48048 id, S33722 name, S33911 description, S47951 number; S52929 wraps an assembly.
    private const string Stored =
        "<m S48048='m1' S33722='Model' S33911='Desc' S47951='P-1'>" +
        "<S52929 S48048='link1'><a S48048='a1' S33722='Assembly'/></S52929>" +
        "<S52929 S48048='link2'><a S48048='' S33722='No key'/></S52929>" +
        "</m>";

    [Fact]
    public void FromXmlReadsChildrenOnlyForTheStoredModel()
    {
        Host.Clear();
        ModelDocument other = ModelDocument.FromXml(TestModel.Xml(Stored), new Model(), "m2", new ExportImportSettings(), null);
        Assert.Equal("P-1", other.ProjectNumber);
        Assert.Empty(other.Parts);

        ModelDocument document = ModelDocument.FromXml(TestModel.Xml(Stored), new Model(), "m1", new ExportImportSettings(), null);
        Assert.Equal("m1", document.Id);
        Assert.Single(document.Parts);
        Assert.Equal("a1", document.Parts[0].Id);
        Assert.Equal("link1", document.Matches[AppState.AssemblyLinkKey].Single().MatchId);
    }

    private static ModelDocument Scan(ExportImportSettings settings, Assembly assembly)
    {
        // As the part scan joins them: parts grouped by assembly, children loaded, roots kept.
        Dictionary<string, AssemblyNode> nodes = new Dictionary<string, AssemblyNode>();
        foreach (ModelObject child in new[] { assembly.GetMainPart() }.Concat(assembly.GetSecondaries().Cast<ModelObject>()))
        {
            PartItem item = new PartItem(settings);
            item.ModelPart = (Part)child;
            item.GroupByAssembly(ref nodes);
        }
        foreach (AssemblyNode node in nodes.Values.ToList())
        {
            node.LoadChildren(nodes);
            node.AttachToParent(nodes);
        }
        ModelDocument document = new ModelDocument(new Model(), settings);
        foreach (AssemblyNode node in nodes.Values)
        {
            if (node.IsOrphan)
                document.Parts.Add(node);
        }
        document.RegisterItems();
        return document;
    }

    private static Dictionary<string, WorkbookExporter> Sheets()
    {
        return TestModel.Exporters("S48445", 4, "S48024", 7, "S48076", 7, "S48168", 10, "S48212", 10, "S48205", 10, "S48323", 2, "S48361", 2, "S48370", 5);
    }

    [Fact]
    public void SaveWritesNewItemsAndKeepsTheirIdsInTheModel()
    {
        Host.Clear();
        Beam beam = TestModel.Stored(new Beam { Name = "B" });
        PolyBeam polyBeam = TestModel.Stored(new PolyBeam());
        Assembly assembly = TestModel.AssemblyOf(beam, polyBeam);
        ExportImportSettings settings = new ExportImportSettings { GetBeams = true, GetPolyBeams = false };

        ModelDocument document = Scan(settings, assembly);
        Dictionary<string, WorkbookExporter> sheets = Sheets();
        document.Save(sheets, new ActivationClient(), TestModel.Worker());

        string assemblyId = string.Empty, beamId = string.Empty, polyBeamId = string.Empty;
        assembly.GetUserProperty("S47477", ref assemblyId);
        beam.GetUserProperty("S47477", ref beamId);
        polyBeam.GetUserProperty("S47477", ref polyBeamId);
        Assert.Equal(assemblyId, TestModel.Rows(sheets, "S48024").Single()[0]);
        string[] beamRow = TestModel.Rows(sheets, "S48168").Single();
        Assert.Equal(new[] { beamId, "B", assemblyId }, new[] { beamRow[0], beamRow[1], beamRow[9] });
        Assert.Empty(TestModel.Rows(sheets, "S48205"));
        Assert.Equal(string.Empty, polyBeamId);
    }

    [Fact]
    public void SaveWritesNoRowForAFoundUnchangedAssembly()
    {
        Host.Clear();
        Beam beam = TestModel.Stored(new Beam());
        Assembly assembly = TestModel.AssemblyOf(beam);
        assembly.SetUserProperty("S47477", "known");
        ModelDocument document = Scan(new ExportImportSettings { GetBeams = true }, assembly);
        document.Parts[0].Exists = true;

        Dictionary<string, WorkbookExporter> sheets = Sheets();
        document.Save(sheets, new ActivationClient(), TestModel.Worker());

        Assert.Empty(TestModel.Rows(sheets, "S48024"));
        Assert.Single(TestModel.Rows(sheets, "S48168"));
    }

    [Fact]
    public void AssemblyTreeIsBuiltUpwardsFromTheParts()
    {
        Host.Clear();
        Beam beam = TestModel.Stored(new Beam());
        Assembly child = TestModel.AssemblyOf(beam);
        Assembly root = TestModel.AssemblyOf(TestModel.Stored(new ContourPlate()), child);

        ModelDocument document = Scan(new ExportImportSettings(), child);

        AssemblyNode top = document.Parts.Single();
        Assert.Equal(root.Identifier.GUID.ToString(), top.GuidValue.Value);
        Assert.Equal(child.Identifier.GUID.ToString(), top.SubAssemblies.Single().GuidValue.Value);
        Assert.Single(top.SubAssemblies[0].Parts);
    }
}

public class PartItemTests
{
    [Fact]
    public void KindComesFromTheConfiguredGroups()
    {
        List<KeywordEntry> keywords = new List<KeywordEntry>();
        ConfigNode config = ConfigNode.Parse(TestModel.Xml(
            "<S52867 S33722='r' S48048='r'><S48377 S33722='S33173' S48048='beam'/><S48377 S33722='S33176' S48048='poly'/><S48377 S33722='S33159' S48048='plate'/></S52867>"), ref keywords);

        PartItem part = PartItem.FromXml(TestModel.Xml(
            "<p S48048='p1' S33722='P' S48377='plate'><S53040 S48048='l1'><i S48048='i1' S33722='item'>" +
            "<S53051 S33722='S48377' S48048='k' S48380='one'/><S53051 S33722='S48380' S48048='k' S48380='two'/></i></S53040></p>"), new ExportImportSettings(), config);

        Assert.Equal("S33159", part.Kind);
        Assert.Equal("one", part.LinkedItems["item"].PrimaryKey.Value);
        Assert.Equal("l1", part.Matches[AppState.PartMatchKey].Single().MatchId);
    }
}

public class UserPropertyTests
{
    [Fact]
    public void RemoveValueTakesOneEntryWithItsComma()
    {
        UserProperty property = new UserProperty("p") { Value = "a,b,c" };
        property.RemoveValue("c");
        Assert.Equal("a,b", property.Value);
        property.RemoveValue("a");
        Assert.Equal("b", property.Value);
        Assert.True(property.IsActive);
        property.RemoveValue("x");
        Assert.False(property.IsActive);
        property.RemoveValue("b");
        Assert.Equal(string.Empty, property.Value);
    }

    [Fact]
    public void AddPropertyKeepsTheFirstInstanceOfARepeatedName()
    {
        ExportItem item = new ExportItem(new ExportImportSettings());
        UserProperty.AddProperty(TestModel.Xml("<x S48048='k1' S33722='n' S48380='v1'/>"), item);
        UserProperty first = item.Properties["n"];
        UserProperty.AddProperty(TestModel.Xml("<x S48048='k2' S33722='n' S48380='v2'/>"), item);
        UserProperty.AddProperty(TestModel.Xml("<x S48048='' S33722='m' S48380='v'/>"), item);

        Assert.Same(first, item.Properties["n"]);
        Assert.Equal("k2", first.Kind);
        Assert.Equal("v2", first.Value);
        Assert.False(item.Properties.ContainsKey("m"));
    }
}

public class LinkTests
{
    [Fact]
    public void LinkedItemIsWrittenOnlyUnderAParentWithAnId()
    {
        ExportImportSettings settings = new ExportImportSettings();
        Dictionary<string, WorkbookExporter> sheets = TestModel.Exporters("S48370", 5);
        ExportItem parent = new ExportItem(settings);
        ExportItem2 item = new ExportItem2(settings) { Name = "n" };

        item.Write(sheets, parent);
        Assert.Equal(string.Empty, item.Id);

        parent.Id = "parent";
        item.Write(sheets, parent);
        Assert.Equal(new[] { item.Id, "n", "", "", "parent" }, TestModel.Rows(sheets, "S48370").Single());
    }

    [Fact]
    public void MatchAndReleaseWithoutIdsOrSignIn()
    {
        ExportImportSettings settings = new ExportImportSettings();
        ActivationClient client = new ActivationClient();
        ExportItem source = new ExportItem(settings), target = new ExportItem(settings);
        ExportMatch match = new ExportMatch(source, target, "rel");

        Assert.True(match.TryMatch(client));
        Assert.True(match.Release(client));

        source.Id = "s";
        target.Id = "t";
        Assert.False(match.TryMatch(client));
        match.MatchId = "m";
        Assert.False(match.Release(client));
        Assert.Equal("m", match.MatchId);
    }

    [Fact]
    public void ItemsAreEqualBySameNonEmptyId()
    {
        ExportImportSettings settings = new ExportImportSettings();
        ExportItem first = new ExportItem(settings), second = new ExportItem(settings);
        Assert.False(first == second);
        first.Id = second.Id = "x";
        Assert.True(first == second);
        Assert.True(first.Equals(second));
        Assert.Equal(first.GetHashCode(), second.GetHashCode());
        Assert.False(first == null);
    }
}

public class ActivationClientTests
{
    [Fact]
    public void ActivateRefusesACookieOrSecretThatIsNoGuid()
    {
        ActivationClient client = new ActivationClient();
        string guid = System.Guid.NewGuid().ToString();
        Assert.False(client.Activate("user", "password", "http://localhost/", "cookie", guid));
        Assert.False(client.Activate("user", "password", "http://localhost/", guid, "secret"));
    }

    [Fact]
    public void CallsBeforeSignInReturnTheirDefaults()
    {
        ActivationClient client = new ActivationClient();
        Assert.Equal(string.Empty, client.FetchToken("x"));
        Assert.Equal(string.Empty, client.SubmitFormFields("a", "b"));
        Assert.False(client.Deactivate());
    }
}
