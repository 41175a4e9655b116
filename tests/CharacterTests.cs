/*
 * Checks the character scripts on the stub engine. Each test builds characters, pickups and small
 * scripts, feeds finger states and contacts, runs frames, and asserts positions, velocities,
 * animation numbers, tints, swaps, deaths and spawns. Delays are checked from both sides: frames
 * run to just before the expected moment and then just past it, for example 0.9 s and then 0.2 s
 * more around a one-second wait.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.TouchPhase;

public class CharacterTests : EngineTest {
	[Fact]
	public void OneFingerRunsBothWaysAndAnUpwardDragJumps() {
		MovePlayer p = Character();
		var body = p.GetComponent<Rigidbody>();
		Fingers((Began, 100, 100));
		Fingers((Moved, 150, 100));
		// Run(0.48f) is 24 frames of 0.02 s; the test expects x to have reached 1.2 with running
		// animation 1.
		Host.Run(0.48f);
		Assert.Equal(1.2f, p.transform.position.x, 3);
		Assert.Equal(1, Anim(p));
		Fingers((Moved, 100, 100));
		Assert.Equal(3, Anim(p));
		Assert.True(p.transform.position.x < 1.2f);
		// An upward drag of 100 px is expected to give animation 2 and an upward velocity of 8.
		Fingers((Moved, 100, 200));
		Assert.Equal(2, Anim(p));
		Assert.Equal(8, body.velocity.y, 3);
		Fingers();
		// Landing on a Boden contact is expected to clear isjumping and reset the animation to 0.
		Enter(p, Contact("Boden"));
		Assert.False(p.isjumping);
		Assert.Equal(0, Anim(p));
		Fingers((Began, 100, 100));
		Fingers((Moved, 100, 200));
		// Holding the upward drag keeps the velocity at 8 through 0.4 s, and by 0.6 s it is
		// expected to be 16.
		Host.Run(0.4f);
		Assert.Equal(8, body.velocity.y, 3);
		Host.Run(0.2f);
		Assert.Equal(16, body.velocity.y, 3);
		Fingers();
		Enter(p, Contact("Boden"));
		// With gravityNormal off, an upward drag no longer jumps, while a downward drag gives the
		// 8 upward.
		p.gravityNormal = false;
		Fingers((Began, 100, 100));
		Fingers((Moved, 100, 200));
		Assert.False(p.isjumping);
		Fingers((Moved, 100, 0));
		Assert.Equal(8, body.velocity.y, 3);
	}

	[Fact]
	public void ASecondFingerSwapsTheCharactersAndTintsThem() {
		MovePlayer a = Character(), b = Program.Character(new GameObject("Other")).GetComponent<MovePlayer>();
		b.isAbleToBePlayed = false;
		Host.Frame();
		Assert.Equal(Color.red, b.rend1.material.color);
		// A second finger beginning while the first is held hands control to the other character
		// and swaps the red tint.
		Fingers((Stationary, 100, 100), (Began, 300, 300));
		Assert.False(a.isAbleToBePlayed);
		Assert.True(b.isAbleToBePlayed);
		Assert.Equal(Color.red, a.rend1.material.color);
		Assert.Equal(Color.white, b.rend1.material.color);
		// A swap asked for again at once is expected to take effect only after about a second: b
		// still has control at 0.9 s, and a has it back by 1.1 s.
		Fingers((Stationary, 100, 100), (Began, 300, 300));
		Host.Run(0.9f);
		Assert.True(b.isAbleToBePlayed);
		Host.Run(0.2f);
		Assert.True(a.isAbleToBePlayed);
		Assert.False(b.isAbleToBePlayed);
	}

	[Fact]
	public void PickupsSwapInNewCharactersWhoseGunFiresByFacing() {
		MovePlayer p = Character();
		p.changeAllowed = false;
		Collider gunPickup = Contact("Gun");
		Enter(p, gunPickup);
		Host.Frame();
		// Both compare equal to null because Destroy took effect at the end of the frame.
		Assert.True(p == null && gunPickup == null);
		var gun = GameObject.FindWithTag("PlayerMain").GetComponent<MovePlayer>();
		Host.Frame();
		Assert.True(gun.hasGun && gun.isAbleToBePlayed);
		// The copy is expected to carry over the false changeAllowed set on p, not the true one
		// wired on the prefab.
		Assert.True(gun.gravityNormal && !gun.changeAllowed);
		Fingers((Began, 100, 100));
		Fingers((Moved, 50, 100));
		Fingers((Moved, 50, 100), (Began, 300, 300));
		Fingers((Began, 100, 100));
		Fingers((Moved, 150, 100));
		Fingers((Moved, 150, 100), (Began, 300, 300));
		Fingers();
		GameObject[] bullets = GameObject.FindGameObjectsWithTag("Bullet");
		// FindGameObjectsWithTag returns objects in creation order, so the bullet fired after the
		// left drag comes first at -10, then the one fired after the right drag at 10.
		Assert.Equal(new[] { -10f, 10f }, System.Array.ConvertAll(bullets, b => b.GetComponent<Rigidbody>().velocity.x));

		Enter(gun, Contact("PowerGiver"));
		Host.Frame();
		var super = GameObject.FindWithTag("PlayerMain").GetComponent<MovePlayer>();
		Assert.True(gun == null);
		Assert.False(super.hasGun);
	}

	[Fact]
	public void SpikesKillAtOnceWaterAfterFiveSecondsAndASpringAllowsAnExtraJump() {
		MovePlayer p = Character();
		// Tagging the prefab lets Count find its live copies, since the prefab itself is never
		// live.
		p.objDead.tag = "Dead";
		Enter(p, Contact("Spikes"));
		Host.Frame();
		Assert.True(p == null);
		Assert.Equal(1, Count("Dead"));

		MovePlayer swimmer = Character(), diver = Character();
		Collider water = Contact("Water");
		Enter(swimmer, water);
		Enter(diver, water);
		// The swimmer leaves the water at 2 s. The diver is expected to be alive at 4.9 s and gone
		// by 5.1 s.
		Host.Run(2);
		Exit(swimmer, water);
		Host.Run(2.9f);
		Assert.True(diver != null);
		Host.Run(0.2f);
		Assert.True(diver == null && swimmer != null);

		Fingers((Began, 100, 100));
		Fingers((Moved, 100, 200));
		Fingers();
		Enter(swimmer, Contact("Boden"));
		// After a Feder contact, the next jump is expected at 16 instead of 8. allowExtraForce is
		// expected to last until between 1.8 s and 2 s later.
		Enter(swimmer, Contact("Feder"));
		Fingers((Began, 100, 100));
		Fingers((Moved, 100, 200));
		Assert.Equal(16, swimmer.GetComponent<Rigidbody>().velocity.y, 3);
		Host.Run(1.8f);
		Assert.True(swimmer.allowExtraForce);
		Host.Run(0.2f);
		Assert.False(swimmer.allowExtraForce);
	}

	[Fact]
	public void SmallCharactersDieSwapSpawnAndChange() {
		var girl = Add<GirlScript>();
		girl.objDead = Prefab("Dead");
		var noToKill = Add<PlayerNoToKill>();
		noToKill.objDead = girl.objDead;
		var child = Add<PlayerNotAtAllDead>();
		var parent = Thing("Parent");
		child.transform.parent = parent.transform;
		(child.obj, child.destroyParent) = (girl.objDead, true);
		var alone = Add<PlayerNotAtAllDead>();
		alone.obj = girl.objDead;
		Enter(girl, Contact("Spikes"));
		Enter(noToKill, Contact("Player"));
		Enter(child, Contact("NotAtAllDead"));
		Enter(alone, Contact("NotAtAllDead"));
		Host.Frame();
		Assert.True(girl == null && noToKill == null && parent == null && child == null && alone == null);
		Assert.Equal(4, Count("Dead"));

		var goal = Add<SuperPlayer>();
		goal.obj = Prefab("Gold");
		Collider entering = Contact("Player"), leaving = Contact("Player");
		// Only the contact that stayed is expected to be destroyed after a second; the leaving one
		// is gone by 0.9 s. Each contact is expected to leave one Gold copy.
		Enter(goal, entering);
		Exit(goal, leaving);
		Host.Run(0.9f);
		Assert.True(leaving == null && entering != null);
		Host.Run(0.2f);
		Assert.True(entering == null);
		Assert.Equal(2, Count("Gold"));

		var spawner = Add<SpawnBluePlayer>();
		spawner.obj = Prefab("Blue");
		var temporary = Add<DestroyAfterX>();
		temporary.time = 2;
		Host.Frame();
		Assert.Equal(1, Count("Blue"));
		// DestroyAfterX with time 2 is still there at 1.9 s and gone by 9.1 s, by which point a
		// second Blue has spawned.
		Host.Run(1.9f);
		Assert.True(temporary != null);
		Host.Run(7.2f);
		Assert.True(temporary == null);
		Assert.Equal(2, Count("Blue"));

		var change = Add<ChangePlayerScript>();
		change.Change();
		Assert.True(change.didchange);
	}
}
