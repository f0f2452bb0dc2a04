using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;
using cs_net_lib;

/// <summary>
/// Draws through cs_net_lib.UI and prints what the host stand-in was asked to draw, then shows a
/// GroupDataGridView whose first two columns repeat, so the merged cells can be seen.
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        UI.DrawPolygon(new List<Point> { new Point(0, 0, 0), new Point(1000, 0, 0), new Point(1000, 500, 0) }, UI.green, UI.DrawPolygonTextType.InputTextAndPointIndex, "P");
        UI.DrawLine(new LineSegment(new Point(0, 0, 0), new Point(0, 800, 0)), "edge");
        UI.DrawPlane("plane");
        foreach (string drawn in GraphicsDrawer.Drawn)
            Console.WriteLine(drawn);

        GroupDataGridView.GroupDataGridView grid = new GroupDataGridView.GroupDataGridView();
        grid.Dock = DockStyle.Fill;
        grid.AllowUserToAddRows = false;
        grid.Columns.Add("building", "Building");
        grid.Columns.Add("floor", "Floor");
        grid.Columns.Add("part", "Part");
        grid.Rows.Add("A", "1", "Beam 1");
        grid.Rows.Add("A", "1", "Beam 2");
        grid.Rows.Add("A", "2", "Plate 1");
        grid.Rows.Add("B", "2", "Beam 3");
        grid.Rows.Add("B", "2", "Beam 4");

        Form form = new Form { Text = "GroupDataGridView", Width = 500, Height = 300 };
        form.Controls.Add(grid);
        Application.Run(form);
    }
}
