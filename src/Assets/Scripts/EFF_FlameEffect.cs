using UnityEngine;

public class EFF_FlameEffect : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position -= transform.right * speed * Time.deltaTime;
	}
}
