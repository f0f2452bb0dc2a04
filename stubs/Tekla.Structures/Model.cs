// Stand-in for the CAD host's model objects (see Host.cs): plain objects kept in memory by identifier.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Tekla.Structures.Model
{
    public abstract class ModelObject
    {
        private Identifier identifier = new Identifier();

        public Identifier Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        /// <summary>Stores the object under a new identifier.</summary>
        public bool Insert()
        {
            Identifier = Host.NewIdentifier();
            Host.Objects[Identifier.ID] = this;
            return true;
        }

        /// <summary>Loads the stored object of this identifier into this instance.</summary>
        public bool Select()
        {
            object stored;
            if (!Host.Objects.TryGetValue(Identifier.ID, out stored) || !GetType().IsInstanceOfType(stored))
                return false;
            if (stored != this)
            {
                for (Type type = GetType(); type != typeof(object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(this, field.GetValue(stored));
                }
            }
            return true;
        }

        /// <summary>Stores this instance in place of the object of its identifier.</summary>
        public bool Modify()
        {
            if (!Host.Objects.ContainsKey(Identifier.ID))
                return false;
            Host.Objects[Identifier.ID] = this;
            return true;
        }

        public bool GetUserProperty(string name, ref string value) { return Host.Get(false, Identifier, name, ref value); }
        public bool GetUserProperty(string name, ref int value) { return Host.Get(false, Identifier, name, ref value); }
        public bool GetUserProperty(string name, ref double value) { return Host.Get(false, Identifier, name, ref value); }
        public bool SetUserProperty(string name, string value) { return Host.SetUser(Identifier, name, value); }
        public bool SetUserProperty(string name, int value) { return Host.SetUser(Identifier, name, value); }
        public bool SetUserProperty(string name, double value) { return Host.SetUser(Identifier, name, value); }
        public bool GetReportProperty(string name, ref string value) { return Host.Get(true, Identifier, name, ref value); }
    }

    public class Profile { public string ProfileString { get; set; } }

    public class Material { public string MaterialString { get; set; } }

    public class NumberingSeries
    {
        public string Prefix { get; set; }
        public int StartNumber { get; set; }
    }

    public abstract class Part : ModelObject
    {
        public Part()
        {
            Name = string.Empty;
            Class = string.Empty;
            Profile = new Profile { ProfileString = string.Empty };
            Material = new Material { MaterialString = string.Empty };
            PartNumber = new NumberingSeries { Prefix = string.Empty, StartNumber = 1 };
        }

        public string Name { get; set; }
        public string Class { get; set; }
        public Profile Profile { get; set; }
        public Material Material { get; set; }
        public NumberingSeries PartNumber { get; set; }

        /// <summary>The stored assembly that holds this part, or null.</summary>
        public Assembly GetAssembly()
        {
            foreach (object stored in Host.Objects.Values)
            {
                Assembly assembly = stored as Assembly;
                if (assembly != null && (assembly.MainPartId == Identifier.ID || assembly.SecondaryIds.Contains(Identifier.ID)))
                    return assembly;
            }
            return null;
        }
    }

    public class Beam : Part { }

    public class PolyBeam : Part { }

    public class ContourPlate : Part { }

    public class Assembly : ModelObject
    {
        internal int MainPartId;
        internal List<int> SecondaryIds = new List<int>();
        internal List<int> SubAssemblyIds = new List<int>();

        public Assembly()
        {
            Name = string.Empty;
            AssemblyNumber = new NumberingSeries { Prefix = string.Empty, StartNumber = 1 };
        }

        public string Name { get; set; }
        public NumberingSeries AssemblyNumber { get; set; }

        /// <summary>Adds a stored part (the first becomes the main part) or a stored sub-assembly.</summary>
        public bool Add(ModelObject child)
        {
            if (child is Assembly)
                SubAssemblyIds.Add(child.Identifier.ID);
            else if (MainPartId == 0)
                MainPartId = child.Identifier.ID;
            else
                SecondaryIds.Add(child.Identifier.ID);
            return Modify();
        }

        public ModelObject GetMainPart() { return Stored(MainPartId); }

        public ArrayList GetSecondaries() { return StoredList(SecondaryIds); }

        public ArrayList GetSubAssemblies() { return StoredList(SubAssemblyIds); }

        /// <summary>The stored assembly this one is a sub-assembly of, or null.</summary>
        public Assembly GetAssembly()
        {
            foreach (object stored in Host.Objects.Values)
            {
                Assembly parent = stored as Assembly;
                if (parent != null && parent.SubAssemblyIds.Contains(Identifier.ID))
                    return parent;
            }
            return null;
        }

        internal static ModelObject Stored(int id)
        {
            object stored;
            Host.Objects.TryGetValue(id, out stored);
            return stored as ModelObject;
        }

        internal static ArrayList StoredList(List<int> ids)
        {
            ArrayList list = new ArrayList();
            foreach (int id in ids)
                list.Add(Stored(id));
            return list;
        }
    }

    public class ReferenceModel : ModelObject
    {
        internal List<int> ChildIds = new List<int>();

        public ReferenceModel() { Filename = string.Empty; }

        public string Filename { get; set; }

        public ModelObjectEnumerator GetChildren()
        {
            List<ModelObject> children = new List<ModelObject>();
            foreach (ModelObject child in Assembly.StoredList(ChildIds))
                children.Add(child);
            return new ModelObjectEnumerator(children);
        }
    }

    public class ReferenceModelObject : ModelObject { }

    public class ModelObjectEnumerator : ListEnumerator<ModelObject>
    {
        public ModelObjectEnumerator(List<ModelObject> objects) : base(objects) { }

        public bool SelectInstances { get; set; }
    }

    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetAllObjects()
        {
            List<ModelObject> all = new List<ModelObject>();
            foreach (object stored in Host.Objects.Values)
                all.Add((ModelObject)stored);
            return new ModelObjectEnumerator(all);
        }
    }

    public class ModelInfo
    {
        public string ModelName { get; set; }
        public string ModelPath { get; set; }
    }

    public class ProjectInfo
    {
        internal static string StoredNumber = string.Empty;
        internal static string StoredDescription = string.Empty;

        public string ProjectNumber { get; set; }
        public string Description { get; set; }

        public bool Modify()
        {
            StoredNumber = ProjectNumber;
            StoredDescription = Description;
            return true;
        }
    }

    public class Model
    {
        public bool GetConnectionStatus() { return true; }

        public ModelInfo GetInfo()
        {
            string folder = Host.ModelFolder;
            return new ModelInfo { ModelPath = folder, ModelName = new DirectoryInfo(folder).Name };
        }

        public ProjectInfo GetProjectInfo()
        {
            return new ProjectInfo { ProjectNumber = ProjectInfo.StoredNumber, Description = ProjectInfo.StoredDescription };
        }

        public bool CommitChanges() { return true; }

        public ModelObject SelectModelObject(Identifier identifier) { return Assembly.Stored(identifier.ID); }

        public ModelObjectSelector GetModelObjectSelector() { return new ModelObjectSelector(); }

        /// <summary>The identifier of the stored object with this GUID, or an invalid one.</summary>
        public Identifier GetIdentifierByGUID(string guid)
        {
            foreach (object stored in Host.Objects.Values)
            {
                ModelObject modelObject = (ModelObject)stored;
                if (modelObject.Identifier.GUID.ToString() == guid)
                    return modelObject.Identifier;
            }
            return new Identifier();
        }

        public string GetGUIDByIdentifier(Identifier identifier) { return identifier.GUID.ToString(); }
    }
}

namespace Tekla.Structures.ModelInternal
{
    using Tekla.Structures.Model;

    public static class ObjectReader
    {
        public enum ReferenceKind { Default }

        /// <summary>The name the host reports for a reference model object (its report property NAME).</summary>
        public static string GetName(ReferenceModelObject modelObject, ReferenceKind kind)
        {
            string name = string.Empty;
            modelObject.GetReportProperty("NAME", ref name);
            return name;
        }
    }
}

namespace Tekla.Structures.Datatype
{
    /// <summary>The program names this namespace in a using alias only; this class makes it exist.</summary>
    public static class Namespace { }
}
