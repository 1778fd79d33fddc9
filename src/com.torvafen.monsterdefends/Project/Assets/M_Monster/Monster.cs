/*
 * Drives one pooled monster along a waypoint path, animates its walking, hits and death, and
 * returns it to the "MonsterStack" pool. Other code fills listPointToWay, extending it with
 * getPointStartAndFinish. While isFlag is true, the next FixedUpdate with points present snaps to
 * the first point, picks an animation and sets isMove. Each fixed step then moves along one axis,
 * and changeDirection either advances index or, at the last point, costs the player one hp.
 * ApplyDam and the Effect methods lower health, pause movement and toggle the "cell" collider;
 * destroyMonster grants drops and score, and Reset restores pool state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Monster : MonoBehaviour {
	public float speed=1f;
	/// <summary>
	/// Waypoint being approached; the active segment runs from index-1 to index, so a fresh path
	/// starts at 1.
	/// </summary>
	int index = 1;
	TextAsset way;
	public List<Vector3> listPointToWay;
	public List<object> listPosition;
	GameObject movePoint;
	Vector3 anchor = new Vector3(0,0,0);
	/// <summary>
	/// Set by changeDirection so that the next FixedUpdate picks the animation for the new segment.
	/// </summary>
	bool statusMove;
	/// <summary>
	/// Start of the current segment; while isMove is false it is pushed forward each step, so
	/// paused time is not counted.
	/// </summary>
	float startTime;
	public bool isMove;
	public float health;
	public float isSpecial;
	public bool isFlag;
	Animator animator;
	float animatorSpeed;
	public string type;
	public GameObject healthBar;
	public float currentHealth;
	Vector3 currentScaleHealth;
	public bool isMutations;
	public GameObject circle;
	public Color colorEffect;
	public GameObject stoneDropped;
	public GameObject stoneDroppedSpecial;
	public GameObject goldDrop;
	public int towerDamage;
	public GameObject iceEff;
	public GameObject fireEff;
	public GameObject thunderEff;
	public GameObject chaosEff;
	public Vector3 icePos;
	public Vector3 firePos;
	public Vector3 thunderPos;

	public bool isIcon=false;
	public int score;

	bool isSetVelocity;

	public int idSound;

	public Vector3 pos;
	public Vector2 veloc;

	/// <summary>
	/// Copied from MNG_WorldController1 in Awake; if none is found, both stay 0 and the off-screen
	/// check trips 3 units from the origin.
	/// </summary>
	float screenH;
	float screenW;

	MNG_WorldController1 worldController;

		// Use this for initialization
	void Awake () {
		// Caches the animator speed and the health bar's starting scale once, so EndEffect and the
		// health display can return to them.
		animator = gameObject.GetComponent<Animator>();
		animatorSpeed = animator.speed;
		currentHealth = health;
		currentScaleHealth=healthBar.transform.localScale;

		worldController = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;
		
		if(worldController != null)
		{
			screenH = worldController.screenH;
			screenW = worldController.screenW;
		}	
	}
	/// <summary>
	/// Runs on every reactivation from the pool: restores full health, empties the path, hides the
	/// health bar until the first hit and moves both stone drops back onto the monster.
	/// </summary>
	void OnEnable(){
		GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (idSound);
		currentHealth = health;
		healthBar.transform.localScale = currentScaleHealth;
		listPointToWay =new List<Vector3>();
		listPosition = new List<object>();
		isFlag = true;
		isMove =false;
		stoneDropped.SetActive(false);
		stoneDroppedSpecial.SetActive(false);
		stoneDropped.transform.position = gameObject.transform.position;
		stoneDroppedSpecial.transform.position = gameObject.transform.position;
		isIcon = false;
		healthBar.transform.parent.gameObject.SetActive (false);
		GetComponent<SpriteRenderer> ().color = Color.white;
	}

	/// <summary>
	/// Called while the monster is parked. The empty path plus isFlag true makes the next path
	/// handed in start from index 1, and the bar and "cell" collider come back on after a death or
	/// an effect.
	/// </summary>
	public void Reset(){
		GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (idSound);

		isIcon = false;
		if(!isIcon)
		{
			currentHealth=health;
			healthBar.transform.localScale = currentScaleHealth;
		}
		listPointToWay =new List<Vector3>();
		listPosition = new List<object>();
		isFlag = true;
		isMove =false;
		isIcon = false;
		healthBar.transform.parent.gameObject.SetActive(true);
		transform.FindChild("cell").GetComponent<Collider2D>().enabled=true;
		gameObject.transform.position = new Vector3(-5f,-10f,-4f);
		startTime = Time.time;
		index=1;
		iceEff.SetActive(false);
		thunderEff.SetActive(false);
		fireEff.SetActive(false);
		chaosEff.SetActive(false);
	}
	void FixedUpdate () {
		pos = transform.position;
		// Path start reads points 0 and 1, so at least two must exist. Coordinates are truncated
		// to int first, so 2.3 and 2.8 count as the same y. Equal y means horizontal and equal x
		// with rising y means up; every other case, diagonals included, falls to down.
		if(listPointToWay.Count > 0 && isFlag == true && isIcon == false)
		{
			int x1 = (int)listPointToWay[0].x;
			int x2 = (int)listPointToWay[1].x;

			int y1 = (int)listPointToWay[0].y;
			int y2 = (int)listPointToWay[1].y;

			// co hai cai deu bang nhau
			if(y1==y2)
			{
				if(x1 < x2)
				{
					setFlipX();
					animator.SetBool("isUp",false);
					animator.SetBool("isDown",false);
					animator.SetBool("isAcross",true);
				}
				else
				{
					setFlipX();
					// setFlipX first forces a positive x scale, and the scale is then negated when
					// the segment heads left, so facing is rebuilt each time.
					if(listPointToWay[index].x < listPointToWay[index-1].x)
					{
						Vector3 scale =	gameObject.transform.localScale;
						scale.x *= -1;
						
						gameObject.transform.localScale = scale;
					}

					if(animator.GetBool("isAcross") != true)
					{
						animator.SetBool("isUp",false);
						animator.SetBool("isDown",false);
						animator.SetBool("isAcross",true);
					}
				}
			}
			else if(x1 == x2 && y1 < y2)
			{
				setFlipX();
				if(animator.GetBool("isUp") != true)
				{
					animator.SetBool("isDown",false);
					animator.SetBool("isAcross",false);

					animator.SetBool("isUp",true);
				}
			}
			else
			{
				setFlipX();
				if(animator.GetBool("isDown") != true)
				{
					animator.SetBool("isAcross",false);
					animator.SetBool("isUp",false);
					animator.SetBool("isDown",true);
				}
			}
			gameObject.transform.position = listPointToWay[0];//get last point add in Way
			if(this.isMutations)
			{
				circle.SetActive(true);
				// Raises the stored maximum itself, not only currentHealth, so the bar ratio uses
				// the raised value; for example, 100 becomes 180.
				health *= 1.8f;
				currentHealth = health;
			}
			else
			{
				circle.SetActive(false);
			}
			startTime = Time.time;
			isFlag = false;
			isMove = true;
		}

		if(isMove)
		{
			float distCovered = (Time.time - startTime) * speed;
			if(!isSetVelocity){
			}
			
			// The step is a unit vector on one axis chosen from the animator flags, so motion is
			// purely horizontal or vertical; horizontal moves take the target's z at once.
			veloc = new Vector2(0,0);
			if(animator.GetBool ("isDown") == true)
			{
				veloc = new Vector2(0,-1);
			}
			else if (animator.GetBool ("isAcross")==true)
			{
				if(transform.position.z != listPointToWay[index].z)
				{
					Vector3 position = transform.position;
					
					position.z = listPointToWay[index].z;
					gameObject.transform.position = position;
				}
				
				if(listPointToWay[index].x < listPointToWay[index-1].x)
				{
					veloc = new Vector2(-1,0);
				}
				else
				{
					veloc = new Vector2(1,0);
				}
			}
			else if(animator.GetBool("isUp") == true)
			{
				veloc = new Vector2(0,1);
			}
			Vector3 wayFraction = listPointToWay[index]-listPointToWay[index-1];
			float zEffect=0f;
			if(veloc.y !=0)
			{
				// On vertical moves, z changes in step with y so that both reach the waypoint
				// together. A segment with dy -4 and dz 2, moving down with veloc.y -1, gives
				// zEffect 2/4 = 0.5 per unit of y.
				zEffect = wayFraction.z/ (wayFraction.y/veloc.y);
			}
			GetComponent<M_Move>().velocity = veloc * speed;
			gameObject.transform.position += new Vector3( veloc.x, veloc.y ,zEffect) * speed *Time.deltaTime;
			
			
			Vector3 subPos = transform.position - listPointToWay[index];
			subPos.x = Mathf.Abs (subPos.x);
			subPos.y = Mathf.Abs (subPos.y);
			subPos.z = Mathf.Abs (subPos.z);
			
			
			// Arrival counts once x and y are both within 0.05 of the target on the first segment,
			// or within 0.1 on later ones; z is ignored. changeDirection then snaps exactly onto
			// the point.
			if(index != 1)
			{
				if(subPos.x < 0.1f && subPos.y < 0.1f)
				{
					changeDirection();
					
				}
			}
			else
			{
				if(subPos.x < 0.05f && subPos.y < 0.05f)
				{
					changeDirection();
				}
			}

			// After a waypoint, the new segment's raw float y values choose the animation, unlike
			// the truncated ints used at path start.
			if(statusMove )
			{			
				anchor = gameObject.transform.position;
				if(listPointToWay[index].y > listPointToWay[index - 1].y)
				{
					setFlipX();
					if(animator.GetBool("isUp") != true)
					{
						animator.SetBool("isDown",false);
						animator.SetBool("isAcross",false);
						animator.SetBool("isUp",true);
					}
				}
				else if(listPointToWay[index].y < listPointToWay[index-1].y)
				{
					setFlipX();
					if(animator.GetBool("isDown") != true)
					{
						animator.SetBool("isAcross",false);
						animator.SetBool("isUp",false);
						animator.SetBool("isDown",true);
						
					}
				}
				else if(listPointToWay[index].y == listPointToWay[index - 1].y)
				{
					setFlipX();
					if(listPointToWay[index].x < listPointToWay[index-1].x)
					{
						Vector3 scale =	gameObject.transform.localScale;
						scale.x *= -1;
						
						gameObject.transform.localScale = scale;
					}
					if(animator.GetBool("isAcross") != true)
					{
						animator.SetBool("isUp",false);
						animator.SetBool("isDown",false);
						animator.SetBool("isAcross",true);
					}
				}
				statusMove = false;
				isSetVelocity = false;
			}
			else
			{
				if(GetComponent<Collider2D>() == null)
				{
				}
			}
			Vector3 currentPos = transform.position;
			// Straying more than 3 units past the screen on either axis goes through
			// destroyMonster, which also grants drops and score.
			if(isMove && (Mathf.Abs(currentPos.x) > screenW+3||Mathf.Abs(currentPos.y) > screenH+3))
			{
				destroyMonster();
			}
		}
		else//Pause Time
		{ 
			// Not moving (frozen, dead or not yet started): shift startTime so the elapsed segment
			// time excludes the pause.
			startTime += Time.deltaTime;
		}
		if(health > 0)
		{
			// Bar width is the base x scale times the health fraction: base 0.5 with 40 of 100
			// left gives 0.2. Overkill makes the fraction negative, and the whole bar is then
			// hidden instead.
			float scale = currentScaleHealth.x * (currentHealth/health);
			if(scale<0)
			{
				healthBar.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				healthBar.transform.localScale = new Vector3(scale,currentScaleHealth.y,1f);
			}
		}
	}


	public void changeDirection()
	{
		transform.position = listPointToWay[index];
		if(index < listPointToWay.Count-1)
		{
			index++;
			
			startTime = Time.time;
			statusMove = true;
		}
		else
		{
			// End of the path: the monster is parked without score or drops. hp falls by one but
			// never below zero, and the device vibrates when the Vibrate setting is "true", which
			// is also the default.
			GameObject.Find("Sound").GetComponent<SoundGame>().playSound(16);

			GameObject objStack = GameObject.Find("MonsterStack");
			gameObject.SetActive(false);
			gameObject.transform.parent = objStack.transform;
			Reset();

			MainGameGetData data = FindObjectOfType(typeof(MainGameGetData)) as MainGameGetData;
			if(data.hp>0)
			{
				data.hp--;
				data.textHp.text = data.hp + string.Empty;
				string vibrate = PlayerPrefs.GetString ("Vibrate", "true");
				if(vibrate.Equals("true"))
				{
					Handheld.Vibrate ();
				}
			}
		}
	}
	
	/// <summary>
	/// Adds one point 1.5 units beyond an end of the path and returns it. With "start", the point
	/// is inserted before the first waypoint, against the travel direction (x1,y1)-&gt;(x2,y2), and
	/// the animation and position are set there. Any other order appends the point past the last
	/// waypoint. Example: first point (2,3,0) moving right inserts (0.5,3,0).
	/// </summary>
	public Vector3 getPointStartAndFinish(string order, int x1, int y1, int x2, int y2)
	{
		Vector3 newPointToStart = new Vector3 (0f,0f,0f);
		GameObject map = GameObject.Find("Map");
		MNG_ZoomController zoom = FindObjectOfType(typeof(MNG_ZoomController)) as MNG_ZoomController;
		MNG_WorldController1 world = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;
		if(order == "start")
		{
			if(y1 == y2)
			{
				if(x1 < x2)
				{
					setFlipX();
					animator.SetBool("isUp",false);
					animator.SetBool("isDown",false);
					animator.SetBool("isAcross",true);
					newPointToStart = listPointToWay[0]- new Vector3(1.5f,0,0f);
					listPointToWay.Insert(0,newPointToStart);
					gameObject.transform.position = newPointToStart;
				}
				else
				{
					setFlipX();
					if(listPointToWay[index].x < listPointToWay[index-1].x)
					{
						Vector3 scale =	gameObject.transform.localScale;
						scale.x *= -1;
						
						gameObject.transform.localScale = scale;
					}
					if(animator.GetBool("isAcross") != true)
					{
						animator.SetBool("isUp",false);
						animator.SetBool("isDown",false);
						animator.SetBool("isAcross",true);
					}
					newPointToStart = listPointToWay[0]+new Vector3(1.5f,0,0);
					
					listPointToWay.Insert(0,newPointToStart);
					gameObject.transform.position = newPointToStart;
				}
			}
			else if(y1 < y2)
			{
				setFlipX();
				if(animator.GetBool("isUp") != true)
				{
					animator.SetBool("isDown",false);
					animator.SetBool("isAcross",false);
					
					animator.SetBool("isUp",true);
				}
				newPointToStart = listPointToWay[0]-new Vector3(0,1.5f,0f);
				
				listPointToWay.Insert(0,newPointToStart);
				gameObject.transform.position = newPointToStart;
			}
			else
			{
				setFlipX();
				if(animator.GetBool("isDown") != true)
				{
					animator.SetBool("isAcross",false);
					animator.SetBool("isUp",false);
					animator.SetBool("isDown",true);
					
				}
				newPointToStart = listPointToWay[0]+new Vector3(0,1.5f,0f);
				
				listPointToWay.Insert(0,newPointToStart);
				gameObject.transform.position = newPointToStart;
			}
			
		}
		else if(y1 == y2)
		{
			if(x1 < x2)
			{
				newPointToStart = listPointToWay[listPointToWay.Count-1]+new Vector3(1.5f,0,0f);
				listPointToWay.Add(newPointToStart);
			}
			else
			{
				
				newPointToStart = listPointToWay[listPointToWay.Count-1]- new Vector3(1.5f,0,0f);
				listPointToWay.Add(newPointToStart);
			}
		}
		else if(y1 < y2)
		{
			
			newPointToStart =  listPointToWay[listPointToWay.Count-1]+new Vector3(0,1.5f,0f);
			listPointToWay.Add(newPointToStart);
		}
		else
		{
			
			newPointToStart =  listPointToWay[listPointToWay.Count-1]-new Vector3(0,1.5f,0f);
			listPointToWay.Add(newPointToStart);
		}
		return newPointToStart;
	}





	/// <summary>
	/// Estimates velocity as the displacement since anchor divided by 0.1 s, unless isSetVelocity
	/// is already true.
	/// </summary>
	IEnumerator getVelocity()
	{
		
		yield return new WaitForSeconds(0.1f);
		if(!isSetVelocity){
			Vector3 distance = gameObject.transform.position - anchor;	
			GetComponent<M_Move>().velocity.x = distance.x/0.1f;
			GetComponent<M_Move>().velocity.y = distance.y/0.1f;
			isSetVelocity =true;
		}
		
	}
	public void IceEffect(){
		GetComponent<Animator>().speed = 0f;
	}
	/// <summary>
	/// recieved is split by ConvertString.detachedString. Field 0 is the bullet type and field 1
	/// the damage, and parsing throws on non-numeric text.
	/// </summary>
	public void ApplyDam(string recieved){

		string[] arrDamageEffect = ConvertString.detachedString (recieved);
		//Split bullet recieved
		int typeOfBullet =int.Parse(arrDamageEffect[0]);
		//Left: EffectGunType-typeOfBullet 
		// type 1:Le 2:Ice 3:Fire 4:Mixed
		float damageRecieved =float.Parse(arrDamageEffect[1]);
		//Right: damageToRecieved

		currentHealth -=damageRecieved;
		//Finish SplitCommand
		GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (12);
		if(!healthBar.transform.parent.gameObject.activeSelf){
			healthBar.transform.parent.gameObject.SetActive(true);
		}
		//Slow-down 
		if(typeOfBullet==2){
			//TYPE Ice
			if(speed > 0.5f)
			{
				// Each ice hit slows the monster by 0.1 only while speed is above 0.5, so a faster
				// monster ends above 0.4 and at most 0.5.
				speed -= 0.1f;
			}
		}
		// Death: towerDamage 1 to 4 picks which achievement counter rises. The "cell" collider is
		// disabled so no further hits land, and the isDie check makes the death animation and
		// sound start only once.
		if(currentHealth <= 0)
		{
			if(towerDamage == 1){
				GameObject.Find ("Achivement").GetComponent<AchivementSystem>().countMonsterKillByThunder();
			}else if(towerDamage == 2){
				GameObject.Find ("Achivement").GetComponent<AchivementSystem>().countMonsterKillByIce();
			}else if(towerDamage == 3){
				GameObject.Find ("Achivement").GetComponent<AchivementSystem>().countMonsterKillByFire();
			}else if(towerDamage == 4){
				GameObject.Find ("Achivement").GetComponent<AchivementSystem>().countMonsterKillByChaos();
			}
			isMove = false;
			startTime += Time.time;
			transform.FindChild("cell").GetComponent<Collider2D>().enabled = false;
			if(animator.GetBool("isDie") != true)
			{
					animator.SetBool("isUp",false);
					animator.SetBool("isDown",false);
					animator.SetBool("isAcross",false);
					animator.SetBool("isDie",true);
					GameObject.Find("Sound").GetComponent<SoundGame>().playSound(10);
			}
		}
		else
		{
			StartCoroutine("damageEffect");
		}
	}
	public void showDamEffect(){
		
		StartCoroutine(damageEffect());
		
	}

	IEnumerator damageEffect() {
		this.gameObject.GetComponent<SpriteRenderer> ().color = colorEffect;
		yield return new WaitForSeconds(0.1f);
		this.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
	}
	public void destroyMonster(){
		// Does nothing while isIcon is true. The stone is moved to the monster's parent before the
		// monster is parked and deactivated, and the score text must hold an integer for
		// int.Parse.
		if(!isIcon)
		{
			stoneDropped.transform.parent = gameObject.transform.parent;
			stoneDropped.transform.position = gameObject.transform.position + new Vector3 (0f, 0f, -1f);
			stoneDropped.GetComponent<ITM_StoneDropping>().currentPos=stoneDropped.transform.position;
			stoneDropped.SetActive(true);
			dropMoney ();
			dropStoneSpecial ();
			Reset();

			GameObject objStack = GameObject.Find("MonsterStack");
			gameObject.transform.parent = objStack.transform;
			gameObject.transform.SetAsLastSibling();
			gameObject.SetActive(false);

			MainGameGetData data = FindObjectOfType(typeof(MainGameGetData)) as MainGameGetData;
			
			int currentScore = int.Parse(data.textScore.text);
			
			currentScore +=score;
			
			data.textScore.text = currentScore+string.Empty;
			GameObject.Find ("Achivement").GetComponent<AchivementSystem>().countKillMonster();


		}

	}

	public void EffectIce(){
		iceEff.SetActive(true);
		iceEff.GetComponent<BLT_BulletEffect>().enemy =gameObject;
		isMove = false;
		// isMove false stops FixedUpdate movement and animator speed 0 freezes the sprite;
		// EndEffect undoes both.
		animator.speed = 0;
	}
	public void EffectFire(){
		fireEff.SetActive(true);
		Debug.Log("EffectFire");
		// Fire and thunder leave the monster walking but disable its "cell" collider until
		// EndEffect.
		transform.FindChild("cell").GetComponent<Collider2D>().enabled = false;
		fireEff.GetComponent<BLT_BulletEffect>().enemy = gameObject;

	}
	public void EffectThunder(){
		thunderEff.SetActive(true);
		transform.FindChild("cell").GetComponent<Collider2D>().enabled = false;
		thunderEff.GetComponent<BLT_BulletEffect>().enemy = gameObject;

	}
	public void EffectChaos(){
		Debug.Log("Chaos");
		isMove = false;
		animator.speed = 0;
		// Chaos both freezes the monster and disables its collider; the effect object is
		// reparented to the monster's parent at the current position.
		chaosEff.transform.parent = gameObject.transform.parent;
		chaosEff.transform.position = gameObject.transform.position;
		chaosEff.SetActive(true);
		transform.FindChild("cell").GetComponent<Collider2D>().enabled = false;
		chaosEff.GetComponent<BLT_BulletChaosEffect>().setEnemy(gameObject);
		
	}
	public void EndEffect(){
		isMove = true;
		animator.speed = animatorSpeed;
		transform.FindChild("cell").GetComponent<Collider2D>().enabled = true;
	}

	public void dropStoneSpecial(){
		Vector3 v=gameObject.transform.position;
		Vector3 pos = v+new Vector3(Random.Range(-0.25f,0.25f),Random.Range(-0.25f, 0.25f),-1);
		GameObject map = GameObject.Find ("Map");
		
		// Integer Random.Range excludes its maximum, so 1 kill in 10 drops a gem. Then 0-2 gives
		// red, 3-6 blue and 7-8 yellow: overall 1/30, 2/45 and 1/45. Every value 0-8 hits a
		// branch, so stone is set.
		int total = Random.Range (0, 10);
		if(total == 1){
			total = Random.Range(0,9);
			GameObject stone=null;
			if(total < 3){
				stone=stoneDroppedSpecial;
				stone.GetComponent<SpriteRenderer>().sprite = Resources.Load<GameObject>("Stone/GemRed").GetComponent<SpriteRenderer>().sprite;
				stone.GetComponent<ITM_DropStoneSpecial>().nameStone = "CountRedStone";
				stone.SetActive(true);
			}
			else if(3 <= total &&  total < 7){
				stone=stoneDroppedSpecial;
				stone.GetComponent<SpriteRenderer>().sprite = Resources.Load<GameObject>("Stone/GemBlue").GetComponent<SpriteRenderer>().sprite;
				stone.GetComponent<ITM_DropStoneSpecial>().nameStone = "CountBlueStone";
				stone.SetActive(true);
			}
			else if(7 <= total &&  total < 9){
				stone=stoneDroppedSpecial;
				stone.GetComponent<SpriteRenderer>().sprite = Resources.Load<GameObject>("Stone/GemYellow").GetComponent<SpriteRenderer>().sprite;
				stone.GetComponent<ITM_DropStoneSpecial>().nameStone = "CountYellowStone";
				stone.SetActive(true);
			}
			Debug.Log("Stone Special");
			stone.GetComponent<ITM_DropStoneSpecial>().currentPos = pos;
			
			stone.GetComponent<Collider2D>().enabled = true;
			
			stone.transform.parent = gameObject.transform.parent;
			stone.transform.position = pos;
			
			// Unless PickUp is exactly "false", which is its default, the gem's isMove flag is
			// set.
			string pickUp = PlayerPrefs.GetString ("PickUp", "false");
			if(!pickUp.Equals("false"))
			{
				stone.GetComponent<ITM_DropStoneSpecial>().isMove = true;
			}
		}
	}
	public void dropMoney(){
		Vector3 v=gameObject.transform.position;
		Vector3 pos = v+new Vector3(Random.Range(-0.25f,0.25f),Random.Range(-0.25f, 0.25f),-1);
		GameObject map = GameObject.Find ("Map");

		int total = Random.Range (0, 10);
		// Values 0 and 1 out of 0-9 give a 20% drop; gold is 0, 5 and so on up to 25, so a drop
		// can carry 0 gold.
		if(total<=1){
			goldDrop.transform.parent = gameObject.transform.parent;
			goldDrop.transform.position = pos;
			
			goldDrop.GetComponent<ITM_DropMoney>().currentPos = pos;
			int gold = (Random.Range(0,6)*5);
			goldDrop.SetActive(true);
			
			goldDrop.GetComponent<ITM_DropMoney>().gold=gold;			
		}
	}
	/// <summary>
	/// Only ever makes the x scale positive; callers negate it afterwards when the monster heads
	/// left.
	/// </summary>
	public void setFlipX(){
		Vector3 scale =	gameObject.transform.localScale;
		if(scale.x < 0)
		{
			scale.x *= -1;
			gameObject.transform.localScale = scale;
		}
	}
}
