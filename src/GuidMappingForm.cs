/*
 * Shows a grid that links each assembly item from the model scan to one Tekla object GUID, and
 * lets the user change, clear and commit those links. When the form is shown,
 * apply_filter_diaplay_assemblies runs a synchronous scan through the coordinator, fills
 * full_list_assemblies_data and adds one row per item. Context-menu handlers change the Tekla GUID
 * column, mark the row as changed and recolour the grid. Row colour is shared state: white means a
 * unique link, yellow means no link and red means a duplicate. OnFormClosing writes back only rows
 * that are changed and white.
 */
using cs_net_lib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Ts = Tekla.Structures;
using Tss = Tekla.Structures.Model;


class GuidMappingForm : Form
{
    #region Private

    /// <summary>
    /// Model connection. It is null until the form's Shown handler creates it, so the selection and
    /// close handlers depend on the grid having been loaded first.
    /// </summary>
    private Tss.Model tss_model;
    private CSLocalization localization;
    private ModelDocument parent_data;
    /// <summary>
    /// Scanned items keyed by the value shown in grid column 2. Every write-back looks up that
    /// column's text here, so the key must exist or the indexer throws.
    /// </summary>
    private Dictionary<string, ExportItem> full_list_assemblies_data;
    private ModelSyncCoordinator coordinator;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Outer layout panel. Its Paint handler draws the waiting text, which shows only while the
    /// grid is hidden.
    /// </summary>
    private System.Windows.Forms.TableLayoutPanel ly_base;
    private System.Windows.Forms.DataGridView dataGridView;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem menuSelectInModel;
    private System.Windows.Forms.ToolStripMenuItem menuSelectFromSelection;
    private System.Windows.Forms.ToolStripMenuItem menuClear;
    /// <summary>
    /// Grid column order is fixed and read by index everywhere: 0 item name, 1 item ToString, 2
    /// item Id, 3 Tekla GUID, 4 hidden bool changed flag.
    /// </summary>
    private System.Windows.Forms.DataGridViewTextBoxColumn columnCategory;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnAssemblyGuid;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnTeklaGuid;
    private System.Windows.Forms.DataGridViewTextBoxColumn columnChanged;

    /// <summary>
    /// Remembers the first row that holds a given Tekla GUID, so _updateColorRow can paint that row
    /// red once a second row with the same GUID turns up.
    /// </summary>
    class GuidRowInfo
    {
        private string _guid;
        private int _row;
        private bool _row_changed;

        /// <summary>
        /// IsPending starts true, meaning the first row has not yet been painted as a duplicate.
        /// </summary>
        public GuidRowInfo(int text_gui_row, string text_gui)
        {
            RowIndex = text_gui_row;
            Guid = text_gui;
            IsPending = true;
        }

        public string Guid
        {
            get { return _guid; }
            protected set
            {
                _guid = value;
            }
        }

        public int RowIndex
        {
            get { return _row; }
            protected set
            {
                _row = value;
            }
        }


        /// <summary>
        /// Cleared by _updateColorRow after it repaints the first row red, so later duplicates of
        /// the same GUID do not repaint it again.
        /// </summary>
        public bool IsPending
        {
            get { return _row_changed; }
            set
            {
                _row_changed = value;
            }
        }
    }


    /// <summary>
    /// Paints every cell of one row. OnFormClosing later reads cell 0's colour, so all cells must
    /// stay in step.
    /// </summary>
    private void _displayColoredCell(DataGridView dataGridView, int idRow, Color color)
    {
        foreach (DataGridViewCell dg_cell in dataGridView.Rows[idRow].Cells)
        {
            dg_cell.Style.BackColor = color;
        }
    }

