/*
 * Spawns enemy waves and counts how many of them are still in play. Start reads the PlayerPrefs
 * key "LASTLEVEL": level 1 runs go1 directly, and any other value goes through sendNextWave, which
 * starts goN for levels 2 to 29. Each goN repeats every 4 s, creates enemies[N-1] at bod, sets the
 * wave counts to 11 on its first call, and cancels itself after 11 spawns. lowerTheCurrentCounter
 * is called once for each minion that leaves play; when the count reaches zero it shows
 * guiskript's end window and resets the counters, so the next wave starts a fresh count.
 */
using UnityEngine;

public class wave : MonoBehaviour {

	/// <summary>
	/// Leaderboard id sent with every score submission in sendNextWave.
	/// </summary>
	private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

	/// <summary>
	/// Indexed by level minus one, so level N needs at least N entries, up to 29 for go29.
	/// </summary>
	public GameObject[] enemies;
	/// <summary>
	/// Every minion spawns at this position with no rotation.
	/// </summary>
	public Transform bod;
	/// <summary>
	/// Minions of the current wave not yet reported through lowerTheCurrentCounter.
	/// </summary>
	private int currentCounter;
	/// <summary>
	/// Wave size handed to the end-level window; 11 for every wave.
	/// </summary>
	private int wholeCount;
	/// <summary>
	/// When true, the next goN call starts a new count; it is set back to true when a wave ends.
	/// </summary>
	private bool countIt = true;
	/// <summary>
	/// Minions that were reported with endPath true during the current wave.
	/// </summary>
	private int minionInEndPath;
	/// <summary>
	/// Spawns made so far by the running goN; it is compared with 11 to stop spawning.
	/// </summary>
	private int index;

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, which goes to sendNextWave and matches no level, so only the
		// score is submitted. Level 1 skips the score submission.
		if (PlayerPrefs.GetInt("LASTLEVEL") == 1) {
			InvokeRepeating ("go1", 0f, 4f);
		} else {
			sendNextWave(PlayerPrefs.GetInt("LASTLEVEL"));
		}
	}

	/// <summary>
	/// Within this class only Start calls sendNextWave, so later waves begin only when another
	/// component calls it. Levels other than 2 to 29 start no spawner, and each spawner makes its
	/// first spawn right away.
	/// </summary>
	public void sendNextWave(int level){
		// The float score is truncated toward zero, so 1234.9 is submitted as 1234.
		GooglePlayManager.instance.SubmitScoreById(LEADERBOARD_ID, (int)PlayerPrefs.GetFloat("damageDone"));
		print ("score");
		// Without this reset, index would already be 11 from the last wave, and the new goN would
		// cancel itself after a single spawn.
		index = 0;
        if (level == 2) {
			InvokeRepeating("go2", 0f, 4f);
		} else if (level == 3) {
			InvokeRepeating ("go3", 0f, 4f);
		} else if (level == 4) {
			InvokeRepeating ("go4", 0f, 4f);
		} else if (level == 5) {
			InvokeRepeating ("go5", 0f, 4f);
		}else if (level == 6) {
			InvokeRepeating ("go6", 0f, 4f);
		}else if (level == 7) {
			InvokeRepeating ("go7", 0f, 4f);
		}else if (level == 8) {
			InvokeRepeating ("go8", 0f, 4f);
		}else if (level == 9) {
			InvokeRepeating ("go9", 0f, 4f);
		}else if (level == 10) {
			InvokeRepeating ("go10", 0f, 4f);
		}else if (level == 11) {
			InvokeRepeating ("go11", 0f, 4f);
		}else if (level == 12) {
			InvokeRepeating ("go12", 0f, 4f);
		}else if (level == 13) {
			InvokeRepeating ("go13", 0f, 4f);
		}else if (level == 14) {
			InvokeRepeating ("go14", 0f, 4f);
		}else if (level == 15) {
			InvokeRepeating ("go15", 0f, 4f);
		}else if (level == 16) {
			InvokeRepeating ("go16", 0f, 4f);
		}else if (level == 17) {
			InvokeRepeating ("go17", 0f, 4f);
		}else if (level == 18) {
			InvokeRepeating ("go18", 0f, 4f);
		}else if (level == 19) {
			InvokeRepeating ("go19", 0f, 4f);
		}else if (level == 20) {
			InvokeRepeating ("go20", 0f, 4f);
		}else if (level == 21) {
			InvokeRepeating ("go21", 0f, 4f);
		}else if (level == 22) {
			InvokeRepeating ("go22", 0f, 4f);
		}else if (level == 23) {
			InvokeRepeating ("go23", 0f, 4f);
		}else if (level == 24) {
			InvokeRepeating ("go24", 0f, 4f);
		}else if (level == 25) {
			InvokeRepeating ("go25", 0f, 4f);
		}else if (level == 26) {
			InvokeRepeating ("go26", 0f, 4f);
		}else if (level == 27) {
			InvokeRepeating ("go27", 0f, 4f);
		}else if (level == 28) {
			InvokeRepeating ("go28", 0f, 4f);
		}else if (level == 29) {
			InvokeRepeating ("go29", 0f, 4f);
		}
		// Runs on every call, whether or not a wave was started.
		Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// Receives wholeCount and minionInEndPath when a wave finishes.
	/// </summary>
	public guiScript guiskript;
	/// <summary>
	/// With 11 minions of which 3 reach the path end, the 11th call brings currentCounter to 0 and
	/// shows 11 and 3. A call made before a spawner has set the count also goes to 0 or below,
	/// ending the wave with wholeCount 0.
	/// </summary>
	public void lowerTheCurrentCounter(bool endPath)
	
	
	{
		if (endPath) {
			minionInEndPath += 1;
		}
		currentCounter -= 1;
		if (currentCounter <= 0) {
			// The window is shown before the resets below, so it receives the totals of the
			// finished wave.
			guiskript.showEndLevelWindow(wholeCount, minionInEndPath);
			countIt = true;
			currentCounter = 0;
			minionInEndPath = 0;
			wholeCount = 0;
		}
	}

	#region invokeMinions
	void go1() {
		GameObject obj;
		obj = Instantiate (enemies[0], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		
		// The counts are set only on the first spawn of a wave, because countIt then turns false
		// until lowerTheCurrentCounter ends the wave.
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		
		// With a repeat of 4 s and no delay, spawns happen at 0, 4, …, 40 s, which is 11 minions.
		if (index >= 11) {
			CancelInvoke ("go1");
		}
	}

	/// <summary>
	/// Same steps as go1; each goN uses enemies[N-1], so this one uses enemies[1].
	/// </summary>
	void go2() {
		GameObject obj;
		obj = Instantiate (enemies[1], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go2");
		}
	}

	void go3(){
		// go3 and go10 write 1 to "rate" on every spawn and go4 writes 0; no other spawner writes
		// the key.
		PlayerPrefs.SetInt ("rate", 1);
		GameObject obj;
		obj = Instantiate (enemies[2], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go3");
		}
	}
	void go4() {
		PlayerPrefs.SetInt ("rate", 0);
		GameObject obj;
		obj = Instantiate (enemies[3], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go4");
		}
	}
	
	void go5() {
		GameObject obj;
		obj = Instantiate (enemies[4], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go5");
		}
	}
	void go6() {
		GameObject obj;
		obj = Instantiate (enemies[5], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go6");
		}
	}
	void go7() {
		
		GameObject obj;
		obj = Instantiate (enemies[6], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go7");
		}
	}
	void go8() {
		GameObject obj;
		obj = Instantiate (enemies[7], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go8");
		}
	}
	void go9() {
		GameObject obj;
		obj = Instantiate (enemies[8], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go9");
		}
	}
	/// <summary>
	/// Writes 1 to "rate" again, and no later spawner changes it.
	/// </summary>
	void go10() {
		PlayerPrefs.SetInt ("rate", 1);
		GameObject obj;
		obj = Instantiate (enemies[9], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go10");
		}
	}
	void go11() {
		GameObject obj;
		obj = Instantiate (enemies[10], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go11");
		}
	}
	void go12() {
		GameObject obj;
		obj = Instantiate (enemies[11], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go12");
		}
	}
	void go13() {
		GameObject obj;
		obj = Instantiate (enemies[12], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go13");
		}
	}
	void go14() {
		GameObject obj;
		obj = Instantiate (enemies[13], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go14");
		}
	}
	void go15() {
		GameObject obj;
		obj = Instantiate (enemies[14], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go15");
		}
	}
	void go16() {
		GameObject obj;
		obj = Instantiate (enemies[15], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go16");
		}
	}
	void go17() {
		GameObject obj;
		obj = Instantiate (enemies[16], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go17");
		}
	}
	void go18() {
		GameObject obj;
		obj = Instantiate (enemies[17], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go18");
		}
	}
	void go19() {
		GameObject obj;
		obj = Instantiate (enemies[18], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go19");
		}
	}
	void go20() {
		GameObject obj;
		obj = Instantiate (enemies[19], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go20");
		}
	}
	void go21() {
		GameObject obj;
		obj = Instantiate (enemies[20], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go21");
		}
	}
	void go22() {
		GameObject obj;
		obj = Instantiate (enemies[21], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go22");
		}
	}
	void go23() {
		GameObject obj;
		obj = Instantiate (enemies[22], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go23");
		}
	}
	void go24() {
		GameObject obj;
		obj = Instantiate (enemies[23], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go24");
		}
	}
	void go25() {
		GameObject obj;
		obj = Instantiate (enemies[24], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go25");
		}
	}
	void go26() {
		GameObject obj;
		obj = Instantiate (enemies[25], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go26");
		}
	}
	void go27() {
		GameObject obj;
		obj = Instantiate (enemies[26], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go27");
		}
	}
	void go28() {
		GameObject obj;
		obj = Instantiate (enemies[27], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go28");
		}
	}
	/// <summary>
	/// The last spawner, reading enemies[28], so enemies needs 29 entries for level 29.
	/// </summary>
	void go29() {
		GameObject obj;
		obj = Instantiate (enemies[28], bod.position, Quaternion.identity) as GameObject;
		index += 1;
		if (countIt) {
			currentCounter = 11;
			wholeCount = 11;
			countIt = false;
		}
		if (index >= 11) {
			CancelInvoke ("go29");
		}
	}

	#endregion
}
