/*
 * Fills one leaderboard row with the rank, the user name, the score followed by "m" and a 100×100
 * avatar fetched by user id.
 */
using UnityEngine;

public class MyRanking : MonoBehaviour {

	public UILabel lbNumber;
	public UILabel lbName;
	public UILabel lbScore;
	public UITexture avatar;

	public void InitData(int idNumber, PlayerWithScore data) {
		lbNumber.text = idNumber.ToString();
		lbName.text = data.user.name;
		lbScore.text = data.score.ToString() + "m";
		FacebookManager.Instance.GetAvartarById(data.user.id, avatar,100, 100);
	}
}
