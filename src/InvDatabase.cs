using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// The item definitions, read once from InvDatabase.json, which ships inside the game's assembly.
/// The file is a list of databases, each with its id and its items; the game uses database 0
/// (list[0]). An item's id16 is its position in its database.
/// </summary>
public class InvDatabase {

	public int databaseID;

	public List<InvBaseItem> items = new List<InvBaseItem>();

	static InvDatabase[] mList;

	/// <summary>
	/// Every database, loaded on first use.
	/// </summary>
	public static InvDatabase[] list {
		get {
			if (mList == null) mList = Load();
			return mList;
		}
	}

	static InvDatabase[] Load () {
		InvDatabase[] dbs = null;
		using (Stream stream = typeof(InvDatabase).Assembly.GetManifestResourceStream("InvDatabase.json")) {
			if (stream != null) {
				JsonSerializerOptions options = new JsonSerializerOptions();
				options.IncludeFields = true;
				options.ReadCommentHandling = JsonCommentHandling.Skip;
				options.Converters.Add(new JsonStringEnumConverter());
				dbs = JsonSerializer.Deserialize<InvDatabase[]>(stream, options);
			}
		}
		if (dbs == null || dbs.Length == 0) {
			Debug.LogError("InvDatabase: no item data found");
			dbs = new InvDatabase[] { new InvDatabase() };
		}
		foreach (InvDatabase db in dbs) {
			for (int i = 0; i < db.items.Count; i++) db.items[i].id16 = i;
		}
		return dbs;
	}

	/// <summary>
	/// The item with exactly this name, or null for null, "" or a name no database holds.
	/// </summary>
	public static InvBaseItem FindByName (string exact) {
		if (string.IsNullOrEmpty(exact)) return null;
		foreach (InvDatabase db in list) {
			foreach (InvBaseItem item in db.items) {
				if (item.name == exact) return item;
			}
		}
		return null;
	}

	/// <summary>
	/// The item with this id: the database id in the high 16 bits and id16 in the low ones, so in
	/// database 0 the id is just id16, the number the game makes its items with. Null if none.
	/// </summary>
	public static InvBaseItem FindByID (int id32) {
		int dbID = id32 >> 16;
		int itemID = id32 & 0xFFFF;
		foreach (InvDatabase db in list) {
			if (db.databaseID == dbID && itemID < db.items.Count) return db.items[itemID];
		}
		return null;
	}
}
