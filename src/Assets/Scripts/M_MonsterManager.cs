using UnityEngine;

public class M_MonsterManager : MonoBehaviour {
	private GameObject[] monsters;
	
	// Use this for initialization
	void Start () {
		monsters = null;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
