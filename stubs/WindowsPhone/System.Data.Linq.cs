// Stand-in for LINQ to SQL on the phone's SQL CE database. The connection string names the file, as
// "isostore:/Name.sdf"; it lies in the folder that stands for the app's isolated storage (ISOSTORE,
// else ./isostore) and holds each table's rows, by their mapped columns, as JSON.
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace System.Data.Linq
{
    public class DataContext : IDisposable
    {
        readonly string file;
        readonly Dictionary<Type, ITable> tables = new Dictionary<Type, ITable>();

        public DataContext(string connectionString)
        {
            file = Path.Combine(Environment.GetEnvironmentVariable("ISOSTORE") ?? "isostore", connectionString.Substring(connectionString.IndexOf(":/") + 2));
        }

        public bool DatabaseExists() => File.Exists(file);

        public void CreateDatabase()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllText(file, "{}");
        }

        public Table<T> GetTable<T>() where T : class
        {
            if (!tables.TryGetValue(typeof(T), out ITable table))
            {
                // Rows are read from the file once per context, and queries run in memory over
                // them rather than as SQL.
                tables[typeof(T)] = table = new Table<T>(Stored()[typeof(T).Name]?.AsArray());
            }
            return (Table<T>)table;
        }

        // Writes the inserts, deletes and changed rows of every table that this context has read.
        public void SubmitChanges()
        {
            foreach (ITable table in tables.Values)
            {
                table.CheckKeys();
            }
            JsonObject stored = Stored();
            foreach (var table in tables)
            {
                stored[table.Key.Name] = table.Value.Submit();
            }
            File.WriteAllText(file, stored.ToJsonString());
        }

        JsonObject Stored() => JsonNode.Parse(File.ReadAllText(file)).AsObject();

        public void Dispose()
        {
            tables.Clear();
        }
    }

    interface ITable
    {
        void CheckKeys();

        JsonArray Submit();
    }

    // The rows that a query returns are the ones that this table holds, so changes made to them are
    // written by SubmitChanges.
    public sealed class Table<T> : IEnumerable<T>, ITable where T : class
    {
        static readonly PropertyInfo[] Columns = typeof(T).GetProperties().Where(p => p.IsDefined(typeof(ColumnAttribute))).ToArray();
        static readonly PropertyInfo Key = Columns.FirstOrDefault(p => p.GetCustomAttribute<ColumnAttribute>().IsPrimaryKey);

        readonly List<T> rows = new List<T>();
        readonly List<T> inserts = new List<T>();
        readonly List<T> deletes = new List<T>();

        internal Table(JsonArray stored)
        {
            foreach (JsonNode node in stored ?? new JsonArray())
            {
                T row = Activator.CreateInstance<T>();
                foreach (PropertyInfo column in Columns)
                {
                    column.SetValue(row, node[column.Name].Deserialize(column.PropertyType));
                }
                rows.Add(row);
            }
        }

        public void InsertOnSubmit(T entity) => inserts.Add(entity);

        /// <summary>
        /// An entity this table did not return is accepted and then removes nothing; LINQ to SQL
        /// throws for one not attached.
        /// </summary>
        public void DeleteOnSubmit(T entity) => deletes.Add(entity);

        public IEnumerator<T> GetEnumerator() => rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        void ITable.CheckKeys()
        {
            // A table with no key column is checked by row reference here, while LINQ to SQL
            // refuses inserts and deletes on such a table.
            var keys = rows.Except(deletes).Concat(inserts).Select(row => Key?.GetValue(row) ?? row);
            if (keys.Count() != keys.Distinct().Count())
            {
                throw new InvalidOperationException("A row with the same primary key already exists in " + typeof(T).Name + ".");
            }
        }

        JsonArray ITable.Submit()
        {
            rows.RemoveAll(deletes.Contains);
            rows.AddRange(inserts);
            deletes.Clear();
            inserts.Clear();
            return new JsonArray(rows.Select(row => (JsonNode)new JsonObject(Columns.Select(column =>
                KeyValuePair.Create(column.Name, JsonSerializer.SerializeToNode(column.GetValue(row), column.PropertyType))))).ToArray());
        }
    }
}

namespace System.Data.Linq.Mapping
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TableAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ColumnAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }

        public bool CanBeNull { get; set; } = true;
    }
}
