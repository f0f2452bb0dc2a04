/*
 * Wraps one drawing for export and import, deriving an identifier, a display name and a
 * description cell from the drawing according to the export settings. Assigning TeklaDrawing does
 * all of that derivation, so it must happen before AddDrawingItems, which reads the drawing's type
 * to find its model part, assembly or cast unit. AddDrawingItems passes the resulting set name to
 * AddSheetRows, which writes one row per matching model object to a workbook exporter. FromXml
 * rebuilds an instance from saved attributes and child file nodes without a drawing.
 * PrintToPostScript prints a drawing to PDF and then runs an external converter to produce a .ps2
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Drawing;
using System.Diagnostics;
using Tekla.Structures;

namespace cyrarel
{
  /// <summary>
  /// An export item for one drawing; Id, Name and Settings come from the ExportItem base, and this
  /// class fills them in.
  /// </summary>
  internal class Drawing2 : ExportItem
  {
    #region Fields
    /// <summary>
    /// Stays null until a non-null drawing is assigned through TeklaDrawing, and stays null for
    /// instances built by FromXml.
    /// </summary>
    private Drawing drawing;
    /// <summary>
    /// Holds the description text, which the TeklaDrawing setter builds from the drawing and
    /// FromXml reads from the DESCRIPTION attribute.
    /// </summary>
    private String exportCellContents;
    private List<DrawingFile> drawingFiles;
    #endregion

    #region Constructor
    /// <summary>
    /// Starts with an empty file list and an empty description, so the Custom description branch of
    /// the setter can append to it at once.
    /// </summary>
    public Drawing2(ExportImportSettings a_Setts) : base(a_Setts)
    {
      DrawingFiles = new List<DrawingFile>();
      drawing = null;
      ExportCellContents = String.Empty;
      return;
    }
    #endregion

    #region Property(ies)
    public String ExportCellContents { get { return exportCellContents; } set { exportCellContents = value; } }
    /// <summary>
    /// The getter returns the stored drawing; the setter does the real work of deriving Id, Name
    /// and ExportCellContents.
    /// </summary>
    public Drawing TeklaDrawing
    {
      get { return drawing; }
      set
      {
        // A null assignment is ignored, so the previously stored drawing and the values derived
        // from it remain.
        if (value != null)
        {
          this.drawing = value;
          // Reads the drawing's non-public instance Identifier property by reflection and uses its
          // GUID text as Id, so the drawing type must expose that property.
          Identifier drawingIdentifier = (Identifier)drawing.GetType().GetProperty("Identifier", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(drawing, null);
          Id = drawingIdentifier.GUID.ToString();

          // Settings.DrawingName chooses which drawing value becomes Name; a setting that matches
          // no branch leaves Name unchanged.
          if (Settings.DrawingName == ExportImportSettings.DrawingDataTypes.Name) { Name = drawing.Name; }
          else if (Settings.DrawingName == ExportImportSettings.DrawingDataTypes.Mark) { Name = drawing.Mark; }
          else if (Settings.DrawingName == ExportImportSettings.DrawingDataTypes.Title1) { Name = drawing.Title1; }
          else if (Settings.DrawingName == ExportImportSettings.DrawingDataTypes.Title2) { Name = drawing.Title2; }
          else if (Settings.DrawingName == ExportImportSettings.DrawingDataTypes.Title3) { Name = drawing.Title3; }
          else if (Settings.DrawingName == ExportImportSettings.DrawingDataTypes.Title1Title2Title3) { Name = drawing.Title1 + " " + drawing.Title2 + " " + drawing.Title3; }
          else if (Settings.DrawingName == ExportImportSettings.DrawingDataTypes.Type)
          {
            // The type test uses exact type equality, so only these four drawing classes get their
            // own codes and every other drawing type, including any subclass, gets GAD.
            Type DrawingType = this.TeklaDrawing.GetType();

            if (DrawingType == typeof(SinglePartDrawing)) { Name = "SPT"; }
            else if (DrawingType == typeof(AssemblyDrawing)) { Name = "ASS"; }
            else if (DrawingType == typeof(CastUnitDrawing)) { Name = "CUT"; }
            else if (DrawingType == typeof(MultiDrawing)) { Name = "MTL"; }
            else { Name = "GAD"; }
          }
          else if (Settings.DrawingName == ExportImportSettings.DrawingDataTypes.Comment)
          {
            string comment = String.Empty;
            // The Comment option reads the USERTEXT1 user property; if it is not set, comment
            // keeps its empty start value and Name becomes empty.
            drawing.GetUserProperty("USERTEXT1", ref comment);

            Name = comment;
          }
          else if (Settings.DrawingName == ExportImportSettings.DrawingDataTypes.Custom)
          {
            // Each command appends its piece to the current Name in list order, so the commands
            // [Free "D-", Mark] on a drawing with mark X1 append "D-X1".
            foreach (ExportImportSettings.Command tmpCommand in Settings.DrawingNameCommands)
            {
              if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.UDA)
              {
                // Each read has its own sentinel: empty string, Double.MinValue and
                // Int32.MinValue. Any read that does not change its variable leaves the sentinel
                // in place.
                String strValue = String.Empty;
                Double dblValue = Double.MinValue;
                Int32 intValue = Int32.MinValue;

                drawing.GetUserProperty(tmpCommand.Value, ref strValue);
                drawing.GetUserProperty(tmpCommand.Value, ref dblValue);
                drawing.GetUserProperty(tmpCommand.Value, ref intValue);

                // The first read that moved off its sentinel wins, in the order string, double,
                // integer. If the property is not found as any of the three, nothing is appended.
                if (strValue != String.Empty) { Name = Name + strValue; }
                else if (dblValue != Double.MinValue) { Name = Name + dblValue.ToString(); }
                else if (intValue != Int32.MinValue) { Name = Name + intValue.ToString(); }
              }

              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Name) { Name = Name + drawing.Name; }
              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Mark) { Name = Name + drawing.Mark; }
              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Title1) { Name = Name + drawing.Title1; }
              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Title2) { Name = Name + drawing.Title2; }
              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Title3) { Name = Name + drawing.Title3; }
              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Type)
              {
                Type DrawingType = this.TeklaDrawing.GetType();

                if (DrawingType == typeof(SinglePartDrawing)) { Name = Name + "SPT"; }
                else if (DrawingType == typeof(AssemblyDrawing)) { Name = Name + "ASS"; }
                else if (DrawingType == typeof(CastUnitDrawing)) { Name = Name + "CUT"; }
                else if (DrawingType == typeof(MultiDrawing)) { Name = Name + "MTL"; }
                else { Name = Name + "GAD"; }
              }

              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Free)
              {
                // Free commands append their Value text as written.
                Name = Name + tmpCommand.Value;
              }
            }
          }

          // The description follows the same choices as the name but uses
          // Settings.DrawingDescription and writes to ExportCellContents.
          if (Settings.DrawingDescription == ExportImportSettings.DrawingDataTypes.Name) { ExportCellContents = drawing.Name; }
          else if (Settings.DrawingDescription == ExportImportSettings.DrawingDataTypes.Mark) { ExportCellContents = drawing.Mark; }
          else if (Settings.DrawingDescription == ExportImportSettings.DrawingDataTypes.Title1) { ExportCellContents = drawing.Title1; }
          else if (Settings.DrawingDescription == ExportImportSettings.DrawingDataTypes.Title2) { ExportCellContents = drawing.Title2; }
          else if (Settings.DrawingDescription == ExportImportSettings.DrawingDataTypes.Title3) { ExportCellContents = drawing.Title3; }
          else if (Settings.DrawingDescription == ExportImportSettings.DrawingDataTypes.Title1Title2Title3) { ExportCellContents = drawing.Title1 + " " + drawing.Title2 + " " + drawing.Title3; }
          else if (Settings.DrawingDescription == ExportImportSettings.DrawingDataTypes.Type)
          {
            Type DrawingType = this.TeklaDrawing.GetType();

            if (DrawingType == typeof(SinglePartDrawing)) { ExportCellContents = "SPT"; }
            else if (DrawingType == typeof(AssemblyDrawing)) { ExportCellContents = "ASS"; }
            else if (DrawingType == typeof(CastUnitDrawing)) { ExportCellContents = "CUT"; }
            else if (DrawingType == typeof(MultiDrawing)) { ExportCellContents = "MTL"; }
            else { ExportCellContents = "GAD"; }
          }
          else if (Settings.DrawingDescription == ExportImportSettings.DrawingDataTypes.Comment)
          {
            string comment = String.Empty;
            drawing.GetUserProperty("USERTEXT1", ref comment);

            ExportCellContents = comment;
          }
          else if (Settings.DrawingDescription == ExportImportSettings.DrawingDataTypes.Custom)
          {
            // Appends to ExportCellContents, which the constructor set to empty, in the order of
            // Settings.DrawingDescriptionCommands.
            foreach (ExportImportSettings.Command tmpCommand in Settings.DrawingDescriptionCommands)
            {
              if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.UDA)
              {
                String strValue = String.Empty;
                Double dblValue = Double.MinValue;
                Int32 intValue = Int32.MinValue;

                drawing.GetUserProperty(tmpCommand.Value, ref strValue);
                drawing.GetUserProperty(tmpCommand.Value, ref dblValue);
                drawing.GetUserProperty(tmpCommand.Value, ref intValue);

                // Same priority as for the name: string first, then double, then integer, each
                // only if it moved off its sentinel.
                if (strValue != String.Empty) { ExportCellContents += strValue; }
                else if (dblValue != Double.MinValue) { ExportCellContents += dblValue.ToString(); }
                else if (intValue != Int32.MinValue) { ExportCellContents += intValue.ToString(); }
              }

              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Name) { ExportCellContents += drawing.Name; }
              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Mark) { ExportCellContents += drawing.Mark; }
              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Title1) { ExportCellContents += drawing.Title1; }
              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Title2) { ExportCellContents += drawing.Title2; }
              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Title3) { ExportCellContents += drawing.Title3; }
              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Type)
              {
                Type DrawingType = this.TeklaDrawing.GetType();

                if (DrawingType == typeof(SinglePartDrawing)) { ExportCellContents += "SPT"; }
                else if (DrawingType == typeof(AssemblyDrawing)) { ExportCellContents += "ASS"; }
                else if (DrawingType == typeof(CastUnitDrawing)) { ExportCellContents += "CUT"; }
                else if (DrawingType == typeof(MultiDrawing)) { ExportCellContents += "MTL"; }
                else { ExportCellContents += "GAD"; }
              }

              else if (tmpCommand.TypeCommand == ExportImportSettings.Command.CommandType.Free)
              {
                ExportCellContents += tmpCommand.Value;
              }
            }
          }
        }
      }
    }
    public List<DrawingFile> DrawingFiles { get { return drawingFiles; } set { drawingFiles = value; } }
    #endregion

    #region Method(s) - Static
    /// <summary>
    /// Prints the drawing to a PDF in folder, converts that PDF to a .ps2 file next to it, deletes
    /// the PDF and returns only the .ps2 file name, not the full path.
    /// </summary>
    public static string PrintToPostScript(Drawing drawingToPrint, DrawingHandler drawingHandler, string folder)
    {
      PrintAttributes printAttributes = new PrintAttributes();
      printAttributes.NumberOfCopies = 1;
      printAttributes.PrinterInstance = AppState.PrinterName;
      // The file name is the drawing mark with leading and trailing square brackets trimmed, so a
      // mark "[A12]" gives A12.pdf and A12.ps2.
      String fileName = drawingToPrint.Mark.Trim(new char[] { '[', ']' });
      String pdfPath = System.IO.Path.Combine(folder, fileName + ".pdf");
      String psPath = System.IO.Path.Combine(folder, fileName + ".ps2");
      // Printing uses the printer instance named in AppState and writes to pdfPath. The converter
      // below reads that file.
      drawingHandler.PrintDrawing(drawingToPrint, printAttributes, pdfPath);
      Process converter = new Process();
      converter.StartInfo.FileName = AppState.GhostscriptPath;
      // The converter executable comes from AppState.GhostscriptPath, and the arguments send its
      // output to psPath using the ps2write device.
      converter.StartInfo.Arguments = @"-q" + " -sDEVICE=ps2write -sOutputFile=\"" + psPath + "\"" + @" -f000-999";
      converter.StartInfo.Arguments = converter.StartInfo.Arguments + " -_3l\"" + pdfPath + "\"" + @" -c quit";
      // Exceptions from starting or waiting on the converter are caught and dropped, so the method
      // goes on to delete the PDF and return the name.
      try
      {
        converter.Start();
        converter.WaitForExit();
      }
      catch
      {
      }
      converter.Dispose();
      // The PDF is deleted even if conversion did not produce a .ps2 file.
      File.Delete(pdfPath);
      return fileName + ".ps2";
    }
    /// <summary>
    /// Rebuilds a drawing item from an XML node without a drawing. The ID, NAME and DESCRIPTION
    /// attributes must all be present, because a missing one makes the Value access throw.
    /// </summary>
    public static Drawing2 FromXml(XmlNode node, ExportImportSettings settings)
    {
      Drawing2 tmp = new Drawing2(settings);

      tmp.Id = node.Attributes["ID"].Value;
      tmp.Name = node.Attributes["NAME"].Value;
      tmp.ExportCellContents = node.Attributes["DESCRIPTION"].Value;

      // Only child elements named Part, Assembly or CastUnit are read, each with its matching file
      // state; children with other names are skipped.
      foreach (XmlNode tmpNodeChild in node.ChildNodes)
      {
        DrawingFile.FileState fileState = DrawingFile.FileState.Unknown;
        if (tmpNodeChild.Name == "Part") { fileState = DrawingFile.FileState.Part; }
        else if (tmpNodeChild.Name == "Assembly") { fileState = DrawingFile.FileState.Assembly; }
        else if (tmpNodeChild.Name == "CastUnit") { fileState = DrawingFile.FileState.CastUnit; }

        if (fileState != DrawingFile.FileState.Unknown)
        {
          DrawingFile file = DrawingFile.FromXml(tmpNodeChild, settings, fileState);
          // Files that DrawingFile.FromXml returns as null, or that fail IsValid, are left out of
          // DrawingFiles.
          if (file != null)
          {
            if (file.IsValid() == true)
            {
              tmp.DrawingFiles.Add(file);
            }
          }
        }
      }
      return tmp;
    }
    #endregion

    #region Method(s) - Public
    /// <summary>
    /// TeklaDrawing must already be set, since its type picks the branch. Multi drawings and any
    /// other drawing types add no rows.
    /// </summary>
    public void AddDrawingItems(Dictionary<String, WorkbookExporter> exporters, Tekla.Structures.Model.Model model, Dictionary<string, List<Tekla.Structures.Model.ModelObject>> modelObjectsBySet)
    {
      Type DrawingType = this.TeklaDrawing.GetType();
      if (DrawingType == typeof(SinglePartDrawing))
      {
        SinglePartDrawing tmpDrawing = this.TeklaDrawing as SinglePartDrawing;
        // SelectModelObject returns null for a missing part, which adds no rows.
        Tekla.Structures.Model.ModelObject tmpModelObject = model.SelectModelObject(tmpDrawing.PartIdentifier);
        if (tmpModelObject == null) { return; }
        // The set group comes from the SETNAME report property, with PROFILE as the fallback when
        // SETNAME is empty. The same rule applies in each branch.
        String strSetGroup = string.Empty;
        tmpModelObject.GetReportProperty("SETNAME", ref strSetGroup);
        if (strSetGroup == string.Empty) { tmpModelObject.GetReportProperty("PROFILE", ref strSetGroup); }
        AddSheetRows(exporters, modelObjectsBySet, strSetGroup);
      }
      else if (DrawingType == typeof(AssemblyDrawing))
      {
        AssemblyDrawing tmpDrawing = this.TeklaDrawing as AssemblyDrawing;
        // Assembly and cast unit drawings both load a model Assembly by identifier and then read
        // report properties from it.
        Tekla.Structures.Model.Assembly tmpModelAssembly = new Tekla.Structures.Model.Assembly();
        tmpModelAssembly.Identifier = tmpDrawing.AssemblyIdentifier;
        tmpModelAssembly.Select();
        String strSetGroup = String.Empty;
        tmpModelAssembly.GetReportProperty("SETNAME", ref strSetGroup);
        if (strSetGroup == string.Empty) { tmpModelAssembly.GetReportProperty("PROFILE", ref strSetGroup); }
        AddSheetRows(exporters, modelObjectsBySet, strSetGroup);
      }
      else if (DrawingType == typeof(CastUnitDrawing))
      {
        CastUnitDrawing tmpDrawing = this.TeklaDrawing as CastUnitDrawing;
        Tekla.Structures.Model.Assembly tmpModelAssembly = new Tekla.Structures.Model.Assembly();
        // A cast unit drawing is looked up through the Assembly class by its CastUnitIdentifier.
        tmpModelAssembly.Identifier = tmpDrawing.CastUnitIdentifier;
        tmpModelAssembly.Select();
        String strSetGroup = string.Empty;
        tmpModelAssembly.GetReportProperty("SETNAME", ref strSetGroup);
        if (strSetGroup == string.Empty) { tmpModelAssembly.GetReportProperty("PROFILE", ref strSetGroup); }
        AddSheetRows(exporters, modelObjectsBySet, strSetGroup);
      }
    }
    public override string ToString()
    {
      return "DRAWING";
    }
    #endregion

    #region Method(s) - Private
    /// <summary>
    /// Writes rows of [sheet, drawing Id] for each object grouped under setName. An empty set name
    /// or one not in modelObjectsBySet adds nothing.
    /// </summary>
    private void AddSheetRows(Dictionary<String, WorkbookExporter> exporters, Dictionary<string, List<Tekla.Structures.Model.ModelObject>> modelObjectsBySet, String setName)
    {
      if (setName != String.Empty)
      {
        if (modelObjectsBySet.ContainsKey(setName))
        {
          foreach (Tekla.Structures.Model.ModelObject tmpModelObject in modelObjectsBySet[setName])
          {
            Type TypeModelObject = tmpModelObject.GetType();
            String strSheet = String.Empty;
            // Objects whose SHEET user property is empty or unset are skipped.
            bool blPropertyFound = tmpModelObject.GetUserProperty("SHEET", ref strSheet);
            if (strSheet != String.Empty)
            {
              // The exporter is chosen by the object's exact type, and the exporters dictionary
              // must hold that key or the lookup throws. Objects of other types are skipped, so a
              // Beam with SHEET "S1" in a drawing with Id G adds the row [S1, G] to the beam
              // exporter.
              if (TypeModelObject == typeof(Tekla.Structures.Model.Beam)) { exporters["PA_DRAWINGITEMS_BEAM"].AddRow(new string[] { strSheet, Id }); }
              else if (TypeModelObject == typeof(Tekla.Structures.Model.ContourPlate)) { exporters["PA_DRAWINGITEMS_CONTOURPLATE"].AddRow(new string[] { strSheet, Id }); }
              else if (TypeModelObject == typeof(Tekla.Structures.Model.PolyBeam)) { exporters["PA_DRAWINGITEMS_POLYBEAM"].AddRow(new string[] { strSheet, Id }); }
              else if (TypeModelObject == typeof(Tekla.Structures.Model.Assembly)) { exporters["PA_DRAWINGITEMS_ASSEMBLY"].AddRow(new string[] { strSheet, Id }); }
            }
          }
        }
      }
      return;
    }
    #endregion
  }
}
