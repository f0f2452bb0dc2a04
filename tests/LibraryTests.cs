using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;
using Xunit;
using cs_net_lib;
using cyrarel;

using Polygon = Tekla.Structures.Model.Polygon;

public class RelaticsLogTests
{
    [Fact]
    public void EntriesAreSavedNewestFirstAndAtMostThirty()
    {
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        Environment.SetEnvironmentVariable("HOST_MODEL_FOLDER", folder);
        try
        {
            Tekla.Structures.Model.Model model = new Tekla.Structures.Model.Model();
            new RelaticsLog { TypeOperation = RelaticsLog.OperationType.Export }.SaveResult(model);
            new RelaticsLog { TypeOperation = RelaticsLog.OperationType.Import }.SaveResult(model);

            string text = new RelaticsLog().GetMessage(model);
            Assert.True(File.Exists(Path.Combine(folder, "S47084")));
            Assert.StartsWith("S47131", text);
            Assert.Equal(2, Regex.Matches(text, "S47325").Count);
            Assert.True(text.IndexOf("S47156") > text.IndexOf("S47131"));

            for (int i = 0; i < 31; i++)
                new RelaticsLog().SaveResult(model);
            Assert.Equal(30, Regex.Matches(new RelaticsLog().GetMessage(model), "S47325").Count);
        }
        finally
        {
            Environment.SetEnvironmentVariable("HOST_MODEL_FOLDER", null);
            Directory.Delete(folder, true);
        }
    }
}

public class DrawingHelperTests
{
    private static List<Point> Triangle()
    {
        return new List<Point> { new Point(0, 0, 0), new Point(2, 0, 0), new Point(2, 2, 0) };
    }

    [Fact]
    public void PolygonDrawsOneSegmentAPointWithTheLabelAsked()
    {
        GraphicsDrawer.Drawn.Clear();
        UI.DrawPolygon(Triangle(), UI.red, UI.DrawPolygonTextType.InputTextAndPointIndex, "A");
        Assert.Equal(3, GraphicsDrawer.Drawn.Count(d => d.StartsWith("line")));
        Assert.Contains(GraphicsDrawer.Drawn, d => d.StartsWith("line (2,2,0) (0,0,0)"));
        Assert.Contains(GraphicsDrawer.Drawn, d => d.Contains("●A-2"));

        GraphicsDrawer.Drawn.Clear();
        UI.DrawPolygon(Triangle(), UI.red, UI.DrawPolygonTextType.PointIndex);
        Assert.Contains(GraphicsDrawer.Drawn, d => d.Contains("●1 "));
        GraphicsDrawer.Drawn.Clear();
        UI.DrawPolygon(Triangle(), UI.red, UI.DrawPolygonTextType.InputText, "B");
        Assert.Equal(3, GraphicsDrawer.Drawn.Count(d => d.Contains("●B ")));
        GraphicsDrawer.Drawn.Clear();
        UI.DrawPolygon(Triangle(), UI.red);
        Assert.DoesNotContain(GraphicsDrawer.Drawn, d => d.StartsWith("text"));
    }

    [Fact]
    public void PolygonsAndSegmentsConvertAsTheDrawersUseThem()
    {
        Polygon polygon = Geo.ConvertPolygon(Triangle());
        Assert.Equal(3, polygon.Points.Count);

        GraphicsDrawer.Drawn.Clear();
        Assert.True(UI.DrawFilledPolygon(polygon, UI.blue));
        Assert.Equal(new[] { "polygon (0,0,0) (2,0,0) (2,2,0) 0,0,1", "polygon (2,2,0) (2,0,0) (0,0,0) 0,0,1" }, GraphicsDrawer.Drawn);
        Assert.Equal(3, polygon.Points.Count);

        GraphicsDrawer.Drawn.Clear();
        UI.DrawLine(new LineSegment(new Point(0, 0, 0), new Point(4, 2, 0)), "mid");
        Assert.Contains("text (2,1,0) ●mid 1,0,0", GraphicsDrawer.Drawn);
    }
}

public class HelpForm : Form
{
}

public class FormHelperTests
{
    [Fact]
    public void HelpFileIsTakenFromTheFirstFolderThatHoldsIt()
    {
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        string extension = Directory.CreateDirectory(Path.Combine(root, "extension")).FullName;
        string firm = Directory.CreateDirectory(Path.Combine(root, "firm")).FullName;
        string data = Directory.CreateDirectory(Path.Combine(root, "data", "ExtensionEx")).FullName;
        string name = typeof(HelpForm).Assembly.GetName().Name + ".chm";
        File.WriteAllText(Path.Combine(firm, name), "help");
        File.WriteAllText(Path.Combine(data, name), "help");
        Environment.SetEnvironmentVariable("XS_EXTENSION_FOLDER", extension);
        Environment.SetEnvironmentVariable("XS_FIRM", firm);
        Environment.SetEnvironmentVariable("XSDATADIR", Path.Combine(root, "data"));
        try
        {
            using (HelpForm form = new HelpForm())
            {
                HelpProvider provider = new HelpProvider();
                SaveLoad saveLoad = new SaveLoad();
                new UIHelp(form, provider, saveLoad, "topic");
                form.Show();

                Assert.Equal(Path.Combine(firm, name), provider.HelpNamespace);
                Assert.Equal(provider.HelpNamespace, saveLoad.HelpUrl);
                Assert.Equal("topic", saveLoad.HelpKeyword);
                saveLoad.ClickHelp();
                Assert.Equal("topic", HelpViewer.LastTopic);
            }
        }
        finally
        {
            foreach (string option in new[] { "XS_EXTENSION_FOLDER", "XS_FIRM", "XSDATADIR" })
                Environment.SetEnvironmentVariable(option, null);
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void FormWithoutSavedPositionOpensAtAFifthOfTheWorkingArea()
    {
        using (HelpForm form = new HelpForm())
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Tekla\CS_APP" + form.ToString().Split(',')[0], false);
            new UIPosition(form, false);
            form.Show();

            System.Drawing.Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Assert.Equal(new System.Drawing.Point(area.Left + area.Width / 5, area.Top + area.Height / 5), form.Location);
        }
    }
}
