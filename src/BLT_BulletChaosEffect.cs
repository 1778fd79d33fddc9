/*
 * Holds `enemy` at `AroundPoint` for `timeEffect` seconds and flips its horizontal scale every 0.1
 * s. Afterwards it restores the position and scale recorded by `setEnemy`, sends `EndEffect`,
 * returns to the parent captured in `Awake` and deactivates. `OnEnable` resets the duration.
 */
using UnityEngine;

public class BLT_BulletChaosEffect : MonoBehaviour {
	public GameObject AroundPoint;
	public GameObject enemy;
	public float timeEffect;
	public float defaultTimeEffect;
	private Vector3 enemyPos;
	private Vector3 enemyScale;
	private bool isSetEnemy;
	public Transform parent;
	/// <summary>
	/// Interval between facing flips.
	/// </summary>
	float timeOut = 0.1f;
	void Awake()
	{
		parent = transform.parent;
	}
	void OnEnable()
	{
		timeEffect = defaultTimeEffect;
	}
	// Update is called once per frame
	void Update () {
		if(enemy != null)
		{
			if(timeEffect > 0)
			{
				timeEffect -= Time.deltaTime;
				enemy.transform.position = AroundPoint.transform.position;
				//quay lai
				if(timeOut > 0)
				{
					timeOut -= Time.deltaTime;
				}
				else
				{
					// Mirrors the enemy horizontally by negating scale.x.
					timeOut = 0.1f;
					Vector3 scale = enemy.transform.localScale;
					scale.x = scale.x*(-1);
					enemy.transform.localScale = scale;
				}
			}
			else
			{

				enemy.transform.position = enemyPos;
				Vector3 temp = enemy.transform.localScale;
				temp.x = Mathf.Abs(temp.x)*(enemyScale.x/Mathf.Abs(enemyScale.x));
				// Restores the exact scale recorded at `setEnemy`, undoing any odd number of
				// flips.
				enemy.transform.localScale = enemyScale;
				// `RequireReceiver` makes Unity log an error if the enemy has no `EndEffect`
				// method.
				enemy.SendMessage("EndEffect",SendMessageOptions.RequireReceiver);
				enemy = null;
				gameObject.transform.parent = parent;
				gameObject.SetActive(false);
			}
		}
		else if(isSetEnemy)
		{
			// The enemy was cleared elsewhere after being set, so the effect simply hides.
			gameObject.SetActive(false);
			enemy = null;
		}
	
	}

	public void setEnemy(GameObject ene)
	{
		isSetEnemy = true;
		enemy = ene;
		enemyPos = enemy.transform.position;
		enemyScale = enemy.transform.localScale;
	}
}
