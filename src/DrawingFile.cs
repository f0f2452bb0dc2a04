/*
 * Represents one exported drawing file as an item with name, date and path cells, and handles
 * files that share a name. The State setter replaces every value except Duplicate, while SetState
 * stores a value as given, which FromXml uses to keep a loaded state. MergeInto marks a same-named
 * file as Duplicate, and DeliveryPackage.AddDrawingFiles later leaves such files out.
 * CopyToKeepFolder copies files into the keep folder, renaming clashes, and points the path cell
 * of matching drawing files at the resulting copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using cyrarel;

internal class DrawingFile : ExportItem
{
    /// <summary>
    /// Only Duplicate passes through the State setter unchanged; the other values can be stored
    /// only through SetState.
    /// </summary>
    public enum FileState
    {
        Unknown = 0,
        Current = 1,
        Duplicate = 2,
        Removed = 3,
        Part = 4,
        Assembly = 5,
        CastUnit = 6
    }

    private FileState state;
    private UserProperty fileNameEntry;
    private UserProperty filePathEntry;
    private UserProperty fileDateEntry;
    private string parentKey;

    /// <summary>
    /// Initializes the cells of the drawing file.
    /// </summary>
    public DrawingFile(ExportImportSettings opSettings)
        : base(opSettings)
    {
        // This goes through the State setter, so a new file starts as Current only when
        // Settings.DrawingExportAsCurrent is set, and as Unknown otherwise.
        this.State = FileState.Current;
        FileNameEntry = new UserProperty(StringResources.LookupString(48461));
        FileDateEntry = new UserProperty(StringResources.LookupString(48668));
        FilePathEntry = new UserProperty(StringResources.LookupString(48757));
        Properties.Add(FileNameEntry.Name, FileNameEntry);
        Properties.Add(FileDateEntry.Name, FileDateEntry);
        Properties.Add(FilePathEntry.Name, FilePathEntry);
    }

    public UserProperty FileNameEntry
    {
        get { return fileNameEntry; }
        set { fileNameEntry = value; }
    }
    public UserProperty FilePathEntry
    {
        get { return filePathEntry; }
        set { filePathEntry = value; }
    }
    public UserProperty FileDateEntry
    {
        get { return fileDateEntry; }
        set { fileDateEntry = value; }
    }
    public FileState State
    {
        get { return state; }
        set
        {
            // Any value other than Duplicate is replaced: setting Removed, for example, yields
            // Current when DrawingExportAsCurrent is true and Unknown when it is false.
            if (value == FileState.Duplicate)
                state = value;
            else if (Settings.DrawingExportAsCurrent)
                state = FileState.Current;
            else
                state = FileState.Unknown;
        }
    }
    /// <summary>
    /// CopyToKeepFolder compares this key with Drawing2.Id to find the drawing whose files get the
    /// new path.
    /// </summary>
    public string ParentKey
    {
        get { return parentKey; }
        set { parentKey = value; }
    }

    /// <summary>
    /// Copies the files to the keep folder and sets the new path on the drawing files
    /// </summary>
    public static void CopyToKeepFolder(ExportImportSettings opSettings, FileInfo[] files, List<DrawingFile> drawingFiles, ModelDocument document)
    {
        // Files whose name equals this looked-up string are set to null in the caller's array, so
        // the copy loop below skips them.
        for (int i = 0; i < files.Length; i++)
        {
            if (files[i].Name == StringResources.LookupString(48931))
                files[i] = null;
        }

        DirectoryInfo keepFolder = new DirectoryInfo(opSettings.DrawingKeepCopyPath);
        if (!keepFolder.Exists)
            keepFolder.Create();

        int copyNumber = 1;
        List<DrawingFile> sameName = new List<DrawingFile>();

        for (int i = 0; i < files.Length; i++)
        {
            if (files[i] == null)
                continue;

            // The keep folder listing is read again on each pass, so files copied earlier in the
            // loop count as existing.
            FileInfo[] existingFiles = keepFolder.GetFiles();

            // sameName is filled only at the start of a group. After a rename, the loop revisits
            // the same slot with sameName still set, so the drawing files gathered for the first
            // name stay attached to the renamed file. Gathered files are removed from
            // drawingFiles.
            if (sameName.Count == 0)
            {
                foreach (DrawingFile actFile in drawingFiles)
                {
                    if (actFile.Name == files[i].Name)
                        sameName.Add(actFile);
                }
                if (sameName.Count != 0)
                {
                    foreach (DrawingFile actFile in sameName)
                        drawingFiles.Remove(actFile);
                }
            }

            bool fileExists = false;
            bool renameFile = true;
            for (int j = 0; j < existingFiles.Length; j++)
            {
                if (files[i].Name == existingFiles[j].Name)
                {
                    fileExists = true;
                    // A name already in the keep folder is renamed only when its upper-cased
                    // extension passes IsNumberedCopyExtension; otherwise the existing kept copy
                    // is reused.
                    renameFile = AppState.IsNumberedCopyExtension(Path.GetExtension(files[i].Name).ToUpper());
                    break;
                }
            }

            if (fileExists)
            {
                if (renameFile)
                {
                    string newPath = Path.GetDirectoryName(files[i].FullName);
                    string baseName = Path.GetFileNameWithoutExtension(sameName[0].Name);
                    string extension = Path.GetExtension(files[i].FullName);
                    // The renamed copy goes in the source file's own folder and is built from the
                    // first gathered file's name plus copyNumber. Example: A.ext clashing becomes
                    // A1.ext; if A1.ext also clashes, the next pass builds A2.ext from A again,
                    // not A12.ext.
                    newPath = Path.Combine(newPath, Path.ChangeExtension(baseName + copyNumber.ToString(), extension));
                    File.Copy(files[i].FullName, newPath);
                    FileInfo newFile = new FileInfo(newPath);
                    files[i].Delete();
                    files[i] = newFile;
                    copyNumber++;
                    // The original file is deleted and replaced in the array, and i is stepped
                    // back so the next pass checks the new name against the keep folder.
                    i--;
                    continue;
                }

                // Without a rename nothing is copied; the gathered drawing files are pointed at
                // the copy already in the keep folder.
                string keptPath = Path.Combine(opSettings.DrawingKeepCopyPath, files[i].Name);
                foreach (DrawingFile actFile in sameName)
                {
                    foreach (Drawing2 actDrawing in document.Drawings)
                    {
                        if (actDrawing.Id == actFile.ParentKey)
                        {
                            foreach (DrawingFile drawingFile in actDrawing.DrawingFiles)
                            {
                                // Only non-duplicate files with the gathered name get the path,
                                // and the search stops at the first drawing with the matching Id.
                                if (drawingFile.State != FileState.Duplicate && drawingFile.Name == actFile.Name)
                                    drawingFile.FilePathEntry.Value = keptPath;
                            }
                            break;
                        }
                    }
                }
                // Resetting copyNumber and sameName ends the group, so the next file starts its
                // own numbering.
                copyNumber = 1;
                sameName.Clear();
                continue;
            }

            // If there is no clash, the file is copied into the keep folder under its name, which
            // may already be renamed, and the gathered drawing files are pointed at that copy.
            string copyPath = Path.Combine(opSettings.DrawingKeepCopyPath, files[i].Name);
            File.Copy(files[i].FullName, copyPath);
            foreach (DrawingFile actFile in sameName)
            {
                foreach (Drawing2 actDrawing in document.Drawings)
                {
                    if (actDrawing.Id == actFile.ParentKey)
                    {
                        foreach (DrawingFile drawingFile in actDrawing.DrawingFiles)
                        {
                            if (drawingFile.State != FileState.Duplicate && drawingFile.Name == actFile.Name)
                                drawingFile.FilePathEntry.Value = copyPath;
                        }
                        break;
                    }
                }
            }
            copyNumber = 1;
            sameName.Clear();
        }
    }

    /// <summary>
    /// Loads the Xml childnodes and fills it to an instance of DrawingFile
    /// </summary>
    /// <param name="xNodeActual">The actual XmlNode</param>
    /// <param name="opSettings">The export settings</param>
    /// <param name="fileState">The state of the new file</param>
    /// <returns>new created DrawingFile</returns>
    public static DrawingFile FromXml(System.Xml.XmlNode xNodeActual, ExportImportSettings opSettings, FileState fileState)
    {
        DrawingFile newDrawingFile = new DrawingFile(opSettings);
        newDrawingFile.Id = xNodeActual.Attributes[StringResources.LookupString(48048)].Value;
        newDrawingFile.Name = xNodeActual.Attributes[StringResources.LookupString(33722)].Value;

        foreach (System.Xml.XmlNode oNodeMain in xNodeActual.ChildNodes)
        {
            UserProperty.AddProperty(oNodeMain, newDrawingFile);
        }
        // SetState skips the normalising in the State setter, so a loaded state such as Removed is
        // kept.
        newDrawingFile.SetState(fileState);

        return newDrawingFile;
    }

    /// <summary>
    /// Adds a file with the same name to the dependent list or removes this file from the single list
    /// </summary>
    public void MergeInto(DrawingFile toBePackaged, List<DrawingFile> exportDependent, List<DrawingFile> exportSingle, List<DrawingFile> exportAll)
    {
        // Files with different names are left alone. For equal names, a numbered-copy extension
        // always makes toBePackaged a modified Duplicate in exportDependent.
        if (this.Name == toBePackaged.Name)
        {
            if (AppState.IsNumberedCopyExtension(Path.GetExtension(this.Name).ToUpper()))
            {
                exportDependent.Add(toBePackaged);
                toBePackaged.State = FileState.Duplicate;
                toBePackaged.IsModified = true;
                return;
            }

            // Otherwise, if exportAll already holds a Duplicate with this name, this file is only
            // dropped from exportSingle. toBePackaged is marked as a duplicate only when no such
            // entry exists.
            bool controlIf = false;
            foreach (DrawingFile actExport in exportAll)
            {
                if (actExport.State == FileState.Duplicate && this.Name == actExport.Name)
                {
                    controlIf = true;
                    break;
                }
            }
            if (controlIf)
            {
                exportSingle.Remove(this);
                return;
            }

            exportDependent.Add(toBePackaged);
            toBePackaged.State = FileState.Duplicate;
            toBePackaged.IsModified = true;
        }
    }

    public void SetState(FileState newState)
    {
        state = newState;
    }

    public override string ToString()
    {
        return StringResources.LookupString(33404);
    }
}
