// Stand-in for the CAD host's Open API: a plain in-memory model that is always connected. It is not
// the host: objects are kept by identifier, user and report properties are kept per identifier, and
// the model folder comes from the environment variable HOST_MODEL_FOLDER (default: the working
// directory). Only the members that the program calls are here, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Tekla.Structures
{
    public class Identifier
    {
        public Identifier() { GUID = Guid.Empty; }

        public int ID { get; set; }

        public Guid GUID { get; set; }

        public bool IsValid() { return ID > 0; }
    }

    /// <summary>Walks a list of the host's objects.</summary>
    public class ListEnumerator<T> : IEnumerator
    {
        private readonly List<T> items;
        private int index = -1;

        public ListEnumerator(List<T> items) { this.items = items; }

        public T Current { get { return items[index]; } }

        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext() { return ++index < items.Count; }

        public void Reset() { index = -1; }

        public int GetSize() { return items.Count; }
    }

    /// <summary>The host's data: stored objects and the properties held per identifier.</summary>
    public static class Host
    {
        private static int lastId = 1000;

        internal static readonly Dictionary<int, object> Objects = new Dictionary<int, object>();
        private static readonly Dictionary<int, Dictionary<string, object>> userProperties = new Dictionary<int, Dictionary<string, object>>();
        private static readonly Dictionary<int, Dictionary<string, object>> reportProperties = new Dictionary<int, Dictionary<string, object>>();

        public static string ModelFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("HOST_MODEL_FOLDER");
                return string.IsNullOrEmpty(folder) ? Directory.GetCurrentDirectory() : folder;
            }
        }

        /// <summary>Empties the model.</summary>
        public static void Clear()
        {
            Objects.Clear();
            userProperties.Clear();
            reportProperties.Clear();
        }

        internal static Identifier NewIdentifier()
        {
            Identifier identifier = new Identifier();
            identifier.ID = ++lastId;
            identifier.GUID = Guid.NewGuid();
            return identifier;
        }

        /// <summary>Host data of an object that the model computes, such as a set name.</summary>
        public static void SetReportProperty(Identifier identifier, string name, object value)
        {
            Properties(reportProperties, identifier.ID)[name] = value;
        }

        internal static bool Get<T>(bool report, Identifier identifier, string name, ref T value)
        {
            Dictionary<string, object> properties = Properties(report ? reportProperties : userProperties, identifier.ID);
            object stored;
            if (!properties.TryGetValue(name, out stored) || !(stored is T))
                return false;
            value = (T)stored;
            return true;
        }

        internal static bool SetUser(Identifier identifier, string name, object value)
        {
            Properties(userProperties, identifier.ID)[name] = value;
            return true;
        }

        private static Dictionary<string, object> Properties(Dictionary<int, Dictionary<string, object>> all, int id)
        {
            Dictionary<string, object> properties;
            if (!all.TryGetValue(id, out properties))
            {
                properties = new Dictionary<string, object>();
                all.Add(id, properties);
            }
            return properties;
        }
    }
}
