/*
 * Rotates the monster list one step, moving its first entry to the end.
 */
using UnityEngine;
using System.Collections.Generic;

public class M_MonsterStack : MonoBehaviour {

	public List<GameObject> listMonster;

	public void Shuffe(){
		// Example: [A,B,C] becomes [B,C,A]; the list needs at least one entry.
		List<GameObject> temp = listMonster.GetRange (1, listMonster.Count - 1);
		temp.Add (listMonster [0]);
		listMonster = temp;
	}
}
