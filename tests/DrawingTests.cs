using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Tekla.Structures.Model;
using Xunit;
using cyrarel;

public class DrawingFileTests
{
    private static DrawingFile File(ExportImportSettings settings, string name, string parent)
    {
        return new DrawingFile(settings) { Name = name, ParentKey = parent };
    }

    [Fact]
    public void CopyToKeepFolderNumbersCadFilesAndReusesPrintedOnesInTheModelFolder()
    {
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        string source = Directory.CreateDirectory(Path.Combine(root, "source")).FullName;
        string keep = Directory.CreateDirectory(Path.Combine(root, "keep")).FullName;
        foreach (string name in new[] { "A.dwg", "B.ps2" })
        {
            System.IO.File.WriteAllText(Path.Combine(source, name), "new");
            System.IO.File.WriteAllText(Path.Combine(keep, name), "old");
        }
        // With no folder chosen, copies are kept in the model folder.
        Environment.SetEnvironmentVariable("HOST_MODEL_FOLDER", keep);
        ExportImportSettings settings = new ExportImportSettings();
        Environment.SetEnvironmentVariable("HOST_MODEL_FOLDER", null);
        Drawing2 drawing = new Drawing2(settings) { Id = "d1" };
        drawing.DrawingFiles.Add(File(settings, "A.dwg", "d1"));
        drawing.DrawingFiles.Add(File(settings, "B.ps2", "d1"));
        ModelDocument document = new ModelDocument(null, settings);
        document.Drawings.Add(drawing);
        List<DrawingFile> scanned = new List<DrawingFile> { File(settings, "A.dwg", "d1"), File(settings, "B.ps2", "d1") };

        DrawingFile.CopyToKeepFolder(settings, new DirectoryInfo(source).GetFiles().OrderBy(f => f.Name).ToArray(), scanned, document);

        Assert.Equal(Path.Combine(keep, "A1.dwg"), drawing.DrawingFiles[0].FilePathEntry.Value);
        Assert.Equal("new", System.IO.File.ReadAllText(Path.Combine(keep, "A1.dwg")));
        Assert.Equal(Path.Combine(keep, "B.ps2"), drawing.DrawingFiles[1].FilePathEntry.Value);
        Assert.Equal("old", System.IO.File.ReadAllText(Path.Combine(keep, "B.ps2")));
        Directory.Delete(root, true);
    }

    [Fact]
    public void MergeIntoMarksSameNamedFilesAsDuplicates()
    {
        ExportImportSettings settings = new ExportImportSettings();
        DrawingFile local = File(settings, "A.ps2", "d"), remote = File(settings, "A.ps2", "d");
        List<DrawingFile> dependent = new List<DrawingFile>(), single = new List<DrawingFile> { local };

        local.MergeInto(File(settings, "other.ps2", "d"), dependent, single, new List<DrawingFile>());
        Assert.Empty(dependent);

        local.MergeInto(remote, dependent, single, new List<DrawingFile>());
        Assert.Same(remote, dependent.Single());
        Assert.Equal(DrawingFile.FileState.Duplicate, remote.State);
        Assert.True(remote.IsModified);

        local.MergeInto(File(settings, "A.ps2", "d"), dependent, single, new List<DrawingFile> { remote });
        Assert.Empty(single);
    }
}

public class DeliveryPackageTests
{
    [Fact]
    public void PackagesShareTheLoadedGroupAndDispatchRows()
    {
        ExportImportSettings settings = new ExportImportSettings { PackageName = "pack", SendOption = ExportImportSettings.SendOptions.FTP };
        PropertyGroup person = PropertyGroup.FromXml(TestModel.Xml("<g S48048='g1' S33722='Person'/>"), settings);
        List<DeliveryPackage> packages = new List<DeliveryPackage>();
        DeliveryPackage.FromXml(TestModel.Xml("<p S48048='p1' S33722='Old'><S33235 S48048='g1' S33722='Person'/></p>"), settings, new List<PropertyGroup> { person }, packages);
        DeliveryPackage.FromXml(TestModel.Xml("<p S48048='' S33722='No key'/>"), settings, new List<PropertyGroup>(), packages);

        DeliveryPackage package = packages.Single();
        Assert.Same(person, package.Group);

        DrawingFile file = new DrawingFile(settings);
        package.AddFilesById(new Dictionary<int, DrawingFile> { { 0, new DrawingFile(settings) }, { 1, file } }, new List<int> { 1 });
        Assert.Equal("p1", package.Id);
        Assert.Equal("pack", package.Name);

        Dictionary<string, WorkbookExporter> sheets = TestModel.Exporters("S48450", 6, "S48551", 2);
        package.Dispatch(sheets, new ModelDocument(null, settings) { Id = "m" });
        string[] row = TestModel.Rows(sheets, "S48450").Single();
        Assert.Equal(new[] { "m", "pack", package.Id, "S53004", "g1" }, new[] { row[0], row[1], row[2], row[4], row[5] });
        Assert.Equal(new[] { package.Id, file.Id }, TestModel.Rows(sheets, "S48551").Single());
    }
}

