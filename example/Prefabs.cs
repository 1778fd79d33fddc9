// The game's prefabs (no art: blank sprites named for what they show), the ones the scripts load by path
// registered with Resources, and the animation clips whose events are logic: a tower's shot, a bullet's
// hit, the end of a monster's death.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Small builders shared by the prefabs and the scenes.
static class B
{
	static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

	// A child (or a root when parent is null) at a local position; under a prefab it is part of the prefab.
	public static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Off(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	public static GameObject Tag(GameObject go, string tag)
	{
		go.tag = tag;
		return go;
	}

	public static Sprite Sprite(string name)
	{
		if (name == null)
			return null;
		Sprite s;
		if (!sprites.TryGetValue(name, out s) || s == null)
		{
			Texture2D tex = new Texture2D(32, 32);
			tex.name = name;
			s = UnityEngine.Sprite.Create(tex, new Rect(0, 0, 32, 32), new Vector2(0.5f, 0.5f));
			s.name = name;
			sprites[name] = s;
		}
		return s;
	}

	public static void ForgetSprites()
	{
		sprites.Clear();
	}

	public static SpriteRenderer Sr(GameObject go, string sprite = null)
	{
		SpriteRenderer r = go.AddComponent<SpriteRenderer>();
		r.sprite = Sprite(sprite);
		return r;
	}

	public static BoxCollider2D Box(GameObject go, float w, float h)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(w, h);
		box.isTrigger = true;
		return box;
	}

	public static TextMesh Mesh(GameObject go, string text)
	{
		TextMesh t = go.AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	// A clip with its events: pairs of (time, function name).
	public static AnimationClip Clip(string name, float length, bool loop, params object[] events)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		clip.loop = loop;
		for (int i = 0; i + 1 < events.Length; i += 2)
		{
			AnimationEvent e = new AnimationEvent();
			e.time = (float)events[i];
			e.functionName = (string)events[i + 1];
			clip.AddEvent(e);
		}
		return clip;
	}

	public static RuntimeAnimatorController Ctrl(string name, params AnimationClip[] clips)
	{
		RuntimeAnimatorController c = new RuntimeAnimatorController();
		c.name = name;
		c.clips.AddRange(clips);
		return c;
	}

	public static Animator Anim(GameObject go, RuntimeAnimatorController c, bool enabled = true)
	{
		Animator a = go.AddComponent<Animator>();
		a.runtimeAnimatorController = c;
		a.enabled = enabled;
		return a;
	}

	// An effect that plays once and switches itself off (the clip's end).
	public static Animator OnceOff(GameObject go, float length)
	{
		go.AddComponent<HostClipActions>();
		return Anim(go, Ctrl(go.name, Clip("play", length, false, length - 0.05f, "Deactivate")));
	}

	public static Animator Loop(GameObject go)
	{
		return Anim(go, Ctrl(go.name, Clip("idle", 1f, true)));
	}

	// A Button's On Click () list: pairs of (target object, "Component.method").
	public static void OnClick(GameObject button, params object[] calls)
	{
		HostOnClick h = button.AddComponent<HostOnClick>();
		int n = calls.Length / 2;
		h.targets = new GameObject[n];
		h.methods = new string[n];
		for (int i = 0; i < n; i++)
		{
			h.targets[i] = (GameObject)calls[2 * i];
			h.methods[i] = (string)calls[2 * i + 1];
		}
	}
}

public static class Prefabs
{
	public static readonly string[] MonsterTypes =
		{ "BATMAN", "DEVIL", "DRAGON", "INFERNO", "MINOTAURUS", "SPARTAN", "STONE", "TANKER", "WITCH", "WOLF" };

	// TowerCanonScript.towerValue order: the product of the three gems (red 1, blue 2, yellow 3) picks the tower.
	public static readonly string[] TowerNames =
		{ "VolcanoTower", "FrozenTower", "ThunderTower", "SparkTower", "FlashTower",
		  "IceTower", "NovaTower", "FlameTower", "LightTower", "ChaosTower" };

