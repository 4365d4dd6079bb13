// Replacement for the cloud back end's row writer (cn.bmob.io): the columns a row class puts, by name,
// turned into JSON values (strings, numbers, booleans, lists, dictionaries, obscured values).
using cn.bmob.json;
using LitJson;

namespace cn.bmob.io
{
    public class BmobOutput
    {
        internal readonly JsonData Columns;

        internal BmobOutput()
        {
            Columns = new JsonData();
            Columns.SetJsonType(JsonType.Object);
        }

        public void Put<T>(string key, T value)
        {
            Columns[key] = BmobJson.ToJson(value);
        }
    }
}
