/*
 * Runs a short launch sequence that releases two bullets toward an enemy. On enable it shrinks
 * itself to zero scale and parks both bullets at its position with their hit scripts and colliders
 * off. Each frame it then grows back to its saved scale, drifts upward, pushes the bullets apart
 * vertically and spins. Finally it arms the bullets, moves them to its own parent and deactivates
 * itself. The four timers run one after another and are reset in OnEnable, so the object can be
 * reused. If the enemy is null or goes inactive at any point, the object deactivates without
 * arming the bullets.
 */
using UnityEngine;

public class BLT_BulletFlashNew : MonoBehaviour {
	public GameObject enemy;
	public GameObject target;
	public GameObject bullet1;
	public GameObject bullet2;
	public Vector3 currentScale;
	float timeScale = 0.2f;
	float timeMove = 0.2f;
	float timeRotation = 0.4f;
	float timeBulletMove = 0.2f;
	void Awake()
	{
		// Captures the scale set in the scene before OnEnable zeroes it; the grow phase animates
		// back to this value.
		currentScale = gameObject.transform.localScale;
	}
	void OnEnable()
	{
		gameObject.transform.localScale = Vector3.zero;
		bullet1.SetActive(true);
		bullet2.SetActive(true);
		bullet1.GetComponent<BLT_BulletHit>().enabled = false;
		bullet2.GetComponent<BLT_BulletHit>().enabled = false;
		bullet1.GetComponent<BoxCollider2D>().enabled = false;
		bullet2.GetComponent<BoxCollider2D>().enabled = false;
		bullet1.transform.position = gameObject.transform.position;
		bullet2.transform.position = gameObject.transform.position;
		bullet1.transform.localScale = new Vector3(0.5f, 0.5f,1);
		bullet2.transform.localScale = new Vector3(0.5f, 0.5f,1);
		// Timers are reset here so a reactivated object replays the whole sequence.
		timeScale = 0.2f;
		timeMove = 0.2f;
		timeRotation = 0.4f;
		timeBulletMove = 0.2f;
	}
	void Update () 
	{
		if(enemy != null && enemy.activeInHierarchy == false)
		{
			enemy = null;
		}
		if(enemy == null)
		{
			gameObject.SetActive(false);
		}
		else
		{
			if(timeScale > 0.01f)
			{
				timeScale -= Time.deltaTime;
				// Adds the remaining gap divided by the time left. For example, a gap of 0.5 with
				// 0.1 s left and a 0.02 s frame adds 0.1. Once the timer drops to 0.01 s, the
				// scale is snapped exactly.
				gameObject.transform.localScale += (currentScale - transform.localScale)/timeScale * Time.deltaTime;
			}
			else
			{
				gameObject.transform.localScale = currentScale;
				if(timeBulletMove > 0.01f)
				{
					timeBulletMove -= Time.deltaTime;
					gameObject.transform.position += Vector3.up * Time.deltaTime;
				}
				else if(timeMove > 0.01f)
				{
					timeMove -= Time.deltaTime;
					// The bullets separate in opposite directions at one unit per second, about
					// 0.2 units each over the phase.
					bullet1.transform.position += Vector3.up * 1 * Time.deltaTime;
					bullet2.transform.position -= Vector3.up * 1 * Time.deltaTime;
				}
				else if(timeRotation > 0.01f)
				{
					timeRotation -= Time.deltaTime;
					// Adds 360 degrees per 0.3 s of frame time, which comes to about 480 degrees
					// over the 0.4 s phase.
					gameObject.transform.localEulerAngles += new Vector3(0, 0, 360) / (0.3f/Time.deltaTime);
				}
				else 
				{
					bullet1.GetComponent<BLT_BulletHit>().enabled = true;
					bullet2.GetComponent<BLT_BulletHit>().enabled = true;
					bullet1.GetComponent<BoxCollider2D>().enabled = true;
					bullet2.GetComponent<BoxCollider2D>().enabled = true;
					// Detaching the bullets before SetActive(false) keeps them active, since
					// deactivating this object would also deactivate its children.
					bullet1.transform.parent = gameObject.transform.parent;
					bullet2.transform.parent = gameObject.transform.parent;
					gameObject.SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// Both bullets take their enemy from here, and Update deactivates this object while enemy is
	/// null.
	/// </summary>
	public void setEnemy(GameObject ene)
	{
		enemy = ene;
		bullet1.GetComponent<BLT_BulletHit>().enemy = enemy;
		bullet2.GetComponent<BLT_BulletHit>().enemy = enemy;
	}
}
