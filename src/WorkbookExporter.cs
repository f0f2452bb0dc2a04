/*
 * Builds an Excel workbook through COM interop, with one header row followed by data rows, saves
 * it to a local file and uploads that file through an ActivationClient. Callers create the
 * exporter, call AddRow for each record, then SaveWorkbook, and finally RunExportWithProgress or
 * StartExport. The shared row counter decides the outcome: with no data rows the saved file is
 * removed and no upload thread is started. The upload runs on its own thread while the calling
 * BackgroundWorker reports progress once a second.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Excel = Microsoft.Office.Interop.Excel;

#region Program

class WorkbookExporter
{
    private Excel.Application _excelApp;
    private string _buildingName;
    private List<string> _descriptions;
    /// <summary>
    /// One-based worksheet row that the next AddRow writes to; 2 means no data rows yet, so each
    /// check of &gt; 2 or &lt; 3 asks whether any row was added.
    /// </summary>
    private int _lastRowIndex;
    private object _misValue;
    private string _outputFile;
    private Excel.Workbook _xlWorkBook;
    private Excel.Worksheet _xlWorkSheet;

    /// <summary>
    /// Opens a workbook on the application: row 1 holds the column names, and data rows follow from
    /// row 2. The output file is kept under the name in the user's local application data folder.
    /// </summary>
    public WorkbookExporter(string name, Excel.Application excelApp, string[] columnNames)
    {
        _excelApp = excelApp;
        _buildingName = name;
        _descriptions = new List<string>(columnNames);
        _misValue = Missing.Value;
        _outputFile = Path.Combine(System.Windows.Forms.Application.LocalUserAppDataPath, name);
        _xlWorkBook = _excelApp.Workbooks.Add(_misValue);
        _xlWorkSheet = (Excel.Worksheet)_xlWorkBook.ActiveSheet;
        for (int i = 0; i < _descriptions.Count; i++)
            _xlWorkSheet.Cells[1, i + 1] = _descriptions[i];
        _lastRowIndex = 2;
    }

    public void SaveWorkbook()
    {
        FileInfo file = new FileInfo(_outputFile);
        if (file.Exists)
        {
            file.IsReadOnly = false;
            file.Delete();
        }
        // The existing file, even a read-only one, is removed first so that SaveAs gets a free
        // path; the workbook is then saved in the normal workbook format with exclusive access.
        _xlWorkBook.SaveAs(_outputFile, Excel.XlFileFormat.xlWorkbookNormal, _misValue, _misValue, _misValue, _misValue, Excel.XlSaveAsAccessMode.xlExclusive, _misValue, _misValue, _misValue, _misValue, _misValue);
        _xlWorkBook.Close(true, _misValue, _misValue);
        ReleaseObject(_xlWorkSheet);
        ReleaseObject(_xlWorkBook);
        // With only the column names in row 1 the saved file is deleted again, so no empty workbook
        // is left; row 2 onwards holds data.
        if (_lastRowIndex < 3)
        {
            FileInfo savedFile = new FileInfo(_outputFile);
            if (savedFile.Exists)
            {
                savedFile.IsReadOnly = false;
                savedFile.Delete();
            }
        }
    }

    public void ExportToFile(ActivationClient client, KeywordEntry entry)
    {
        string content = client.ReadFileBase64(_outputFile);
        client.UploadFile(entry.Keyword, entry.Spelling, _buildingName, content);
    }

    public void RunExportWithProgress(ActivationClient client, KeywordEntry entry, BackgroundWorker bw)
    {
        ExportJob job = new ExportJob();
        job.Exporter = this;
        job.Context = client;
        job.Settings = entry;
        // The upload starts only when at least one data row was written; the loop blocks this
        // caller until the upload thread ends, reporting progress 1 each second.
        if (_lastRowIndex > 2)
        {
            Thread thread = new Thread(job.Run);
            thread.Name = StringResources.LookupString(47006) + _buildingName;
            thread.Start();
            while (thread.IsAlive)
            {
                Thread.Sleep(1000);
                bw.ReportProgress(1);
            }
        }
        // The local file is removed whether or not an upload ran.
        AppState.DeleteFile(new FileInfo(_outputFile));
    }

    public void StartExport(ActivationClient client, KeywordEntry entry, BackgroundWorker bw, string buildingName, string outputFile)
    {
        // Redirects the path and name used by the upload before running it, so ExportToFile reads
        // outputFile rather than the path set in the constructor.
        _outputFile = outputFile;
        _buildingName = buildingName;
        RunExportWithProgress(client, entry, bw);
    }

    public bool AddRow(params string[] contents)
    {
        List<string> values = new List<string>(contents);
        // Each row must hold exactly one value per column name; an empty or mismatched row throws
        // and leaves the row counter unchanged.
        if (values.Count <= 0 || values.Count != _descriptions.Count)
        {
            throw new Exception(StringResources.LookupString(47090));
        }
        int i = 0;
        while (i < values.Count)
        {
            _xlWorkSheet.Cells[_lastRowIndex, i + 1] = values[i];
            i++;
        }
        _lastRowIndex++;
        return true;
    }

    private void ReleaseObject(object o)
    {
        try
        {
            while (true)
            {
                // Releases this COM reference once; any failure is swallowed, and a full garbage
                // collection is forced in every case.
                Marshal.ReleaseComObject(o);
                o = null;
                break;
            }
        }
        catch
        {
            o = null;
        }
        finally
        {
            GC.Collect();
        }
    }

    private sealed class ExportJob
    {
        public WorkbookExporter Exporter;
        public ActivationClient Context;
        public KeywordEntry Settings;

        internal void Run()
        {
            Exporter.ExportToFile(Context, Settings);
        }
    }
}


#endregion
