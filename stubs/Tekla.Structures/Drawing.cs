// Stand-in for the CAD host's drawings, drawing handler and printer catalogue (see Host.cs). The
// printer catalogue is read from the plain text file printers.txt in the model folder, one printer
// name a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Tekla.Structures.Drawing
{
    public abstract class Drawing
    {
        private readonly Dictionary<string, object> userProperties = new Dictionary<string, object>();

        protected Drawing()
        {
            Identifier = Host.NewIdentifier();
            Name = Mark = Title1 = Title2 = Title3 = string.Empty;
        }

        /// <summary>Not public: the program reads it by reflection.</summary>
        internal Identifier Identifier { get; set; }

        public string Name { get; set; }
        public string Mark { get; set; }
        public string Title1 { get; set; }
        public string Title2 { get; set; }
        public string Title3 { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime ModificationDate { get; set; }

        public bool SetUserProperty(string name, object value)
        {
            userProperties[name] = value;
            return true;
        }

        public bool GetUserProperty(string name, ref string value) { return Get(name, ref value); }
        public bool GetUserProperty(string name, ref double value) { return Get(name, ref value); }
        public bool GetUserProperty(string name, ref int value) { return Get(name, ref value); }

        private bool Get<T>(string name, ref T value)
        {
            object stored;
            if (!userProperties.TryGetValue(name, out stored) || !(stored is T))
                return false;
            value = (T)stored;
            return true;
        }
    }

    public class SinglePartDrawing : Drawing
    {
        public SinglePartDrawing(Identifier partIdentifier) { PartIdentifier = partIdentifier; }
        public Identifier PartIdentifier { get; set; }
    }

    public class AssemblyDrawing : Drawing
    {
        public AssemblyDrawing(Identifier assemblyIdentifier) { AssemblyIdentifier = assemblyIdentifier; }
        public Identifier AssemblyIdentifier { get; set; }
    }

    public class CastUnitDrawing : Drawing
    {
        public CastUnitDrawing(Identifier castUnitIdentifier) { CastUnitIdentifier = castUnitIdentifier; }
        public Identifier CastUnitIdentifier { get; set; }
    }

    public class MultiDrawing : Drawing { }

    public class GADrawing : Drawing { }

    public class DrawingEnumerator : ListEnumerator<Drawing>
    {
        public DrawingEnumerator(List<Drawing> drawings) : base(drawings) { }
    }

    public class DrawingSelector
    {
        public DrawingEnumerator GetSelected() { return new DrawingEnumerator(new List<Drawing>(DrawingHandler.Selected)); }
    }

    public class PrintAttributes
    {
        public int NumberOfCopies { get; set; }
        public string PrinterInstance { get; set; }
    }

    public class DrawingHandler
    {
        /// <summary>The drawings selected in the host's drawing list.</summary>
        public static readonly List<Drawing> Selected = new List<Drawing>();

        public bool GetConnectionStatus() { return true; }

        public DrawingSelector GetDrawingSelector() { return new DrawingSelector(); }

        /// <summary>A device: writes a file naming the drawing and the printer to the path given.</summary>
        public bool PrintDrawing(Drawing drawing, PrintAttributes attributes, string path)
        {
            File.WriteAllText(path, drawing.Mark + "\t" + attributes.PrinterInstance + "\t" + attributes.NumberOfCopies);
            return true;
        }
    }
}

namespace Tekla.Structures.Catalogs
{
    public class PrinterItem
    {
        public string Name { get; set; }
    }

    public class PrinterItemEnumerator : ListEnumerator<PrinterItem>
    {
        public PrinterItemEnumerator(List<PrinterItem> items) : base(items) { }
    }

    public class CatalogHandler
    {
        public bool GetConnectionStatus() { return true; }

        public PrinterItemEnumerator GetPrinterItems()
        {
            List<PrinterItem> items = new List<PrinterItem>();
            string path = Path.Combine(Host.ModelFolder, "printers.txt");
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    if (line.Trim() != string.Empty)
                        items.Add(new PrinterItem { Name = line.Trim() });
                }
            }
            return new PrinterItemEnumerator(items);
        }
    }
}
