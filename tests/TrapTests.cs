/*
 * Trap tests build each game object by hand, wiring fields, bodies, animators and audio sources.
 * They drive it with trigger messages, collision messages and frames. They check velocities, tags,
 * active flags, destroyed objects (via Unity's == null) and counts of spawned prefabs. Shot,
 * Missile and Button are builders reused within single tests.
 */
using UnityEngine;
using Xunit;

public class TrapTests : EngineTest {
	/// <summary>
	/// The builder runs one frame after wiring rb and the given value, so the startup velocity is
	/// set before the caller reads it.
	/// </summary>
	static Bullet Shot(int a) {
		var bullet = Add<Bullet>();
		(bullet.rb, bullet.a) = (bullet.gameObject.AddComponent<Rigidbody>(), a);
		Host.Frame();
		return bullet;
	}

	[Fact]
	public void BulletsFlyByATurnOnDeflectorsAndEndOnHits() {
		Assert.Equal(-10, Shot(-1).rb.velocity.x);
		Bullet bullet = Shot(1);
		Assert.Equal(10, bullet.rb.velocity.x);
		// Layer-8 deflectors turn the velocity a quarter turn each. Starting at +10 x, DownRight
		// gives +10 y, UpRight -10 x, UpLeft -10 y and DownLeft +10 x again.
		foreach (var (tag, x, y) in new[] { ("LenkerDownRight", 0, 10), ("LenkerUpRight", -10, 0), ("LenkerUpLeft", 0, -10), ("LenkerDownLeft", 10, 0) }) {
			Enter(bullet, Contact(tag, 8));
			Assert.Equal(new Vector3(x, y, 0), bullet.rb.velocity);
		}
		// Layer-9 Glass leaves the bullet alive. A Rope contact removes both rope and bullet, a
		// layer-12 Wall retags the bullet Spikes before it is destroyed, and a layer-0 Wall just
		// destroys it.
		Enter(bullet, Contact("Glass", 9));
		Bullet cutter = Shot(1), spike = Shot(1), spent = Shot(1);
		Collider rope = Contact("Rope");
		Enter(cutter, rope);
		Enter(spike, Contact("Wall", 12));
		Assert.Equal("Spikes", spike.tag);
		Enter(spent, Contact("Wall"));
		Host.Frame();
		Assert.True(bullet != null);
		Assert.True(cutter == null && rope == null && spike == null && spent == null);
	}

	[Fact]
	public void BotsShootTurnPlayersToStoneAndLaunchMissiles() {
		var shooter = Add<BotShooter>();
		shooter.projectile = Prefab("Shot").AddComponent<Rigidbody>();
		shooter.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		Host.Frame();
		// Rotated 90 degrees about y, the shooter's shot is expected to travel at +10 along world
		// x.
		Assert.Equal(10, GameObject.FindWithTag("Shot").GetComponent<Rigidbody>().velocity.x, 3);

		var bot = Add<BulletBot>();
		bot.stonePlayer = Prefab("Stone");
		Collider player = Contact("Player");
		// A Player contact becomes one Stone and removes the player. A layer-10 Block leaves the
		// bot, and a Wall destroys it.
		Enter(bot, player);
		Enter(bot, Contact("Block", 10));
		Host.Frame();
		Assert.True(player == null && bot != null);
		Assert.Equal(1, Count("Stone"));
		Enter(bot, Contact("Wall"));
		Host.Frame();
		Assert.True(bot == null);

		var bazooka = Add<BazookaBot>();
		(bazooka.bazookaObj, bazooka.spawnPoint) = (Prefab("Missile"), Thing("SpawnPoint"));
		// The first missile appears between 3.4 and 3.6 seconds after the bazooka starts.
		Host.Run(3.4f);
		Assert.Equal(0, Count("Missile"));
		Host.Run(0.2f);
		Assert.Equal(1, Count("Missile"));
	}

	/// <summary>
	/// Each missile gets its own body, model, Boom and NewSpikes prefabs and a smoke system
	/// emitting 10, so stopping shows as emission 0.
	/// </summary>
	static MissileScript Missile() {
		var missile = Add<MissileScript>();
		missile.homingMissile = missile.gameObject.AddComponent<Rigidbody>();
		(missile.missileMod, missile.explosionEffect, missile.spikesObj) = (Thing("Model"), Prefab("Boom"), Prefab("NewSpikes"));
		missile.SmokePrefab = missile.gameObject.AddComponent<ParticleSystem>();
		missile.SmokePrefab.emissionRate = 10;
		return missile;
	}

