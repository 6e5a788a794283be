public class PlayerWithScore {

	public User user;
	public int score;

	public class User {
		public string id;
		public string name;
	}
}
