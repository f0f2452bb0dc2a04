/*
 * Times the phases of a model operation and keeps a running text log of them in the model's
 * folder. Callers set the Start and End stamps and the part count, then call SaveResult.
 * SaveResult reads the existing log into events, puts a newly formatted summary in front, and
 * writes all events back joined by a separator. The file therefore holds the newest entry first
 * and at most thirty entries, because entries after the twenty-ninth are not read back in.
 * GetMessage returns the file's text unchanged for display.
 */
namespace cyrarel {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Tekla.Structures.Model;
    using TSM = Tekla.Structures.Model;
    using System.IO;

    public class RelaticsLog
    {
        /// <summary>
        /// One entry of the log; Text starts empty so an event never holds null when
        /// CreateLogString joins the entries.
        /// </summary>
        public class LogEvent
        {
            public LogEvent()
            { 
                this.Text = string.Empty;
            }

            public string Text { get; set; }
        }
        
        /// <summary>
        /// Selects the header line and the extra timings in CreateLogText; GetPackagesInfo has no
        /// branch there, so its entry gets only the three common durations and no header.
        /// </summary>
        public enum OperationType
        {
            Import,
            Export,
            ExportDrawings,
            GetPackagesInfo,
            CreatingPackages
        }

        /// <summary>
        /// Entries in file order, newest first; ReadLogFile replaces the list on every save, so
        /// entries from an earlier call are not kept twice.
        /// </summary>
        private List<LogEvent> Events;
        private DateTime _EndComparingModel;
        private DateTime _EndImportExport;
        private DateTime _EndOperation;
        private DateTime _EndScanRelaticsModel;
        private DateTime _EndScanTeklaModel;
        private DateTime _EndSendingData;
        private string _FilePath;
        private int _NumberOfExportedParts;
        private bool _SaveLog;
        private DateTime _StartComparingModel;
        private DateTime _StartImportExport;
        private DateTime _StartOperation;
        private DateTime _StartScanRelaticsModel;
        private DateTime _StartScanTeklaModel;
        private DateTime _StartSendingData;
        private OperationType _TypeOperation;

        private const string FILE_NAME = "CyraRel_Export_Import_ML045_log.txt";
        /// <summary>
        /// Cap on entries in the written file: CreateLogEvents stops at one fewer so the new entry
        /// fits, e.g. 29 old plus 1 new gives 30.
        /// </summary>
        private const int MAX_NUMBER_OF_EVENTS = 30;
        private const string SEPARETOR = "---------------------------------------------------------------------------------------";
                
        /// <summary>
        /// Each Start/End pair brackets one phase and CreateLogText subtracts Start from End; a
        /// pair that is never set keeps the DateTime default on both sides and shows as 0 minutes
        /// and 0 seconds.
        /// </summary>
        public DateTime EndComparingModel
        { get { return this._EndComparingModel; } set { this._EndComparingModel = value; } }
        public DateTime EndImportExport
        { get { return this._EndImportExport; } set { this._EndImportExport = value; } }
        public DateTime EndOperation
        { get { return this._EndOperation; } set { this._EndOperation = value; } }
        public DateTime EndScanRelaticsModel
        { get { return this._EndScanRelaticsModel; } set { this._EndScanRelaticsModel = value; } }
        public DateTime EndScanTeklaModel
        { get { return this._EndScanTeklaModel; } set { this._EndScanTeklaModel = value; } }
        public DateTime EndSendingData
        { get { return this._EndSendingData; } set { this._EndSendingData = value; } }
        public int NumberOfExportedParts
        { get { return this._NumberOfExportedParts; } set { this._NumberOfExportedParts = value; } }
        public bool SaveLog
        { get { return this._SaveLog; } set { this._SaveLog = value; } }
        public DateTime StartComparingModel
        { get { return this._StartComparingModel; } set { this._StartComparingModel = value; } }
        public DateTime StartImportExport
        { get { return this._StartImportExport; } set { this._StartImportExport = value; } }
        public DateTime StartOperation
        { get { return this._StartOperation; } set { this._StartOperation = value; } }
        public DateTime StartScanRelaticsModel
        { get { return this._StartScanRelaticsModel; } set { this._StartScanRelaticsModel = value; } }
        public DateTime StartScanTeklaModel
        { get { return this._StartScanTeklaModel; } set { this._StartScanTeklaModel = value; } }
        public DateTime StartSendingData
        { get { return this._StartSendingData; } set { this._StartSendingData = value; } }
        public OperationType TypeOperation
        {get { return this._TypeOperation; }set { this._TypeOperation = value;}}