	public static GameObject Monster, Cell, WoodTower, TowerIcon, RemoveIcon, Arrow, ArrowDirection;
	public static GameObject StoneRed, StoneBlue, StoneYellow;
	public static GameObject[] Towers;

	// Builds every prefab and registers what the scripts load by path. Run once per Engine.Reset.
	public static void Build()
	{
		B.ForgetSprites();
		Cell = Engine.Prefab("Cell");
		B.Sr(Cell, "Grid");
		B.Box(Cell, 0.66f, 0.66f);
		Cell.AddComponent<MP_CellScript>();

		BuildMonster();
		foreach (string gem in new[] { "GemRed", "GemBlue", "GemYellow" })
		{
			GameObject g = Engine.Prefab(gem);
			B.Sr(g, gem);
			Resources.Register("Stone/" + gem, g);
		}

		Towers = new GameObject[10];
		Towers[0] = Volcano();
		Towers[1] = Frozen();
		Towers[2] = Thunder();
		Towers[3] = Spark();
		Towers[4] = Flash();
		Towers[5] = Ice();
		Towers[6] = Nova();
		Towers[7] = Flame();
		Towers[8] = Light();
		Towers[9] = Chaos();
		WoodTower = BuildWoodTower();

		TowerIcon = B.Tag(Engine.Prefab("TowerIcon"), "Tower");
		B.Sr(TowerIcon, "WoodTower");
		RemoveIcon = B.Tag(Engine.Prefab("RemoveIcon"), "Remove");
		B.Sr(RemoveIcon, "Remove");
		StoneRed = Stone("StoneRed", "Stone1", "stone2Effect", BLT_BulletAround.EFF.FIRE, 3);
		StoneBlue = Stone("StoneBlue", "Stone2", "IceEffect", BLT_BulletAround.EFF.ICE, 2);
		StoneYellow = Stone("StoneYellow", "Stone3", "stone1Effect", BLT_BulletAround.EFF.THUNDER, 1);

		Arrow = Engine.Prefab("Arrow");
		B.Sr(Arrow, "Arrow");
		Arrow.AddComponent<M_Arrow>().speed = 4f;
		ArrowDirection = Engine.Prefab("ArrowDirection");
		B.Sr(ArrowDirection, "Arrow");
		ArrowDirection.AddComponent<M_ArrowDirection>();
	}

	// ---- monsters ----

	// Each monster type's controller: walking (the first clip) and dying, whose end removes the monster.
	static RuntimeAnimatorController MonsterController(string type)
	{
		return B.Ctrl(type, B.Clip("walk", 0.6f, true), B.Clip("die", 0.6f, false, 0.55f, "destroyMonster"));
	}

