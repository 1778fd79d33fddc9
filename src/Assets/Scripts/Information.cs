/*
 * Plain data for one spawn entry; the spawner fills one per JSON record and groups them by round.
 */
using UnityEngine;

public class Information : MonoBehaviour {
	public int round;
	public string type;
	public int quantity;
	public float delayTime;
	public float healthMod;
	public string path;
	public int mutations;
	
	public Information () {
		round = 0;
		type = string.Empty;
		quantity = 0;
		delayTime = 0;
		healthMod = 0;
		path = string.Empty;
		mutations = 0;
	}
}
