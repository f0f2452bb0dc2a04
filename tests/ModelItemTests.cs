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

    private static ModelDocument Scan(ExportImportSettings settings, bool allObjects)
    {
        ModelObjectEnumerator objects = allObjects ? new Model().GetModelObjectSelector().GetAllObjects() : new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
        return TestModel.Scan(new ModelSyncCoordinator(), settings, objects);
    }

    /// <summary>The exporters that a model save writes to.</summary>
    internal static Dictionary<string, WorkbookExporter> Sheets()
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

        ModelDocument document = Scan(settings, true);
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
        ModelDocument document = Scan(new ExportImportSettings { GetBeams = true }, true);
        document.Parts[0].Exists = true;

        Dictionary<string, WorkbookExporter> sheets = Sheets();
        document.Save(sheets, new ActivationClient(), TestModel.Worker());

        Assert.Empty(TestModel.Rows(sheets, "S48024"));
        Assert.Single(TestModel.Rows(sheets, "S48168"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ScanBuildsEachAssemblyOnceWithTheAttributesAsLinkedRecords(bool allObjects)
    {
        Host.Clear();
        Beam beam = TestModel.Stored(new Beam());
        beam.SetUserProperty("COUNT", 3);
        beam.SetUserProperty("LENGTH", 2.5);
        Assembly a = TestModel.AssemblyOf(beam);
        Assembly b = TestModel.AssemblyOf(a);
        Assembly c = TestModel.AssemblyOf(TestModel.Stored(new ContourPlate()), b);
        new Tekla.Structures.Model.UI.ModelObjectSelector().Select(new System.Collections.ArrayList { beam });
        ExportImportSettings settings = new ExportImportSettings
        {
            UDAInt = new List<string> { "COUNT" },
            UDADouble = new List<string> { "LENGTH" },
            UDAString = new List<string> { "NOTE" }
        };

        ModelDocument document = Scan(settings, allObjects);

        AssemblyNode top = document.Parts.Single();
        Assert.Equal(c.Identifier.GUID.ToString(), top.GuidValue.Value);
        AssemblyNode middle = top.SubAssemblies.Single();
        Assert.Equal(b.Identifier.GUID.ToString(), middle.GuidValue.Value);
        PartItem part = middle.SubAssemblies.Single().Parts.Single();
        Assert.Equal(beam.Identifier.GUID.ToString(), part.GuidEntry.Value);
        Assert.Equal(allObjects ? 1 : 0, top.Parts.Count);
        Assert.Equal(new[] { "COUNT INT 3", "LENGTH DOUBLE 2.5", "NOTE STRING " },
            part.LinkedItems.Values.Select(i => i.Name + " " + i.PrimaryKey.Value + " " + i.SecondaryKey.Value));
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
    public void MatchAndReleaseWithoutIds()
    {
        ExportImportSettings settings = new ExportImportSettings();
        ActivationClient client = new ActivationClient();
        ExportItem source = new ExportItem(settings), target = new ExportItem(settings);
        ExportMatch match = new ExportMatch(source, target, "rel");

        Assert.True(match.TryMatch(client));
        Assert.True(match.Release(client));
    }
}
