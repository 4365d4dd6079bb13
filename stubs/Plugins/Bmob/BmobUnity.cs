// Replacement for the cloud back end's client component (cn.bmob.api): Find / Create / Update against the local store
// (BmobStore). Each request runs and calls back from this component's Update on a later frame, never inside the call.
using System;
using System.Collections.Generic;
using System.IO;
using cn.bmob.exception;
using cn.bmob.http;
using cn.bmob.io;
using cn.bmob.response;
using cn.bmob.tools;
using LitJson;
using UnityEngine;

namespace cn.bmob.api
{
    public class BmobUnity : MonoBehaviour
    {
        private readonly BmobRequestQueue requests = new BmobRequestQueue();

        /// <summary>The rows of table that match query, each read through a new T.</summary>
        public void Find<T>(string tableName, BmobQuery query, BmobCallback<QueryResult<T>> callback) where T : BmobTable, new()
        {
            BmobQuery asked = query.Copy();
            Enqueue("Find in " + tableName, () =>
            {
                List<T> results = new List<T>();
                JsonData rows = BmobStore.Load(tableName);
                for (int i = 0; i < rows.Count; i++)
                {
                    if (asked.Matches(rows[i]))
                    {
                        T row = new T();
                        row.readFields(new BmobInput(rows[i]));
                        results.Add(row);
                    }
                }
                return new QueryResult<T> { results = results };
            }, callback);
        }

        /// <summary>Adds data as a new row of table with a new objectId.</summary>
        public void Create(string tableName, BmobTable data, BmobCallback<CreateResult> callback)
        {
            JsonData columns = Columns(data);
            Enqueue("Create in " + tableName, () =>
            {
                JsonData rows = BmobStore.Load(tableName);
                // Only objectId and the written columns go into the new row; the cloud back end
                // also gives every row createdAt and updatedAt, which this store never adds.
                JsonData row = new JsonData();
                row[BmobTable.ObjectIdColumn] = NewObjectId(rows);
                foreach (string column in columns.Keys)
                {
                    row[column] = columns[column];
                }
                rows.Add(row);
                BmobStore.Save(tableName, rows);
                // This answer carries nothing, while the cloud back end's answer to a create holds
                // the new row's objectId and createdAt.
                return new CreateResult();
            }, callback);
        }

        /// <summary>Sets the columns data writes in the row of table with this objectId.</summary>
        public void Update(string tableName, string objectId, BmobTable data, BmobCallback<UpdateResult> callback)
        {
            JsonData columns = Columns(data);
            Enqueue("Update of " + objectId + " in " + tableName, () =>
            {
                JsonData rows = BmobStore.Load(tableName);
                JsonData row = null;
                for (int i = 0; i < rows.Count && row == null; i++)
                {
                    if (objectId != null && objectId == new BmobInput(rows[i]).getString(BmobTable.ObjectIdColumn))
                    {
                        row = rows[i];
                    }
                }
                if (row == null)
                {
                    throw new BmobException("no row " + objectId + " in " + tableName);
                }
                // Only the written columns change; the cloud back end would also set the row's
                // updatedAt, which this store leaves as it is.
                foreach (string column in columns.Keys)
                {
                    row[column] = columns[column];
                }
                BmobStore.Save(tableName, rows);
                return new UpdateResult();
            }, callback);
        }

        private void Update()
        {
            requests.RunPending();
        }

        private static JsonData Columns(BmobTable data)
        {
            BmobOutput output = new BmobOutput();
            data.write(output, true);
            if (output.Columns.ContainsKey(BmobTable.ObjectIdColumn))
            {
                output.Columns.Remove(BmobTable.ObjectIdColumn);
            }
            return output.Columns;
        }

        private static string NewObjectId(JsonData rows)
        {
            while (true)
            {
                string id = Guid.NewGuid().ToString("N").Substring(0, 10);
                bool used = false;
                for (int i = 0; i < rows.Count; i++)
                {
                    used |= id == new BmobInput(rows[i]).getString(BmobTable.ObjectIdColumn);
                }
                if (!used)
                {
                    return id;
                }
            }
        }

        private void Enqueue<R>(string request, Func<R> run, BmobCallback<R> callback)
        {
            requests.Add(() =>
            {
                R response = default(R);
                BmobException failure = null;
                try
                {
                    response = run();
                }
                catch (BmobException e)
                {
                    failure = e;
                }
                catch (IOException e)
                {
                    failure = new BmobException(e.Message, e);
                }
                catch (JsonException e)
                {
                    failure = new BmobException(e.Message, e);
                }
                BmobDebug.Log(request + (failure == null ? ": done" : ": failed: " + failure.Message));
                if (callback != null)
                {
                    callback(response, failure);
                }
            });
        }
    }
}
