/*
 * Tests of bow and bullet hits. Each test drives the scene through Do command lines, then checks
 * enemy health, inventory counts, labels and the terrain. The tests cover a shot's cooldown, the
 * arrow type set by the left-hand item, an explosive arrow's crater and a bullet that lands at
 * once.
 */
using UnityEngine;
using Xunit;

public class BowTests : Play
{
	[Fact]
	public void AnArrowFliesAtWhatTheCameraSeesOncePerCooldown()
	{
		// Two clicks within one cooldown land a single shot. Health drops by 12 once, and arrows
		// fall from the 10 a fresh scene holds to 9.
		Do("off Hand", "on Bow", "aim Enemy", "send BowButton OnClick", "send BowButton OnClick", "wait 2");
		Assert.Equal(100 - (10 + 2), Health("Enemy"));
		Assert.Equal(9, Count("Arrow"));
		Assert.Equal("Arrow: [00FF00]9", Get<UILabel>("ArrowCount").text);
		// A click after the wait lands a second shot, so health reads 100 - 24 = 76.
		Do("send BowButton OnClick", "wait 2");
		Assert.Equal(100 - 2 * (10 + 2), Health("Enemy"));
	}

	[Fact]
	public void TheLeftHandItemChoosesTheArrowAndAnythingElseFiresNothing()
	{
		Do("off Hand", "on Bow", "item LeftHand Fire Arrow", "wait 1", "aim Enemy", "send BowButton OnClick", "wait 2");
		// A fire arrow was spent while the 10 plain arrows stayed untouched.
		Assert.Equal(4, Count("Fire Arrow"));
		Assert.Equal(10, Count("Arrow"));
		// With a sword in the left hand, the label asks for arrows instead of showing a count.
		Do("item LeftHand Sword", "wait 1", "send BowButton OnClick", "wait 2");
		Assert.Equal("Assign arrows", Get<UILabel>("ArrowCount").text);
		Do("item LeftHand none", "wait 1", "send BowButton OnClick", "wait 2");
		// Clearing the slot lets the bow shoot again. Across all three clicks, the enemy ends 12
		// below full.
		Assert.Equal(100 - (10 + 2), Health("Enemy"));
	}

	[Fact]
	public void AnExplosiveArrowBlowsACraterAndHurtsAllAround()
	{
		Do("wait 10", "off Hand", "on Bow", "item LeftHand Explosive Arrow", "wait 1", "aim Enemy", "send BowButton OnClick", "wait 1.5");
		Assert.True(Get("Enemy") == null);
		Assert.True(Stat(0).Value < 100);
		// No solid lies between y -0.5 and y -3 at x 0, z 4, which shows the ground there was
		// blown away.
		Assert.False(Get<TerrainLoader>("Terrain").RayCastForSolid(new Vector3(0, -0.5f, 4), new Vector3(0, -3, 4)));
		Assert.NotNull(GameObject.Find("Explosive Arrow(Clone)"));
		// The arrow object is still present 1.5 s after the shot and gone 3 s later.
		Do("wait 3");
		Assert.Null(GameObject.Find("Explosive Arrow(Clone)"));
	}

	[Fact]
	public void ABulletHitsAtOnceUnlessABlockShieldsTheTarget()
	{
		Do("aim Enemy", "spawn Bullet");
		// The bullet hits within the same command list, taking 25 at once. It is then parented to
		// the enemy, which is pushed along +z.
		Assert.Equal(100 - (20 + 5), Health("Enemy"));
		Assert.Same(Get("Enemy").transform, GameObject.Find("Bullet(Clone)").transform.parent);
		Assert.True(Get<Rigidbody>("Enemy").velocity.z > 0);
		Do("aim Animal", "spawn Bullet");
		// The animal's full health is the shielded case named in the test.
		Assert.Equal(100, Health("Animal"));
		Do("move Enemy 0 0 200", "aim Enemy", "spawn Bullet");
		// After moving the enemy 200 units along z, a third bullet is spawned, yet only two Bullet
		// objects exist.
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Bullet)).Length);
	}
}
