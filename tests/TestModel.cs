using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Xml;
using Tekla.Structures;
using Tekla.Structures.Model;
using cyrarel;
using BindingFlags = System.Reflection.BindingFlags;
using FieldInfo = System.Reflection.FieldInfo;
using ExcelApplication = Microsoft.Office.Interop.Excel.Application;

/// <summary>Shared set-up: a fresh stand-in model, XML nodes, and workbooks read back as rows.</summary>
static class TestModel
{
    public static BackgroundWorker Worker()
    {
        return new BackgroundWorker { WorkerReportsProgress = true };
    }

    public static XmlNode Xml(string text)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(text);
        return doc.DocumentElement;
    }

    public static T Stored<T>(T modelObject) where T : ModelObject
    {
        modelObject.Insert();
        return modelObject;
    }

    public static Assembly AssemblyOf(params ModelObject[] children)
    {
        Assembly assembly = Stored(new Assembly());
        foreach (ModelObject child in children)
            assembly.Add(child);
        return assembly;
    }

    /// <summary>One exporter per key, each with as many columns as the row width given.</summary>
    public static Dictionary<string, WorkbookExporter> Exporters(params object[] keysAndWidths)
    {
        ExcelApplication excel = new ExcelApplication();
        Dictionary<string, WorkbookExporter> exporters = new Dictionary<string, WorkbookExporter>();
        for (int i = 0; i < keysAndWidths.Length; i += 2)
        {
            string key = (string)keysAndWidths[i];
            exporters.Add(key, new WorkbookExporter(key, excel, new string[(int)keysAndWidths[i + 1]]));
        }
        return exporters;
    }

    /// <summary>Saves the workbook and returns its data rows (none when no file was left).</summary>
    public static List<string[]> Rows(Dictionary<string, WorkbookExporter> exporters, string key)
    {
        exporters[key].SaveWorkbook();
        string path = Path.Combine(System.Windows.Forms.Application.LocalUserAppDataPath, key);
        List<string[]> rows = new List<string[]>();
        if (File.Exists(path))
        {
            string[] lines = File.ReadAllLines(path);
            for (int i = 1; i < lines.Length; i++)
                rows.Add(lines[i].Split('\t'));
        }
        return rows;
    }

    /// <summary>A private field of the coordinator: its scan thread, its scanned and its service model.</summary>
    public static FieldInfo Field(string name)
    {
        return typeof(ModelSyncCoordinator).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
    }

    /// <summary>Runs the coordinator's part scan over the objects, as the form starts it, and returns the document it built.</summary>
    public static ModelDocument Scan(ModelSyncCoordinator coordinator, ExportImportSettings settings, ModelObjectEnumerator objects)
    {
        coordinator.StartTeklaScan(new Model(), Worker(), objects, settings, new RelaticsLog(), ModelSyncCoordinator.ScanMode.Default);
        ((Thread)Field("teklaThread").GetValue(coordinator)).Join();
        return (ModelDocument)Field("teklaModel").GetValue(coordinator);
    }
}
