// Replacement for the NCMB (NIFCLOUD mobile backend) SDK and its server: objects are kept by class
// in a JSON file named by the environment variable NCMB_STORE (default ncmb.json), which stands in
// for the server's data store. Queries filter, sort and count the stored objects; their callbacks
// come on a later frame, on the main thread, as the SDK's do. A store that cannot be read answers
// with an NCMBException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace NCMB
{
	public class NCMBException : Exception
	{
		public NCMBException(string message) : base(message)
		{
		}
	}

	public class NCMBObject
	{
		internal readonly string className;
		internal string objectId;
		internal Dictionary<string, object> fields = new Dictionary<string, object>();

		public NCMBObject(string className)
		{
			this.className = className;
		}

		public virtual object this[string key]
		{
			get { return fields.TryGetValue(key, out object v) ? v : null; }
			set { fields[key] = value; }
		}

		/// <summary>
		/// Stores the object: a new one gets an objectId, a stored one is updated.
		/// </summary>
		public void SaveAsync()
		{
			try
			{
				// The save runs at once on the calling thread and rewrites the whole JSON file,
				// while the SDK's SaveAsync sends a request in the background. A failure is only
				// written to standard error, with no exception or callback.
				Dictionary<string, List<Dictionary<string, object>>> store = Store.Read();
				if (!store.TryGetValue(className, out List<Dictionary<string, object>> rows))
				{
					rows = new List<Dictionary<string, object>>();
					store[className] = rows;
				}
				Dictionary<string, object> row = objectId == null ? null : rows.Find(r => (string)r["objectId"] == objectId);
				if (row == null)
				{
					objectId = Guid.NewGuid().ToString("N").Substring(0, 16);
					row = new Dictionary<string, object> { ["objectId"] = objectId };
					rows.Add(row);
				}
				foreach (KeyValuePair<string, object> f in fields) row[f.Key] = f.Value;
				Store.Write(store);
			}
			catch (Exception e) when (e is IOException || e is JsonException || e is UnauthorizedAccessException)
			{
				Console.Error.WriteLine("[ncmb] save failed: " + e.Message);
			}
		}
	}

	public class NCMBQuery<T> where T : NCMBObject
	{
		readonly string className;
		readonly List<KeyValuePair<string, object>> equal = new List<KeyValuePair<string, object>>();
		string descending;

		public NCMBQuery(string theClassName)
		{
			className = theClassName;
		}

		public NCMBQuery<T> OrderByDescending(string key)
		{
			descending = key;
			return this;
		}

		public NCMBQuery<T> WhereEqualTo(string key, object value)
		{
			equal.Add(new KeyValuePair<string, object>(key, value));
			return this;
		}

		public void CountAsync(NCMBCountCallback callback)
		{
			Run(rows => callback(rows.Count, null), e => callback(0, e));
		}

		public void FindAsync(NCMBQueryCallback<T> callback)
		{
			Run(rows => callback(rows.Select(Make).ToList(), null), e => callback(null, e));
		}

		T Make(Dictionary<string, object> row)
		{
			T obj = (T)Activator.CreateInstance(typeof(T), className);
			obj.objectId = (string)row["objectId"];
			foreach (KeyValuePair<string, object> f in row)
			{
				if (f.Key != "objectId") obj.fields[f.Key] = f.Value;
			}
			return obj;
		}

		void Run(Action<List<Dictionary<string, object>>> answer, Action<NCMBException> fail)
		{
			List<Dictionary<string, object>> found = null;
			NCMBException error = null;
			try
			{
				Store.Read().TryGetValue(className, out found);
				// Every matching row is returned, with no page limit. The server gives at most 100
				// rows to a query that sets no limit.
				found = (found ?? new List<Dictionary<string, object>>())
					.Where(r => equal.All(w => r.TryGetValue(w.Key, out object v) && Store.Same(v, w.Value))).ToList();
				if (descending != null)
				{
					found = found.OrderByDescending(r => r.TryGetValue(descending, out object v) ? Convert.ToDouble(v) : double.MinValue).ToList();
				}
			}
			catch (Exception e) when (e is IOException || e is JsonException || e is UnauthorizedAccessException)
			{
				error = new NCMBException(e.Message);
			}
			Engine.later.Add(() =>
			{
				if (error == null) answer(found);
				else fail(error);
			});
		}
	}

	static class Store
	{
		static string Path
		{
			get { return Environment.GetEnvironmentVariable("NCMB_STORE") ?? "ncmb.json"; }
		}

		internal static Dictionary<string, List<Dictionary<string, object>>> Read()
		{
			Dictionary<string, List<Dictionary<string, object>>> store = new Dictionary<string, List<Dictionary<string, object>>>();
			if (!File.Exists(Path)) return store;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path)))
			{
				foreach (JsonProperty cls in doc.RootElement.EnumerateObject())
				{
					store[cls.Name] = cls.Value.EnumerateArray().Select(row => row.EnumerateObject().ToDictionary(p => p.Name, p => Value(p.Value))).ToList();
				}
			}
			return store;
		}

		static object Value(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		internal static void Write(Dictionary<string, List<Dictionary<string, object>>> store)
		{
			File.WriteAllText(Path, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
		}

		internal static bool Same(object a, object b)
		{
			return JsonSerializer.Serialize(a) == JsonSerializer.Serialize(b is int i ? (long)i : b);
		}
	}
}
