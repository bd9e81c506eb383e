/*
 * Tallies shots per weapon and shows the total in a GUIText every frame: each fire method lowers
 * its own counter, and Update sums the counters, flips the sign and writes the result.
 */
using UnityEngine;

[System.Serializable]
public class BulletsShot : MonoBehaviour {
	private int TotalBulletsShotDeagle; 
	private int TotalBulletsShotMP5KA4;
	private int TotalBulletsShotShotGun;
	private int TotalBulletsShotGrenadeLauncher;
	private int TotalBulletsShotRpg;
	private int TotalBulletsShot;
	public int SpidersKilled;
	public GameObject GOShotsGuiText;

	public void TotalBulletsFiredDeagle(){
		TotalBulletsShotDeagle --;
	}
	
	public void TotalBulletsFiredMP5KA4(){
		TotalBulletsShotMP5KA4 --;
	}
	
	public void TotalBulletsFiredShotGun(){
		TotalBulletsShotShotGun --;
	}
	
	public void TotalBulletsFiredGrenadeLauncher(){
		TotalBulletsShotGrenadeLauncher --;
	}
	
	public void TotalBulletsFiredRpg(){
		TotalBulletsShotRpg --;
	}

	public void SpidersInScene(int IntSpidersKilled){
		SpidersKilled = IntSpidersKilled;
	}

	public void Update(){
		// Add all the types of weapons
		TotalBulletsShot = TotalBulletsShotDeagle + 
							TotalBulletsShotMP5KA4 +
							TotalBulletsShotShotGun  +
							TotalBulletsShotGrenadeLauncher +
							TotalBulletsShotRpg;
		// Counters only go down, so the sum is negative; three Deagle and two RPG shots give -5,
		// shown as 5.
		TotalBulletsShot *= -1;

		// GOShotsGuiText needs a GUIText component, fetched anew each frame.
		GOShotsGuiText.GetComponent<GUIText>().text = TotalBulletsShot.ToString();
	}

	public void Main() {
	}
}