        /// <summary>
        /// Logging is on by default, so SaveResult writes unless a caller sets SaveLog to false;
        /// the operation defaults to Export.
        /// </summary>
        public RelaticsLog()
        {
            this.StartOperation = new DateTime();
            this.StartScanRelaticsModel = new DateTime();
            this.StartScanTeklaModel = new DateTime();
            this.StartComparingModel = new DateTime();
            this.StartImportExport = new DateTime();
            this.StartSendingData = new DateTime();
            this.EndSendingData = new DateTime();
            this.EndImportExport = new DateTime();
            this.EndComparingModel = new DateTime();
            this.EndScanTeklaModel = new DateTime();
            this.EndScanRelaticsModel = new DateTime();
            this.EndOperation = new DateTime();
            this.TypeOperation = OperationType.Export;
            this.NumberOfExportedParts = 0;
            this.SaveLog = true;
            this.Events = new List<LogEvent>();
        }

        /// <summary>
        /// Formats the summary for one run. It writes a header with the start time for four of the
        /// operation types, then the total, Tekla scan and Relatics scan durations, then the
        /// durations and counts for the chosen type. With SaveLog off it returns an event with
        /// empty text.
        /// </summary>
        private LogEvent CreateLogText(TSM.Model tsmodel)
        {
            LogEvent le = new LogEvent();

            StringBuilder sb = new StringBuilder();

            if (this.SaveLog)
            {
                string LogFilePath = Path.Combine(tsmodel.GetInfo().ModelPath, StringResources.LookupString(47084));

                if (this.TypeOperation == OperationType.Export)
                    sb.Append(StringResources.LookupString(47156) + this.StartOperation.ToString(StringResources.LookupString(47143)) + Environment.NewLine);
                else if (this.TypeOperation == OperationType.Import)
                    sb.Append(StringResources.LookupString(47131) + this.StartOperation.ToString(StringResources.LookupString(47143)) + Environment.NewLine);
                else if (this.TypeOperation == OperationType.ExportDrawings)
                    sb.Append(StringResources.LookupString(47110) + this.StartOperation.ToString(StringResources.LookupString(47143)) + Environment.NewLine);
                else if (this.TypeOperation == OperationType.CreatingPackages)
                    sb.Append(StringResources.LookupString(47222) + this.StartOperation.ToString(StringResources.LookupString(47143)) + Environment.NewLine);


                // Each duration is split into whole minutes and seconds rounded to two decimals,
                // e.g. 2.5125 minutes gives 2 minutes and 30.75 seconds. The minutes are counted
                // after the rounding, so the seconds never show 60.
                double TotalMinutes = this.EndOperation.Subtract(this.StartOperation).TotalMinutes;
                double Minutes = Math.Floor(Math.Round(TotalMinutes * 60, 2) / 60);
                // Seconds come from the unrounded total minus the whole minutes, e.g. 0.99999
                // minutes rounds to 60.00 seconds, so Minutes is 1 and Seconds is round(-0.0006,
                // 2), which is zero.
                double Seconds = Math.Round((TotalMinutes - Minutes) * 60, 2);
                sb.Append(StringResources.LookupString(47211) + Minutes.ToString() + StringResources.LookupString(47190) + Seconds.ToString() + StringResources.LookupString(47192) + Environment.NewLine);

                TotalMinutes = this.EndScanTeklaModel.Subtract(this.StartScanTeklaModel).TotalMinutes;
                Minutes = Math.Floor(Math.Round(TotalMinutes * 60, 2) / 60);
                Seconds = Math.Round((TotalMinutes - Minutes) * 60, 2);
                sb.Append(StringResources.LookupString(47171) + Minutes.ToString() + StringResources.LookupString(47190) + Seconds.ToString() + StringResources.LookupString(47192) + Environment.NewLine);

                TotalMinutes = this.EndScanRelaticsModel.Subtract(this.StartScanRelaticsModel).TotalMinutes;
                Minutes = Math.Floor(Math.Round(TotalMinutes * 60, 2) / 60);
                Seconds = Math.Round((TotalMinutes - Minutes) * 60, 2);
                sb.Append(StringResources.LookupString(47280) + Minutes.ToString() + StringResources.LookupString(47190) + Seconds.ToString() + StringResources.LookupString(47192) + Environment.NewLine);
                
                // Export adds the comparing, import/export and sending durations plus the part
                // count; Import adds the comparing and import/export durations, with its own label
                // for the import/export line, plus the part count.
                if (this.TypeOperation == OperationType.Export)
                {                    
                    TotalMinutes = this.EndComparingModel.Subtract(this.StartComparingModel).TotalMinutes;
                    Minutes = Math.Floor(Math.Round(TotalMinutes * 60, 2) / 60);
                    Seconds = Math.Round((TotalMinutes - Minutes) * 60, 2);
                    sb.Append(StringResources.LookupString(47275) + Minutes.ToString() + StringResources.LookupString(47190) + Seconds.ToString() + StringResources.LookupString(47192) + Environment.NewLine);
               
                    TotalMinutes = this.EndImportExport.Subtract(this.StartImportExport).TotalMinutes;
                    Minutes = Math.Floor(Math.Round(TotalMinutes * 60, 2) / 60);
                    Seconds = Math.Round((TotalMinutes - Minutes) * 60, 2);
                    sb.Append(StringResources.LookupString(47256) + Minutes.ToString() + StringResources.LookupString(47190) + Seconds.ToString() + StringResources.LookupString(47192) + Environment.NewLine);
               
                    TotalMinutes = this.EndSendingData.Subtract(this.StartSendingData).TotalMinutes;
                    Minutes = Math.Floor(Math.Round(TotalMinutes * 60, 2) / 60);
                    Seconds = Math.Round((TotalMinutes - Minutes) * 60, 2);
                    sb.Append(StringResources.LookupString(47242) + Minutes.ToString() + StringResources.LookupString(47190) + Seconds.ToString() + StringResources.LookupString(47192) + Environment.NewLine);
                    
                    sb.Append(StringResources.LookupString(47356) + this.NumberOfExportedParts.ToString() + Environment.NewLine);
                }
                else if (this.TypeOperation == OperationType.Import)
                {
                    TotalMinutes = this.EndComparingModel.Subtract(this.StartComparingModel).TotalMinutes;
                    Minutes = Math.Floor(Math.Round(TotalMinutes * 60, 2) / 60);
                    Seconds = Math.Round((TotalMinutes - Minutes) * 60, 2);
                    sb.Append(StringResources.LookupString(47275) + Minutes.ToString() + StringResources.LookupString(47190) + Seconds.ToString() + StringResources.LookupString(47192) + Environment.NewLine);
               
                    TotalMinutes = this.EndImportExport.Subtract(this.StartImportExport).TotalMinutes;
                    Minutes = Math.Floor(Math.Round(TotalMinutes * 60, 2) / 60);
                    Seconds = Math.Round((TotalMinutes - Minutes) * 60, 2);
                    sb.Append(StringResources.LookupString(47315) + Minutes.ToString() + StringResources.LookupString(47190) + Seconds.ToString() + StringResources.LookupString(47192) + Environment.NewLine);
                    
                    sb.Append(StringResources.LookupString(47356) + this.NumberOfExportedParts.ToString() + Environment.NewLine);
                }
                else if (this.TypeOperation == OperationType.ExportDrawings)
                {
                    TotalMinutes = this.EndSendingData.Subtract(this.StartSendingData).TotalMinutes;
                    Minutes = Math.Floor(Math.Round(TotalMinutes * 60, 2) / 60);
                    Seconds = Math.Round((TotalMinutes - Minutes) * 60, 2);
                    sb.Append(StringResources.LookupString(47242) + Minutes.ToString() + StringResources.LookupString(47190) + Seconds.ToString() + StringResources.LookupString(47192) + Environment.NewLine);
                }
                else if (this.TypeOperation == OperationType.CreatingPackages)
                {
                    TotalMinutes = this.EndSendingData.Subtract(this.StartSendingData).TotalMinutes;
                    Minutes = Math.Floor(Math.Round(TotalMinutes * 60, 2) / 60);
                    Seconds = Math.Round((TotalMinutes - Minutes) * 60, 2);
                    sb.Append(StringResources.LookupString(47242) + Minutes.ToString() + StringResources.LookupString(47190) + Seconds.ToString() + StringResources.LookupString(47192) + Environment.NewLine);
                }

                le.Text = sb.ToString();
            }

            return le;
        }