    /// <summary>
    /// update row coloration
    /// </summary>
    private void _updateColorRow()
    {
        // Holds one entry per distinct Tekla GUID seen so far in this pass. Each row does a linear
        // search of it.
        List<GuidRowInfo> guid_unique_list = new List<GuidRowInfo>();

        for (int i = 0; i < this.dataGridView.RowCount; i++)
        {
            string guid = this.dataGridView.Rows[i].Cells[3].Value as string;

            // Rows with an empty Tekla GUID skip duplicate tracking and end up yellow at the
            // bottom of the loop.
            if (guid != string.Empty)
            {
                // Each linked row is reset to white first, so a row that stopped being a duplicate
                // loses its red.
                this._displayColoredCell(this.dataGridView, i, Color.White); // by default

                GuidRowInfo r = null;

                foreach (GuidRowInfo tmp in guid_unique_list) { if (tmp.Guid == guid) { r = tmp; break; } }

                if (r == null)
                {
                    guid_unique_list.Add(new GuidRowInfo(i, guid));
                    continue;
                }

                // A repeated GUID marks the current row red. For rows with GUIDs A, B, A and
                // empty, row 0 turns white then red, row 1 stays white, row 2 is red and row 3 is
                // yellow.
                this._displayColoredCell(this.dataGridView, i, Color.Red);

                if (r.IsPending)
                {
                    this._displayColoredCell(this.dataGridView, r.RowIndex, Color.Red);
                    r.IsPending = false;
                }

                continue;
            }

            this._displayColoredCell(this.dataGridView, i, Color.Yellow);

        }
    }

    /// <summary>
    /// Removes the selected row's link. It drops the Tekla GUID from the item's list property,
    /// empties the cell, flags the row as changed and blanks the attribute stored on the Tekla
    /// object.
    /// </summary>
    void dataGridView_ClearCell_Click(object sender, EventArgs e)
    {
        // MultiSelect is off in the grid, so only SelectedRows[0] is ever used.
        int nbRow = this.dataGridView.SelectedRows.Count;

        if (nbRow > 0)
        {

            string tss_guid = this.dataGridView.SelectedRows[0].Cells[3].Value as string;

            if (tss_guid != string.Empty)
            {
                string assembly_guid = this.dataGridView.SelectedRows[0].Cells[2].Value as string;
                _clearUserAttributElement(tss_guid, assembly_guid);

                this.dataGridView.SelectedRows[0].Cells[3].Value = string.Empty;
                this.dataGridView.SelectedRows[0].Cells[4].Value = true;
                this._updateColorRow();

                // The cell is cleared before this lookup, so the grid updates even when the GUID
                // no longer resolves in the model.
                Ts.Identifier tss_ident = this.tss_model.GetIdentifierByGUID(tss_guid);

                if (tss_ident == null) { return; }
                if (tss_ident.IsValid() == false) { return; }

                // The Beam is never inserted or selected. It only carries the identifier so
                // SetUserProperty can write an empty value on the existing object.
                Tss.Beam dummy_to_use_setusername = new Tss.Beam();
                dummy_to_use_setusername.Identifier = tss_ident;
                dummy_to_use_setusername.SetUserProperty(StringResources.LookupString(47477), string.Empty);
            }
        }
    }

    /// <summary>
    /// Lets the user pick one object in the model and link it to the selected row. The while loop
    /// always ends with a break, so it runs at most once.
    /// </summary>
    void selectRelaticsInTekla_Click(object sender, System.EventArgs e)
    {
        try
        {
            Tss.ModelObject obj = (new Tss.UI.Picker()).PickObject(Tss.UI.Picker.PickObjectEnum.PICK_ONE_OBJECT);

            while (obj != null)
            {
                if (this.dataGridView.SelectedRows.Count > 0)
                {
                    // Only when AppState.check_guid_data accepts the picked object for this row's
                    // item text is the old link removed from the item's property. Otherwise an
                    // error is shown and the row is left unchanged.
                    if (AppState.check_guid_data(obj, this.dataGridView.SelectedRows[0].Cells[1].Value as string) == true)
                    {
                        string guid = this.dataGridView.SelectedRows[0].Cells[3].Value as string;
                        string assembly_guid = this.dataGridView.SelectedRows[0].Cells[2].Value as string;

                        this._clearUserAttributElement(guid, assembly_guid);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this.localization.GetText(StringResources.LookupString(47467)), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }

                    // Only the grid is updated here. The Tekla attribute and the item property are
                    // written when the form closes, and only if the row is still white then.
                    this.dataGridView.SelectedRows[0].Cells[3].Value = this.tss_model.GetGUIDByIdentifier(obj.Identifier);
                    this.dataGridView.SelectedRows[0].Cells[4].Value = true;
                    this._updateColorRow();
                }

                break;
            }
        }
        catch { }
    }


