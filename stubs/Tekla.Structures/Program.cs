// Stand-in for the CAD host's application side (see Host.cs): the dialog base class with its
// designer extender, the main window, model events, operations, the picker and the selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tekla.Structures.Dialog
{
    /// <summary>The host's main window, which owns the program's windows. The stand-in has none.</summary>
    public static class TeklaStructures
    {
        public static IWin32Window MainWindow { get { return null; } }
    }

    /// <summary>Binds dialog controls to attributes; the stand-in keeps no bindings.</summary>
    public class StructuresExtender : Component
    {
        public void SetAttributeName(Control control, string name) { }
        public void SetAttributeTypeName(Control control, string name) { }
        public void SetBindPropertyName(Control control, string name) { }
    }

    public class ApplicationFormBase : Form
    {
        protected StructuresExtender structuresExtender = new StructuresExtender();

        public void InitializeForm() { }

        /// <summary>Puts the value into the control, so the dialog shows it.</summary>
        public void SetAttributeValue(Control control, object value)
        {
            if (control is CheckBox)
                ((CheckBox)control).Checked = (bool)value;
            else if (control is ComboBox && value is int)
                ((ComboBox)control).SelectedIndex = (int)value;
            else
                control.Text = Convert.ToString(value);
        }
    }
}

namespace Tekla.Structures.Model
{
    public class Events
    {
        public delegate void TeklaStructuresExitDelegate();

        /// <summary>Raised when the host closes.</summary>
        public event TeklaStructuresExitDelegate TeklaStructuresExit;

        /// <summary>The stand-in host never closes, so the event is never raised.</summary>
        public void Register() { }
    }
}

namespace Tekla.Structures.Model.Operations
{
    public static class Operation
    {
        /// <summary>The stand-in runs no macros.</summary>
        public static bool RunMacro(string name) { return true; }

        public static bool IsMacroRunning() { return false; }

        /// <summary>The stand-in's numbering is always up to date.</summary>
        public static bool IsNumberingUpToDateAll() { return true; }
    }
}

namespace Tekla.Structures.Model.UI
{
    public class ModelObjectSelector
    {
        /// <summary>The objects selected in the model view.</summary>
        public static readonly List<ModelObject> Selected = new List<ModelObject>();

        public ModelObjectEnumerator GetSelectedObjects() { return new ModelObjectEnumerator(new List<ModelObject>(Selected)); }

        public bool Select(ArrayList objects)
        {
            Selected.Clear();
            foreach (ModelObject modelObject in objects)
                Selected.Add(modelObject);
            return true;
        }
    }

    public class Picker
    {
        public enum PickObjectEnum { PICK_ONE_OBJECT }

        /// <summary>The user picks in the model view; the stand-in takes the first selected object, and with none the pick is cancelled.</summary>
        public ModelObject PickObject(PickObjectEnum kind)
        {
            if (ModelObjectSelector.Selected.Count == 0)
                throw new ApplicationException("User interrupt");
            return ModelObjectSelector.Selected[0];
        }
    }
}
