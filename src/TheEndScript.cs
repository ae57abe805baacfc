using UnityEngine;

public class TheEndScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Turns every 2 points into one upgrade point, one pair per frame, then saves once none
		// are left.
		if(Score.newPoints >= 2){
			Score.newPoints -= 2;
			Upgrades.upgrades += 1;
		}
		if (Score.newPoints == 0) {
			Save();
		}
	}
	void Save () {
		Score.SaveB = true;
	}
}
