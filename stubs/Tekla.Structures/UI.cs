// Stand-in for the CAD host's model view, dialogs, help viewer, localization and advanced options
// (see Host.cs). The view is a renderer and is not rebuilt: GraphicsDrawer records what it is asked
// to draw. Advanced options are answered from the environment variable of the same name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures
{
    public static class AdvancedOptions
    {
        public static bool Get(string name, ref string value)
        {
            string found = Environment.GetEnvironmentVariable(name);
            if (found == null)
                return false;
            value = found;
            return true;
        }
    }
}

namespace Tekla.Structures.Model
{
    public class Polygon
    {
        public Polygon() { Points = new ArrayList(); }

        public ArrayList Points { get; set; }
    }
}

namespace Tekla.Structures.Model.UI
{
    public class Color
    {
        public Color() { }

        public Color(double red, double green, double blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public double Red { get; set; }
        public double Green { get; set; }
        public double Blue { get; set; }

        public override string ToString() { return Red + "," + Green + "," + Blue; }
    }

    public class GraphicsDrawer
    {
        /// <summary>What the view was asked to draw, one line a call.</summary>
        public static readonly List<string> Drawn = new List<string>();

        public bool DrawLineSegment(Point point1, Point point2, Color color)
        {
            Drawn.Add("line " + Text(point1) + " " + Text(point2) + " " + color);
            return true;
        }

        public bool DrawText(Point location, string text, Color color)
        {
            Drawn.Add("text " + Text(location) + " " + text + " " + color);
            return true;
        }

        private bool DrawFilledPolygon(ArrayList points, Color color)
        {
            List<string> corners = new List<string>();
            foreach (Point point in points)
                corners.Add(Text(point));
            Drawn.Add("polygon " + string.Join(" ", corners) + " " + color);
            return true;
        }

        private static string Text(Point point) { return "(" + point.X + "," + point.Y + "," + point.Z + ")"; }
    }
}

namespace Tekla.Structures.Dialog
{
    public static class HelpViewer
    {
        /// <summary>The topic last asked for.</summary>
        public static string LastTopic { get; private set; }

        public static void DisplayHelpTopic(string topic) { LastTopic = topic; }
    }

    /// <summary>The host's dialog localization; it holds no translations, so texts stay as they are.</summary>
    public class Localization
    {
        public Localization(string name) { }

        public string GetText(string text) { return text; }
    }
}

namespace Tekla.Structures.Dialog.UIControls
{
    /// <summary>The host's save/load bar for dialog settings.</summary>
    public class SaveLoad : UserControl
    {
        public enum HelpFileTypeEnum { General }

        public HelpFileTypeEnum HelpFileType { get; set; }
        public string SaveAsText { get; set; }
        public string UserDefinedHelpFilePath { get; set; }
        public string HelpUrl { get; set; }
        public string HelpKeyword { get; set; }

        public event EventHandler HelpOpenClicked;

        /// <summary>What the bar's help button does.</summary>
        public void ClickHelp()
        {
            if (HelpOpenClicked != null)
                HelpOpenClicked(this, EventArgs.Empty);
        }
    }
}
