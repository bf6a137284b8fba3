/*
 * Keeps every entity in memory, grouped into lists by type full name, and rewrites the whole JSON
 * file after each save or delete. Current loads the file on first use. Query, Single, Save and
 * Delete all take one shared lock, so reads and writes from different threads never overlap.
 * Single hands out one unsaved new entity per type until Save stores one, so settings have
 * defaults before anything is written. Create swaps in an empty store at the same path.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Solnoro.Framework.Data
{
    /// <summary>
    /// The CMS's own store: every entity in memory, written to one JSON file (appSetting "Solnoro.DataFile")
    /// after each save or delete.
    /// </summary>
    public class DataStore
    {
        private static readonly object Sync = new object();
        /// <summary>
        /// PreserveReferencesHandling keeps objects that are shared still shared after a round
        /// trip. TypeNameHandling.Auto writes a $type wherever the actual type differs from Entity,
        /// so each list reads back as its concrete subclasses.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented
        };
        private static DataStore _current;

        private readonly string _path;
        /// <summary>
        /// Keyed by Type.FullName, so renaming or moving an entity class leaves its saved list
        /// under the old key, out of reach of the new name.
        /// </summary>
        private readonly Dictionary<string, List<Entity>> _sets;
        /// <summary>
        /// Holds, for each type, the default instance Single returned while nothing of that type is
        /// saved; Save removes it.
        /// </summary>
        private readonly Dictionary<Type, Entity> _unsaved = new Dictionary<Type, Entity>();

        private DataStore(string path, Dictionary<string, List<Entity>> sets)
        {
            _path = path;
            _sets = sets;
        }

        public static DataStore Current
        {
            get
            {
                lock (Sync)
                {
                    if (_current == null)
                    {
                        // A missing appSetting falls back to App_Data/solnoro.json under the site
                        // folder.
                        var path = MapPath(ConfigurationManager.AppSettings["Solnoro.DataFile"] ?? "~/App_Data/solnoro.json");
                        var sets = File.Exists(path)
                            ? JsonConvert.DeserializeObject<Dictionary<string, List<Entity>>>(File.ReadAllText(path), JsonSettings)
                            : new Dictionary<string, List<Entity>>();
                        _current = new DataStore(path, sets);
                    }
                    return _current;
                }
            }
        }

        /// <summary>
        /// Maps a path beginning with "~/" to the folder of the site.
        /// </summary>
        public static string MapPath(string path)
        {
            // Only the exact "~/" prefix is mapped: "~/App_Data/x.json" becomes BaseDirectory
            // combined with "App_Data/x.json"; any other path is returned unchanged.
            return path.StartsWith("~/") ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Substring(2)) : path;
        }

        /// <summary>
        /// Replaces the store with a new, empty one.
        /// </summary>
        internal static void Create()
        {
            lock (Sync)
            {
                // Reading Current loads the old store first if none was loaded yet, so the new
                // store keeps the configured path.
                var path = Current._path;
                _current = new DataStore(path, new Dictionary<string, List<Entity>>());
                // Flushing at once overwrites the file with an empty set, so a restart does not
                // reload the old data.
                _current.Flush();
            }
        }

        public IList<T> Query<T>() where T : Entity
        {
            // ToList copies the list under the lock, so callers can enumerate while other threads
            // save; the entities in it are the same objects the store holds.
            lock (Sync)
                return Set(typeof(T)).Cast<T>().ToList();
        }

        /// <summary>
        /// Gets the one entity of that type; while none is saved, the same new one, kept until it is saved.
        /// </summary>
        public T Single<T>() where T : Entity, new()
        {
            lock (Sync)
            {
                var set = Set(typeof(T));
                // If several entities of the type are stored, only the first is returned.
                if (set.Count > 0)
                    return (T)set[0];
                Entity entity;
                if (!_unsaved.TryGetValue(typeof(T), out entity))
                    _unsaved[typeof(T)] = entity = new T();
                return (T)entity;
            }
        }

        public void Save(Entity entity)
        {
            lock (Sync)
            {
                // A new entity gets its ID here, so callers need not assign one.
                if (entity.ID == Guid.Empty)
                    entity.ID = Guid.NewGuid();
                _unsaved.Remove(entity.GetType());
                var set = Set(entity.GetType());
                // An entity with a matching ID is replaced at its position; otherwise it is
                // appended.
                var index = set.FindIndex(x => x.ID == entity.ID);
                if (index < 0)
                    set.Add(entity);
                else
                    set[index] = entity;
                Flush();
            }
        }

        public void Delete(Entity entity)
        {
            lock (Sync)
            {
                Set(entity.GetType()).RemoveAll(x => x.ID == entity.ID);
                Flush();
            }
        }

        private List<Entity> Set(Type type)
        {
            List<Entity> set;
            if (!_sets.TryGetValue(type.FullName, out set))
                _sets[type.FullName] = set = new List<Entity>();
            return set;
        }

        private void Flush()
        {
            // Writes a .tmp file and then moves it over the data file, so if serialization throws,
            // the previous file stays in place.
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            var temp = _path + ".tmp";
            File.WriteAllText(temp, JsonConvert.SerializeObject(_sets, JsonSettings));
            if (File.Exists(_path))
                File.Delete(_path);
            File.Move(temp, _path);
        }
    }
}
