using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Model;
using Xunit;
using cyrarel;
using CyraRel_Export_Import_ML045;

public class StartTests
{
    [Fact]
    public void TheFormLeavesAProjectGuidOnTheHolderObject()
    {
        Host.Clear();
        using (CyraRelExportImportML045Form form = new CyraRelExportImportML045Form())
        {
            string guid = string.Empty;
            new Beam { Identifier = { ID = 7 } }.GetUserProperty("S61673", ref guid);
            Guid.Parse(guid);
        }
    }
}

public class SettingsTests
{
    // The names the designer gives the login, password, e-mail, host, service and save-password fields.
    private static readonly string[] Fields = { "S65466", "S65386", "S65225", "S65300", "S65403" };

    private static Control Find(Form form, string name)
    {
        return form.Controls.Find(name, true).Single();
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FieldsAreKeptAcrossACloseAndANewForm(bool savePassword)
    {
        using (CyraRelExportImportML045Form first = new CyraRelExportImportML045Form())
        {
            first.Show();
            foreach (string name in Fields)
                Find(first, name).Text = "value of " + name;
            ((CheckBox)Find(first, "S65412")).Checked = savePassword;
            first.Close();
        }
        using (CyraRelExportImportML045Form second = new CyraRelExportImportML045Form())
        {
            second.Show();
            Assert.Equal(savePassword, ((CheckBox)Find(second, "S65412")).Checked);
            foreach (string name in Fields.Skip(savePassword ? 0 : 2))
                Assert.Equal("value of " + name, Find(second, name).Text);
            second.Close();
        }
    }
}

public class CoordinatorTests
{
    [Fact]
    public void ConnectionIsRefusedForFieldsThatAreNoGuids()
    {
        ModelSyncCoordinator coordinator = new ModelSyncCoordinator();
        Assert.False(coordinator.ConnectToRelatics("login", "password", "http://localhost/", "host", "service"));
        Assert.False(coordinator.IsReady);
        Assert.Equal(28, AppState.Keywords.Count);
    }

    [Fact]
    public void ImportWritesTheServiceValuesBackToTheMatchedPart()
    {
        Host.Clear();
        Beam beam = TestModel.Stored(new Beam { Name = "old", Class = "1" });
        beam.SetUserProperty("S47477", "p1");
        Assembly assembly = TestModel.AssemblyOf(beam);
        assembly.SetUserProperty("S47477", "a1");
        ExportImportSettings settings = new ExportImportSettings { GetBeams = true };
        List<KeywordEntry> keywords = new List<KeywordEntry>();
        ConfigNode config = ConfigNode.Parse(TestModel.Xml("<n S33722='r' S48048='r'><S48377 S33722='S33173' S48048='beam'/><S48377 S33722='S33176' S48048='poly'/><S48377 S33722='S33159' S48048='plate'/></n>"), ref keywords);
        ModelDocument remote = ModelDocument.FromXml(TestModel.Xml(
            "<m S48048='m1' S33722='M' S33911='' S47951=''><S52929 S48048='l'><a S48048='a1' S33722='A'>" +
            "<S52942 S48048='l2'><p S48048='p1' S33722='new' S48377='beam'><S53051 S48048='k' S33722='S33664' S48380='9'/></p></S52942>" +
            "</a></S52929></m>"), new Model(), "m1", settings, config);

        AssemblyNode local = new AssemblyNode(settings);
        local.SourceAssembly = assembly;
        local.LoadChildren(new Dictionary<string, AssemblyNode>());
        List<ExportItem> locals = new List<ExportItem> { local };
        local.CollectAll(ref locals);

        foreach (ExportItem item in remote.GetAllItems())
        {
            foreach (ExportItem candidate in locals)
            {
                if (item == candidate)
                    item.SetModelObject(candidate.GetModelObject());
            }
        }
        remote.CommitToModel(TestModel.Worker());

        Beam stored = new Beam { Identifier = beam.Identifier };
        stored.Select();
        Assert.Equal("new", stored.Name);
        Assert.Equal("9", stored.Class);
    }

    [Fact]
    public void PickedObjectMustBeOfTheKindItsRowNames()
    {
        Assert.True(AppState.check_guid_data(new Beam(), new PartItem(new ExportImportSettings()) { ModelPart = new Beam() }.ToString()));
        Assert.True(AppState.check_guid_data(new Assembly(), new AssemblyNode(new ExportImportSettings()).ToString()));
        Assert.False(AppState.check_guid_data(new ContourPlate(), "S33173"));
        Assert.True(AppState.check_guid_data(new ReferenceModelObject(), new ExportObject(new ExportImportSettings()).ToString()));
    }
}
