// Replacement for the cloud back end's table row (cn.bmob.io): a row class reads its columns in readFields
// and writes them in write; the local store (BmobUnity) moves rows through BmobInput / BmobOutput.
namespace cn.bmob.io
{
    public class BmobTable
    {
        internal const string ObjectIdColumn = "objectId";

        /// <summary>The row's id, given by the store when the row is created.</summary>
        public string objectId;

        public virtual void readFields(BmobInput input)
        {
            objectId = input.getString(ObjectIdColumn);
        }

        /// <summary>Writes the row's own columns; the store sets objectId itself. all: every column (the store always asks for all).</summary>
        public virtual void write(BmobOutput output, bool all)
        {
        }
    }
}
