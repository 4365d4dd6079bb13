// Replacement for the cloud back end's query (cn.bmob.io): equality filters on column values and the columns to select.
using System.Collections.Generic;
using cn.bmob.json;
using LitJson;

namespace cn.bmob.io
{
    public class BmobQuery
    {
        private readonly Dictionary<string, JsonData> equalTo = new Dictionary<string, JsonData>();
        private readonly List<string> selected = new List<string>();

        /// <summary>Keeps only rows whose column key holds value (same type and value).</summary>
        public BmobQuery WhereEqualTo(string key, object value)
        {
            equalTo[key] = BmobJson.ToJson(value);
            return this;
        }

        /// <summary>Reads only these columns (objectId always); with none, every column.</summary>
        public BmobQuery Select(params string[] columns)
        {
            selected.AddRange(columns);
            return this;
        }

        internal BmobQuery Copy()
        {
            BmobQuery copy = new BmobQuery();
            foreach (KeyValuePair<string, JsonData> condition in equalTo)
            {
                copy.equalTo[condition.Key] = condition.Value;
            }
            copy.selected.AddRange(selected);
            return copy;
        }

        internal bool Matches(JsonData row)
        {
            foreach (KeyValuePair<string, JsonData> condition in equalTo)
            {
                if (!row.ContainsKey(condition.Key) || !BmobJson.SameValue(row[condition.Key], condition.Value))
                {
                    return false;
                }
            }
            return true;
        }

        internal JsonData Project(JsonData row)
        {
            if (selected.Count == 0)
            {
                return row;
            }
            JsonData projected = new JsonData();
            projected.SetJsonType(JsonType.Object);
            foreach (string column in row.Keys)
            {
                if (column == BmobTable.ObjectIdColumn || selected.Contains(column))
                {
                    projected[column] = row[column];
                }
            }
            return projected;
        }
    }
}
