// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
// One folder per collection, one file per document; "@metadata" in each file names the collection and the stored type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Jint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Raven.Client.Documents.Conventions;

namespace Raven.Client.Documents
{
    internal sealed class DocumentStorage
    {
        private const string Metadata = "@metadata";

        private const string CollectionKey = "@collection";

        private const string TypeKey = "@type";

        private const string CounterFile = "@counter";

        private static readonly object Sync = new object();

        private readonly string directory;

        private readonly DocumentConventions conventions;

        public DocumentStorage(string directory, DocumentConventions conventions)
        {
            this.directory = directory;
            this.conventions = conventions;
            Directory.CreateDirectory(directory);
        }

        public string CollectionOf(Type type) => this.conventions.FindCollectionName(type);

        /// <summary>Gives the entity an id (collection/number) when its Id is empty, and returns the id.</summary>
        public string AssignId(object entity, string collection)
        {
            var idProperty = entity.GetType().GetProperty("Id", BindingFlags.Public | BindingFlags.Instance);
            var id = idProperty?.GetValue(entity) as string;
            if (!string.IsNullOrEmpty(id))
            {
                return id;
            }

            id = this.NextId(collection);
            idProperty?.SetValue(entity, id);
            return id;
        }

        public void Write(object entity, string id, string collection)
        {
            var document = JObject.FromObject(entity, this.conventions.CreateSerializer());
            var type = entity.GetType();
            document[Metadata] = new JObject { [CollectionKey] = collection, [TypeKey] = $"{type.FullName}, {type.Assembly.GetName().Name}" };
            Save(Path.Combine(this.directory, collection, FileName(id)), document);
        }

        public T Load<T>(string id)
        {
            var path = this.Find(id);
            return path == null ? default : this.ToEntity<T>(Read(path));
        }

        public List<T> Query<T>(string collection)
        {
            var folder = Path.Combine(this.directory, collection);
            if (!Directory.Exists(folder))
            {
                return new List<T>();
            }

            return Directory.GetFiles(folder, "*.json").Select(f => this.ToEntity<T>(Read(f))).Where(e => e != null).ToList();
        }

        public void Delete(string id)
        {
            var path = this.Find(id);
            if (path != null)
            {
                File.Delete(path);
            }
        }

        /// <summary>Runs a JavaScript patch, with "this" as the document, on one document.</summary>
        public void Patch(string id, string script)
        {
            var path = this.Find(id);
            if (path != null)
            {
                PatchFile(path, script);
            }
        }

        /// <summary>Runs a JavaScript patch, with "this" as the document, on every document of a collection.</summary>
        public void PatchCollection(string collection, string script)
        {
            var folder = Path.Combine(this.directory, collection);
            if (Directory.Exists(folder))
            {
                foreach (var path in Directory.GetFiles(folder, "*.json"))
                {
                    PatchFile(path, script);
                }
            }
        }

        private static void PatchFile(string path, string script)
        {
            var engine = new Engine();
            engine.SetValue("json", File.ReadAllText(path));
            engine.Execute("var doc = JSON.parse(json); (function () {\n" + script + "\n}).call(doc); json = JSON.stringify(doc);");
            var document = JObject.Parse(engine.GetValue("json").AsString());
            Save(path, document);
        }

        private static JObject Read(string path)
        {
            using (var reader = new JsonTextReader(File.OpenText(path)) { DateParseHandling = DateParseHandling.None })
            {
                return JObject.Load(reader);
            }
        }

        private static string FileName(string id) => Uri.EscapeDataString(id.ToLowerInvariant()) + ".json";

        private static void Save(string path, JObject document)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var temporary = path + ".tmp";
            File.WriteAllText(temporary, document.ToString(Formatting.Indented));
            lock (Sync)
            {
                if (File.Exists(path))
                {
                    File.Replace(temporary, path, null);
                }
                else
                {
                    File.Move(temporary, path);
                }
            }
        }

        private string Find(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            var name = FileName(id);
            return Directory.GetDirectories(this.directory).Select(d => Path.Combine(d, name)).FirstOrDefault(File.Exists);
        }

        /// <summary>Builds the stored type when it is a T, T itself when the file names no known type, else null.</summary>
        private T ToEntity<T>(JObject document)
        {
            var typeName = (string)document[Metadata]?[TypeKey];
            document.Remove(Metadata);
            var type = typeName == null ? null : Type.GetType(typeName, false);
            if (type != null && !typeof(T).IsAssignableFrom(type))
            {
                return default;
            }

            return (T)document.ToObject(type ?? typeof(T), this.conventions.CreateSerializer());
        }

        private string NextId(string collection)
        {
            var folder = Path.Combine(this.directory, collection);
            Directory.CreateDirectory(folder);
            var prefix = collection.ToLowerInvariant() + "/";
            using (var stream = OpenExclusive(Path.Combine(folder, CounterFile)))
            {
                var text = new StreamReader(stream).ReadToEnd();
                long.TryParse(text, out var number);
                do
                {
                    number++;
                }
                while (File.Exists(Path.Combine(folder, FileName(prefix + number))));

                stream.SetLength(0);
                stream.Position = 0;
                var bytes = System.Text.Encoding.ASCII.GetBytes(number.ToString());
                stream.Write(bytes, 0, bytes.Length);
                return prefix + number;
            }
        }

        private static FileStream OpenExclusive(string path)
        {
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    return new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                }
                catch (IOException) when (attempt < 100)
                {
                    Thread.Sleep(20);
                }
            }
        }
    }
}