	[Fact]
	public void MissilesSteerToTheNearestTargetAndExplode() {
		Thing("IsMissileTarget").transform.position = new Vector3(10, 0, 0);
		Thing("IsMissileTarget").transform.position = new Vector3(0, 5, 0);
		MissileScript missile = Missile(), spiker = Missile();
		// The target at (0,5,0) is nearer than the one at (10,0,0), so after 0.14 seconds the
		// missile flies up at about 100.
		Host.Run(0.14f);
		Assert.Equal(100, missile.homingMissile.velocity.y, 1);
		// A Wall hit explodes the missile: the model goes and smoke stops, but the missile object
		// stays. A layer-11 Ground hit also removes the ground and places NewSpikes where it was.
		// Both missiles are gone after five seconds.
		missile.gameObject.SendMessage("OnCollisionEnter", new Collision(Thing("Wall")));
		GameObject ground = Thing("Ground");
		ground.layer = 11;
		ground.transform.position = new Vector3(2, 0, 0);
		spiker.gameObject.SendMessage("OnCollisionEnter", new Collision(ground));
		Host.Frame();
		Assert.Equal(0, missile.SmokePrefab.emissionRate);
		Assert.True(missile.missileMod == null && ground == null && missile != null);
		Assert.Equal(2, Count("Boom"));
		Assert.Equal(new Vector3(2, 0, 0), GameObject.FindWithTag("NewSpikes").transform.position);
		Host.Run(5);
		Assert.True(missile == null && spiker == null);

		// With no targets left, a new missile destroys itself within 0.04 seconds.
		foreach (GameObject target in GameObject.FindGameObjectsWithTag("IsMissileTarget")) Object.Destroy(target);
		MissileScript lost = Missile();
		Host.Run(0.04f);
		Assert.True(lost == null);
	}

	static KnopfScript Button(bool deactivate, bool activate, bool onlyOne) {
		var button = Add<KnopfScript>();
		button.gameObject.AddComponent<AudioSource>();
		(button.anim, button.animObj) = (button.gameObject.AddComponent<Animator>(), Add<Animator>());
		(button.deactivate, button.activate, button.onlyOne) = (deactivate, activate, onlyOne);
		button.objToDeAct = Thing("Door", !activate);
		return button;
	}

	[Fact]
	public void ButtonsAnimateDeactivateActivateOrStayPressed() {
		KnopfScript plain = Button(false, false, false), off = Button(true, false, false), on = Button(false, true, false), once = Button(false, false, true);
		Collider player = Contact("Player");
		// Only a Player presses a button, so an Untagged collider leaves Anims at 0.
		Stay(plain, Contact("Untagged"));
		Assert.Equal(0, plain.anim.GetInteger("Anims"));
		foreach (KnopfScript button in new[] { plain, off, on, once }) Stay(button, player);
		Assert.Equal(1, plain.animObj.GetInteger("Anims"));
		Assert.False(off.objToDeAct.active);
		Assert.True(on.objToDeAct.active);
		// The deactivated door comes back between 4.9 and 5.1 seconds. On exit the activating
		// button's door turns off, the plain animObj returns to 0, and the onlyOne button keeps
		// Anims 1.
		Host.Run(4.9f);
		Assert.False(off.objToDeAct.active);
		Host.Run(0.2f);
		Assert.True(off.objToDeAct.active);
		Stay(off, player);
		foreach (KnopfScript button in new[] { plain, off, on, once }) Exit(button, player);
		Assert.Equal(0, plain.animObj.GetInteger("Anims"));
		Assert.True(off.objToDeAct.active);
		Assert.False(on.objToDeAct.active);
		Assert.Equal(1, once.anim.GetInteger("Anims"));
	}

	[Fact]
	public void BrokenPiecesSwitchObjOnOnlyOnceTheyReachTheGround() {
		var zone = Add<BrockenScript>();
		zone.obj = Thing("Bridge", false);
		Host.Frame();
		// Ground contact alone does not switch obj on; a Brocken piece staying in the zone is also
		// needed. After the piece leaves, obj goes off within about a second. With onlyBoden set,
		// Boden alone turns it on and Feder turns it off.
		Enter(zone, Contact("Boden"));
		Host.Frame();
		Assert.False(zone.obj.active);
		Collider piece = Contact("Brocken");
		Stay(zone, piece);
		Enter(zone, Contact("Boden"));
		Host.Frame();
		Assert.True(zone.obj.active);
		Exit(zone, piece);
		Host.Run(1.02f);
		Assert.False(zone.obj.active);

		zone.onlyBoden = true;
		Collider ground = Contact("Boden");
		Enter(zone, ground);
		Host.Frame();
		Assert.True(zone.obj.active);
		Enter(zone, Contact("Feder"));
		Host.Frame();
		Assert.False(zone.obj.active);
	}

