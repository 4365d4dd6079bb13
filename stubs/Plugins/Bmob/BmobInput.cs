// Replacement for the cloud back end's row reader (cn.bmob.io): the columns of one stored row, read by name.
// A missing column reads as null / 0 / an empty list.
using System.Collections.Generic;
using cn.bmob.json;
using LitJson;

namespace cn.bmob.io
{
    public class BmobInput
    {
        private readonly JsonData row;

        internal BmobInput(JsonData row)
        {
            this.row = row;
        }

        private JsonData Column(string key)
        {
            return row.ContainsKey(key) ? row[key] : null;
        }

        public string getString(string key)
        {
            JsonData value = Column(key);
            if (value == null)
            {
                return null;
            }
            return value.IsString ? (string)value : value.ToJson();
        }

        public int getInt(string key)
        {
            return (int)BmobJson.ToValue(Column(key), typeof(int));
        }

        public List<T> getList<T>(string key)
        {
            List<T> list = new List<T>();
            JsonData value = Column(key);
            if (value != null && value.IsArray)
            {
                for (int i = 0; i < value.Count; i++)
                {
                    list.Add((T)BmobJson.ToValue(value[i], typeof(T)));
                }
            }
            return list;
        }
    }
}