    /// <summary>
    /// Links the selected row to the object already selected in the model. It works only when the
    /// selection holds exactly one object, because idEnuObj is fixed at 1 and compared to the
    /// enumerator size.
    /// </summary>
    void selectRelaticsInteractorInTekla_Click(object sender, System.EventArgs e)
    {
        try
        {
            Tss.UI.ModelObjectSelector selec_tss = new Tss.UI.ModelObjectSelector();

            Tss.ModelObjectEnumerator mo_enum = selec_tss.GetSelectedObjects();

            mo_enum.SelectInstances = false;

            int nbEnuObj = mo_enum.GetSize();
            int idEnuObj = 1;

            if (idEnuObj == nbEnuObj)
            {
                // MoveNext must run before Current is read, because the enumerator starts before
                // its first element.
                mo_enum.MoveNext();

                Tss.ModelObject mo_obj = mo_enum.Current;

                if (mo_obj != null && this.dataGridView.SelectedRows.Count > 0)
                {

                    if (AppState.check_guid_data(mo_obj, this.dataGridView.SelectedRows[0].Cells[1].Value as string) == true)
                    {
                        string guid = this.dataGridView.SelectedRows[0].Cells[3].Value as string;
                        string assembly_guid = this.dataGridView.SelectedRows[0].Cells[2].Value as string;

                        this._clearUserAttributElement(guid, assembly_guid);

                        this.dataGridView.SelectedRows[0].Cells[3].Value = this.tss_model.GetGUIDByIdentifier(mo_obj.Identifier);
                        this.dataGridView.SelectedRows[0].Cells[4].Value = true;
                        this._updateColorRow();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this.localization.GetText(StringResources.LookupString(47467)), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                // Zero or several selected objects both lead to this error message.
                System.Windows.Forms.MessageBox.Show(this.localization.GetText(StringResources.LookupString(47436)), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        catch { }
    }

    /// <summary>
    /// On every grid selection change, selects the row's linked Tekla object in the model view.
    /// Each while loop is used as an if that exits through break once any lookup fails.
    /// </summary>
    void datagridview_selector_element(object sender, System.EventArgs e)
    {
        try
        {
            int nbRow = this.dataGridView.SelectedRows.Count;

            for (int i = 0; nbRow > i; i++)
            {
                // Row 0 is read on every pass. With MultiSelect off there is at most one pass.
                string guid = this.dataGridView.SelectedRows[0].Cells[3].Value as string;

                while (guid != string.Empty)
                {

                    Ts.Identifier ident = this.tss_model.GetIdentifierByGUID(guid);

                    if (ident == null) { break; }
                    if (ident.IsValid() == false) { break; }

                    Tss.ModelObject m_selec = this.tss_model.SelectModelObject(ident);

                    if (m_selec == null) { break; }

                    System.Collections.ArrayList arr = new System.Collections.ArrayList();
                    arr.Add(m_selec);

                    (new Tss.UI.ModelObjectSelector()).Select(arr);

                    break;
                }
            }
        }
        catch { }
    }

    /// <summary>
    /// Commits changed links. For each changed white row, it writes the item Id into the Tekla
    /// object's attribute and appends the Tekla GUID to the item's list property, then pushes that
    /// property through the coordinator.
    /// </summary>
    void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        //update parent data
        DateTime startUpdate = DateTime.Now;

        Tss.Beam obj_dummy_to_use = new Tss.Beam();
        foreach (DataGridViewRow dgv_row in this.dataGridView.Rows)
        {
            // Column 4 always holds a bool, because every row is added with is_diff and edits set
            // it to true.
            bool row_changed = (bool)dgv_row.Cells[4].Value;

            if (row_changed == false) { continue; }

            string TsId = dgv_row.Cells[3].Value as string;

            // Yellow rows (no link) and red rows (duplicate link) are skipped by colour, so the
            // painting in _updateColorRow decides what gets saved.
            if (TsId == string.Empty || dgv_row.Cells[0].Style.BackColor != Color.White) { continue; }

            Ts.Identifier ident = this.tss_model.GetIdentifierByGUID(TsId);

            if (ident == null) { continue; }
            if (ident.IsValid() == false) { continue; }

            string assemblyGuid = dgv_row.Cells[2].Value as string;

            obj_dummy_to_use.Identifier = ident;
            obj_dummy_to_use.SetUserProperty(StringResources.LookupString(47477), assemblyGuid);


            UserProperty tss_assembly_data = this.full_list_assemblies_data[assemblyGuid].Properties[StringResources.LookupString(47533)];

            // Skips the property update if the GUID text already appears anywhere in the current
            // value.
            if (tss_assembly_data.Value.Contains(TsId) == true) { continue; }

            // With an empty value, the GUID becomes the whole value. Otherwise it is appended
            // after the separator string.
            if (tss_assembly_data.Value == string.Empty)
            {
                tss_assembly_data.Value += TsId;
            }
            else
            {
                tss_assembly_data.Value = tss_assembly_data.Value + StringResources.LookupString(47514) + TsId;
            }

            this.coordinator.SendAttributeUpdate(tss_assembly_data);
        }

        DateTime endUPdate = DateTime.Now;
        double deltaUpdate = endUPdate.Subtract(startUpdate).TotalMinutes;

        // Splits elapsed minutes into whole minutes and seconds. For example, 2.25 minutes gives 2
        // minutes and round(0.25 × 60, 2) = 15 seconds.
        double deltaUpdate_Min = Math.Floor(deltaUpdate);
        double deltaUpdate_Sec = Math.Round((deltaUpdate - deltaUpdate_Min) * 60d, 2);

        Console.WriteLine(StringResources.LookupString(47211) + deltaUpdate_Min.ToString() + StringResources.LookupString(47190) + deltaUpdate_Sec.ToString() + StringResources.LookupString(47192));
        // end update
    }

    /// <summary>
    /// Opens the context menu only on a right-click over a cell, not over headers or empty grid
    /// space.
    /// </summary>
    void dataGridView_MouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {

            DataGridView.HitTestInfo hitTest = this.dataGridView.HitTest(e.X, e.Y);

            if (hitTest.Type == DataGridViewHitTestType.Cell)
            {
                this.contextMenuStrip1.Show(this.dataGridView, new Point(e.X, e.Y));
            }
        }
    }

    /// <summary>
    /// Loads the grid when the form is shown. The while(true) runs once and ends at its break.
    /// </summary>
    void apply_filter_diaplay_assemblies(object sender, EventArgs e)
    {
        System.Windows.Forms.Cursor wait_cursor = System.Windows.Forms.Cursors.WaitCursor;

        while (true)
        {
            // define wait cursor
            System.Windows.Forms.Cursor.Current = wait_cursor;

            // Hiding the grid uncovers the layout panel, and Refresh paints its waiting text
            // before the long scan blocks the UI thread.
            this.dataGridView.Visible = false;

            // force to wait.
            this.ly_base.Refresh();

            // get all elements
            this.tss_model = new Tss.Model();


            cyrarel.ExportImportSettings ses = new cyrarel.ExportImportSettings();
            cyrarel.RelaticsLog log = new cyrarel.RelaticsLog();

            // The scan runs synchronously, so GetCurrentModel returns this scan's result on the
            // next line.
            this.coordinator.StartModelScan(this.tss_model, ses, log, ModelSyncCoordinator.ScanMode.Synchronous);
            this.parent_data = this.coordinator.GetCurrentModel();

            this.full_list_assemblies_data = this.parent_data.GetItemsByKey();

            this.dataGridView.Rows.Clear();

            Tss.Beam elmt_to_use = new Tss.Beam();
            foreach (ExportItem relt_data in this.full_list_assemblies_data.Values)
            {
                UserProperty tss_data = relt_data.Properties[StringResources.LookupString(47533)];

                bool is_diff = true;
                string guid_found = string.Empty;

                // Takes the first GUID in the item's list that resolves to a valid object. The
                // rest of the list is ignored for display.
                foreach (string tekla_GUID in tss_data.SplitValues())
                {
                    Ts.Identifier ident = this.tss_model.GetIdentifierByGUID(tekla_GUID);

                    if (ident.IsValid() == true)
                    {
                        string value_get = string.Empty;

                        elmt_to_use.Identifier = ident;
                        elmt_to_use.GetUserProperty(StringResources.LookupString(47477), ref value_get);

                        guid_found = tekla_GUID;

                        // The row counts as changed when the linked object's attribute does not
                        // equal the item Id, or when no linked object was found, since is_diff
                        // starts true.
                        is_diff = (value_get != relt_data.Id);

                        break;
                    }
                }

                this.dataGridView.Rows.Add(new object[] { relt_data.Name, relt_data.ToString(), relt_data.Id, guid_found, is_diff });

                // New rows are coloured directly rather than through _updateColorRow, so
                // duplicates found during loading are not shown in red until an edit recolours the
                // grid.
                if (guid_found == string.Empty)
                {
                    this._displayColoredCell(this.dataGridView, this.dataGridView.RowCount - 1, Color.Yellow);
                }
                else
                {
                    this._displayColoredCell(this.dataGridView, this.dataGridView.RowCount - 1, Color.White);
                }
            }

            this.dataGridView.Visible = true;

            break;
        }


        // display default system cursor
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
    }


    /// <summary>
    /// Removes one Tekla GUID from an assembly item's list property and sends the property only
    /// when IsActive is set. It does nothing when either GUID is empty. The nested while loops act
    /// as two ifs, each ending in a break.
    /// </summary>
    private void _clearUserAttributElement(string guidTss_att, string guidAssembly)
    {
        bool isdata_tss_ok = (guidTss_att != string.Empty);
        bool isdata_assembly_ok = (guidAssembly != string.Empty);

        while (isdata_tss_ok == true)
        {
            while (isdata_assembly_ok == true)
            {
                UserProperty rel_data = this.full_list_assemblies_data[guidAssembly].Properties[StringResources.LookupString(47533)];


                rel_data.RemoveValue(guidTss_att);


                if (rel_data.IsActive)
                {
                    this.coordinator.SendAttributeUpdate(rel_data);
                }

                break;
            }

            break;
        }
    }

    /// <summary>
    /// Translates the title, column headers and menu items in place. It must run after
    /// InitializeComponent has set their default texts.
    /// </summary>
    void localize_screen()
    {
        // localization
        this.Text = this.localization.GetText(this.Text);

        foreach (DataGridViewColumn dg_colmn in this.dataGridView.Columns) { dg_colmn.HeaderText = this.localization.GetText(dg_colmn.HeaderText); }

        // item menu
        foreach (ToolStripMenuItem m_item in this.contextMenuStrip1.Items) { m_item.Text = this.localization.GetText(m_item.Text); }

    }



    /// <summary>
    /// Draws the localized waiting text centred on the form's size. It is visible only while the
    /// grid is hidden during loading.
    /// </summary>
    void waiting_control(object sender, PaintEventArgs e)
    {
        string text_help = this.localization.GetText(StringResources.LookupString(47512));
        // A new font is created on each paint and disposed after drawing.
        Font leFont = new Font(this.Font.FontFamily, 20);

        var string_size = e.Graphics.MeasureString(text_help, leFont);

        e.Graphics.DrawString(text_help, leFont, Brushes.Black, Size.Width / 2 - string_size.Width / 2, Size.Height / 2 - string_size.Height / 2);
        leFont.Dispose();
    }
    #endregion

    /// <summary>
    /// Both the coordinator and the localization are used later by the Shown, menu and close
    /// handlers. No model data is loaded until the form is shown.
    /// </summary>
    public GuidMappingForm(ModelSyncCoordinator coordinator, CSLocalization a_local)
    {
        this.InitializeComponent();

        this.coordinator = coordinator;
        this.localization = a_local;
        this.parent_data = null;

        this.full_list_assemblies_data = new Dictionary<string, ExportItem>();
        this.tss_model = null;

        this.localize_screen();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout, a read-only full-row grid with single selection and a hidden changed
    /// column, plus the three-item context menu. It wires Shown to loading, FormClosing to
    /// write-back, SelectionChanged to model selection and right mouse-up to the menu.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.ly_base = new System.Windows.Forms.TableLayoutPanel();
        this.dataGridView = new System.Windows.Forms.DataGridView();
        this.columnCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.columnAssemblyGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.columnTeklaGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.columnChanged = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.menuSelectInModel = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSelectFromSelection = new System.Windows.Forms.ToolStripMenuItem();
        this.menuClear = new System.Windows.Forms.ToolStripMenuItem();
        this.ly_base.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
        this.contextMenuStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // ly_base
        // 
        this.ly_base.ColumnCount = 1;
        this.ly_base.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.ly_base.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.ly_base.Controls.Add(this.dataGridView, 0, 0);
        this.ly_base.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ly_base.Location = new System.Drawing.Point(0, 0);
        this.ly_base.Name = StringResources.LookupString(47615);
        this.ly_base.RowCount = 2;
        this.ly_base.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.ly_base.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.ly_base.Size = new System.Drawing.Size(755, 244);
        this.ly_base.TabIndex = 0;
        this.ly_base.Paint += new System.Windows.Forms.PaintEventHandler(this.waiting_control);
        // 
        // dataGridView
        // 
        this.dataGridView.AllowUserToAddRows = false;
        this.dataGridView.AllowUserToDeleteRows = false;
        this.dataGridView.AllowUserToResizeRows = false;
        this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnCategory,
            this.columnName,
            this.columnAssemblyGuid,
            this.columnTeklaGuid,
            this.columnChanged});
        this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridView.Location = new System.Drawing.Point(3, 3);
        this.dataGridView.MultiSelect = false;
        this.dataGridView.Name = StringResources.LookupString(47598);
        this.dataGridView.ReadOnly = true;
        this.dataGridView.RowHeadersVisible = false;
        this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridView.Size = new System.Drawing.Size(749, 208);
        this.dataGridView.TabIndex = 0;
        this.dataGridView.SelectionChanged += new System.EventHandler(this.datagridview_selector_element);
        this.dataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseUp);
        // 
        // columnCategory
        // 
        this.columnCategory.HeaderText = StringResources.LookupString(47582);
        this.columnCategory.Name = StringResources.LookupString(47556);
        this.columnCategory.ReadOnly = true;
        // 
        // columnName
        // 
        this.columnName.HeaderText = StringResources.LookupString(47665);
        this.columnName.Name = StringResources.LookupString(47679);
        this.columnName.ReadOnly = true;
        // 
        // columnAssemblyGuid
        // 
        this.columnAssemblyGuid.HeaderText = StringResources.LookupString(47652);
        this.columnAssemblyGuid.Name = StringResources.LookupString(47636);
        this.columnAssemblyGuid.ReadOnly = true;
        // 
        // columnTeklaGuid
        // 
        this.columnTeklaGuid.HeaderText = StringResources.LookupString(47627);
        this.columnTeklaGuid.Name = StringResources.LookupString(47739);
        this.columnTeklaGuid.ReadOnly = true;
        // 
        // columnChanged
        // 
        this.columnChanged.HeaderText = "";
        this.columnChanged.Name = StringResources.LookupString(47717);
        this.columnChanged.ReadOnly = true;
        this.columnChanged.Visible = false;
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSelectInModel,
            this.menuSelectFromSelection,
            this.menuClear});
        this.contextMenuStrip1.Name = StringResources.LookupString(47696);
        this.contextMenuStrip1.Size = new System.Drawing.Size(201, 70);
        // 
        // menuSelectInModel
        // 
        this.menuSelectInModel.Name = StringResources.LookupString(47708);
        this.menuSelectInModel.Size = new System.Drawing.Size(200, 22);
        this.menuSelectInModel.Text = StringResources.LookupString(47795);
        this.menuSelectInModel.Click += new System.EventHandler(this.selectRelaticsInTekla_Click);
        // 
        // menuSelectFromSelection
        // 
        this.menuSelectFromSelection.Name = StringResources.LookupString(47778);
        this.menuSelectFromSelection.Size = new System.Drawing.Size(200, 22);
        this.menuSelectFromSelection.Text = StringResources.LookupString(47766);
        this.menuSelectFromSelection.Click += new System.EventHandler(this.selectRelaticsInteractorInTekla_Click);
        // 
        // menuClear
        // 
        this.menuClear.Name = StringResources.LookupString(47757);
        this.menuClear.Size = new System.Drawing.Size(200, 22);
        this.menuClear.Text = StringResources.LookupString(47871);
        this.menuClear.Click += new System.EventHandler(this.dataGridView_ClearCell_Click);
        // 
        // GuidMappingForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(755, 244);
        this.Controls.Add(this.ly_base);
        this.Name = StringResources.LookupString(47844);
        this.Text = StringResources.LookupString(47832);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
        this.Shown += new System.EventHandler(this.apply_filter_diaplay_assemblies);
        this.ly_base.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
        this.contextMenuStrip1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
