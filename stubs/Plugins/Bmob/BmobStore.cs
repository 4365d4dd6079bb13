// Replacement for the cloud back end's server (used by cn.bmob.api.BmobUnity): a local store, one JSON file per table
// (<table>.json holding an array of row objects) in a folder. The folder is the environment variable BMOB_STORE_DIR,
// else the folder "store" next to this assembly, where the build copies the shipped tables.
using System;
using System.IO;
using System.Text;
using cn.bmob.exception;
using LitJson;

namespace cn.bmob.api
{
    internal static class BmobStore
    {
        internal const string FolderVariable = "BMOB_STORE_DIR";

        internal static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(FolderVariable);
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Path.GetDirectoryName(typeof(BmobStore).Assembly.Location), "store");
                }
                return folder;
            }
        }

        private static string TableFile(string table)
        {
            if (string.IsNullOrEmpty(table))
            {
                throw new BmobException("no table name given");
            }
            string file = Path.Combine(Folder, table + ".json");
            if (table.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(file))
            {
                throw new BmobException("unknown table: " + table);
            }
            return file;
        }

        /// <summary>The rows of a table, as a JSON array of objects.</summary>
        internal static JsonData Load(string table)
        {
            JsonData rows = JsonMapper.ToObject(File.ReadAllText(TableFile(table), Encoding.UTF8));
            if (!rows.IsArray)
            {
                throw new BmobException("table file of " + table + " holds no array of rows");
            }
            return rows;
        }

        internal static void Save(string table, JsonData rows)
        {
            JsonWriter writer = new JsonWriter();
            writer.PrettyPrint = true;
            rows.ToJson(writer);
            File.WriteAllText(TableFile(table), writer.ToString(), new UTF8Encoding(false));
        }
    }
}
