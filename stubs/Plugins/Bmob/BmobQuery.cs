// Replacement for the cloud back end's query (cn.bmob.io): equality filters on column values.
using System.Collections.Generic;
using cn.bmob.json;
using LitJson;

namespace cn.bmob.io
{
    public class BmobQuery
    {
        private readonly Dictionary<string, JsonData> equalTo = new Dictionary<string, JsonData>();

        /// <summary>Keeps only rows whose column key holds value (same type and value).</summary>
        public BmobQuery WhereEqualTo(string key, object value)
        {
            equalTo[key] = BmobJson.ToJson(value);
            return this;
        }

        /// <summary>The scripts call it with no column: every column is read.</summary>
        public BmobQuery Select(params string[] columns)
        {
            return this;
        }

        internal BmobQuery Copy()
        {
            BmobQuery copy = new BmobQuery();
            foreach (KeyValuePair<string, JsonData> condition in equalTo)
            {
                copy.equalTo[condition.Key] = condition.Value;
            }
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
    }
}
