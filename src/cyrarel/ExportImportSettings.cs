using System.Collections.Generic;

namespace cyrarel
{
  /// <summary>
  /// The options of one run, taken from the form: what to scan, which user-defined attributes to
  /// carry, how drawings are named, exported and kept, and how packages are sent.
  /// </summary>
  public class ExportImportSettings
  {
    public enum SendOptions { FTP, Mail, TransferService }

    public enum DrawingDataTypes { Name, Mark, Type, Title1, Title2, Title3, Title1Title2Title3, Comment, Custom }

    public enum DrawingUploadMethod { UploadFile, KeepLocalCopyWithoutUpload, KeepLocalCopyAndUpload }

    /// <summary>One piece of a custom drawing name or description.</summary>
    public class Command
    {
      public enum CommandType { UDA, Name, Mark, Title1, Title2, Title3, Type, Free }

      public Command(CommandType typeCommand, string value)
      {
        TypeCommand = typeCommand;
        Value = value;
      }

      public CommandType TypeCommand { get; set; }

      /// <summary>The attribute name of a UDA command, the text of a Free command.</summary>
      public string Value { get; set; }
    }

    public ExportImportSettings()
    {
      UDAInt = new List<string>();
      UDADouble = new List<string>();
      UDAString = new List<string>();
      PackageName = string.Empty;
      DrawingPackageName = string.Empty;
      DrawingKeepCopyPath = new Tekla.Structures.Model.Model().GetInfo().ModelPath;
      SendOption = SendOptions.Mail;
      DrawingPackageMethod = SendOptions.Mail;
      DrawingNameCommands = new List<Command>();
      DrawingDescriptionCommands = new List<Command>();
    }

    public bool GetBeams { get; set; }
    public bool GetPolyBeams { get; set; }
    public bool GetContourPlates { get; set; }
    public bool GetReferenceModels { get; set; }
    public List<string> UDAInt { get; set; }
    public List<string> UDADouble { get; set; }
    public List<string> UDAString { get; set; }
    public bool ShowLogFile { get; set; }
    public bool UseAllTeklaObject { get; set; }

    public string PackageName { get; set; }
    public SendOptions SendOption { get; set; }

    public DrawingDataTypes DrawingName { get; set; }
    public DrawingDataTypes DrawingDescription { get; set; }
    public List<Command> DrawingNameCommands { get; set; }
    public List<Command> DrawingDescriptionCommands { get; set; }
    public bool DrawingExportAsCurrent { get; set; }
    public bool DrawingCreatePackage { get; set; }
    public string DrawingPackageName { get; set; }
    public SendOptions DrawingPackageMethod { get; set; }
    public DrawingUploadMethod DrawingKeepLocal { get; set; }
    public string DrawingKeepCopyPath { get; set; }
    public bool DrawingExportDWG { get; set; }
    public bool DrawingExportDXF { get; set; }
    public bool DrawingExportPDF { get; set; }

    /// <summary>
    /// Turns a name expression into commands: ${NAME}, ${MARK}, ${TITLE1}, ${TITLE2}, ${TITLE3} and
    /// ${TYPE}, in any case, take that part of the drawing; any other ${X} reads the user-defined
    /// attribute X; the text between them is taken as it stands. An unclosed ${ is text.
    /// </summary>
    public List<Command> ParseExpression(string expression)
    {
      List<Command> commands = new List<Command>();
      int position = 0;
      while (position < expression.Length)
      {
        int start = expression.IndexOf("${", position);
        int end = start < 0 ? -1 : expression.IndexOf('}', start + 2);
        if (end < 0)
        {
          commands.Add(new Command(Command.CommandType.Free, expression.Substring(position)));
          break;
        }
        if (start > position)
          commands.Add(new Command(Command.CommandType.Free, expression.Substring(position, start - position)));
        string name = expression.Substring(start + 2, end - start - 2);
        Command.CommandType type = Command.CommandType.UDA;
        foreach (Command.CommandType named in new[] { Command.CommandType.Name, Command.CommandType.Mark, Command.CommandType.Title1, Command.CommandType.Title2, Command.CommandType.Title3, Command.CommandType.Type })
        {
          if (string.Equals(name, named.ToString(), System.StringComparison.OrdinalIgnoreCase))
            type = named;
        }
        commands.Add(new Command(type, name));
        position = end + 1;
      }
      return commands;
    }
  }
}
