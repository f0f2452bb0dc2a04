using System;
using System.Collections;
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
    private static ConfigNode Config()
    {
        List<KeywordEntry> keywords = new List<KeywordEntry>();
        return ConfigNode.Parse(TestModel.Xml("<n S33722='r' S48048='r'><S48377 S33722='S33173' S48048='beam'/><S48377 S33722='S33176' S48048='poly'/><S48377 S33722='S33159' S48048='plate'/></n>"), ref keywords);
    }

    /// <summary>
    /// A selected beam p1 holding NOTE in assembly a1, scanned by the coordinator, and the service's
    /// model m1 put in its place: no request can fetch it here.
    /// </summary>
    private static ModelSyncCoordinator Coordinator(Beam beam, ExportImportSettings settings, string remotePart)
    {
        Host.Clear();
        beam.Insert();
        beam.SetUserProperty("S47477", "p1");
        beam.SetUserProperty("NOTE", "local");
        Assembly assembly = TestModel.AssemblyOf(beam);
        assembly.SetUserProperty("S47477", "a1");
        new Beam { Identifier = { ID = 7 } }.SetUserProperty("S47477", "m1");
        new Tekla.Structures.Model.UI.ModelObjectSelector().Select(new ArrayList { beam });

        ModelSyncCoordinator coordinator = new ModelSyncCoordinator();
        TestModel.Scan(coordinator, settings, new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects());
        TestModel.Field("relaticsModel").SetValue(coordinator, ModelDocument.FromXml(TestModel.Xml(
            "<m S48048='m1' S33722='M' S33911='' S47951=''><S52929 S48048='l'><a S48048='a1' S33722='A'>" +
            "<S52942 S48048='l2'>" + remotePart + "</S52942></a></S52929></m>"), new Model(), "m1", settings, Config()));
        return coordinator;
    }

    private static string Linked(string link, string id, string name, string value)
    {
        return "<S53040 S48048='" + link + "'><i S48048='" + id + "' S33722='" + name + "'>" +
            "<S53051 S33722='S48377' S48048='k' S48380='STRING'/><S53051 S33722='S48380' S48048='k' S48380='" + value + "'/></i></S53040>";
    }

    private static CyraRelExportImportML045Form Form()
    {
        CyraRelExportImportML045Form form = new CyraRelExportImportML045Form();
        form.Show();
        return form;
    }

    [Fact]
    public void ImportWritesTheServiceValuesBackToTheMatchedPart()
    {
        Beam beam = new Beam { Name = "old", Class = "1" };
        ExportImportSettings settings = new ExportImportSettings { GetBeams = true, UDAString = new List<string> { "NOTE" } };
        ModelSyncCoordinator coordinator = Coordinator(beam, settings,
            "<p S48048='p1' S33722='new' S48377='beam'><S53051 S48048='k' S33722='S33664' S48380='9'/>" + Linked("l3", "i1", "NOTE", "imported") + "</p>");

        using (CyraRelExportImportML045Form form = Form())
            coordinator.ImportModelChanges(TestModel.Worker(), form, new RelaticsLog());

        Beam stored = new Beam { Identifier = beam.Identifier };
        stored.Select();
        string note = string.Empty;
        stored.GetUserProperty("NOTE", ref note);
        Assert.Equal(new[] { "new", "9", "imported" }, new[] { stored.Name, stored.Class, note });
    }

    [Fact]
    public void ExportKeepsTheMatchedAttributeRecordAndRemovesTheOthers()
    {
        Beam beam = new Beam { Name = "B" };
        ExportImportSettings settings = new ExportImportSettings { GetBeams = true, UDAString = new List<string> { "NOTE" } };
        ModelSyncCoordinator coordinator = Coordinator(beam, settings,
            "<p S48048='p1' S33722='B' S48377='beam'>" + Linked("l3", "i1", "NOTE", "remote") + Linked("l4", "i2", "GONE", "x") + "</p>");
        ModelDocument remote = (ModelDocument)TestModel.Field("relaticsModel").GetValue(coordinator);
        Dictionary<string, ExportItem2> remoteRecords = new Dictionary<string, ExportItem2>(remote.Parts[0].Parts[0].LinkedItems);

        // The run stops at the spreadsheet's class id, a hidden string, once the comparison is done.
        using (CyraRelExportImportML045Form form = Form())
            Assert.IsType<FormatException>(Record.Exception(() => coordinator.ComparePartsAndExport(TestModel.Worker(), form, new RelaticsLog())));

        ModelDocument document = (ModelDocument)TestModel.Field("teklaModel").GetValue(coordinator);
        Dictionary<string, WorkbookExporter> sheets = ModelDocumentTests.Sheets();
        document.Save(sheets, new ActivationClient(), TestModel.Worker());

        Assert.Equal(new[] { "i1", "NOTE", "STRING", "local", "p1" }, TestModel.Rows(sheets, "S48370").Single(row => row[4] == "p1"));
        Assert.Equal("i1", remoteRecords["NOTE"].Id);
        Assert.Equal(string.Empty, remoteRecords["GONE"].Id);
    }

    [Fact]
    public void ModelQueryWhoseReplyCannotBeReadLeavesNoServiceModel()
    {
        Host.Clear();
        new Beam { Identifier = { ID = 7 } }.SetUserProperty("S47477", "m1");
        ModelSyncCoordinator coordinator = new ModelSyncCoordinator();
        coordinator.ConnectToRelatics("host", "workspace", "user", "password", "token");
        // Signed in, as no service here can make it; the query then gets the empty reply of a failed request.
        TestModel.Field("isReady").SetValue(coordinator, true);

        coordinator.StartModelScan(new Model(), new ExportImportSettings(), new RelaticsLog(), ModelSyncCoordinator.ScanMode.Synchronous);

        Assert.Null(TestModel.Field("relaticsModel").GetValue(coordinator));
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