        /// <summary>
        /// Splits the whole log text on the separator string that CreateLogString writes after each
        /// entry, dropping empty pieces and pieces that are only a newline.
        /// </summary>
        private void CreateLogEvents(string path)
        {
            string[] SeparetedMessages = path.Split(new string[] { StringResources.LookupString(47325) }, StringSplitOptions.RemoveEmptyEntries);

            for(int i = 0; i < SeparetedMessages.Length;i++)
            {
                if (SeparetedMessages[i] != Environment.NewLine)
                {
                    // A piece whose first characters match the newline, as left by the newline
                    // written after each separator, has that newline cut off before it becomes an
                    // event.
                    int length = Math.Min(SeparetedMessages[i].Length, Environment.NewLine.Length);

                    bool eq = true;
                        
                    for (int j = 0; j < length; j++ )
                    {
                        eq &= (SeparetedMessages[i][j] == Environment.NewLine[j]);
                    }
                    
                    if (eq)
                    {
                        SeparetedMessages[i] = SeparetedMessages[i].Substring(Environment.NewLine.Length);
                    }

                    LogEvent le = new LogEvent();

                    le.Text = SeparetedMessages[i];

                    this.Events.Add(le);

                    // Stops once 29 events are held, leaving room for the entry that SaveResult
                    // inserts at index 0.
                    if (this.Events.Count >= MAX_NUMBER_OF_EVENTS - 1)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes every event followed by the separator and a newline, the same form that
        /// CreateLogEvents splits, so a file read back yields the same entries.
        /// </summary>
        private string CreateLogString()
        {
            string result = string.Empty;

            foreach (LogEvent le in this.Events)
            {
                result += le.Text;

                result += StringResources.LookupString(47325) + Environment.NewLine;
            }

            return result;
        }

        /// <summary>
        /// Returns the stored log text as is, or an empty string when the file does not exist yet.
        /// </summary>
        public string GetMessage(TSM.Model model)
        {
            string text = string.Empty;

            string LogFilePath = Path.Combine(model.GetInfo().ModelPath, StringResources.LookupString(47084));

            if (File.Exists(LogFilePath))
            {
                text = File.ReadAllText(LogFilePath);
            }

            return text;
        }

        /// <summary>
        /// Order matters: ReadLogFile must reset and fill Events before the new entry is inserted
        /// first, and the file is then overwritten with the whole list. Nothing is read or written
        /// when SaveLog is false.
        /// </summary>
        public void SaveResult(TSM.Model model)
        {
            if (this.SaveLog)
            {
                string LogFilePath = Path.Combine(model.GetInfo().ModelPath, StringResources.LookupString(47084));

                this.ReadLogFile(model);

                this.Events.Insert(0, this.CreateLogText(model));

                File.WriteAllText(LogFilePath, this.CreateLogString());
            }
        }

        /// <summary>
        /// Starts a fresh list each time so repeated saves do not add old entries twice; a missing
        /// file leaves the list empty, and the new entry becomes the only one.
        /// </summary>
        private void ReadLogFile(TSM.Model model)
        {
            this.Events = new List<LogEvent>();

            string LogFilePath = Path.Combine(model.GetInfo().ModelPath, StringResources.LookupString(47084));

            if (File.Exists(LogFilePath))
            {
                this.CreateLogEvents(File.ReadAllText(LogFilePath));
            }
        }
    }
}