	static void BuildMonster()
	{
		foreach (string type in MonsterTypes)
			Resources.Register("Animator/" + type, MonsterController(type));

		GameObject m = B.Tag(Engine.Prefab("Monster"), "monster");
		B.Sr(m, "Monster");
		B.Box(m, 0.6f, 0.6f);
		B.Anim(m, Resources.Load<RuntimeAnimatorController>("Animator/BATMAN"));
		HostAnimatorStates states = m.AddComponent<HostAnimatorStates>();
		states.boolParameters = new[] { "isDie" };
		states.boolClips = new[] { "die" };
		m.AddComponent<M_Move>();

		GameObject cell = B.Tag(B.Go("cell", m), "Enemy");
		B.Box(cell, 0.4f, 0.4f);
		B.Go("target", m, 0, 0.1f, 0);
		GameObject bar = B.Go("HealthBar", m, 0, 0.4f, -0.1f);
		bar.AddComponent<EFF_NoMoveArround>();
		GameObject health = B.Go("Health", bar);
		B.Sr(health, "Health");
		health.transform.localScale = new Vector3(0.5f, 0.08f, 1);
		GameObject circle = B.Off(B.Go("Circle", m, 0, 0, 0.05f));
		B.Sr(circle, "MutationCircle");
		circle.AddComponent<MoveRoundScript>().rotation = 90;

		GameObject white = B.Off(B.Go("StoneDropped", m));
		B.Sr(white, "WhiteStone");
		ITM_StoneDropping dropping = white.AddComponent<ITM_StoneDropping>();
		dropping.stoneStack = m;
		GameObject special = B.Off(B.Go("StoneSpecial", m));
		B.Sr(special, "GemRed");
		B.Box(special, 0.4f, 0.4f);
		special.AddComponent<ITM_DropStoneSpecial>();
		GameObject gold = B.Off(B.Go("GoldDrop", m));
		B.Sr(gold, "Gold");
		B.Box(gold, 0.4f, 0.4f);
		gold.AddComponent<ITM_DropMoney>();

		// Effects the bullets leave on the monster: frozen (the ice breaks at its clip's end), burning, shocked, spun.
		GameObject ice = B.Off(B.Go("IceEff", m, 0, 0, -0.1f));
		B.Sr(ice, "IceBlock");
		B.OnceOff(ice, 0.5f).enabled = false;
		BLT_BulletEffect iceEffect = ice.AddComponent<BLT_BulletEffect>();
		iceEffect.isIce = true;
		iceEffect.defaultTimeEffect = 1.5f;
		iceEffect.nameBullet = 2;
		GameObject fire = B.Off(B.Go("FireEff", m, 0, 0, -0.1f));
		B.Sr(fire, "Burning");
		B.Loop(fire);
		BLT_BulletEffect fireEffect = fire.AddComponent<BLT_BulletEffect>();
		fireEffect.damage = 5;
		fireEffect.defaultTimeOut = 0.5f;
		fireEffect.defaultTimeEffect = 2f;
		fireEffect.nameBullet = 3;
		GameObject thunder = B.Off(B.Go("ThunderEff", m, 0, 0, -0.1f));
		B.Sr(thunder, "Shocked");
		B.Loop(thunder);
		BLT_BulletEffect thunderEffect = thunder.AddComponent<BLT_BulletEffect>();
		thunderEffect.damage = 10;
		thunderEffect.defaultTimeOut = 0.5f;
		thunderEffect.defaultTimeEffect = 1f;
		thunderEffect.nameBullet = 1;
		GameObject chaos = B.Off(B.Go("ChaosEff", m));
		B.Sr(chaos, "Vortex");
		chaos.AddComponent<MoveRoundScript>().rotation = 720;
		GameObject around = B.Go("AroundPoint", chaos, 0.25f, 0, 0);
		BLT_BulletChaosEffect chaosEffect = chaos.AddComponent<BLT_BulletChaosEffect>();
		chaosEffect.AroundPoint = around;
		chaosEffect.defaultTimeEffect = 1.5f;

		Monster script = m.AddComponent<Monster>();
		script.speed = 0.6f;
		script.health = 100;
		script.healthBar = health;
		script.circle = circle;
		script.colorEffect = Color.red;
		script.stoneDropped = white;
		script.stoneDroppedSpecial = special;
		script.goldDrop = gold;
		script.iceEff = ice;
		script.fireEff = fire;
		script.thunderEff = thunder;
		script.chaosEff = chaos;
		Monster = m;
		Resources.Register("Monsters/Monster", m);
	}

	// ---- the base tower, the carried icons and gems ----

