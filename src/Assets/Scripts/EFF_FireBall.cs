/*
 * Drops a sprite straight down for a short time, then hides it and shows a follow-up effect under
 * the same parent.
 */
using UnityEngine;

public class EFF_FireBall : MonoBehaviour {

	Animator animator;
	public GameObject effect;
	public float timeOut = 0.1f;
	public float distance = 3;
	void Start () 
	{
	}

	void OnEnable()
	{
		animator = GetComponent<Animator>();
		animator.Play(0);
		// Resets the fall time on each enable, replacing the 0.3 default.
		timeOut = 0.3f;
		GetComponent<SpriteRenderer>().enabled = true;
	}

	
	void FixedUpdate () 
	{
		if(timeOut > 0)
		{
			timeOut -= Time.deltaTime;
			// With a 0.02 s fixed step, 0.3 s gives about 15 steps of 0.2, a fall of about 3
			// units. distance is not reset on enable.
			distance -= 0.19999999f;
			gameObject.transform.position -= new Vector3(0, 0.19999999f, 0);
		}else
		{
			GetComponent<SpriteRenderer>().enabled = false;
			// The follow-up effect appears only when the ball has a parent.
			if(gameObject.transform.parent != null)
			{
				effect.transform.parent = gameObject.transform.parent;
				effect.SetActive(true);
			}
			gameObject.SetActive(false);
		}
	}
}
