// Stand-in for the Facebook SDK, a sign-in service not rebuilt here: a graph call for a picture
// answers a blank texture of the width and height the query asks.
using System.Text.RegularExpressions;
using UnityEngine;

public class FBResult {
	public Texture2D Texture;
}

public static class FB {
	public static void API(string query, System.Action<FBResult> callback) {
		FBResult result = new FBResult();
		result.Texture = new Texture2D(Ask(query, "width"), Ask(query, "height"));
		callback(result);
	}

	static int Ask(string query, string key) {
		return int.Parse(Regex.Match(query, key + "=(\\d+)").Groups[1].Value);
	}
}