	static GameObject BuildWoodTower()
	{
		GameObject t = Engine.Prefab("WoodTower");
		B.Sr(t, "WoodTower");
		BoxCollider2D coll = B.Box(t, 0.6f, 0.6f);
		GameObject range = B.Go("range", t);
		B.Sr(range, "Range");
		GameObject effect = B.Off(B.Go("effect", t, 0, 0, -0.1f));
		B.Sr(effect, "BuildSmoke");
		B.OnceOff(effect, 0.6f);
		GameObject[] stones = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			stones[i] = B.Go("stone" + i, t, -0.2f + 0.2f * i, -0.25f, -0.1f);
			B.Sr(stones[i]);
		}
		GameObject shadow = B.Off(B.Go("towerShadow", t, 0, 0, -0.2f));
		B.Sr(shadow);
		GameObject rangeBullet = B.Off(B.Go("rangeBullet", t));
		B.Box(rangeBullet, 0.2f, 0.2f);
		GameObject bulletPos = B.Go("bulletPos", rangeBullet, 0, 0.3f, -0.1f);
		TW_AttackHit attack = rangeBullet.AddComponent<TW_AttackHit>();
		attack.bulletPrefab = BaseBullet();
		attack.bulletPos = bulletPos.transform;
		attack.defaultTimeOut = 0.8f;
		attack.bulletList = new List<GameObject>();
		attack.bullets = new GameObject[0];

