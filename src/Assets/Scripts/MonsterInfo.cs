/*
 * Base stats for one monster type; the spawner finds entries by name and scales them by
 * difficulty.
 */
using UnityEngine;

public class MonsterInfo {
	public string name;
	public float health;
	public float speed;
	public int score;
	public int sound;
	
	public  MonsterInfo (string n, float h, float s, int sc, int snd) {
		name = n;
		health = h;
		score = sc;
		speed = s;
		sound = snd;
	}
}
