/*
 * Keeps an open Tekla Structures model and a remote model, reached through ActivationClient, in
 * step in both directions. It connects and loads language keywords, scans the remote model, people
 * and packages and the local parts or drawings on background threads, then compares, writes Excel
 * workbooks and uploads them, or imports remote changes back into Tekla. The scans fill shared
 * fields such as relaticsModel, teklaModel, persons, packages and the drawing indexes, and the
 * compare, import and archive methods join relaticsThread and teklaThread before reading them.
 * Remote scans and CreateModelRecord do nothing until a connection sets IsReady, and
 * relaticsScanComplete gates ExportPersonPackages. Form changes are made through form.Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Ionic.Zip;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using PropertyInfo = System.Reflection.PropertyInfo;
using BindingFlags = System.Reflection.BindingFlags;
using ExcelApplication = Microsoft.Office.Interop.Excel.Application;
using Part = Tekla.Structures.Model.Part;
using cyrarel;

/// <summary>
/// Holds the connection client, the latest scan results and the two worker threads; one instance is
/// expected to serve one form, since each run overwrites the shared fields.
/// </summary>
internal class ModelSyncCoordinator
{
    /// <summary>
    /// Filled by ScanDrawings. Maps a report property value, read from each enumerated beam, plate,
    /// polybeam, assembly or reference object, to the distinct objects (by GUID) that share that
    /// value, and is passed to SaveDrawings by ExportModelArchive.
    /// </summary>
    private Dictionary<string, List<ModelObject>> modelObjectsByGuid;
    /// <summary>
    /// Every file parsed from the drawing export listing in ScanDrawings, in listing order;
    /// ExportModelArchive passes it to DrawingFile.CopyToKeepFolder.
    /// </summary>
    private List<DrawingFile> drawingFiles;
    /// <summary>
    /// Maps each drawing-file row that UpdateFormFromResults adds to the form, by its zero-based
    /// row index, to its DrawingFile; ExportPersonPackages resolves the user's selected row indexes
    /// through it.
    /// </summary>
    private Dictionary<int, DrawingFile> drawingFilesByIndex;
    /// <summary>
    /// Set to true only at the end of UpdateFormFromResults after the form has been filled from a
    /// non-null remote model; starting a non-synchronous scan or a person scan sets it back to
    /// false.
    /// </summary>
    private bool relaticsScanComplete;
    /// <summary>
    /// Packages read by ScanPackages; ExportPersonPackages searches it for an existing package with
    /// the configured name for a given person.
    /// </summary>
    private List<DeliveryPackage> packages;
    /// <summary>
    /// People read by ScanPersons, holding only groups that pass IsValid. Its order is the order of
    /// the person rows added to the form, so the personIndexes passed to ExportPersonPackages index
    /// straight into it.
    /// </summary>
    private List<PropertyGroup> persons;
    private ActivationClient client;
    /// <summary>
    /// Configuration tree parsed from the language query in ConnectToRelatics; stays null until a
    /// parse succeeds and is handed to ModelDocument.FromXml for every scanned row.
    /// </summary>
    private ConfigNode configRoot;
    /// <summary>
    /// The scanned remote document whose Id equals the model id read from Tekla; null means no
    /// remote counterpart was found, and most methods branch on that.
    /// </summary>
    private ModelDocument relaticsModel;
    /// <summary>
    /// Every remote document returned by the last model scan, including those whose Id does not
    /// match.
    /// </summary>
    private List<ModelDocument> relaticsModels;
    /// <summary>
    /// The most recently started remote-side thread. Each start replaces the reference, so a Join
    /// waits only for the latest scan, which is why callers join between consecutive scans.
    /// </summary>
    private Thread relaticsThread;
    /// <summary>
    /// Local model built from scratch by ScanModelParts or ScanDrawings on teklaThread; null until
    /// one of them has run.
    /// </summary>
    private ModelDocument teklaModel;
    private Thread teklaThread;
    private bool isReady;

    /// <summary>
    /// Collections are created empty so the scans can Clear and Add without null checks; both
    /// thread fields start null, so the Join steps are skipped until a scan has been started.
    /// </summary>
    public ModelSyncCoordinator()
    {
        client = new ActivationClient();
        relaticsModel = null;
        teklaModel = null;
        IsReady = false;
        relaticsThread = null;
        teklaThread = null;
        persons = new List<PropertyGroup>();
        packages = new List<DeliveryPackage>();
        drawingFilesByIndex = new Dictionary<int, DrawingFile>();
        relaticsScanComplete = false;
        modelObjectsByGuid = new Dictionary<string, List<ModelObject>>();
        drawingFiles = new List<DrawingFile>();
        relaticsModels = new List<ModelDocument>();
    }

    /// <summary>
    /// True after a successful Activate and until a successful Deactivate; the setter is protected,
    /// so only this class and subclasses change it.
    /// </summary>
    public bool IsReady
    {
        get { return isReady; }
        protected set { isReady = value; }
    }

    /// <summary>
    /// Creates a record of a fixed type through the client and fills three attributes on it;
    /// returns the new record id, which callers can store to link the model to it.
    /// </summary>
    public string CreateModelRecord(string name, string description, string projectNumber)
    {
        string id = string.Empty;
        // An empty string is returned when not connected or when no record is created. The three
        // updates are sent only for a created record.
        if (IsReady)
        {
            id = client.CreateRecord(StringResources.LookupString(33144));
            if (id != string.Empty)
            {
                client.UpdateAttribute(id, StringResources.LookupString(33722), name);
                client.UpdateAttribute(id, StringResources.LookupString(33911), description);
                client.UpdateAttribute(id, StringResources.LookupString(47907), projectNumber);
            }
        }
        return id;
    }

    /// <summary>
    /// Default and Alternate run their scan on a new background thread and choose which query or
    /// Tekla scan is used. Synchronous runs StartModelScan on the caller's thread and makes
    /// StartTeklaScan do nothing.
    /// </summary>
    public enum ScanMode
    {
        Default = 0,
        Synchronous = 1,
        Alternate = 2
    }

    /// <summary>
    /// Scans the remote model with one of three keyword queries. Background modes clear
    /// relaticsScanComplete and store the thread in relaticsThread so later methods can Join it;
    /// the synchronous mode leaves both fields untouched and returns only after ScanRelaticsModels
    /// has finished.
    /// </summary>
    public void StartModelScan(Model model, cyrarel.ExportImportSettings settings, cyrarel.RelaticsLog log, ScanMode mode)
    {
        if (mode != ScanMode.Synchronous)
        {
            relaticsScanComplete = false;
            if (mode == ScanMode.Alternate)
            {
                KeywordEntry query = AppState.Keywords[AppState.KeywordKind.ModelQueryAlternate];
                relaticsThread = new Thread(() => ScanRelaticsModels(model, query, settings, log));
                relaticsThread.Name = StringResources.LookupString(47913);
            }
            else if (mode == ScanMode.Default)
            {
                KeywordEntry query = AppState.Keywords[AppState.KeywordKind.ModelQuery];
                relaticsThread = new Thread(() => ScanRelaticsModels(model, query, settings, log));
                relaticsThread.Name = StringResources.LookupString(47876);
            }
            // Highest priority applies to whichever thread the branch above created; the consuming
            // methods block on Join until it ends.
            relaticsThread.Priority = ThreadPriority.Highest;
            relaticsThread.Start();
        }
        else
        {
            ScanRelaticsModels(model, AppState.Keywords[AppState.KeywordKind.ModelQuerySynchronous], settings, log);
        }
    }

    /// <summary>
    /// Starts the local scan on teklaThread: Alternate reads the selected drawings through
    /// ScanDrawings, Default reads parts and assemblies through ScanModelParts. Each replaces
    /// teklaModel with a new document, and the worker receives one progress step per enumerated
    /// model object. This also clears relaticsScanComplete.
    /// </summary>
    public void StartTeklaScan(Model model, BackgroundWorker worker, ModelObjectEnumerator enumerator, cyrarel.ExportImportSettings settings, cyrarel.RelaticsLog log, ScanMode mode)
    {
        if (mode != ScanMode.Synchronous)
        {
            relaticsScanComplete = false;
            if (mode == ScanMode.Alternate)
            {
                teklaThread = new Thread(() => ScanDrawings(model, worker, enumerator, settings, log));
                teklaThread.Name = StringResources.LookupString(47992);
            }
            else if (mode == ScanMode.Default)
            {
                teklaThread = new Thread(() => ScanModelParts(model, worker, enumerator, settings, log));
                teklaThread.Name = StringResources.LookupString(47958);
            }
            teklaThread.Priority = ThreadPriority.AboveNormal;
            teklaThread.Start();
        }
    }

    /// <summary>
    /// Waits for the remote model scan, then, only if a remote model was found, loads persons and
    /// packages and fills the form with drawing-file rows and person rows. relaticsScanComplete
    /// ends true only on that path, so ExportPersonPackages refuses to run when no remote model was
    /// shown.
    /// </summary>
    public void UpdateFormFromResults(CyraRel_Export_Import_ML045.CyraRelExportImportML045Form form, cyrarel.ExportImportSettings settings, cyrarel.RelaticsLog log)
    {
        relaticsScanComplete = false;

        if (relaticsThread != null)
            relaticsThread.Join();

        if (relaticsModel != null)
        {
            // Persons are scanned and joined before packages because ScanPackages passes the
            // persons list to DeliveryPackage.FromXml; both scans also reuse relaticsThread, so
            // each Join must follow its own start.
            StartPersonScan(settings, log);

            if (relaticsThread != null)
                relaticsThread.Join();

            StartPackageScan(settings, log);

            if (relaticsThread != null)
                relaticsThread.Join();

            // Example: drawing one with files [current, removed, current] and drawing two with
            // [current] gives rows (1, index 0), (1, index 1) and (2, index 2); the removed file
            // gets no row.
            int drawingNumber = 0;
            int fileIndex = 0;

            drawingFilesByIndex.Clear();

            foreach (Drawing2 drawing in relaticsModel.Drawings)
            {
                drawingNumber++;
                foreach (DrawingFile file in drawing.DrawingFiles)
                {
                    // Deleted files are skipped and take no index, so indexes stay dense from
                    // zero. drawingNumber counts drawings, including drawings that add no rows.
                    if (file.State != DrawingFile.FileState.Removed)
                    {
                        form.Invoke(form.DelegateAddDrawing, drawingNumber, drawing.Name, file.Name, file.FileDateEntry.Value, file.FileNameEntry.Value);
                        drawingFilesByIndex.Add(fileIndex, file);
                        fileIndex++;
                    }
                }
            }

            // Person rows are added in list order, which keeps form row N pointing at persons[N].
            if (persons.Count > 0)
            {
                foreach (PropertyGroup person in persons)
                {
                    form.Invoke(form.DelegateAddPerson, person.Name);
                }
            }

            relaticsScanComplete = true;
        }
    }

    /// <summary>
    /// Fetches the list of remote models with an empty field set and adds one form row per row
    /// element carrying name, description, owner and guid. A reply that does not parse as XML
    /// throws to the caller; any later failure, such as a missing attribute or a shallower tree,
    /// ends the loop silently and keeps the rows already added.
    /// </summary>
    public void LoadModelRows(BackgroundWorker worker, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form form)
    {
        KeywordEntry query = AppState.Keywords[AppState.KeywordKind.ModelListQuery];
        XmlDocument xmlDocument = new XmlDocument();
        // A null XmlResolver stops the parser from loading external DTDs or entities referenced by
        // the reply.
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml(client.SubmitFormFields(query.Keyword, query.Spelling, new ActivationClient.FormField[0]));

        try
        {
            // The rows sit at a fixed depth: the document's last child, then five FirstChild
            // steps. A reply with another shape throws here and is swallowed by the empty catch.
            XmlNode xmlNode = xmlDocument.LastChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild;
            foreach (XmlNode row in xmlNode.ChildNodes)
            {
                if (row.Name == StringResources.LookupString(47941))
                {
                    string name = row.Attributes[StringResources.LookupString(33722)].Value;
                    string description = row.Attributes[StringResources.LookupString(33911)].Value;
                    string owner = row.Attributes[StringResources.LookupString(47951)].Value;
                    string guid = row.Attributes[StringResources.LookupString(48048)].Value;
                    form.Invoke(form.DelegateAddModel, name, description, owner, guid);
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Returns the field without joining relaticsThread, so it can be null or from an earlier scan
    /// while a model scan is still running.
    /// </summary>
    public ModelDocument GetCurrentModel()
    {
        return relaticsModel;
    }

    /// <summary>
    /// Waits for both scans, reconciles the local model with the remote one, writes all local data
    /// into Excel workbooks through teklaModel.Save and uploads each workbook with its own keyword.
    /// When teklaModel is null nothing happens; when there is no remote model the comparison and
    /// remote deletions are skipped and the export still runs.
    /// </summary>
    public void ComparePartsAndExport(BackgroundWorker worker, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form form, cyrarel.RelaticsLog log)
    {
        // teklaThread is joined first because teklaModel is built there; the scanning state is
        // shown while the remote scan may still be running.
        if (teklaThread != null)
            teklaThread.Join();

        form.Invoke(form.DelegateSetState, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form.ExportImportStates.ScanningRelaticsModel);

        if (relaticsThread != null)
            relaticsThread.Join();

        if (teklaModel != null)
        {
            log.StartComparingModel = DateTime.Now;

            if (relaticsModel != null)
            {
                List<ExportItem> remoteItems = relaticsModel.GetAllItems();
                List<ExportItem> localItems = teklaModel.GetAllItems();

                // Example: 40 local items give 41. This value is used as the progress total for
                // the save phase and again as the logged part count.
                log.NumberOfExportedParts = localItems.Count + 1;

                form.Invoke(form.DelegateSetState, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form.ExportImportStates.ComparingModels);

                // The progress total counts remote items, local items and every match entry on
                // both sides; example: 10 remote items, 12 local items and match lists of 3 and 5
                // give 30.
                int total = remoteItems.Count + localItems.Count;
                foreach (List<ExportMatch> matches in teklaModel.Matches.Values)
                {
                    total += matches.Count;
                }
                foreach (List<ExportMatch> matches in relaticsModel.Matches.Values)
                {
                    total += matches.Count;
                }

                form.Invoke(form.DelegateSetProgress, total, false);

                // The local model takes the remote name and is marked as existing and unchanged,
                // with separate flags for a differing project number or description.
                teklaModel.Exists = true;
                teklaModel.Name = relaticsModel.Name;
                teklaModel.IsChanged = false;
                teklaModel.ProjectNumberChanged = (teklaModel.ProjectNumber != relaticsModel.ProjectNumber);
                teklaModel.DescriptionChanged = (teklaModel.Description != relaticsModel.Description);

                // Model-level matches are paired per key by equal Source and Target. A paired
                // local match takes the remote MatchId, so the upload updates that entry instead
                // of creating one; each remote entry is paired at most once, and any remote entry
                // left over is released through the client.
                foreach (string key in teklaModel.Matches.Keys)
                {
                    List<ExportMatch> localMatches = teklaModel.Matches[key];
                    List<ExportMatch> remoteMatches = relaticsModel.Matches[key];
                    foreach (ExportMatch match in localMatches)
                    {
                        ExportMatch found = null;
                        foreach (ExportMatch candidate in remoteMatches)
                        {
                            if (match.Source == candidate.Source && match.Target == candidate.Target)
                            {
                                match.MatchId = candidate.MatchId;
                                found = candidate;
                                break;
                            }
                        }
                        // A matched pair reports progress twice: once here for the remote entry
                        // and once for the local entry. This keeps the total set above in
                        // step with the work done.
                        if (found != null)
                        {
                            remoteMatches.Remove(found);
                            worker.ReportProgress(1);
                        }
                        worker.ReportProgress(1);
                    }
                    foreach (ExportMatch stale in remoteMatches)
                    {
                        stale.Release(client);
                        worker.ReportProgress(1);
                    }
                }
                // Each local item is paired with the first remote item for which == is true. A
                // pair copies the remote name, property kinds, linked-item ids and match ids onto
                // the local item and sets IsActive flags where values differ; remote parts with no
                // local counterpart are removed through the client.
                foreach (ExportItem item in localItems)
                {
                    bool matched = false;
                    int remoteIndex = 0;
                    foreach (ExportItem remote in remoteItems)
                    {
                        if (item == remote)
                        {
                            item.Exists = true;
                            item.Name = remote.Name;
                            item.IsChanged = false;
                            foreach (UserProperty property in item.Properties.Values)
                            {
                                if (remote.Properties.ContainsKey(property.Name))
                                {
                                    UserProperty remoteProperty = remote.Properties[property.Name];
                                    property.Kind = remoteProperty.Kind;
                                    // This one property holds a list of values and is merged
                                    // instead of compared. Example: local [A, B] and remote [B, C]
                                    // give distinct values [A, B, C], and IsActive is true because
                                    // A is not among the remote values.
                                    if (property.Name == StringResources.LookupString(47533))
                                    {
                                        string[] localValues = property.SplitValues();
                                        string[] remoteValues = remoteProperty.SplitValues();
                                        List<string> allValues = new List<string>();
                                        allValues.AddRange(localValues);
                                        allValues.AddRange(remoteValues);
                                        List<string> distinctValues = allValues.Distinct().ToList<string>();
                                        property.IsActive = !remoteValues.Contains(localValues[0]);
                                        property.Value = string.Empty;
                                        foreach (string value in distinctValues)
                                        {
                                            // The separator goes only between values, so the
                                            // merged value never starts with it.
                                            if (property.Value != string.Empty)
                                            {
                                                property.Value = property.Value + StringResources.LookupString(47514) + value;
                                            }
                                            else
                                            {
                                                property.Value += value;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any other shared property is flagged when its value
                                        // differs. Properties present only locally keep their
                                        // flags, properties present only remotely are ignored, and
                                        // one flagged property marks the whole item as changed.
                                        property.IsActive = (property.Value != remoteProperty.Value);
                                    }
                                    item.IsChanged |= property.IsActive;
                                }
                            }
                            // Linked items are matched by name. A match copies the remote id and
                            // key kinds, flags each key whose value differs, and is removed from
                            // the remote dictionary, so only unmatched remote links are removed
                            // through the client below.
                            foreach (string name in item.LinkedItems.Keys)
                            {
                                ExportItem2 linked = item.LinkedItems[name];
                                if (remote.LinkedItems.ContainsKey(name))
                                {
                                    ExportItem2 remoteLinked = remote.LinkedItems[name];
                                    linked.Id = remoteLinked.Id;
                                    linked.PrimaryKey.Kind = remoteLinked.PrimaryKey.Kind;
                                    linked.SecondaryKey.Kind = remoteLinked.SecondaryKey.Kind;
                                    linked.PrimaryKey.IsActive = (remoteLinked.PrimaryKey.Value != linked.PrimaryKey.Value);
                                    linked.SecondaryKey.IsActive = (remoteLinked.SecondaryKey.Value != linked.SecondaryKey.Value);
                                    remote.LinkedItems.Remove(name);
                                }
                            }
                            foreach (ExportItem2 staleLinked in remote.LinkedItems.Values)
                            {
                                staleLinked.Remove(client);
                            }
                            // Item-level matches follow the same pairing and release rules as the
                            // model-level matches, without progress reports.
                            foreach (string key in item.Matches.Keys)
                            {
                                List<ExportMatch> localMatches = item.Matches[key];
                                List<ExportMatch> remoteMatches = remote.Matches[key];
                                foreach (ExportMatch match in localMatches)
                                {
                                    ExportMatch found = null;
                                    foreach (ExportMatch candidate in remoteMatches)
                                    {
                                        if (match.Source == candidate.Source && match.Target == candidate.Target)
                                        {
                                            match.MatchId = candidate.MatchId;
                                            found = candidate;
                                            break;
                                        }
                                    }
                                    if (found != null)
                                    {
                                        remoteMatches.Remove(found);
                                    }
                                }
                                foreach (ExportMatch stale in remoteMatches)
                                {
                                    stale.Release(client);
                                }
                            }
                            matched = true;
                            break;
                        }
                        remoteIndex++;
                    }
                    if (matched)
                    {
                        // remoteIndex is the index of the matched remote item, because the inner loop
                        // breaks before incrementing it. Removing that item leaves only unmatched
                        // remote items in the list, and those are deleted remotely afterwards.
                        remoteItems.RemoveAt(remoteIndex);
                    }
                    worker.ReportProgress(1);
                }
                // Remote items that no local item matched remain in the list and are deleted
                // through the client.
                if (remoteItems.Count > 0)
                {
                    foreach (ExportItem staleItem in remoteItems)
                    {
                        staleItem.Remove(client);
                        worker.ReportProgress(1);
                    }
                }

                // The progress bar is reset to the item-based total for the save phase that
                // follows.
                form.Invoke(form.DelegateSetProgress, log.NumberOfExportedParts, false);
            }
            else
            {
                List<ExportItem> localItems = teklaModel.GetAllItems();
                log.NumberOfExportedParts = localItems.Count + 1;

                form.Invoke(form.DelegateSetProgress, log.NumberOfExportedParts, false);
            }

            log.EndComparingModel = DateTime.Now;

            form.Invoke(form.DelegateSetState, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form.ExportImportStates.ExportingFromTekla);

            log.StartImportExport = DateTime.Now;

            // Excel is started through COM from a class id held as a resource string; the one
            // instance is shared by every exporter and is quit and released only after all
            // workbooks are saved.
            ExcelApplication instance = (ExcelApplication)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(StringResources.LookupString(48053))));

            // Each exporter is keyed by the same resource string it receives as its name and gets
            // an ordered column list; teklaModel.Save fills the rows and the upload steps below
            // look the exporters up by these keys.
            Dictionary<string, WorkbookExporter> exporters = new Dictionary<string, WorkbookExporter>();
            exporters.Add(StringResources.LookupString(48024), new WorkbookExporter(StringResources.LookupString(48024),
                instance,
                new string[]
                {
                    StringResources.LookupString(33120),
                    StringResources.LookupString(33722),
                    StringResources.LookupString(47941),
                    StringResources.LookupString(48012),
                    StringResources.LookupString(48102),
                    StringResources.LookupString(48067),
                    StringResources.LookupString(47533)
                }));
            exporters.Add(StringResources.LookupString(48076), new WorkbookExporter(StringResources.LookupString(48076),
                instance,
                new string[]
                {
                    StringResources.LookupString(33120),
                    StringResources.LookupString(33722),
                    StringResources.LookupString(48012),
                    StringResources.LookupString(48102),
                    StringResources.LookupString(48067),
                    StringResources.LookupString(47533),
                    StringResources.LookupString(48189)
                }));
            exporters.Add(StringResources.LookupString(48168), new WorkbookExporter(StringResources.LookupString(48168),
                instance,
                new string[]
                {
                    StringResources.LookupString(33173),
                    StringResources.LookupString(33722),
                    StringResources.LookupString(33664),
                    StringResources.LookupString(48153),
                    StringResources.LookupString(48128),
                    StringResources.LookupString(48246),
                    StringResources.LookupString(48239),
                    StringResources.LookupString(33807),
                    StringResources.LookupString(47533),
                    StringResources.LookupString(48189)
                }));
            exporters.Add(StringResources.LookupString(48212), new WorkbookExporter(StringResources.LookupString(48212),
                instance,
                new string[]
                {
                    StringResources.LookupString(33159),
                    StringResources.LookupString(33722),
                    StringResources.LookupString(33664),
                    StringResources.LookupString(48153),
                    StringResources.LookupString(48128),
                    StringResources.LookupString(48246),
                    StringResources.LookupString(48239),
                    StringResources.LookupString(33807),
                    StringResources.LookupString(47533),
                    StringResources.LookupString(48189)
                }));
            exporters.Add(StringResources.LookupString(48205), new WorkbookExporter(StringResources.LookupString(48205),
                instance,
                new string[]
                {
                    StringResources.LookupString(33176),
                    StringResources.LookupString(33722),
                    StringResources.LookupString(33664),
                    StringResources.LookupString(48153),
                    StringResources.LookupString(48128),
                    StringResources.LookupString(48246),
                    StringResources.LookupString(48239),
                    StringResources.LookupString(33807),
                    StringResources.LookupString(47533),
                    StringResources.LookupString(48189)
                }));
            exporters.Add(StringResources.LookupString(48290), new WorkbookExporter(StringResources.LookupString(48290),
                instance,
                new string[]
                {
                    StringResources.LookupString(33391),
                    StringResources.LookupString(33722),
                    StringResources.LookupString(47941),
                    StringResources.LookupString(47533)
                }));
            exporters.Add(StringResources.LookupString(48277), new WorkbookExporter(StringResources.LookupString(48277),
                instance,
                new string[]
                {
                    StringResources.LookupString(33446),
                    StringResources.LookupString(33722),
                    StringResources.LookupString(47533),
                    StringResources.LookupString(33391)
                }));
            exporters.Add(StringResources.LookupString(48370), new WorkbookExporter(StringResources.LookupString(48370),
                instance,
                new string[]
                {
                    StringResources.LookupString(33266),
                    StringResources.LookupString(33722),
                    StringResources.LookupString(48377),
                    StringResources.LookupString(48380),
                    StringResources.LookupString(48358)
                }));
            exporters.Add(StringResources.LookupString(48361), new WorkbookExporter(StringResources.LookupString(48361),
                instance,
                new string[]
                {
                    StringResources.LookupString(33170),
                    StringResources.LookupString(33120)
                }));
            exporters.Add(StringResources.LookupString(48323), new WorkbookExporter(StringResources.LookupString(48323),
                instance,
                new string[]
                {
                    StringResources.LookupString(48433),
                    StringResources.LookupString(48189)
                }));
            exporters.Add(StringResources.LookupString(48445), new WorkbookExporter(StringResources.LookupString(48445),
                instance,
                new string[]
                {
                    StringResources.LookupString(48048),
                    StringResources.LookupString(33722),
                    StringResources.LookupString(47951),
                    StringResources.LookupString(33911)
                }));

            teklaModel.Save(exporters, client, worker);

            // Every workbook is saved except the one under key 48445.
            foreach (string key in exporters.Keys)
            {
                if (key != StringResources.LookupString(48445))
                {
                    exporters[key].SaveWorkbook();
                }
            }

            // Excel is closed before the upload so no COM instance is held during the network
            // phase; ReleaseComInstance also forces a garbage collection.
            instance.Quit();
            ReleaseComInstance(instance);
            log.EndImportExport = DateTime.Now;

            form.Invoke(form.DelegateSetProgress, 100, true);
            form.Invoke(form.DelegateSetState, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form.ExportImportStates.UploadingToRelatis);

            log.StartSendingData = DateTime.Now;

            // Uploads run in a fixed order: parts, part properties, part relations, assemblies,
            // reference models, relations, model info, user properties, user property values and
            // links, each with its own keyword.
            KeywordEntry entry = AppState.Keywords[AppState.KeywordKind.PartUpload];
            exporters[StringResources.LookupString(48024)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.PartPropertyUpload];
            exporters[StringResources.LookupString(48076)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.PartRelationUpload];
            exporters[StringResources.LookupString(48323)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.AssemblyUpload];
            exporters[StringResources.LookupString(48168)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.ReferenceModelUpload];
            exporters[StringResources.LookupString(48212)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.RelationUpload];
            exporters[StringResources.LookupString(48205)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.ModelInfoUpload];
            exporters[StringResources.LookupString(48361)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.UserPropertyUpload];
            exporters[StringResources.LookupString(48290)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.UserPropertyValueUpload];
            exporters[StringResources.LookupString(48277)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.LinkUpload];
            exporters[StringResources.LookupString(48370)].RunExportWithProgress(client, entry, worker);

            log.EndSendingData = DateTime.Now;
        }
    }

    /// <summary>
    /// Waits for both scans and, only when both models exist, ties each remote item to the local
    /// Tekla object it equals, then lets the remote model write its data into Tekla through
    /// CommitToModel. The change flags are set on relaticsModel because that is the document being
    /// committed.
    /// </summary>
    public void ImportModelChanges(BackgroundWorker worker, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form form, cyrarel.RelaticsLog log)
    {
        if (teklaThread != null)
        {
            teklaThread.Join();
        }
        form.Invoke(form.DelegateSetState, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form.ExportImportStates.ScanningRelaticsModel);

        if (relaticsThread != null)
        {
            relaticsThread.Join();
        }
        if (teklaModel != null && relaticsModel != null)
        {
            log.StartComparingModel = DateTime.Now;
            List<ExportItem> remoteItems = relaticsModel.GetAllItems();
            List<ExportItem> localItems = teklaModel.GetAllItems();
            log.NumberOfExportedParts = localItems.Count + 1;
            form.Invoke(form.DelegateSetState, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form.ExportImportStates.ComparingModels);
            form.Invoke(form.DelegateSetProgress, remoteItems.Count + localItems.Count, false);
            relaticsModel.ProjectNumberChanged = (teklaModel.ProjectNumber != relaticsModel.ProjectNumber);
            relaticsModel.DescriptionChanged = (teklaModel.Description != relaticsModel.Description);

            // The inner loop does not break, so if several local items equal one remote item, the
            // last one supplies the model object and only that one is removed. Removing it keeps a
            // later remote item from taking the same local object.
            foreach (ExportItem item in remoteItems)
            {
                ExportItem matched = null;
                foreach (ExportItem local in localItems)
                {
                    if (item == local)
                    {
                        matched = local;
                        item.SetModelObject(local.GetModelObject());
                    }
                }
                if (matched != null)
                {
                    localItems.Remove(matched);
                }
            }

            log.EndComparingModel = DateTime.Now;
            log.StartImportExport = DateTime.Now;
            form.Invoke(form.DelegateSetState, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form.ExportImportStates.ImportingToTekla);

            // The import phase gets its own progress total, one more than the number of remote
            // items.
            form.Invoke(form.DelegateSetProgress, remoteItems.Count + 1, false);
            relaticsModel.CommitToModel(worker);
            log.EndImportExport = DateTime.Now;
        }
    }

    /// <summary>
    /// Resets the keywords, then activates the client with the given credentials. On success it
    /// loads the language query, parses it into configRoot and a keyword list and applies both; a
    /// parse failure only adds a message and leaves IsReady true. Returns the resulting IsReady,
    /// and the wait cursor is shown meanwhile.
    /// </summary>
    public bool ConnectToRelatics(string server, string workspace, string userName, string password, string token)
    {
        Cursor.Current = Cursors.WaitCursor;

        AppState.ResetKeywords();

        IsReady = client.Activate(server, workspace, userName, password, token);

        if (IsReady)
        {
            try
            {
                List<KeywordEntry> keywords = new List<KeywordEntry>();
                KeywordEntry entry = AppState.Keywords[AppState.KeywordKind.LanguageQuery];
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(client.SubmitFormFields(entry.Keyword, entry.Spelling, new ActivationClient.FormField[0]));
                // The configuration sits one level deeper than the model rows: the last child,
                // then six FirstChild steps.
                XmlNode xmlNode = xml.LastChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild;
                configRoot = ConfigNode.Parse(xmlNode, ref keywords);
                AppState.ApplyLanguage(configRoot, keywords);
            }
            catch
            {
                AppState.Messages.Add(StringResources.LookupString(33519));
            }
        }

        Cursor.Current = Cursors.Default;

        return IsReady;
    }

    /// <summary>
    /// IsReady becomes the negation of Deactivate's result, so it stays true when deactivation
    /// reports failure; keywords are reset either way, and the return value is the new IsReady.
    /// </summary>
    public bool DisconnectRelatics()
    {
        IsReady = !client.Deactivate();
        AppState.ResetKeywords();
        return IsReady;
    }

    /// <summary>
    /// Builds one delivery package per selected person with the selected drawing-file rows, writes
    /// the package and package-file workbooks and uploads them. It runs only after
    /// UpdateFormFromResults has completed for a remote model; otherwise the log is not saved and
    /// an error box is shown. In both cases a package rescan follows and is joined, so packages
    /// reflects the current remote state on return.
    /// </summary>
    public void ExportPersonPackages(List<int> fileIndexes, List<int> personIndexes, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form form, cyrarel.ExportImportSettings settings, BackgroundWorker worker, cyrarel.RelaticsLog log)
    {
        if (relaticsModel != null && relaticsScanComplete)
        {
            List<DeliveryPackage> packagesToSend = new List<DeliveryPackage>();
            foreach (int personIndex in personIndexes)
            {
                PropertyGroup person = persons[personIndex];
                DeliveryPackage existing = null;
                foreach (DeliveryPackage package in packages)
                {
                    // An existing package is one with the configured package name whose Group is
                    // this person, compared with ==.
                    if (package.Name == settings.PackageName && package.Group == person)
                    {
                        existing = package;
                        break;
                    }
                }
                if (existing != null)
                {
                    List<string> messages = new List<string>();
                    messages.Add(StringResources.LookupString(48403));
                    messages.Add(StringResources.LookupString(39105));
                    messages.Add(existing.Name);
                    messages.Add(StringResources.LookupString(37496));
                    messages.Add(StringResources.LookupString(48414));
                    messages.Add(StringResources.LookupString(39105));
                    messages.Add(person.Name);
                    messages.Add(StringResources.LookupString(39105));
                    messages.Add(StringResources.LookupString(48389));
                    messages.Add(StringResources.LookupString(37496));
                    messages.Add(StringResources.LookupString(48498));
                    // Answering anything but Yes keeps the existing package and skips this person
                    // entirely; Yes removes the old package through the client and refills the
                    // same object.
                    if ((DialogResult)form.Invoke(form.DelegateMessageShow, MessageBoxIcon.Question, MessageBoxButtons.YesNo, messages) != DialogResult.Yes)
                    {
                        continue;
                    }
                    existing.Remove(client);
                    // fileIndexes are form row indexes, resolved through drawingFilesByIndex.
                    existing.AddFilesById(drawingFilesByIndex, fileIndexes);
                    packagesToSend.Add(existing);
                    continue;
                }

                DeliveryPackage newPackage = new DeliveryPackage(settings);
                newPackage.Group = person;
                newPackage.AddFilesById(drawingFilesByIndex, fileIndexes);
                packagesToSend.Add(newPackage);
            }
            ExcelApplication instance = (ExcelApplication)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(StringResources.LookupString(48053))));
            Dictionary<string, WorkbookExporter> exporters = new Dictionary<string, WorkbookExporter>();
            exporters.Add(StringResources.LookupString(48450), new WorkbookExporter(StringResources.LookupString(48450),
                instance,
                new string[]
                {
                    StringResources.LookupString(47941),
                    StringResources.LookupString(33383),
                    StringResources.LookupString(48048),
                    StringResources.LookupString(48461),
                    StringResources.LookupString(48560),
                    StringResources.LookupString(48569)
                }));
            exporters.Add(StringResources.LookupString(48551), new WorkbookExporter(StringResources.LookupString(48551),
                instance,
                new string[]
                {
                    StringResources.LookupString(33383),
                    StringResources.LookupString(33404)
                }));
            // Each package writes its rows into the two exporters against the remote model; both
            // workbooks are then saved and Excel is closed before upload.
            foreach (DeliveryPackage package in packagesToSend)
            {
                package.Dispatch(exporters, relaticsModel);
            }
            foreach (WorkbookExporter exporter in exporters.Values)
            {
                exporter.SaveWorkbook();
            }
            instance.Quit();
            ReleaseComInstance(instance);

            form.Invoke(form.DelegateSetProgress, 100, true);
            form.Invoke(form.DelegateSetState, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form.ExportImportStates.UploadingToRelatis);

            log.StartSendingData = DateTime.Now;

            // Packages are uploaded before their file rows.
            KeywordEntry entry = AppState.Keywords[AppState.KeywordKind.PackageUpload];
            exporters[StringResources.LookupString(48450)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.PackageFileUpload];
            exporters[StringResources.LookupString(48551)].RunExportWithProgress(client, entry, worker);

            log.EndSendingData = DateTime.Now;
        }
        else if (!relaticsScanComplete)
        {
            log.SaveLog = false;
            List<string> messages = new List<string>();
            messages.Add(StringResources.LookupString(48534));
            messages.Add(StringResources.LookupString(37496));
            messages.Add(StringResources.LookupString(48628));
            form.Invoke(form.DelegateMessageShow, MessageBoxIcon.Hand, MessageBoxButtons.OK, messages);
        }

        // This rescan runs even when nothing was exported.
        StartPackageScan(settings, log);

        if (relaticsThread != null)
        {
            relaticsThread.Join();
        }
    }

    /// <summary>
    /// Waits for both scans, merges drawing files with the remote model when the two models are
    /// equal by ==, writes drawing and package workbooks, packs a staging folder into a zip archive
    /// and uploads the archive followed by each workbook. Nothing happens when teklaModel is null.
    /// Temporary folders under the local application data path are created and deleted along the
    /// way.
    /// </summary>
    public void ExportModelArchive(BackgroundWorker worker, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form form, cyrarel.ExportImportSettings settings, cyrarel.RelaticsLog log)
    {
        if (teklaThread != null) teklaThread.Join();

        form.Invoke(form.DelegateSetState, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form.ExportImportStates.ScanningRelaticsModel);

        if (relaticsThread != null) relaticsThread.Join();

        if (teklaModel != null)
        {
            if (relaticsModel != null && teklaModel == relaticsModel)
            {
                teklaModel.Exists = true;
                teklaModel.Name = relaticsModel.Name;
                teklaModel.IsChanged = false;

                // Each local drawing is paired with the first remote drawing equal by ==; paired
                // remote drawings are taken out of relaticsModel.Drawings as they are found.
                foreach (Drawing2 drawing in teklaModel.Drawings)
                {
                    Drawing2 matched = null;
                    foreach (Drawing2 remote in relaticsModel.Drawings)
                    {
                        if (drawing == remote)
                        {
                            matched = remote;
                            List<DrawingFile> addedFiles = new List<DrawingFile>();
                            // The result starts from a copy of the local files. MergeInto can move
                            // entries between the lists, and files it collects in addedFiles are
                            // appended after that copy.
                            List<DrawingFile> mergedFiles = new List<DrawingFile>(drawing.DrawingFiles);
                            // MergeInto runs for every local and remote file pair; example: 3
                            // local and 4 remote files give 12 calls.
                            foreach (DrawingFile file in drawing.DrawingFiles)
                            {
                                foreach (DrawingFile remoteFile in remote.DrawingFiles)
                                {
                                    file.MergeInto(remoteFile, addedFiles, mergedFiles, remote.DrawingFiles);
                                }
                            }
                            drawing.DrawingFiles = mergedFiles;
                            drawing.DrawingFiles.AddRange(addedFiles);
                            break;
                        }
                    }
                    if (matched != null) relaticsModel.Drawings.Remove(matched);
                }
            }

            ExcelApplication instance = (ExcelApplication)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(StringResources.LookupString(48053))));
            // The staging folder is deleted if present and recreated empty with one subfolder, so
            // the archive holds only what this run writes.
            DirectoryInfo stagingFolder = new DirectoryInfo(Path.Combine(Application.LocalUserAppDataPath, StringResources.LookupString(48603)));
            if (stagingFolder.Exists) AppState.DeleteDirectory(stagingFolder);
            stagingFolder.Create();
            DirectoryInfo stagingSubFolder = new DirectoryInfo(Path.Combine(stagingFolder.FullName, StringResources.LookupString(48579)));
            stagingSubFolder.Create();
            // The main exporter is keyed by 48701 and writes under the file name 48585; the zip
            // step below looks for a staging file named after the key.
            string fileName = StringResources.LookupString(48585);
            Dictionary<string, WorkbookExporter> exporters = new Dictionary<string, WorkbookExporter>();
            exporters.Add(StringResources.LookupString(48701), new WorkbookExporter(fileName,
                instance,
                new string[]
                {
                    StringResources.LookupString(48680),
                    StringResources.LookupString(48656),
                    StringResources.LookupString(33911),
                    StringResources.LookupString(47941),
                    StringResources.LookupString(33404),
                    StringResources.LookupString(48668),
                    StringResources.LookupString(48461),
                    StringResources.LookupString(48651),
                    StringResources.LookupString(48654),
                    StringResources.LookupString(48757)
                }));
            exporters.Add(StringResources.LookupString(48760), new WorkbookExporter(StringResources.LookupString(48760),
                instance,
                new string[]
                {
                    StringResources.LookupString(48723),
                    StringResources.LookupString(48680)
                }));
            exporters.Add(StringResources.LookupString(48735), new WorkbookExporter(StringResources.LookupString(48735),
                instance,
                new string[]
                {
                    StringResources.LookupString(48723),
                    StringResources.LookupString(48680)
                }));
            exporters.Add(StringResources.LookupString(48717), new WorkbookExporter(StringResources.LookupString(48717),
                instance,
                new string[]
                {
                    StringResources.LookupString(48723),
                    StringResources.LookupString(48680)
                }));
            exporters.Add(StringResources.LookupString(48811), new WorkbookExporter(StringResources.LookupString(48811),
                instance,
                new string[]
                {
                    StringResources.LookupString(48723),
                    StringResources.LookupString(48680)
                }));
            exporters.Add(StringResources.LookupString(48450), new WorkbookExporter(StringResources.LookupString(48450),
                instance,
                new string[]
                {
                    StringResources.LookupString(47941),
                    StringResources.LookupString(33383),
                    StringResources.LookupString(48048),
                    StringResources.LookupString(48461),
                    StringResources.LookupString(48560),
                    StringResources.LookupString(48569)
                }));
            exporters.Add(StringResources.LookupString(48551), new WorkbookExporter(StringResources.LookupString(48551),
                instance,
                new string[]
                {
                    StringResources.LookupString(33383),
                    StringResources.LookupString(33404)
                }));
            exporters.Add(StringResources.LookupString(48445), new WorkbookExporter(StringResources.LookupString(48445),
                instance,
                new string[]
                {
                    StringResources.LookupString(48048),
                    StringResources.LookupString(33722),
                    StringResources.LookupString(47951),
                    StringResources.LookupString(33911)
                }));
            // With DrawingKeepLocal non-zero and an existing keep folder, that folder is copied
            // into a fresh scratch folder, whose files are handed to CopyToKeepFolder together
            // with the scanned drawing files; the scratch folder is deleted afterwards.
            DirectoryInfo keepSourceFolder = new DirectoryInfo(Path.Combine(Application.LocalUserAppDataPath, StringResources.LookupString(48798)));
            if (settings.DrawingKeepLocal != 0 && keepSourceFolder.Exists)
            {
                DirectoryInfo scratchFolder = new DirectoryInfo(Path.Combine(Application.LocalUserAppDataPath, StringResources.LookupString(48772)));
                if (scratchFolder.Exists) AppState.DeleteDirectory(scratchFolder);
                // DirectoryInfo caches its state, so Refresh is needed after the delete and after
                // the copy before the object is used again.
                scratchFolder.Refresh();
                AppState.CopyDirectory(keepSourceFolder, scratchFolder);
                DrawingFile.CopyToKeepFolder(settings, scratchFolder.GetFiles(), drawingFiles, teklaModel);
                scratchFolder.Refresh();
                AppState.DeleteDirectory(scratchFolder);
            }
            // Drawing rows are written with the object index from ScanDrawings.
            teklaModel.SaveDrawings(exporters, client, modelObjectsByGuid);
            // When DrawingCreatePackage is set, one package holding all local drawings is written
            // into the same exporters and uploaded with the package keywords below.
            if (settings.DrawingCreatePackage)
            {
                DeliveryPackage package = new DeliveryPackage(settings);
                package.AddDrawingFiles(teklaModel.Drawings);
                package.Dispatch(exporters, teklaModel);
            }
            foreach (string key in exporters.Keys)
            {
                if (key != StringResources.LookupString(48445))
                {
                    exporters[key].SaveWorkbook();
                }
            }
            instance.Quit();
            ReleaseComInstance(instance);

            // The archive is built only if the staging folder holds a file named after the main
            // exporter key. It then contains the whole staging folder with UTF-8 entry names, is
            // saved beside it, and the staging folder is removed; otherwise no archive is made and
            // the folder is left in place.
            FileInfo[] files = stagingFolder.GetFiles();
            string archivePath = Path.Combine(Application.LocalUserAppDataPath, stagingFolder.Name + StringResources.LookupString(48881));
            foreach (FileInfo fileInfo in files)
            {
                if (fileInfo.Name == StringResources.LookupString(48701))
                {
                    ZipFile zipFile = new ZipFile();
                    zipFile.AlternateEncoding = Encoding.UTF8;
                    zipFile.AlternateEncodingUsage = ZipOption.Always;
                    zipFile.AddDirectory(stagingFolder.FullName);
                    zipFile.Save(archivePath);
                    AppState.DeleteDirectory(stagingFolder);
                    break;
                }
            }
            // This is the export folder that ScanDrawings filled with exported drawings and the
            // listing.
            AppState.DeleteDirectory(new DirectoryInfo(Path.Combine(Application.LocalUserAppDataPath, StringResources.LookupString(48884))));

            log.EndImportExport = DateTime.Now;

            form.Invoke(form.DelegateSetProgress, 100, true);
            form.Invoke(form.DelegateSetState, CyraRel_Export_Import_ML045.CyraRelExportImportML045Form.ExportImportStates.UploadingToRelatis);

            log.StartSendingData = DateTime.Now;

            KeywordEntry entry;
            // DrawingExportAsCurrent only chooses the upload keyword; the archive name and path
            // are the same either way.
            if (settings.DrawingExportAsCurrent)
            {
                entry = AppState.Keywords[AppState.KeywordKind.DrawingArchiveCurrentUpload];
                exporters[StringResources.LookupString(48701)].StartExport(client, entry, worker, stagingFolder.Name + StringResources.LookupString(48881), archivePath);
            }
            else
            {
                entry = AppState.Keywords[AppState.KeywordKind.DrawingArchiveNewUpload];
                exporters[StringResources.LookupString(48701)].StartExport(client, entry, worker, stagingFolder.Name + StringResources.LookupString(48881), archivePath);
            }
            // Drawing workbooks are then uploaded in a fixed order: drawings, drawing files,
            // revisions, links, packages and package files.
            entry = AppState.Keywords[AppState.KeywordKind.DrawingUpload];
            exporters[StringResources.LookupString(48760)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.DrawingFileUpload];
            exporters[StringResources.LookupString(48735)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.DrawingRevisionUpload];
            exporters[StringResources.LookupString(48717)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.DrawingLinkUpload];
            exporters[StringResources.LookupString(48811)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.PackageUpload];
            exporters[StringResources.LookupString(48450)].RunExportWithProgress(client, entry, worker);
            entry = AppState.Keywords[AppState.KeywordKind.PackageFileUpload];
            exporters[StringResources.LookupString(48551)].RunExportWithProgress(client, entry, worker);

            log.EndSendingData = DateTime.Now;
        }
    }

    /// <summary>
    /// Sends the property's value to the client under the property's Kind, with one fixed attribute
    /// name for all properties.
    /// </summary>
    internal void SendAttributeUpdate(UserProperty property)
    {
        client.UpdateProperty(property.Kind, StringResources.LookupString(48380), property.Value);
    }

    /// <summary>
    /// Unlike StartPersonScan this leaves relaticsScanComplete unchanged; every caller joins
    /// relaticsThread right after starting it.
    /// </summary>
    private void StartPackageScan(cyrarel.ExportImportSettings settings, cyrarel.RelaticsLog log)
    {
        relaticsThread = new Thread(() => ScanPackages(settings, log));
        relaticsThread.Priority = ThreadPriority.Highest;
        relaticsThread.Name = StringResources.LookupString(48867);
        relaticsThread.Start();
    }

    /// <summary>
    /// Clearing relaticsScanComplete here keeps it false until UpdateFormFromResults has finished
    /// every step.
    /// </summary>
    private void StartPersonScan(cyrarel.ExportImportSettings settings, cyrarel.RelaticsLog log)
    {
        relaticsScanComplete = false;
        relaticsThread = new Thread(() => ScanPersons(settings, log));
        relaticsThread.Priority = ThreadPriority.Highest;
        relaticsThread.Name = StringResources.LookupString(48852);
        relaticsThread.Start();
    }

    /// <summary>
    /// Reads the model id as a user property of a Beam whose Identifier.ID is set to 7, submits the
    /// given query with that id as a field and turns every returned row into a ModelDocument. All
    /// rows go into relaticsModels, and the one whose Id equals the id becomes relaticsModel; if
    /// several do, the last one is kept. Errors while reading the reply are swallowed.
    /// </summary>
    private void ScanRelaticsModels(Model model, KeywordEntry query, cyrarel.ExportImportSettings settings, cyrarel.RelaticsLog log)
    {
        if (IsReady)
        {
            log.StartScanRelaticsModel = DateTime.Now;
            Beam beam = new Beam();
            beam.Identifier.ID = 7;
            string value = string.Empty;
            beam.GetUserProperty(StringResources.LookupString(47477), ref value);

            // Results from any earlier scan are cleared first. If the id is empty, the reply cannot
            // be read or nothing matches, relaticsModel stays null, and callers treat that as "no
            // remote model".
            relaticsModels.Clear();
            relaticsModel = null;
            if (value != string.Empty)
            {
                try
                {
                    ActivationClient.FormField field = new ActivationClient.FormField(StringResources.LookupString(48846), value);
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.LoadXml(client.SubmitFormFields(query.Keyword, query.Spelling, new ActivationClient.FormField[]
                    {
                        field
                    }));

                    XmlNode xmlNode = xmlDocument.LastChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild;
                    if (xmlNode != null)
                    {
                        foreach (XmlNode row in xmlNode.ChildNodes)
                        {
                            ModelDocument document = ModelDocument.FromXml(row, model, value, settings, configRoot);
                            relaticsModels.Add(document);
                            if (value != string.Empty && value == document.Id)
                            {
                                relaticsModel = document;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            log.EndScanRelaticsModel = DateTime.Now;
        }
    }

    /// <summary>
    /// Reloads packages for the same model id using the package query. Like the other scans it
    /// writes the remote-scan times in the log, so the log keeps the times of whichever scan ran
    /// last. A failed reply leaves packages empty.
    /// </summary>
    private void ScanPackages(cyrarel.ExportImportSettings settings, cyrarel.RelaticsLog log)
    {
        if (IsReady)
        {
            packages.Clear();
            log.StartScanRelaticsModel = DateTime.Now;
            Beam beam = new Beam();
            beam.Identifier.ID = 7;
            string value = string.Empty;
            beam.GetUserProperty(StringResources.LookupString(47477), ref value);
            if (value != string.Empty)
            {
                try
                {
                    ActivationClient.FormField field = new ActivationClient.FormField(StringResources.LookupString(48846), value);
                    KeywordEntry entry = AppState.Keywords[AppState.KeywordKind.PackageQuery];
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    string xml = client.SubmitFormFields(entry.Keyword, entry.Spelling, new ActivationClient.FormField[]
                    {
                        field
                    });
                    xmlDocument.LoadXml(xml);
                    // Package rows sit one level deeper than model or person rows: the last child,
                    // then six FirstChild steps.
                    XmlNode xmlNode = xmlDocument.LastChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild;
                    if (xmlNode != null)
                    {
                        foreach (XmlNode row in xmlNode.ChildNodes)
                        {
                            // FromXml receives persons and the packages list and adds to the list
                            // itself, which is why persons must be loaded before this scan.
                            DeliveryPackage.FromXml(row, settings, persons, packages);
                        }
                    }
                }
                catch
                {
                }
            }
            log.EndScanRelaticsModel = DateTime.Now;
        }
    }

    /// <summary>
    /// Reloads the people for the same model id; rows whose group fails IsValid are dropped, so
    /// list positions count valid persons only.
    /// </summary>
    private void ScanPersons(cyrarel.ExportImportSettings settings, cyrarel.RelaticsLog log)
    {
        if (IsReady)
        {
            persons.Clear();
            log.StartScanRelaticsModel = DateTime.Now;
            Beam beam = new Beam();
            beam.Identifier.ID = 7;
            string value = string.Empty;
            beam.GetUserProperty(StringResources.LookupString(47477), ref value);
            if (value != string.Empty)
            {
                try
                {
                    ActivationClient.FormField field = new ActivationClient.FormField(StringResources.LookupString(48846), value);
                    KeywordEntry entry = AppState.Keywords[AppState.KeywordKind.PersonQuery];
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    string xml = client.SubmitFormFields(entry.Keyword, entry.Spelling, new ActivationClient.FormField[]
                    {
                        field
                    });
                    xmlDocument.LoadXml(xml);
                    XmlNode xmlNode = xmlDocument.LastChild.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild;
                    if (xmlNode != null)
                    {
                        foreach (XmlNode row in xmlNode.ChildNodes)
                        {
                            PropertyGroup person = PropertyGroup.FromXml(row, settings);

                            if (person.IsValid())
                            {
                                persons.Add(person);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            log.EndScanRelaticsModel = DateTime.Now;
        }
    }

    /// <summary>
    /// Releases the COM reference to the Excel instance, ignoring any error, and always forces a
    /// garbage collection.
    /// </summary>
    private void ReleaseComInstance(object instance)
    {
        try
        {
            Marshal.ReleaseComObject(instance);
            instance = null;
        }
        catch
        {
            instance = null;
        }
        finally
        {
            GC.Collect();
        }
    }

    /// <summary>
    /// Builds a new local model from the enumerated objects: parts are grouped into assembly nodes,
    /// reference models are listed, and each assembly is added once by GUID with its children
    /// loaded. A failing object is skipped, yet still counts one progress step. Nodes are then
    /// linked to their parents until no new nodes appear, and nodes left without a parent become
    /// the model's top-level parts.
    /// </summary>
    private void ScanModelParts(Model model, BackgroundWorker worker, ModelObjectEnumerator enumerator, cyrarel.ExportImportSettings settings, cyrarel.RelaticsLog log)
    {
        log.StartScanTeklaModel = DateTime.Now;
        teklaModel = new ModelDocument(model, settings);
        Dictionary<string, AssemblyNode> assemblies = new Dictionary<string, AssemblyNode>();
        while (enumerator.MoveNext())
        {
            try
            {
                Part part = enumerator.Current as Part;
                if (part != null)
                {
                    PartItem partItem = new PartItem(settings);
                    // Select reads the object's current data from the open model before it is
                    // used.
                    enumerator.Current.Select();
                    partItem.ModelPart = part;
                    partItem.GroupByAssembly(ref assemblies);
                }
                else if (enumerator.Current is ReferenceModel)
                {
                    ReferenceModelEntry entry = new ReferenceModelEntry(settings);
                    entry.ReferenceModel = enumerator.Current as ReferenceModel;
                    teklaModel.ReferenceModels.Add(entry);
                }
                else
                {
                    Assembly assembly = enumerator.Current as Assembly;
                    if (assembly != null)
                    {
                        assembly.Select();
                        string guid = assembly.Identifier.GUID.ToString();
                        if (!assemblies.ContainsKey(guid))
                        {
                            AssemblyNode node = new AssemblyNode(settings);
                            node.SourceAssembly = assembly;
                            assemblies.Add(guid, node);
                            node.LoadChildren(assemblies);
                        }
                    }
                }
            }
            catch
            {
            }

            worker.ReportProgress(1);
        }
        // Linking a node to its parent can add new nodes, so the loop repeats for the keys added
        // in the last round until no new key appears. Example: 5 keys, attaching adds 2, the
        // counts 5 and 7 differ and only the 2 new keys are processed; that adds none, 7 equals 7,
        // and the loop stops.
        List<string> knownKeys = new List<string>(assemblies.Keys);
        List<string> newKeys = new List<string>(assemblies.Keys);

        for (; ; )
        {
            foreach (string key in newKeys)
            {
                assemblies[key].AttachToParent(assemblies);
            }
            if (knownKeys.Count == assemblies.Keys.Count)
            {
                break;
            }
            newKeys = new List<string>(assemblies.Keys);
            foreach (string knownKey in knownKeys)
            {
                newKeys.Remove(knownKey);
            }
            knownKeys = new List<string>(assemblies.Keys);
        }
        foreach (AssemblyNode node in assemblies.Values)
        {
            if (node.IsOrphan)
            {
                teklaModel.Parts.Add(node);
            }
        }
        teklaModel.RegisterItems();
        log.EndScanTeklaModel = DateTime.Now;
    }

    /// <summary>
    /// Builds a new local model from the drawings selected in the drawing editor. It exports them
    /// to a fresh folder as DXF or DWG through a generated macro, as PDF through PostScript, or
    /// both, then reads a listing of the produced files into DrawingFile entries per drawing. Last
    /// it indexes the enumerated model objects by a report value into modelObjectsByGuid. With no
    /// selected drawing only the empty model and the cleared drawingFiles result.
    /// </summary>
    private void ScanDrawings(Model model, BackgroundWorker worker, ModelObjectEnumerator enumerator, cyrarel.ExportImportSettings settings, cyrarel.RelaticsLog log)
    {
        log.StartScanTeklaModel = DateTime.Now;
        teklaModel = new ModelDocument(model, settings);
        drawingFiles.Clear();
        Dictionary<string, Tekla.Structures.Drawing.Drawing> drawings = new Dictionary<string, Tekla.Structures.Drawing.Drawing>();
        Tekla.Structures.Drawing.DrawingHandler drawingHandler = new Tekla.Structures.Drawing.DrawingHandler();
        if (drawingHandler.GetConnectionStatus())
        {
            Tekla.Structures.Drawing.DrawingEnumerator selected = drawingHandler.GetDrawingSelector().GetSelected();
            while (selected.MoveNext())
            {
                try
                {
                    if (selected.Current != null)
                    {
                        // The drawing GUID is read through a non-public identifier property by
                        // reflection; drawings for which this fails are skipped, and duplicates
                        // are kept once.
                        string guid = ((Tekla.Structures.Identifier)selected.Current.GetType().GetProperty(StringResources.LookupString(48950), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(selected.Current, null)).GUID.ToString();
                        if (!drawings.ContainsKey(guid)) drawings.Add(guid, selected.Current);
                    }
                }
                catch
                {
                }
            }
        }
        if (drawings.Values.Count > 0)
        {
            string macroRoot = string.Empty;
            string exportFolder = Path.Combine(Application.LocalUserAppDataPath, StringResources.LookupString(48884));
            string listingPath = Path.Combine(exportFolder, StringResources.LookupString(48931));
            DirectoryInfo directoryInfo = new DirectoryInfo(exportFolder);
            // The export folder is deleted and recreated, so the listing and exported files come
            // only from this run.
            AppState.DeleteDirectory(directoryInfo);
            directoryInfo.Create();
            // The macro text is decoded from a resource, and placeholders are replaced with the
            // export folder and a format value. It is written into the first entry of a
            // semicolon-separated advanced option (for "X;;Y" the entry is "X"), run, and polled
            // every 100 ms until it ends.
            if (settings.DrawingExportDXF)
            {
                byte[] bytes = Convert.FromBase64String(StringResources.LookupString(48938));
                StringBuilder stringBuilder = new StringBuilder(Encoding.UTF8.GetString(bytes, 0, bytes.Length));
                stringBuilder = stringBuilder.Replace(StringResources.LookupString(52694), exportFolder);
                stringBuilder = stringBuilder.Replace(StringResources.LookupString(52682), StringResources.LookupString(37376));
                cs_net_lib.Misc.GetTeklaAdvancedOption(StringResources.LookupString(38085), ref macroRoot);
                macroRoot = macroRoot.Split(new char[]
                {
                    ';'
                }, StringSplitOptions.RemoveEmptyEntries)[0];
                string macroPath = Path.Combine(macroRoot, StringResources.LookupString(38177), StringResources.LookupString(52797));
                AppState.DeleteFile(new FileInfo(macroPath));
                File.WriteAllText(macroPath, stringBuilder.ToString());
                Operation.RunMacro(StringResources.LookupString(52797));
                while (Operation.IsMacroRunning())
                {
                    Thread.Sleep(100);
                }
            }
            // Same steps as the DXF export, with a different format value in the template.
            if (settings.DrawingExportDWG)
            {
                byte[] bytes = Convert.FromBase64String(StringResources.LookupString(48938));
                StringBuilder stringBuilder = new StringBuilder(Encoding.UTF8.GetString(bytes, 0, bytes.Length));
                stringBuilder = stringBuilder.Replace(StringResources.LookupString(52694), exportFolder);
                stringBuilder = stringBuilder.Replace(StringResources.LookupString(52682), StringResources.LookupString(39126));
                cs_net_lib.Misc.GetTeklaAdvancedOption(StringResources.LookupString(38085), ref macroRoot);
                macroRoot = macroRoot.Split(new char[]
                {
                    ';'
                }, StringSplitOptions.RemoveEmptyEntries)[0];
                string macroPath = Path.Combine(macroRoot, StringResources.LookupString(38177), StringResources.LookupString(52797));
                AppState.DeleteFile(new FileInfo(macroPath));
                File.WriteAllText(macroPath, stringBuilder.ToString());
                Operation.RunMacro(StringResources.LookupString(52797));
                while (Operation.IsMacroRunning())
                {
                    Thread.Sleep(100);
                }
            }
            // Each drawing is printed to a PostScript file in the export folder, and one line is
            // appended per drawing, with its GUID and the file name between fixed markers.
            if (settings.DrawingExportPDF)
            {
                using (StreamWriter streamWriter = new StreamWriter(listingPath, true))
                {
                    foreach (string guid in drawings.Keys)
                    {
                        string fileName = Drawing2.PrintToPostScript(drawings[guid], drawingHandler, exportFolder);
                        streamWriter.WriteLine(StringResources.LookupString(52736) + guid + StringResources.LookupString(52745) + fileName + StringResources.LookupString(52859));
                    }
                }
            }
            Dictionary<string, List<DrawingFile>> filesByDrawing = new Dictionary<string, List<DrawingFile>>();
            // Lines are read until the end of the file or the first empty line; an exception stops
            // parsing and keeps the files already read.
            using (StreamReader streamReader = new StreamReader(listingPath))
            {
                try
                {
                    string line = streamReader.ReadLine();
                    while (line != null && line != string.Empty)
                    {
                        DrawingFile file = new DrawingFile(settings);
                        // ParentKey is the text from character 6 up to the key end marker, and
                        // Name is the text starting 6 characters after the name marker, up to the
                        // end marker; example: an end marker at position 20 gives a 14-character
                        // ParentKey.
                        int nameStart = line.IndexOf(StringResources.LookupString(52835));
                        int nameEnd = line.IndexOf(StringResources.LookupString(52859));
                        file.ParentKey = line.Substring(6, line.IndexOf(StringResources.LookupString(52836)) - 6);
                        file.Name = line.Substring(nameStart + 6, nameEnd - (nameStart + 6));
                        // Both branches add the file to drawingFiles; the dictionary only groups
                        // the same entries by drawing key.
                        if (!filesByDrawing.ContainsKey(file.ParentKey))
                        {
                            List<DrawingFile> files = new List<DrawingFile>();
                            files.Add(file);
                            filesByDrawing.Add(file.ParentKey, files);
                            drawingFiles.Add(file);
                        }
                        else
                        {
                            filesByDrawing[file.ParentKey].Add(file);
                            drawingFiles.Add(file);
                        }
                        line = streamReader.ReadLine();
                    }
                }
                catch
                {
                }
            }
            // macroRoot is non-empty only if a DXF or DWG macro ran. The temporary macro files are
            // removed from the macro folder in that case.
            if (macroRoot != string.Empty)
            {
                DirectoryInfo directoryInfo2 = new DirectoryInfo(Path.Combine(macroRoot, StringResources.LookupString(38177)));
                FileInfo[] files = directoryInfo2.GetFiles();
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo fileInfo = files[i];
                    if (fileInfo.Name.Contains(StringResources.LookupString(52844)))
                    {
                        AppState.DeleteFile(fileInfo);
                    }
                }
            }
            // One Beam is reused to read a report property for each drawing by setting its
            // Identifier to the drawing's non-public identifier; that value goes into every file
            // of the drawing.
            Beam beam = new Beam();
            foreach (Tekla.Structures.Drawing.Drawing teklaDrawing in drawings.Values)
            {
                Drawing2 item = new Drawing2(settings);
                item.TeklaDrawing = teklaDrawing;
                // Drawings without listed files are still added to the model, only with no files.
                if (filesByDrawing.ContainsKey(item.Id))
                {
                    string value = string.Empty;
                    PropertyInfo property = teklaDrawing.GetType().GetProperty(StringResources.LookupString(48950), BindingFlags.Instance | BindingFlags.NonPublic);
                    beam.Identifier = (Tekla.Structures.Identifier)property.GetValue(teklaDrawing, null);
                    beam.GetReportProperty(StringResources.LookupString(52914), ref value);
                    foreach (DrawingFile file in filesByDrawing[item.Id])
                    {
                        // A new file is created in the Current state for each parsed file. Only
                        // the name is taken from the listing.
                        DrawingFile newFile = new DrawingFile(settings);
                        newFile.State = DrawingFile.FileState.Current;
                        newFile.FileDateEntry.Value = value;
                        // Year 1 is the year of DateTime's default value, so the creation date is
                        // used when no modification date has been set.
                        if (teklaDrawing.ModificationDate.Year != 1)
                        {
                            newFile.FileNameEntry.Value = teklaDrawing.ModificationDate.ToString(StringResources.LookupString(52924));
                        }
                        else
                        {
                            newFile.FileNameEntry.Value = teklaDrawing.CreationDate.ToString(StringResources.LookupString(52924));
                        }
                        newFile.Name = file.Name;
                        item.DrawingFiles.Add(newFile);
                    }
                }
                teklaModel.Drawings.Add(item);
            }
            // Only objects whose exact runtime type is one of these six are indexed. Each is
            // grouped under a report value; assemblies with an empty value fall back to a second
            // property, and an object whose GUID is already in its group is not added again. An
            // object whose properties cannot be read is skipped.
            modelObjectsByGuid.Clear();
            while (enumerator.MoveNext())
            {
                try
                {
                    if (enumerator.Current != null)
                    {
                        Type type = enumerator.Current.GetType();
                        if (type == typeof(Beam) || type == typeof(ContourPlate) || type == typeof(PolyBeam) || type == typeof(Assembly) || type == typeof(ReferenceModelObject) || type == typeof(ReferenceModel))
                        {
                            string reportValue = string.Empty;
                            enumerator.Current.Select();
                            enumerator.Current.GetReportProperty(StringResources.LookupString(52905), ref reportValue);
                            if (reportValue == string.Empty && type == typeof(Assembly))
                            {
                                enumerator.Current.GetReportProperty(StringResources.LookupString(52880), ref reportValue);
                            }
                            if (modelObjectsByGuid.ContainsKey(reportValue))
                            {
                                string guid = enumerator.Current.Identifier.GUID.ToString();
                                bool found = false;
                                foreach (ModelObject modelObject in modelObjectsByGuid[reportValue])
                                {
                                    if (modelObject.Identifier.GUID.ToString() == guid)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    modelObjectsByGuid[reportValue].Add(enumerator.Current);
                                }
                            }
                            else
                            {
                                List<ModelObject> objects = new List<ModelObject>();
                                objects.Add(enumerator.Current);
                                modelObjectsByGuid.Add(reportValue, objects);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
        log.EndScanTeklaModel = DateTime.Now;
    }
}
