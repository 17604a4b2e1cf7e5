/*
 * Gameplay tests for enemies, doors, bait, flares, hiding and the dog, each run in a fresh title
 * scene built by the constructor, which xUnit calls again for every test. A test starts a game
 * with scene.NewGame and places enemies with Spawn. It then plays by holding keys with
 * Input.SetKey and Hold, pressing them with TitleScene.Press, or stepping frames with Engine.Step,
 * Engine.Run and Until. The stats Spawn gives every enemy underlie the asserted numbers: Damage 2
 * takes the player from 10 to 8 health, and AttackRange 6 and HitRange 2.5 set the sighting and
 * strike distances.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class EnemyTests : GameTest
	{
		/// <summary>
		/// Replaced in the save-and-load test by the scene built after Engine.Reset, so later Spawn
		/// calls wire enemies to that scene's player and prefabs.
		/// </summary>
		TitleScene scene;

		public EnemyTests() { scene = TitleScene.Build(); }

		// An enemy as a level holds it: off until the level turns it on, then Awake reads the player.
		Enemy Spawn(float x, Enemy.State state = Enemy.State.Patrol, int id = 1, bool boss = false, GameObject level = null)
		{
			// The object is turned off before its components and fields are set and turned on
			// last, so its scripts wake with everything filled in. When a level is given, the
			// enemy also waits for that level to be on.
			var go = new GameObject("Enemy");
			if (level != null) go.transform.parent = level.transform;
			go.SetActive(false);
			go.tag = "Enemy";
			go.transform.position = new Vector3(x, 0, 0);
			var e = go.AddComponent<Enemy>();
			go.AddComponent<AudioSource>();
			go.AddComponent<BoxCollider>();
			var anim = go.AddComponent<Anim>();
			// The Anim draws on a Body child, which is also the enemy's EnemyAnimation; the
			// asserts read the shown texture's name from it.
			e.EnemyAnimation = anim.AnimatedObject = Part("Body", go);
			anim.Enemy = true;
			anim.runLeft = Frames("run"); anim.idleLeft = Frames("idle"); anim.attackLeft = Frames("attack"); anim.deathAnim = Frames("death");
			// Starts hidden; the flare test expects it shown, with the body hidden, while the
			// enemy is stunned.
			e.StunAnimation = Part("Stunned", go, false);
			// Strike and Impact live under scene.Prefabs. Their copies are found as
			// "Strike(Clone)" anywhere and as "Impact(Clone)" under Claire.
			e.StrikeSound = Part("Strike", scene.Prefabs);
			e.ImpactSound = Part("Impact", scene.Prefabs);
			e.Player = scene.Claire;
			e.state = state; e.EnemyID = id; e.Boss = boss;
			e.Health = 10; e.Damage = 2; e.StunMax = 5; e.StunAlpha = 1; e.AttackRange = 6; e.HitRange = 2.5f; e.SoulPoints = 5; e.Willpower = 1;
			go.SetActive(true);
			return e;
		}

		static GameObject Part(string name, GameObject parent, bool active = true)
		{
			var go = new GameObject(name);
			go.transform.parent = parent.transform;
			go.SetActive(active);
			// Each part gets its own named material, so Texture() can read which frame it shows.
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = name };
			return go;
		}

		/// <summary>
		/// Eight textures, name0 to name7, so a StartsWith check tells which clip is playing.
		/// </summary>
		static Texture[] Frames(string name) { return Enumerable.Range(0, 8).Select(i => new Texture(name + i)).ToArray(); }

		// Two rooms joined by a door each way.
		DoorTeleport Door(float x)
		{
			// Each door sits alone and inactive in a new Room object; the test links two with
			// TeleportTo before turning them on.
			GameObject go = Part("Door", new GameObject("Room"), false);
			go.transform.position = new Vector3(x, 0, 0);
			var d = go.AddComponent<DoorTeleport>();
			d.Player = scene.Claire;
			d.OpenAudio = Part("Open", scene.Prefabs);
			d.OpenAudio.AddComponent<AudioSource>();
			d.DamageSFX = Part("Damage", scene.Prefabs);
			d.DestroySFX = Part("Destroy", scene.Prefabs);
			d.DamagedDoor = new Texture("damaged");
			d.DestroyedDoor = new Texture("destroyed");
			return d;
		}

		static string Texture(GameObject body) { return body.renderer.material.mainTexture.name; }

		static void Hold(KeyCode key, float seconds)
		{
			Input.SetKey(key, true);
			Engine.Run(seconds);
			Input.SetKey(key, false);
		}

		// Steps frames until the condition holds (at most the given seconds).
		static void Until(System.Func<bool> done, float seconds = 10f)
		{
			// Each pass counts 1/60 s, so the default 10 s allows up to 600 steps. The final
			// assert fails the test if the condition never held.
			for (float t = 0; t < seconds && !done(); t += 1f / 60f) Engine.Step();
			Assert.True(done());
		}

		// Adult Claire, who can throw and light.
		void Adult()
		{
			scene.NewGame(5);
			scene.Player.graphicType = MainCharacter.GraphicType.Hoodie;
			Engine.Step();
		}

		[Fact]
		public void EnemyPatrolsSightsChasesStrikesAndDies()
		{
			scene.NewGame(5);
			// Spawned 12 along x. After 0.5 s of patrol it must have moved, in AnimState 2, with
			// the run frames showing.
			Enemy e = Spawn(12);
			Engine.Run(0.5f);
			Assert.Equal(Enemy.State.Patrol, e.state);
			Assert.NotEqual(12f, e.transform.position.x);
			Assert.Equal(2, e.GetComponent<Anim>().AnimState);
			Assert.StartsWith("run", Texture(e.EnemyAnimation));

			// Walking toward it: seen within DetectionRange ahead of her, then chased and struck.
			Input.SetKey(KeyCode.D, true);
			Until(() => e.state == Enemy.State.AttackPlayer);
			Input.SetKey(KeyCode.D, false);
			Assert.True(e.PlayerDistance <= e.DetectionRange);
			Until(() => e.StrikeStarted);
			Engine.Step();
			// One step after the swing starts, state 6 and the attack frames show. The hit then
			// lands for Damage 2, leaving 8 health, and sets a cooldown of 0.9 to 1.5 s.
			Assert.Equal(6, e.GetComponent<Anim>().AnimState);
			Assert.StartsWith("attack", Texture(e.EnemyAnimation));
			Until(() => scene.Player.Health < 10);
			Assert.Equal(8f, scene.Player.Health);
			Assert.True(e.PlayerDistance < 2.5f && scene.Player.Panic < 10);
			Assert.InRange(e.AttackCooldown, 0.9f, 1.5f);
			Assert.NotNull(GameObject.Find("Strike(Clone)"));
			Assert.NotNull(scene.Claire.transform.Find("Impact(Clone)"));

			// Killed (as a generator's shock does): souls and will for the player, marked dead, gone.
			e.Health -= 10;
			Engine.Step();
			Assert.Equal(Enemy.State.Dead, e.state);
			// Death pays SoulPoints 5 and Willpower 1 once and marks EnemyID 1 in the save's
			// EnemyList. It plays AnimState 8 on the next step and then destroys the enemy; the
			// rating is still 5 a second later.
			Assert.Equal(5, scene.Player.SoulRating);
			Assert.Equal(1, scene.Player.Willpower);
			Assert.Equal(1, scene.Save.EnemyList[1]);
			Anim anim = e.GetComponent<Anim>();
			Engine.Step();
			Assert.Equal(8, anim.AnimState);
			Assert.True(e == null);
			Engine.Run(1f);
			Assert.Equal(5, scene.Player.SoulRating);
			AssertNoExceptions();
		}

		[Fact]
		public void AnEnemyThatStopsWalkingKeepsFacingItsWay()
		{
			scene.NewGame(5);
			Enemy e = Spawn(40);
			// Walking at PatrolSpeed −3 for PatrolTime 0.5, it is still walking at 0.4 s. At 0.8 s
			// it stands in AnimState 5, and its body's x scale, which sets the facing, is
			// unchanged.
			e.NextPatrol = 2; e.PatrolTime = 0.5f; e.PatrolSpeed = -3;
			Engine.Run(0.4f);
			float walking = e.EnemyAnimation.transform.localScale.x;
			Engine.Run(0.4f);
			Assert.Equal(5, e.GetComponent<Anim>().AnimState);
			Assert.Equal(walking, e.EnemyAnimation.transform.localScale.x);
			AssertNoExceptions();
		}

		[Fact]
		public void EnemyFollowsThroughTheLastDoorBreakingItOpen()
		{
			scene.NewGame(5);
			// The doors at x 10 and 60 lead to each other. The near enemy starts at −8 and the far
			// one at −30.
			DoorTeleport a = Door(10), b = Door(60);
			a.TeleportTo = b.gameObject; b.TeleportTo = a.gameObject;
			a.gameObject.SetActive(true); b.gameObject.SetActive(true);
			Enemy e = Spawn(-8, Enemy.State.AttackPlayer), far = Spawn(-30, Enemy.State.AttackPlayer, 2);
			Engine.Step();
			// 14 or more away with no door used yet: it gives up.
			Assert.Equal(Enemy.State.Patrol, far.state);

			// Walking right for 1.9 s reaches the door at 10, and E takes Claire through to 60.
			// The first door then shows damaged with both doors at doorType 1. Once the enemy
			// arrives at x 60, the first door is at 2 and the second shows the destroyed texture.
			Hold(KeyCode.D, 1.9f);
			TitleScene.Press(KeyCode.E);
			Until(() => scene.Player.LastDoor == a.gameObject);
			Assert.Equal(60f, scene.Claire.transform.position.x);
			Until(() => a.doorType == 1);
			Assert.Equal(1, b.doorType);
			Assert.Equal("damaged", Texture(a.gameObject));
			Until(() => e.transform.position.x == 60f);
			Assert.Equal(2, a.doorType);
			Assert.Equal("destroyed", Texture(b.gameObject));
			Assert.Equal(Enemy.State.AttackPlayer, e.state);
			Until(() => scene.Player.Health < 10, 3f);
			AssertNoExceptions();
		}

		[Fact]
		public void BaitLuresTheEnemyWearsDownAndHandsItBack()
		{
			scene.NewGame(5);
			scene.Player.BaitAmmo = 1;
			// The bait goes to the nearer enemy, 9 to the right rather than 12 to the left, and
			// that enemy's Player stays Claire.
			Enemy other = Spawn(-12, Enemy.State.Still, 2), e = Spawn(9, Enemy.State.AttackPlayer);
			Engine.Step();
			TitleScene.Press(KeyCode.JoystickButton3);
			GameObject bait = GameObject.Find("BaitPrefab(Clone)");
			Assert.Equal(0, scene.Player.BaitAmmo);
			// The nearest enemy is drawn.
			Assert.Same(bait, e.Bait);
			Assert.True(other.Bait == null);
			Assert.Same(scene.Claire, e.Player);
			// It flies until it hits the enemy; the floor holds it there.
			Until(() => bait.transform.position.x >= e.transform.position.x - 1f);
			// The hit and the floor are imitated by hand: the collision is sent as a message,
			// physics is stopped and the bait is set at y 0.
			bait.SendMessage("OnCollisionEnter", new Collision(e.collider));
			bait.rigidbody.isKinematic = true;
			bait.transform.position = new Vector3(bait.transform.position.x, 0, 0);

			// In 2 s the enemy has worn the bait below 3 health, leaving only Soul3 shown, without
			// harming Claire. Once the bait is destroyed, the enemy drops it and strikes her next.
			Engine.Run(2f);
			Bait b = bait.GetComponent<Bait>();
			Assert.True(b.Health < 3f && !b.Soul1.activeSelf && !b.Soul2.activeSelf && b.Soul3.activeSelf);
			Assert.True(e.PlayerDistance < 3.75f);
			Assert.Equal(10f, scene.Player.Health);
			Until(() => bait == null);
			Assert.True(e.Bait == null);
			Assert.Same(scene.Claire, e.Player);
			Until(() => scene.Player.Health < 10);
			Assert.True(Vector3.Distance(e.transform.position, scene.Claire.transform.position) < 2.5f);
			AssertNoExceptions();
		}

		[Fact]
		public void BaitOutOfReachGoesAtTheEndOfItsLifetimeAndTheEnemyTurnsBack()
		{
			scene.NewGame(5);
			scene.Player.BaitAmmo = 1;
			Enemy e = Spawn(-8, Enemy.State.Still);
			TitleScene.Press(KeyCode.JoystickButton3);
			GameObject bait = GameObject.Find("BaitPrefab(Clone)");
			// Standing Still 8 away, the enemy never reaches the bait. After 1 s it is still drawn
			// to it, and after 10 s the bait and the reference are gone with the enemy still about
			// 8 from Claire.
			Engine.Run(1f);
			Assert.True(e.PlayerDistance > 3.75f && e.Bait == bait);
			Engine.Run(9f);
			Assert.True(bait == null && e.Bait == null);
			Assert.InRange(e.PlayerDistance, 7.9f, 8.1f);
			AssertNoExceptions();
		}

		[Fact]
		public void DogFollowsSitsNapsSleepsInMenusBarksAndEntersTheVent()
		{
			scene.NewGame(5);
			// The dog starts 1 behind Claire. After 2 s of walking it runs (AnimState 2, runLeft
			// frames) and settles 6 to 6.5 behind within 1 s more. It then shows AnimState 1 after
			// 4 s and AnimState 8 after 7 s more.
			Dog dog = scene.Dog.GetComponent<Dog>();
			scene.Dog.transform.position = new Vector3(-1, 0, 0);
			scene.Dog.SetActive(true);
			Hold(KeyCode.D, 2f);
			Assert.Equal(2, dog.AnimationBody.GetComponent<Anim>().AnimState);
			Assert.StartsWith("runLeft", Texture(dog.AnimationBody));
			Engine.Run(1f);
			Assert.InRange(scene.Claire.transform.position.x - scene.Dog.transform.position.x, 6f, 6.5f);
			Engine.Run(4f);
			Assert.Equal(1, dog.AnimationBody.GetComponent<Anim>().AnimState);
			Engine.Run(7f);
			Assert.Equal(8, dog.AnimationBody.GetComponent<Anim>().AnimState);

			TitleScene.Press(KeyCode.I);
			Assert.Equal(Dog.State.Sleep, dog.state);
			TitleScene.Press(KeyCode.I);
			Hold(KeyCode.A, 0.1f);
			Engine.Step();
			Assert.Equal(Dog.State.Idle, dog.state);

			// A cutscene bark: the dog barks again half a second later and stuns the level's enemy.
			Enemy e = Spawn(40, Enemy.State.Still);
			dog.AnubisBark();
			Assert.NotNull(GameObject.Find("Bark1(Clone)"));
			Engine.Run(0.5f);
			Assert.Equal(Dog.State.Idle, dog.state);
			Assert.Same(e.gameObject, dog.Target);
			Assert.Equal(Enemy.State.Stunned, e.state);
			// The stun is expected to last 3 s, below this enemy's StunMax 5.
			Assert.InRange(e.StunTime, 2.9f, 3f);

			// The first vent: it walks in, and comes out at the vent when the event ends.
			var vent = new GameObject("Vent");
			vent.SetActive(false);
			vent.transform.position = scene.Claire.transform.position + new Vector3(2, 0, 0);
			PetVent pv = vent.AddComponent<PetVent>();
			pv.Anubis = scene.Dog; pv.FirstVent = true; pv.VentTimer = 3f; pv.EventObject = new GameObject("VentEvent");
			// The vent, 2 ahead of Claire, is set up inactive and turned on last. One step later
			// the dog heads for it, vanishes within 2 s and reappears within VentTimer 3 at the
			// vent's x, and Claire gets the crowbar.
			vent.SetActive(true);
			Engine.Step();
			Assert.Equal(Dog.State.MoveToVent, dog.state);
			Until(() => !scene.Dog.activeSelf, 2f);
			Until(() => scene.Dog.activeSelf, 3f);
			Assert.Equal(vent.transform.position.x, scene.Dog.transform.position.x);
			Assert.Equal(Dog.State.Idle, dog.state);
			Assert.True(scene.Player.HasCrowbar);
			AssertNoExceptions();
		}

		[Fact]
		public void DifficultyScalesStatsAndStun()
		{
			scene.NewGame(5);
			scene.Player.Difficulty = 1;
			// Difficulty is read as each enemy wakes, so changing it between spawns gives two sets
			// of stats. From base Damage 2, Health 10 and StunMax 5, Hard gives 2.5, 12.5 and
			// 3.75, and its boss gets StunMax 2.5. Nightmare gives 3, 16 and StunMax 2.5.
			Enemy hard = Spawn(40, Enemy.State.Still), hardBoss = Spawn(40, Enemy.State.Still, 2, true);
			scene.Player.Difficulty = 2;
			Enemy nightmare = Spawn(40, Enemy.State.Still, 3), nightmareBoss = Spawn(40, Enemy.State.Still, 4, true);
			Assert.Equal(new[] { 2.5f, 12.5f, 12.5f, 1.25f, 3.75f }, new[] { hard.Damage, hard.Health, hard.DetectionRange, hard.PanicModifier, hard.StunMax });
			Assert.Equal(2.5f, hardBoss.StunMax);
			Assert.Equal(new[] { 3f, 16f, 15f, 1.5f, 2.5f }, new[] { nightmare.Damage, nightmare.Health, nightmare.DetectionRange, nightmare.PanicModifier, nightmare.StunMax });
			// A nightmare boss cannot be stunned.
			nightmareBoss.StunTime = 5f;
			Engine.Step();
			Assert.Equal(0f, nightmareBoss.StunTime);
			Assert.Equal(Enemy.State.Still, nightmareBoss.state);
			AssertNoExceptions();
		}

		[Fact]
		public void AnEnemyInTheNewGameLevelWakesScaledForTheChosenDifficulty()
		{
			// Spawned in the House level before any game starts; after NewGame(7) it carries the
			// Nightmare values 3 and 16 checked above.
			Enemy e = Spawn(40, Enemy.State.Still, level: scene.House);
			scene.NewGame(7);
			Assert.Equal(new[] { 3f, 16f }, new[] { e.Damage, e.Health });
			AssertNoExceptions();
		}

		[Fact]
		public void SightedByLighterWithinHalfRangeFlashlightWithinRangeRunningBeyondIt()
		{
			Adult();
			scene.Player.HasLighter = scene.Player.HasFlashlight = true;
			// AttackRange 6: lighter 3, flashlight 6, running 7.5.
			Enemy near = Spawn(2.9f, Enemy.State.Still), mid = Spawn(4.5f, Enemy.State.Still, 2), far = Spawn(-7f, Enemy.State.Still, 3);
			Engine.Step();
			Assert.Equal(MainCharacter.CurrentLight.Lighter, scene.Player.currentLight);
			Assert.Equal(new[] { Enemy.State.AttackPlayer, Enemy.State.Still, Enemy.State.Still }, new[] { near.state, mid.state, far.state });
			TitleScene.Press(KeyCode.F);
			Assert.Equal(MainCharacter.CurrentLight.Flashlight, scene.Player.currentLight);
			Assert.Equal(Enemy.State.AttackPlayer, mid.state);
			Assert.Equal(Enemy.State.Still, far.state);
			// Running with LeftAlt and D stretches the reach to 7.5, which catches the enemy 7
			// behind even though PlayerDistance is beyond AttackRange 6.
			Input.SetKey(KeyCode.LeftAlt, true);
			Input.SetKey(KeyCode.D, true);
			Engine.Step();
			Assert.Equal(MainCharacter.CurrentState.Running, scene.Player.currentState);
			Assert.True(far.PlayerDistance > far.AttackRange);
			Assert.Equal(Enemy.State.AttackPlayer, far.state);
			AssertNoExceptions();
		}

		[Fact]
		public void StrikesOnlyWithinHitRangeAfterTheCooldown()
		{
			scene.NewGame(5);
			// At 4 the enemy is within AttackRange 6 but beyond HitRange 2.5, so its strike starts
			// yet misses.
			Enemy e = Spawn(4f, Enemy.State.Still);
			Engine.Step();
			Assert.True(e.StrikeStarted);
			Until(() => !e.StrikeStarted, 1f);
			// Out of reach when it lands: no harm, and the cooldown starts.
			Assert.Equal(10f, scene.Player.Health);
			Assert.InRange(e.AttackCooldown, 0.9f, 1.5f);
			Hold(KeyCode.D, 0.4f);
			// In reach, but no strike until the cooldown is over.
			Assert.True(e.PlayerDistance <= e.HitRange && e.AttackCooldown > 0 && !e.StrikeStarted);
			Until(() => e.StrikeStarted, 1.5f);
			Assert.Equal(0f, e.AttackCooldown);
			Until(() => scene.Player.Health < 10, 1f);
			Assert.Equal(8f, scene.Player.Health);
			AssertNoExceptions();
		}

		[Fact]
		public void NoStrikeStartsWhileThePlayerHides()
		{
			scene.NewGame(5);
			// A hiding spot at her feet; an enemy in reach comes once she is in it.
			HidingSpot spot = Part("Spot", new GameObject("Room"), false).AddComponent<HidingSpot>();
			spot.Player = scene.Claire; spot.SoundObject = Part("HideSound", scene.Prefabs);
			spot.gameObject.SetActive(true);
			Engine.Step();
			TitleScene.Press(KeyCode.E);
			Assert.True(scene.Player.Hiding);
			// At 2 the enemy is inside HitRange 2.5, yet 3 s pass without harm while she hides;
			// leaving with E brings a strike within 1 s.
			Enemy e = Spawn(2f, Enemy.State.Still);
			Engine.Run(3f);
			Assert.True(e.PlayerDistance <= e.HitRange);
			Assert.Equal(10f, scene.Player.Health);
			TitleScene.Press(KeyCode.E);
			Until(() => scene.Player.Health < 10, 1f);
			Assert.Equal(8f, scene.Player.Health);
			AssertNoExceptions();
		}

		[Fact]
		public void AThrownFlareStunsForAtMostStunMaxWithoutStrikes()
		{
			Adult();
			scene.Player.LightAmmo = 1;
			Enemy e = Spawn(2f, Enemy.State.AttackPlayer);
			Engine.Step();
			TitleScene.Press(KeyCode.Mouse1);
			Assert.Equal(0, scene.Player.LightAmmo);
			GameObject flare = GameObject.Find("Flare(Clone)");
			// The flare's trigger hit is sent by hand. The stun lasts StunMax 5, so 4.9 to 5 s
			// remain after one step.
			flare.SendMessage("OnTriggerEnter", e.collider);
			Engine.Step();
			Assert.Equal(Enemy.State.Stunned, e.state);
			Assert.InRange(e.StunTime, 4.9f, 5f);
			Assert.True(e.StunAnimation.activeSelf && !e.EnemyAnimation.activeSelf);
			// A strike already swung still lands; none starts while stunned.
			Engine.Run(0.6f);
			float health = scene.Player.Health;
			// At 0.6 + 4.2 = 4.8 s into the stun, it still holds and health has not changed.
			// Within 0.5 s more it ends, and the enemy returns at Runspeed 5.5 and strikes within
			// 2 s.
			Engine.Run(4.2f);
			Assert.Equal(Enemy.State.Stunned, e.state);
			Assert.Equal(health, scene.Player.Health);
			Until(() => e.state != Enemy.State.Stunned, 0.5f);
			Assert.True(e.EnemyAnimation.activeSelf && !e.StunAnimation.activeSelf);
			Assert.Equal(5.5f, e.Runspeed);
			Until(() => scene.Player.Health < health, 2f);
			AssertNoExceptions();
		}

		[Fact]
		public void DeathIsRememberedOnTheNextAwakeAfterALoad()
		{
			scene.NewGame(5);
			Enemy e = Spawn(30, Enemy.State.Still, 7);
			// Health 0 kills it on the next step, which marks EnemyList[7].
			e.Health = 0;
			Engine.Step();
			Assert.Equal(1, scene.Save.EnemyList[7]);
			// Saved at a save point, back to the title, slot 1 loaded.
			scene.Save.SavePointID = 0;
			scene.Cutscene.cutsceneNumber = Cutscene.CutsceneNumber.SaveGame;
			scene.Cutscene.DialogueNumber = 1;
			scene.Cutscene.CutsceneRunning = true;
			Engine.Step();
			TitleScene.Press(KeyCode.Alpha1);
			AssertNoExceptions();
			scene.Click(-1);
			// After Engine.Reset a new title scene is built, and the save is loaded through its
			// clicks.
			Engine.Reset();
			TitleScene loaded = TitleScene.Build();
			loaded.Click(2);
			Engine.Step();
			loaded.Click(74);
			Engine.Run(2f);
			Assert.Equal(1, loaded.Save.EnemyList[7]);
			scene = loaded;
			// An enemy with the saved EnemyID 7 is destroyed on its first step, and the loaded
			// SoulRating still holds the 5 from the kill.
			e = Spawn(30, Enemy.State.Still, 7);
			Engine.Step();
			Assert.True(e == null);
			Assert.Equal(5, loaded.Player.SoulRating);
			AssertNoExceptions();
		}

		[Fact]
		public void DogWaitsHalfASecondPastIdleDistanceBeforeFollowing()
		{
			scene.NewGame(5);
			Dog dog = scene.Dog.GetComponent<Dog>();
			scene.Dog.transform.position = new Vector3(-1, 0, 0);
			scene.Dog.SetActive(true);
			// D stays held for the whole test. Once the dog falls past IdleDistance, it must hold
			// still for 0.45 s and have moved by 0.55 s.
			Input.SetKey(KeyCode.D, true);
			Until(() => dog.PlayerDistance > dog.IdleDistance);
			Engine.Run(0.45f);
			Assert.Equal(-1f, scene.Dog.transform.position.x);
			Engine.Run(0.1f);
			Assert.True(scene.Dog.transform.position.x > -1f);
			AssertNoExceptions();
		}

		[Fact]
		public void DogBarkStunsTheNearerOfTwoEnemies()
		{
			scene.NewGame(5);
			Dog dog = scene.Dog.GetComponent<Dog>();
			scene.Dog.SetActive(true);
			// Enemies stand at 40 and 10, and only the one at 10 is stunned.
			Enemy far = Spawn(40, Enemy.State.Still), near = Spawn(10, Enemy.State.Still, 2);
			dog.AnubisBark();
			Engine.Run(0.5f);
			Assert.Equal(Enemy.State.Stunned, near.state);
			Assert.NotEqual(Enemy.State.Stunned, far.state);
			AssertNoExceptions();
		}

		[Fact]
		public void DogRollsItsAttackChanceEveryFewSecondsNotEveryFewFrames()
		{
			scene.NewGame(5);
			Dog dog = scene.Dog.GetComponent<Dog>();
			scene.Dog.SetActive(true);
			Spawn(40, Enemy.State.Still);
			Engine.Step();
			// Right after the enemy appears the timer reads 10, and 0.5 s later it reads 9.4 to
			// 9.6, so it drops about a second per second.
			Assert.Equal(10f, dog.AttackChanceTimer);
			// At full health the timer loses about a second per second.
			Engine.Run(0.5f);
			Assert.InRange(dog.AttackChanceTimer, 9.4f, 9.6f);
			AssertNoExceptions();
		}
	}
}
