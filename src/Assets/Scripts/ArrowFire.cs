/*
 * Flies the object from an offset beside mark toward a point near mark once isMove is set. On
 * arrival, or on touching a "monster" collider, it sets the "isBoom" animation and removes its
 * collider. A monster it touches is sent ApplyDam with nameBullet and damage joined by
 * ConvertString.
 */
using UnityEngine;

public class ArrowFire : MonoBehaviour {

	public GameObject mark;
	public float addX;
	public float addY;
	public float disX;
	public float disY;
	private Vector3 finishPoint;
	private Vector3 startPoint;
	public float damage;
	public int nameBullet = 3;
	public bool isMove = false;
	private Vector3 distance;
	void Start () {
		startPoint = mark.transform.position+new Vector3(disX+addX, disY+addY, 0);
		gameObject.transform.position = startPoint;
		finishPoint = mark.transform.position+new Vector3(addX, addY, 0);
		print("addX"+addX+"addY"+addY);
		distance = finishPoint - gameObject.transform.position;
	}

	void Update () {
		if(isMove)
		{
			// Because distance is the whole start-to-finish vector, scaling it by 3 per second
			// makes the trip take about a third of a second.
			gameObject.transform.position += distance*Time.deltaTime*3;
			print("pos"+gameObject.transform.position+"finish"+finishPoint);
			// Arrival needs both x and y at or below finishPoint, which fits travel with
			// non-negative disX and disY.
			if(gameObject.transform.position.x <= finishPoint.x)
			{
				if(gameObject.transform.position.y <= finishPoint.y)
				{
					print("vao khong");
					isMove = false;
					gameObject.GetComponent<Animator>().SetInteger("isBoom", 1);
					Destroy(gameObject.GetComponent<Collider2D>());
				}
			}
		}
	}
	public void dertroyObject()
	{
		Destroy(gameObject);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "monster")
		{
			isMove = false;
			gameObject.GetComponent<Animator>().SetInteger("isBoom", 1);
			Destroy(gameObject.GetComponent<Collider2D>());
			string damValue = ConvertString.graftedString(nameBullet + "", damage + "");
			other.SendMessage("ApplyDam",damValue, SendMessageOptions.DontRequireReceiver);
			gameObject.GetComponent<Collider2D>().enabled = false;
		}
	}
}