public class Drawing2Tests
{
    private static Drawing2 Named(ExportImportSettings.DrawingDataTypes source, Tekla.Structures.Drawing.Drawing drawing)
    {
        ExportImportSettings settings = new ExportImportSettings { DrawingName = source, DrawingDescription = source };
        settings.DrawingNameCommands = settings.ParseExpression("${name}/${MARK}/${Title1}${TITLE2}${TITLE3}/${type}/${ZUSTR}-x");
        settings.DrawingDescriptionCommands = settings.DrawingNameCommands;
        return new Drawing2(settings) { TeklaDrawing = drawing };
    }

    [Theory]
    [InlineData(ExportImportSettings.DrawingDataTypes.Name, "n")]
    [InlineData(ExportImportSettings.DrawingDataTypes.Mark, "[A1]")]
    [InlineData(ExportImportSettings.DrawingDataTypes.Type, "ASS")]
    [InlineData(ExportImportSettings.DrawingDataTypes.Title1, "t1")]
    [InlineData(ExportImportSettings.DrawingDataTypes.Title2, "t2")]
    [InlineData(ExportImportSettings.DrawingDataTypes.Title3, "t3")]
    [InlineData(ExportImportSettings.DrawingDataTypes.Title1Title2Title3, "t1 t2 t3")]
    [InlineData(ExportImportSettings.DrawingDataTypes.Comment, "note")]
    [InlineData(ExportImportSettings.DrawingDataTypes.Custom, "n/[A1]/t1t2t3/ASS/4.5-x")]
    public void NameAndDescriptionFollowTheirSource(ExportImportSettings.DrawingDataTypes source, string expected)
    {
        AssemblyDrawing drawing = new AssemblyDrawing(new Identifier()) { Name = "n", Mark = "[A1]", Title1 = "t1", Title2 = "t2", Title3 = "t3" };
        drawing.SetUserProperty("USERTEXT1", "note");
        drawing.SetUserProperty("ZUSTR", 4.5);

        Drawing2 item = Named(source, drawing);

        Assert.Equal(expected, item.Name);
        Assert.Equal(expected, item.ExportCellContents);
        Assert.NotEqual(string.Empty, item.Id);
    }

    [Fact]
    public void AddDrawingItemsWritesTheSheetOfEachObjectInTheSet()
    {
        Host.Clear();
        Assembly assembly = TestModel.Stored(new Assembly());
        Host.SetReportProperty(assembly.Identifier, "SETNAME", "set");
        Beam beam = TestModel.Stored(new Beam());
        beam.SetUserProperty("SHEET", "7");
        Beam unsheeted = TestModel.Stored(new Beam());
        Drawing2 item = Named(ExportImportSettings.DrawingDataTypes.Name, new AssemblyDrawing(assembly.Identifier));
        Dictionary<string, WorkbookExporter> sheets = TestModel.Exporters("PA_DRAWINGITEMS_BEAM", 2);

        item.AddDrawingItems(sheets, new Model(), new Dictionary<string, List<ModelObject>> { { "set", new List<ModelObject> { beam, unsheeted } } });

        // A single-part drawing whose part is gone from the model adds no row.
        Named(ExportImportSettings.DrawingDataTypes.Name, new SinglePartDrawing(new Identifier { ID = 99 }))
            .AddDrawingItems(sheets, new Model(), new Dictionary<string, List<ModelObject>>());

        Assert.Equal(new[] { "7", item.Id }, TestModel.Rows(sheets, "PA_DRAWINGITEMS_BEAM").Single());
    }
}

public class WorkbookExporterTests
{
    [Fact]
    public void OnlyAWorkbookWithRowsIsKeptAndUploaded()
    {
        Dictionary<string, WorkbookExporter> sheets = TestModel.Exporters("S48361", 2, "S48323", 2);
        Assert.ThrowsAny<Exception>(() => sheets["S48361"].AddRow("only one"));
        sheets["S48361"].SaveWorkbook();
        Assert.False(System.IO.File.Exists(Path.Combine(System.Windows.Forms.Application.LocalUserAppDataPath, "S48361")));

        // The upload thread is watched with a progress step each second while it runs.
        int steps = 0;
        System.ComponentModel.BackgroundWorker worker = TestModel.Worker();
        worker.ProgressChanged += (sender, e) => steps++;
        sheets["S48361"].RunExportWithProgress(new ActivationClient(), new KeywordEntry("S40728", "upload"), worker);
        Assert.Equal(0, steps);

        sheets["S48323"].AddRow("a", "b");
        sheets["S48323"].SaveWorkbook();
        Assert.True(System.IO.File.Exists(Path.Combine(System.Windows.Forms.Application.LocalUserAppDataPath, "S48323")));
    }
}
