using System.IO;

// The profile's file: the active slots on one line, the levels on the next.
public class SaveManager {

	public static string FilePath = "profile.txt";
	public static Profile MyProfile = Load();

	public static Profile Load() {
		Profile profile = new Profile();
		if(File.Exists(FilePath)) {
			string[] lines = File.ReadAllLines(FilePath);
			profile.ListActiveWeapon = System.Array.ConvertAll(lines[0].Split(','), int.Parse);
			profile.Levels = System.Array.ConvertAll(lines[1].Split(','), int.Parse);
		}
		return profile;
	}

	public static void Save() {
		File.WriteAllLines(FilePath, new string[] { string.Join(",", MyProfile.ListActiveWeapon), string.Join(",", MyProfile.Levels) });
	}
}
