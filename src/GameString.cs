using System.Collections.Generic;

/// <summary>
/// The game's text table. HONOR_0 to HONOR_34 are the titles that PlayerController.GetHonor gives
/// for the collection rate, lowest first.
/// </summary>
public static class GameString {

	static readonly Dictionary<string, string> sTable = new Dictionary<string, string> {
		{ "HONOR_0", "Stranger" }, { "HONOR_1", "Passerby" }, { "HONOR_2", "Newcomer" },
		{ "HONOR_3", "Curious Visitor" }, { "HONOR_4", "Cat Watcher" }, { "HONOR_5", "Cat Greeter" },
		{ "HONOR_6", "Snack Giver" }, { "HONOR_7", "Lap Warmer" }, { "HONOR_8", "Toy Maker" },
		{ "HONOR_9", "Cat Neighbour" }, { "HONOR_10", "Cat Fan" }, { "HONOR_11", "Cat Keeper" },
		{ "HONOR_12", "Whisker Friend" }, { "HONOR_13", "Paw Holder" }, { "HONOR_14", "Nap Companion" },
		{ "HONOR_15", "Cat Helper" }, { "HONOR_16", "Cat Carer" }, { "HONOR_17", "Cat Lover" },
		{ "HONOR_18", "Cat Collector" }, { "HONOR_19", "Cat Guardian" }, { "HONOR_20", "Cat Host" },
		{ "HONOR_21", "Cat Expert" }, { "HONOR_22", "Cat Scholar" }, { "HONOR_23", "Cat Mentor" },
		{ "HONOR_24", "Cat Whisperer" }, { "HONOR_25", "Cat Champion" }, { "HONOR_26", "Cat Hero" },
		{ "HONOR_27", "Cat Noble" }, { "HONOR_28", "Cat Baron" }, { "HONOR_29", "Cat Count" },
		{ "HONOR_30", "Cat Duke" }, { "HONOR_31", "Cat Prince" }, { "HONOR_32", "Cat King" },
		{ "HONOR_33", "Cat Emperor" }, { "HONOR_34", "Cat Legend" },
	};

	/// <summary>
	/// The text for the key, or the key itself when the table has none.
	/// </summary>
	public static string GetString (string key)
	{
		string text;
		return sTable.TryGetValue( key, out text ) ? text : key;
	}
}