		TowerCanonScript s = t.AddComponent<TowerCanonScript>();
		s.range = range;
		s.effect = effect;
		s.coll = coll;
		s.stones = stones;
		s.stoneTexture = new[] { B.Sprite("GemRed"), B.Sprite("GemBlue"), B.Sprite("GemYellow"),
			B.Sprite("GemRed"), B.Sprite("GemBlue"), B.Sprite("GemYellow") };
		s.towerPrefab = Towers;
		s.towerShadow = shadow;
		s.rangeBullet = rangeBullet;
		return t;
	}

	static GameObject BaseBullet()
	{
		GameObject b = Engine.Prefab("BulletBase");
		B.Sr(b, "Bullet");
		B.Box(b, 0.3f, 0.3f);
		BLT_BulletHit s = b.AddComponent<BLT_BulletHit>();
		s.effectObj = HitMark("BaseHit", b, 0.3f);
		s.damage = 30;
		s.isRotation = false;
		s.maxSpeed = 6;
		return b;
	}

	// A gem carried from its icon: thrown on a base tower it is one of the three; on open ground its weather
	// effect (four blasts that hurt what they touch) plays where it lands.
	static GameObject Stone(string name, string tag, string effectName, BLT_BulletAround.EFF eff, int nameBullet)
	{
		GameObject g = B.Tag(Engine.Prefab(name), tag);
		B.Sr(g, name.Replace("Stone", "Gem"));
		GameObject effect = Blasts(effectName, g, eff, 0.3f, 40, nameBullet, 0.5f, 1f);
		effect.AddComponent<ITM_StoneEffect>();
		g.AddComponent<EFF_StoneEffect>().effect = effect;
		return g;
	}

	// EFF_EffectController with four BLT_BulletAround pieces: each hurts what it touches and at its clip's end
	// switches the whole effect off (BLT_BulletAround.Disable); the controller switches them on again next time.
	static GameObject Blasts(string name, GameObject parent, BLT_BulletAround.EFF eff, float percent, float damage,
		int nameBullet, float spread, float size)
	{
		GameObject c = B.Off(B.Go(name, parent, 0, 0, -0.2f));
		B.Sr(c, name);
		B.Loop(c);
		EFF_EffectController controller = c.AddComponent<EFF_EffectController>();
		controller.nameBullet = nameBullet;
		for (int i = 0; i < 4; i++)
		{
			GameObject p = B.Go("blast" + i, c, (i % 2 == 0 ? -spread : spread), (i < 2 ? -spread : spread), 0);
			B.Sr(p, name);
			B.Box(p, size, size);
			B.Anim(p, B.Ctrl("blast", B.Clip("blast", 0.5f, false, 0.45f, "Disable")));
			BLT_BulletAround a = p.AddComponent<BLT_BulletAround>();
			a.effect = eff;
			a.effectPercent = percent;
			a.damage = damage;
			a.nameBullet = nameBullet;
			a.isDestroyParent = true;
			controller.effect[i] = p;
		}
		return c;
	}

	// ---- the ten element towers ----

	// The common shape: TW_Effect on the root, the "range" marker, the "rangeFire" trigger with the attack
	// script and its "bulletPos". The root's animator plays the attack (its first clip) when told.
	static GameObject Tower(string name, float damage, float range, float speed, int nameBullet, out GameObject rangeFire,
		out Transform bulletPos, RuntimeAnimatorController controller = null, bool animatorOn = true)
	{
		GameObject t = Engine.Prefab(name);
		B.Sr(t, name);
		B.Box(t, 0.6f, 0.6f);
		B.Anim(t, controller ?? B.Ctrl(name, B.Clip("attack", 0.4f, false)), animatorOn);
		GameObject marker = B.Go("range", t);
		B.Sr(marker, "Range");
		marker.AddComponent<TW_RangeScript>();
		rangeFire = B.Go("rangeFire", t);
		B.Box(rangeFire, 0.2f, 0.2f);
		bulletPos = B.Go("bulletPos", rangeFire, 0, 0.3f, -0.1f).transform;
		TW_Effect e = t.AddComponent<TW_Effect>();
		e.range = marker;
		e.rangeFire = rangeFire;
		e.nameTower = name;
		e.fixDamage = damage;
		e.fixRange = range;
		e.fixSpeed = speed;
		e.nameBullet = nameBullet;
		e.bullets = new GameObject[0];
		return t;
	}

	// A hit's mark: left where the bullet struck, it plays once and (unless its bullet is destroyed on the hit)
	// goes back under its bullet.
	static GameObject HitMark(string name, GameObject parent, float length, bool backHome = true)
	{
		GameObject h = B.Off(B.Go(name, parent, 0, 0, -0.1f));
		B.Sr(h, "Hit");
		B.OnceOff(h, length);
		if (backHome)
			h.AddComponent<BLT_BulletSpamController>().parent = parent;
		return h;
	}

	// Red x3: a cannon lobs a fire shell (clip: the shot leaves at 0.3 s); its blast burns.
	static GameObject Volcano()
	{
		GameObject rf; Transform bp;
		GameObject t = Tower("VolcanoTower", 40, 2.2f, 1.5f, 3, out rf, out bp);
		GameObject shell = Engine.Prefab("BulletCanon");
		B.Sr(shell, "Cannon");
		GameObject ball = B.Off(B.Go("bullet", shell, 0, 0.2f, -0.1f));
		B.Sr(ball, "FireShell");
		GameObject bang = B.Go("bulletBang", shell, 0, 0.2f, -0.1f);
		B.Sr(bang, "Bang");
		GameObject blast = B.Off(B.Go("bulletHit", shell));
		B.Sr(blast, "FireBlast");
		B.Box(blast, 0.9f, 0.9f);
		B.Anim(blast, B.Ctrl("blast", B.Clip("blast", 0.5f, false, 0.45f, "Disable")));
		BLT_BulletAround around = blast.AddComponent<BLT_BulletAround>();
		around.effect = BLT_BulletAround.EFF.FIRE;
		around.effectPercent = 0.2f;
		around.isDestroyParent = true;
		B.Anim(shell, B.Ctrl("shot", B.Clip("shot", 0.6f, false, 0.3f, "SpawnBullet", 0.35f, "HideEffect")));
		BLT_BulletCanon canon = shell.AddComponent<BLT_BulletCanon>();
		canon.bullet = ball;
		canon.bulletBang = bang;
		canon.bulletHit = blast;
		canon.maxVelocity = 5;
		TW_CanonTower a = rf.AddComponent<TW_CanonTower>();
		a.bulletPrefab = shell;
		a.bulletPos = bp;
		a.typeTower = 3;
		a.defaultTimeOut = 1.5f;
		a.bullets = new List<GameObject>();
		return t;
	}

	// Blue x3: an ice ball that bursts into four freezing blasts where it lands.
	static GameObject Frozen()
	{
		GameObject rf; Transform bp;
		GameObject t = Tower("FrozenTower", 12, 2.2f, 1.5f, 2, out rf, out bp);
		GameObject root = Engine.Prefab("BulletIce");
		GameObject ball = B.Go("IceBall", root);
		B.Sr(ball, "IceBall");
		GameObject burst = Blasts("IceHit", root, BLT_BulletAround.EFF.ICE, 0.2f, 12, 2, 0.2f, 0.7f);
		BLT_BulletIce ice = ball.AddComponent<BLT_BulletIce>();
		ice.maxVelocity = 4;
		ice.effect = burst;
		TW_IceTower a = rf.AddComponent<TW_IceTower>();
		a.bulletPrefab = root;
		a.bulletPos = bp;
		a.typeTower = 2;
		a.defaultTimeOut = 1.5f;
		a.bullets = new List<GameObject>();
		return t;
	}

	// Yellow x3: thunder strikes every monster in range at once; a bolt falls on the tower (its boom clip
	// ends the bolt).
	static GameObject Thunder()
	{
		GameObject rf; Transform bp;
		GameObject t = Tower("ThunderTower", 45, 1.1f, 0.5f, 1, out rf, out bp);
		GameObject bolt = B.Off(B.Go("ThunderBolt", rf, 0.5f, 2f, -0.2f));
		B.Sr(bolt, "Bolt");
		B.Box(bolt, 0.3f, 0.3f);
		B.Anim(bolt, B.Ctrl("bolt", B.Clip("fall", 0.4f, true), B.Clip("boom", 0.3f, false, 0.25f, "dertroyObject")));
		HostAnimatorStates states = bolt.AddComponent<HostAnimatorStates>();
		states.intParameters = new[] { "isBoom" };
		states.intClips = new[] { "boom" };
		ArrowFire fall = bolt.AddComponent<ArrowFire>();
		fall.mark = bp.gameObject;
		fall.disX = 0.5f;
		fall.disY = 2f;
		fall.damage = 5;
		fall.nameBullet = 1;
		fall.isMove = true;
		TW_AttackAround a = rf.AddComponent<TW_AttackAround>();
		a.bulletPrefab = bolt;
		a.typeTower = 1;
		a.idSound = 14;
		a.defaultTimeOut = 1.5f;
		a.enemies = new List<GameObject>();
		return t;
	}

	// Red, yellow x2: sparks jump on the monster and shock what they touch.
	static GameObject Spark()
	{
		GameObject rf; Transform bp;
		GameObject t = Tower("SparkTower", 30, 2.2f, 1f, 1, out rf, out bp);
		GameObject spark = Engine.Prefab("BulletElectric");
		B.Sr(spark, "Spark");
		B.Box(spark, 0.4f, 0.4f);
		BLT_BulletElectric e = spark.AddComponent<BLT_BulletElectric>();
		e.defaultTimeOut = 0.3f;
		e.speed = 1;
		BLT_BulletHitController h = spark.AddComponent<BLT_BulletHitController>();
		h.effect = BLT_BulletHitController.EFF.THUNDER;
		h.effectPercent = 0.1f;
		TW_ElectricTower a = rf.AddComponent<TW_ElectricTower>();
		a.bulletPrefab = spark;
		a.bulletPos = bp;
		a.typeTower = 1;
		a.defaultTimeOut = 1f;
		a.bullets = new List<GameObject>();
		return t;
	}

	// Blue, yellow x2: a flash ball whose clip casts the ray at 0.3 s (ShowFlashRay), which strikes.
	static GameObject Flash()
	{
		GameObject rf; Transform bp;
		GameObject t = Tower("FlashTower", 40, 2.2f, 1.5f, 1, out rf, out bp);
		GameObject root = Engine.Prefab("BulletFlash");
		GameObject flash = B.Go("Flash", root);
		B.Anim(flash, B.Ctrl("flash", B.Clip("flash", 0.6f, false, 0.3f, "ShowFlashRay")));
		GameObject ball = B.Go("flashBall", flash);
		B.Sr(ball, "FlashBall");
		B.Loop(ball);
		GameObject ray = B.Off(B.Go("flashRay", flash));
		GameObject ray1 = B.Go("flashRay1", ray);
		B.Sr(ray1, "Ray");
		GameObject ray2 = B.Go("flashRay2", ray);
		B.Sr(ray2, "Ray");
		GameObject ray3 = B.Go("flashRay3", ray);
		B.Sr(ray3, "Ray");
		GameObject hit = B.Off(B.Go("flashHit", flash));
		B.Sr(hit, "Hit");
		BLT_BulletFlash f = flash.AddComponent<BLT_BulletFlash>();
		f.flashBall = ball;
		f.flashRay = ray;
		f.flashRay1 = ray1;
		f.flashRay2 = ray2;
		f.flashRay3 = ray3;
		f.flashHit = hit;
		f.effect = BLT_BulletFlash.EFF.THUNDER;
		f.effectPercent = 0.1f;
		TW_TowerFlash a = rf.AddComponent<TW_TowerFlash>();
		a.bulletPrefab = root;
		a.bulletPos = bp;
		a.typeTower = 1;
		a.defaultTimeOut = 1.5f;
		a.bullets = new List<GameObject>();
		return t;
	}

	// Blue x2, yellow: ice arrows that may freeze (the tower then looks for another target: HideEnemy).
	static GameObject Ice()
	{
		GameObject rf; Transform bp;
		GameObject t = Tower("IceTower", 30, 2.2f, 1.2f, 2, out rf, out bp);
		GameObject arrow = Engine.Prefab("ArrowIce");
		B.Sr(arrow, "IceArrow");
		B.Box(arrow, 0.3f, 0.3f);
		B.Loop(arrow);
		BLT_Arrow s = arrow.AddComponent<BLT_Arrow>();
		s.eff = BLT_Arrow.EFF.ICE;
		s.maxVelocity = 4;
		s.dam = 45;
		s.effectPercent = 0.2f;
		s.effect = HitMark("ArrowHit", arrow, 0.4f);
		TW_IceTower1 a = rf.AddComponent<TW_IceTower1>();
		a.bulletPrefab = arrow;
		a.bulletPos = bp;
		a.typeTower = 2;
		a.defaultTimeOut = 1.2f;
		a.bullets = new List<GameObject>();
		return t;
	}

	// Red, blue x2: three light shells, each splitting in three on the way.
	static GameObject Nova()
	{
		GameObject rf; Transform bp;
		GameObject t = Tower("NovaTower", 45, 2.2f, 1.5f, 0, out rf, out bp);
		GameObject shell = Engine.Prefab("BulletLight");
		B.Sr(shell, "LightShell");
		B.Box(shell, 0.3f, 0.3f).enabled = false;
		B.Loop(shell);
		BLT_BulletLight s = shell.AddComponent<BLT_BulletLight>();
		s.eff = BLT_BulletLight.EFF.FIRE;
		s.effectPercent = 0.1f;
		s.dam = 15;
		s.effect = HitMark("LightHit", shell, 0.4f, false);
		TW_NovaTower a = rf.AddComponent<TW_NovaTower>();
		a.bulletPrefab = shell;
		a.bulletPos = bp;
		a.typeTower = 2;
		a.defaultTimeOut = 1.5f;
		return t;
	}

	// Red x2, blue: the tower's attack clip breathes the flame at 0.3 s (TW_Fire.SpawnBullet); the flame's
	// clip ends it (BLT_BulletFlame.SpawnBullet) after its burn has landed.
	static GameObject Flame()
	{
		GameObject rf; Transform bp;
		RuntimeAnimatorController breath = B.Ctrl("FlameTower", B.Clip("attack", 0.5f, false, 0.3f, "SpawnBullet"));
		GameObject t = Tower("FlameTower", 18, 2.2f, 1.5f, 3, out rf, out bp, breath, false);
		GameObject flame = Engine.Prefab("BulletFlame");
		B.Sr(flame, "Flame");
		B.Anim(flame, B.Ctrl("flame", B.Clip("flame", 0.6f, false, 0.55f, "SpawnBullet")));
		GameObject bang = B.Go("bulletBang", flame);
		B.Sr(bang, "FlameTongue");
		bang.AddComponent<EFF_FlameEffect>().speed = 0.2f;
		BLT_BulletFlame f = flame.AddComponent<BLT_BulletFlame>();
		f.bulletBang = bang;
		f.bulletHit = Blasts("FlameHit", flame, BLT_BulletAround.EFF.FIRE, 0.2f, 18, 3, 0.2f, 0.7f);
		TW_Fire fire = t.AddComponent<TW_Fire>();
		fire.bullet = flame;
		fire.bulletPos = bp;
		fire.bullets = new List<GameObject>();
		TW_TowerFlame a = rf.AddComponent<TW_TowerFlame>();
		a.typeTower = 3;
		a.defaultTimeOut = 1.5f;
		return t;
	}

	// Red x2, yellow: a light orb opens into two homing light bullets.
	static GameObject Light()
	{
		GameObject rf; Transform bp;
		GameObject t = Tower("LightTower", 40, 2.2f, 1.5f, 1, out rf, out bp);
		GameObject orb = Engine.Prefab("BulletFlashNew");
		B.Sr(orb, "LightOrb");
		GameObject[] halves = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			halves[i] = B.Go("BulletLightNew", orb);
			B.Sr(halves[i], "LightBullet");
			B.Box(halves[i], 0.3f, 0.3f);
			BLT_BulletHit h = halves[i].AddComponent<BLT_BulletHit>();
			h.effectObj = HitMark("LightNewHit", halves[i], 0.3f);
			h.parent = orb;
			h.isRotation = false;
			h.effect = BLT_BulletHit.EFF.THUNDER;
			h.effectPercent = 0.1f;
		}
		BLT_BulletFlashNew s = orb.AddComponent<BLT_BulletFlashNew>();
		s.bullet1 = halves[0];
		s.bullet2 = halves[1];
		TW_AttackHit a = rf.AddComponent<TW_AttackHit>();
		a.bulletPrefab = orb;
		a.bulletPos = bp;
		a.typeTower = 1;
		a.defaultTimeOut = 1.5f;
		a.bulletList = new List<GameObject>();
		a.bullets = new GameObject[0];
		return t;
	}

	// Red, blue, yellow: a chaos bolt that spins the monsters it crosses.
	static GameObject Chaos()
	{
		GameObject rf; Transform bp;
		GameObject t = Tower("ChaosTower", 70, 2.2f, 2f, 4, out rf, out bp);
		GameObject bolt = Engine.Prefab("BulletChao");
		B.Sr(bolt, "ChaosBolt");
		bolt.AddComponent<PolygonCollider2D>();
		BLT_BulletChao s = bolt.AddComponent<BLT_BulletChao>();
		s.speed = 2;
		s.timeEffect = 1.5f;
		s.effectPercent = 0.3f;
		s.eff = HitMark("ChaoHit", bolt, 0.5f);
		TW_AttackHit a = rf.AddComponent<TW_AttackHit>();
		a.bulletPrefab = bolt;
		a.bulletPos = bp;
		a.typeTower = 4;
		a.defaultTimeOut = 2f;
		a.bulletList = new List<GameObject>();
		a.bullets = new GameObject[0];
		return t;
	}
}