	[Fact]
	public void TrapsChangeOnceIceShattersAndSpinnersTurnDeadly() {
		var trap = Add<ChangesObj>();
		trap.gameObject.AddComponent<AudioSource>();
		(trap.anim, trap.objToChange, trap.newObj) = (trap.gameObject.AddComponent<Animator>(), Thing("Old"), Prefab("New"));
		Enter(trap, Contact("Player"));
		Enter(trap, Contact("Brocken"));
		// After a Player and a Brocken contact, objToChange is gone and exactly one New exists.
		Host.Frame();
		Assert.True(trap.objToChange == null);
		Assert.Equal(1, Count("New"));
		Stay(trap, Contact("Feder"));
		Assert.Equal(1, trap.anim.GetInteger("Anims"));
		Exit(trap, Contact("Feder"));
		Assert.Equal(0, trap.anim.GetInteger("Anims"));

		var ice = Add<EisScript>();
		ice.eisEffect = Prefab("Shards");
		// A Spikes contact destroys the ice and leaves exactly one Shards.
		Enter(ice, Contact("Spikes"));
		Host.Frame();
		Assert.True(ice == null);
		Assert.Equal(1, Count("Shards"));

		var spinner = Add<Drehbar>();
		var body = spinner.gameObject.AddComponent<Rigidbody>();
		// The spinner is tagged Spikes at angular z speed 6 and Brocken at 4, so the switch lies
		// between those speeds.
		body.angularVelocity = new Vector3(0, 0, 6);
		Host.Frame();
		Assert.Equal("Spikes", spinner.tag);
		body.angularVelocity = new Vector3(0, 0, 4);
		Host.Frame();
		Assert.Equal("Brocken", spinner.tag);
	}

	[Fact]
	public void MagnetsFlipGravityAndTheCharactersJumpDirection() {
		MovePlayer p = Character();
		var magnet = Add<Magnet>();
		magnet.gameObject.AddComponent<Renderer>();
		magnet.gameObject.AddComponent<AudioSource>();
		(magnet.texture1, magnet.texture2, magnet.funken, magnet.funkenGreen, magnet.Nord) = (new Texture2D(1, 1), new Texture2D(1, 1), Thing("Red", false), Thing("Green"), true);
		// With Nord set, gravity becomes +9.81 and gravityNormal is cleared. A Brocken contact
		// then flips the magnet: gravity back to -9.81, texture2, funkenGreen shown and funken
		// hidden.
		Host.Run(0.14f);
		Assert.Equal(9.81f, Physics.gravity.y, 3);
		Assert.False(p.gravityNormal);
		Assert.True(magnet.funken.active);
		Enter(magnet, Contact("Brocken"));
		Assert.Equal(-9.81f, Physics.gravity.y, 3);
		Assert.False(magnet.Nord);
		Assert.Same(magnet.texture2, magnet.GetComponent<Renderer>().material.mainTexture);
		Assert.True(magnet.funkenGreen.active && !magnet.funken.active);
		Assert.True(p.gravityNormal);
	}

	[Fact]
	public void PlanetsPullAndTurnBodiesAndPortalsMoveTheCharacter() {
		var planet = Add<PlanetGravity>();
		var body = Add<PlanetScriptForObj>();
		var rigidbody = body.gameObject.AddComponent<Rigidbody>();
		(body.attracter, body.transform.position) = (planet, new Vector3(5, 0, 0));
		Host.Frame();
		// Under the planet the body loses rotation and world gravity, is pulled toward it and
		// turns its up to +x. After 0.2 more seconds in 0.01 steps its x speed is -9.81 × 0.22,
		// which is gravity acting over 0.22 seconds.
		Assert.True(rigidbody.constraints == RigidbodyConstraints.FreezeRotation && !rigidbody.useGravity);
		Assert.True(rigidbody.velocity.x < 0);
		Assert.Equal(1, body.transform.up.x, 3);
		Host.Run(0.2f, 0.01f);
		Assert.Equal(-9.81f * 0.22f, rigidbody.velocity.x, 3);

		Portal a = Add<Portal>(), b = Add<Portal>();
		b.transform.position = new Vector3(10, 0, 0);
		(a.isPortalA, a.PortalA, a.PortalB, b.PortalA, b.PortalB) = (true, a.gameObject, b.gameObject, a.gameObject, b.gameObject);
		// A plain Player contact does not teleport. PlayerMain moves to portal B, which is
		// switched off and back on within 0.42 seconds.
		Collider player = Contact("PlayerMain");
		Enter(a, Contact("Player"));
		Enter(a, player);
		Assert.Equal(b.transform.position, player.transform.position);
		Assert.False(b.gameObject.active);
		Host.Run(0.42f);
		Assert.True(b.gameObject.active);
	}
}
