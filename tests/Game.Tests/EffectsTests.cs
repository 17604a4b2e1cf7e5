/*
 * Scene tests for the game's effect and scenery scripts. Each test builds plain objects with Obj
 * and fills the script's public fields between Engine.Loading = true and false. It then advances
 * time with Engine.Step or Engine.Run and checks positions, textures, materials and enabled flags
 * against numbers traced from the fields it set. Most tests follow the same pattern: a quiet phase
 * in which nothing may change, a move of the object named Claire that sets the script off, and a
 * later phase that checks the effect stops or holds. Every test ends with AssertNoExceptions from
 * GameTest.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class EffectsTests : GameTest
	{
		// A scene object at (x, y) with a renderer, as most effect objects have.
		static GameObject Obj(string name, float x = 0, float y = 0)
		{
			var go = new GameObject(name);
			go.transform.position = new Vector3(x, y, 0);
			// Every object gets a Renderer because the asserts read renderer.material or
			// renderer.sharedMaterial on nearly all of them, where the effects show their frames
			// and tints.
			go.AddComponent<Renderer>();
			return go;
		}
		/// <summary>
		/// Adds T to the object Obj made and returns T, so callers reach the GameObject through
		/// .gameObject and the Renderer through .renderer.
		/// </summary>
		static T Obj<T>(string name, float x = 0, float y = 0) where T : Component { return Obj(name, x, y).AddComponent<T>(); }

		/// <summary>
		/// The tolerance is a distance of 0.001 between the two vectors, not a bound per axis; on
		/// failure the message prints both values.
		/// </summary>
		static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

		[Fact]
		public void FlipbooksStaticAndEyesAnimate()
		{
			// The asserts fall at 0.1 s, 0.2 s, 0.4 s and 1.5 s after loading ends. At 10 frames a
			// second the flipbook shows a, then b, and after two more steps a again, so it wraps
			// after its third frame. The static cycles s1, s2, s3 at the same rate and is back on
			// s1 at 0.4 s.
			Texture[] frames = { new Texture("a"), new Texture("b"), new Texture("c") };
			Material s1 = new Material(), s2 = new Material(), s3 = new Material(), open = new Material(), shut = new Material();
			Engine.Loading = true;
			var glower = Obj<Anim>("Glower");
			glower.AnimatedObject = glower.gameObject; glower.AnimState = 1; glower.basic = frames; glower.FPS = 10;
			var tv = Obj<Static>("Static");
			tv.Static1 = s1; tv.Static2 = s2; tv.Static3 = s3; tv.FrameRate = 10;
			var animal = Obj<AnimalEyes>("AnimalEyes");
			// Claire is only read: asleep, hurt, standing idle.
			var claire = Obj("Claire");
			claire.SetActive(false);
			var player = claire.AddComponent<MainCharacter>();
			player.Health = 4; player.currentState = MainCharacter.CurrentState.Idle;
			var claireAnim = claire.AddComponent<ClaireAnim>();
			claireAnim.AnimatedObject = claire; claireAnim.back = new[] { new Texture("back") };
			var eyes = Obj<EyesAnim>("TiredOverlay");
			eyes.Claire = claire; eyes.ClosedEyes = Obj("ClosedEyes"); eyes.Eyes = shut; eyes.Empty = open;
			Engine.Loading = false;

			Engine.Step(0.1f);
			Assert.Same(frames[0], glower.renderer.material.mainTexture);
			Assert.Same(s1, tv.renderer.sharedMaterial);
			// With Claire at Health 4 the overlay is expected at alpha 0.6, and the closed-eye
			// object switches from the shut material to the open one between the first and second
			// step.
			Assert.Same(shut, eyes.ClosedEyes.renderer.sharedMaterial);
			Assert.Equal(0.6f, eyes.renderer.material.color.a, 3);
			Assert.Equal(0f, animal.renderer.material.GetColor("_TintColor").a);
			Engine.Step(0.1f);
			Assert.Same(frames[1], glower.renderer.material.mainTexture);
			Assert.Same(s2, tv.renderer.sharedMaterial);
			Assert.Same(open, eyes.ClosedEyes.renderer.sharedMaterial);
			Engine.Run(0.2f, 0.1f);
			Assert.Same(frames[0], glower.renderer.material.mainTexture);
			Assert.Same(s1, tv.renderer.sharedMaterial);
			Engine.Run(1.1f, 0.1f);
			// At 1.5 s in all (0.1 + 0.1 + 0.2 + 1.1), the animal eyes' tint, which was
			// transparent at the first step, has reached alpha 0.8.
			Assert.Equal(0.8f, animal.renderer.material.GetColor("_TintColor").a, 3);
			AssertNoExceptions();
		}

		[Fact]
		public void AnimRestartsOnANewStateAndHoldsTheLastDeathFrame()
		{
			Texture[] run = { new Texture("r0"), new Texture("r1"), new Texture("r2") }, death = { new Texture("d0"), new Texture("d1") };
			Engine.Loading = true;
			var enemy = Obj<Anim>("Enemy");
			// AnimState 2 plays runLeft. At 10 frames a second, two steps of 0.1 s leave the
			// second frame, run[1], showing.
			enemy.AnimatedObject = enemy.gameObject; enemy.AnimState = 2; enemy.runLeft = run; enemy.deathAnim = death; enemy.FPS = 10;
			Engine.Loading = false;
			Engine.Run(0.2f, 0.1f);
			Assert.Same(run[1], enemy.renderer.material.mainTexture);

			// Switching to state 8 must restart at the first death frame on the very next step
			// instead of carrying on from the run index, and must set Flip.
			enemy.AnimState = 8;
			Engine.Step(0.1f);
			Assert.Same(death[0], enemy.renderer.material.mainTexture);
			Assert.True(enemy.Flip);
			Engine.Run(0.4f, 0.1f);
			Assert.Same(death[1], enemy.renderer.material.mainTexture);
			Assert.True(enemy.stop);
			// Another 0.4 s would wrap a looping two-frame clip twice, so the death clip has to
			// hold its last frame, death[1], once stop is set.
			Engine.Run(0.4f, 0.1f);
			Assert.Same(death[1], enemy.renderer.material.mainTexture);
			AssertNoExceptions();
		}

		[Fact]
		public void DustAndFlipbooksWakeAfterClaireReachesTheTrigger()
		{
			PlayerPrefs.SetFloat("SFXVolume", 1f);
			Texture[] frames = { new Texture("a"), new Texture("b") };
			var flips = new BasicANim[5];
			var dust = new GameObject[5];
			Engine.Loading = true;
			var claire = Obj("Claire", 20);
			var trigger = Obj<DistanceTrigger>("Trigger");
			trigger.Claire = claire; trigger.VolumeMax = 0.2f; trigger.Delay = 5;
			// The source sits far off at x 100 with volume 0. The later asserts read the copy that
			// appears as the trigger's only child, not this object.
			trigger.SoundObject = Obj<AudioSource>("DustSound", 100).gameObject;
			trigger.SoundObject.audio.volume = 0;
			for (int i = 0; i < 5; i++)
			{
				flips[i] = Obj<BasicANim>("Book" + i);
				flips[i].Frames = frames; flips[i].enabled = false;
				dust[i] = Obj<ParticleEmitter>("Dust" + i).gameObject;
				dust[i].SetActive(false);
			}
			trigger.Obj1 = flips[0].gameObject; trigger.Obj2 = flips[1].gameObject; trigger.Obj3 = flips[2].gameObject; trigger.Obj4 = flips[3].gameObject; trigger.Obj5 = flips[4].gameObject;
			trigger.Dust1 = dust[0]; trigger.Dust2 = dust[1]; trigger.Dust3 = dust[2]; trigger.Dust4 = dust[3]; trigger.Dust5 = dust[4];
			Engine.Loading = false;

			// Claire is 20 from the trigger at the origin. For a second no sound child is made,
			// and the disabled flipbooks show no texture.
			Engine.Run(1f, 0.1f);
			Assert.Equal(0, trigger.transform.childCount);
			Assert.Null(flips[0].renderer.material.mainTexture);

			// At x 3 she is in reach. After 1.2 s the sound child exists at volume 0.077 (0.07 ×
			// 1.1) and all five dust objects are active, but with Delay 5 the flipbooks are still
			// blank.
			claire.transform.position = new Vector3(3, 0, 0);
			Engine.Run(1.2f, 0.1f);
			Assert.Equal(1, trigger.transform.childCount);
			Assert.Equal(0.07f * 1.1f, trigger.transform.GetChild(0).audio.volume, 3);
			Assert.All(dust, d => Assert.True(d.activeSelf));
			Assert.Null(flips[4].renderer.material.mainTexture);

			// After 5.5 s since she arrived, every flipbook is enabled.
			Engine.Run(4.3f, 0.1f);
			Assert.All(flips, f => Assert.True(f.enabled));
			Texture shown = flips[4].renderer.material.mainTexture;
			Assert.Contains(shown, frames);
			// One step of 0.125 s must change the shown frame, and by then the sound has reached
			// VolumeMax 0.2.
			Engine.Step(0.125f);
			Assert.NotSame(shown, flips[4].renderer.material.mainTexture);
			Assert.Equal(0.2f, trigger.transform.GetChild(0).audio.volume, 3);
			// One second later every dust emitter's maxEmission is expected to be 0.
			Engine.Run(1f, 0.1f);
			Assert.All(dust, d => Assert.Equal(0f, d.GetComponent<ParticleEmitter>().maxEmission));
			AssertNoExceptions();
		}

		[Fact]
		public void LightsFlickerTintWindowsTwistAndTheOrbFollows()
		{
			Engine.Loading = true;
			var claire = Obj("Claire");
			claire.tag = "Player";
			// The lamp sits at x 5 with intensity 2. After 0.5 s the flicker must have moved it
			// off 2 while keeping it within 2 ± 0.3.
			var lamp = Obj<Light>("Lamp", 5);
			lamp.intensity = 2;
			lamp.gameObject.AddComponent<LightFlicker>();
			var window = Obj<WindowLight>("Window");
			window.SpotLight = Obj<Light>("Spot").gameObject;
			window.SpotLight.light.intensity = 4;
			window.LightControl = Obj("LightControl");
			window.TopLeft = Obj("TL"); window.BottomLeft = Obj("BL"); window.TopRight = Obj("TR"); window.BottomRight = Obj("BR");
			var vortex = Obj<VortexEffect>("PanicCamera");
			// The vortex angle must stay within ±PanicAmount, here 3, without resting at 0.
			vortex.gameObject.AddComponent<VortexFlicker>().PanicAmount = 3;
			var orb = Obj<LightOrb>("Orb", 10);
			// The glow is placed at the orb's point before it is parented, so the stub's parent
			// setter keeps its world position and leaves its local position at zero.
			orb.Claire = claire; orb.AnimationObject = Obj("OrbGlow", 10);
			orb.AnimationObject.transform.parent = orb.transform;
			Engine.Loading = false;

			Engine.Run(0.5f, 0.05f);
			Assert.InRange(lamp.intensity, 1.7f, 2.3f);
			Assert.NotEqual(2f, lamp.intensity);
			Assert.InRange(vortex.angle, -3f, 3f);
			Assert.NotEqual(0f, vortex.angle);
			// A value between 8.3 and 8.7 after 0.5 s is about 3 units a second toward Claire at 0
			// (10 − 1.5 = 8.5). Meanwhile the glow child is expected to have dropped to world y
			// −0.5.
			Assert.InRange(orb.transform.position.x, 8.3f, 8.7f);
			Assert.Equal(-0.5f, orb.AnimationObject.transform.position.y, 3);

			// Halving the spotlight from 4 to 2 must, in one step, set every window corner's tint
			// alpha to 0.5 and turn LightControl to 320 degrees about z.
			window.SpotLight.light.intensity = 2;
			Engine.Step(0.05f);
			Assert.Equal(0.5f, window.TopLeft.renderer.material.GetColor("_TintColor").a, 3);
			Assert.Equal(0.5f, window.BottomRight.renderer.material.GetColor("_TintColor").a, 3);
			Assert.Equal(320f, window.LightControl.transform.localEulerAngles.z, 2);

			// Two seconds later the orb has stopped between 2.7 and 3, short of Claire at 0.
			// Moving her to x 20 starts it again, and 5.4 to 5.8 units in 1.25 s is about 4.5
			// units a second.
			Engine.Run(2f, 0.05f);
			float stopped = orb.transform.position.x;
			Assert.InRange(stopped, 2.7f, 3f);
			claire.transform.position = new Vector3(20, 0, 0);
			Engine.Run(1.25f, 0.05f);
			Assert.InRange(orb.transform.position.x - stopped, 5.4f, 5.8f);
			AssertNoExceptions();
		}

		[Fact]
		public void CracklingLampsDarkenNearClaireAndAutoLampsFlickerAnywhere()
		{
			Engine.Loading = true;
			var claire = Obj("Claire", 40);
			claire.tag = "Player";
			// The crackle source sits at y 100 and is only an original for copies, which the
			// asserts find under the name "Crackle(Clone)".
			var crackle = Obj<AudioSource>("Crackle", 0, 100).gameObject;
			var lamp = Obj<Light>("Lamp");
			var flicker = lamp.gameObject.AddComponent<LightFlicker>();
			flicker.Sound = true; flicker.SoundObject = crackle;
			var auto = Obj<Light>("AutoLamp");
			auto.gameObject.AddComponent<LightFlicker>().Auto = true;
			Engine.Loading = false;

			// Claire is 40 away. For 3 s the sound lamp must hold intensity 1 and make no crackle
			// copy, while the Auto lamp flickers with nobody near.
			Engine.Run(3f, 0.05f);
			Assert.Equal(1f, lamp.intensity);
			Assert.NotEqual(1f, auto.intensity);
			Assert.Null(GameObject.Find("Crackle(Clone)"));

			claire.transform.position = Vector3.zero;
			// With Claire on the lamp, the loop steps 0.01 s frames for up to 4 s and stops as
			// soon as the lamp turns off. The crackle copy's pitch must then be within 1 ± 0.02.
			for (int i = 0; i < 400 && lamp.enabled; i++) Engine.Step(0.01f);
			Assert.False(lamp.enabled);
			Assert.InRange(GameObject.Find("Crackle(Clone)").audio.pitch, 0.98f, 1.02f);
			// Once she is back at x 40, the lamp must be on again within 0.2 s.
			claire.transform.position = new Vector3(40, 0, 0);
			Engine.Run(0.2f, 0.01f);
			Assert.True(lamp.enabled);
			AssertNoExceptions();
		}

		[Fact]
		public void MotionScriptsMoveTurnGrowAndExpire()
		{
			Engine.Loading = true;
			var upDown = Obj<UpDown>("UpDown");
			upDown.BaseSpeed = 2; upDown.Timer = 1.5f; upDown.TimerSpeed = 1;
			var bob = Obj<MoveUp>("Bob");
			// Euler(-90, 0, 0) turns local forward to world up and local up to world back. The
			// asserts expect the bob to stay within ±0.45 in y and keep z at 0.
			bob.transform.rotation = Quaternion.Euler(-90, 0, 0);
			var drift = Obj<RandomizedMovement>("Drift");
			var slide = Obj<Move>("Slide");
			slide.Speed = 2; slide.Duration = 1;
			var mover = Obj<MoveObject1>("Mover");
			mover.Speed = 2; mover.MoveTime = 1;
			var timed = Obj<MoveSimple>("Timed");
			timed.Move = Vector3.up; timed.Timed = true; timed.Timer = 1;
			var endless = Obj<MoveSimple>("Endless");
			endless.Move = Vector3.right;
			var cube = Obj<MoveCube>("Cube");
			cube.WarpPortal1 = Obj("Portal");
			var grow = Obj<IncreaseSize>("Grow");
			grow.SizeTime = 1.5f; grow.XSpeed = 2;
			var spark = Obj<DestroyAfterTime>("Spark");
			var soul = Obj<SoulRotation>("Soul");
			var jitter = Obj<Jitter>("Jitter", 4, 1);
			jitter.TimerSpeed = 2;
			Engine.Loading = false;

			// A is held for the first 1.5 s and released before the asserts. The cube moves 5.5
			// units a second only while A is held, hence x 8.25 now and still 8.25 after 0.5 s
			// more.
			Input.SetKey(KeyCode.A, true);
			Engine.Run(1.5f, 0.05f);
			Input.SetKey(KeyCode.A, false);
			Assert.InRange(upDown.transform.position.y, 0.76f, 0.79f);
			Assert.InRange(bob.transform.position.y, -0.45f, 0.45f);
			Assert.Equal(0f, bob.transform.position.z, 3);
			// Drift is expected to move in a straight line at its own MoveSpeedX and MoveSpeedY
			// for the full 1.5 s.
			Near(new Vector3(drift.MoveSpeedX, drift.MoveSpeedY, 0) * 1.5f, drift.transform.position);
			// These bounds trace the fields: Mover ends near 2 (Speed 2 × MoveTime 1), Timed near
			// y 1 (Move up for Timer 1), and Grow near an x scale of 4 (1 + XSpeed 2 × SizeTime
			// 1.5).
			Assert.InRange(mover.transform.position.x, 1.89f, 2.01f);
			Assert.InRange(timed.transform.position.y, 0.94f, 1.01f);
			Assert.Equal(5.5f * 1.5f, cube.transform.position.x, 2);
			Assert.InRange(cube.WarpPortal1.transform.position.x, -100f, 100f);
			Assert.InRange(grow.transform.localScale.x, 3.89f, 4.01f);
			// The == null comparison is what detects a destroyed component; the spark must be gone
			// within 1.5 s with its default settings.
			Assert.True(spark == null);
			Assert.NotEqual(Vector3.zero, soul.transform.eulerAngles);
			Assert.InRange(soul.EulerX, -60f, 60f);
			// Jitter at (4, 1) may shake x by up to 0.8 but must keep y at exactly 1.
			Assert.InRange(jitter.transform.position.x, 3.2f, 4.8f);
			Assert.Equal(1f, jitter.transform.position.y);

			// These are snapshots of the one-shot movers, and 0.5 s more must leave them
			// unchanged. Endless keeps going at one unit a second and reaches x 2 after 2 s.
			Vector3 slid = slide.transform.position, moved = mover.transform.position, went = timed.transform.position, size = grow.transform.localScale;
			Assert.InRange(slid.x, -2f, -1f);
			Engine.Run(0.5f, 0.05f);
			Assert.Equal(slid, slide.transform.position);
			Assert.Equal(moved, mover.transform.position);
			Assert.Equal(went, timed.transform.position);
			Assert.Equal(size, grow.transform.localScale);
			Assert.Equal(2f, endless.transform.position.x, 3);
			Assert.Equal(5.5f * 1.5f, cube.transform.position.x, 2);
			cube.LoadLevel();
			Assert.Equal("0", Application.LevelRequested);
			AssertNoExceptions();
		}

		[Fact]
		public void SoulSpinRatesChangeWithinAFewSeconds()
		{
			var soul = Obj<SoulRotation>("Soul");
			// One default step gives SoulRotation its first EulerX; within 3 s it must have
			// changed.
			Engine.Step();
			float first = soul.EulerX;
			Engine.Run(3f, 0.05f);
			Assert.NotEqual(first, soul.EulerX);
			AssertNoExceptions();
		}

		[Fact]
		public void SceneryMovesOnlyAsClaireComesAndGoes()
		{
			Engine.Loading = true;
			var claire = Obj("Claire", -50);
			var debris = Obj<EnviMove>("Debris", 0, 2);
			debris.Claire = claire;
			var away = Obj<EnviMoveAway>("Away");
			// Away moves by (0, 2) over 1 s only after Claire has been within DistanceReq 5 and
			// left again. It stays at zero while she is far at the start and while she stands on
			// it.
			away.Claire = claire; away.DistanceReq = 5; away.MoveDirection = new Vector3(0, 2, 0); away.MoveTime = 1;
			var wall = Obj<EndlessWall>("Wall");
			// With MovedMax 2, only Hand0 and Hand1 are ever shown; Hand2 stays hidden both while
			// she is near and after she leaves.
			wall.Claire = claire; wall.MoveTimerMax = 0.5f; wall.MovedMax = 2;
			for (int i = 0; i < 3; i++) { wall.MoveObjects.Add(Obj("Hand" + i)); wall.MoveObjects[i].SetActive(false); }
			var fan = Obj<Rotate>("Fan");
			// The fan turns at Speed 90 degrees a second only while Claire is near: 90 × 1.5 = 135
			// about y, still 135 after she leaves.
			fan.Claire = claire; fan.Speed = 90;
			Engine.Loading = false;

			Vector3 start = debris.transform.position;
			// The debris placed at (0, 2) is already elsewhere once loading ends, and it returns
			// to (0, 2) only when Claire comes near.
			Assert.NotEqual(new Vector3(0, 2, 0), start);
			// Claire starts at x −50, far from everything, so the first second checks that none of
			// the scenery moves.
			Engine.Run(1f, 0.05f);
			Assert.Equal(start, debris.transform.position);
			Assert.Equal(Vector3.zero, away.transform.position);
			Assert.Equal(Vector3.zero, wall.transform.position);
			Assert.Equal(Vector3.zero, fan.transform.eulerAngles);
			Assert.False(wall.MoveObjects[0].activeSelf);

			claire.transform.position = Vector3.zero;
			Engine.Run(1.5f, 0.05f);
			Near(new Vector3(0, 2, 0), debris.transform.position);
			Assert.Equal(Vector3.zero, away.transform.position);
			Assert.True(wall.MoveObjects[1].activeSelf);
			Assert.False(wall.MoveObjects[2].activeSelf);
			Assert.InRange(wall.transform.position.x, 5.3f, 6.1f);
			Assert.Equal(135f, fan.transform.eulerAngles.y, 1);

			claire.transform.position = new Vector3(-20, 0, 0);
			Engine.Run(1.5f, 0.05f);
			Assert.InRange(away.transform.position.y, 1.85f, 2.01f);
			Assert.Equal(135f, fan.transform.eulerAngles.y, 1);
			Assert.False(wall.MoveObjects[2].activeSelf);
			AssertNoExceptions();
		}

		[Fact]
		public void SpawnersPlaceCopiesAndGhostsFlashInBursts()
		{
			Engine.Loading = true;
			// The spawner at (5, 5) copies one of two originals kept far away at x 100. Because
			// the originals are tagged, the first search finds them plus one copy, three in all,
			// with the copy third and at the spawner's position.
			var spawner = Obj<RandomSpawn>("Spawner", 5, 5);
			spawner.randomSpawn = new[] { Obj("Rat", 100), Obj("Crow", 100) };
			foreach (GameObject prefab in spawner.randomSpawn) prefab.tag = "Spawned";
			var ghost = Obj<JitterSpawn>("Ghost");
			var flash = Obj<JitterSpawn>("Flash");
			// NoJitter keeps Flash at its local origin, while Ghost is expected to end between
			// local x 5.4 and 13.5.
			flash.NoJitter = true;
			ghost.renderer.enabled = flash.renderer.enabled = false;
			Engine.Loading = false;

			Engine.Step(0.01f);
			GameObject[] spawned = GameObject.FindGameObjectsWithTag("Spawned");
			Assert.Equal(3, spawned.Length);
			Assert.Equal(new Vector3(5, 5, 0), spawned[2].transform.position);

			bool ghostSeen = false, flashSeen = false;
			// The loop runs up to 11 s of 0.01 s steps. It stops once each renderer has been on at
			// least once and both are off again, so the bursts are seen to end.
			for (int i = 0; i < 1100 && !(ghostSeen && flashSeen && !ghost.renderer.enabled && !flash.renderer.enabled); i++)
			{
				Engine.Step(0.01f);
				ghostSeen |= ghost.renderer.enabled;
				flashSeen |= flash.renderer.enabled;
			}
			Assert.True(ghostSeen && flashSeen);
			Assert.False(ghost.renderer.enabled || flash.renderer.enabled);
			Assert.InRange(ghost.transform.localPosition.x, 5.4f, 13.5f);
			Assert.Equal(Vector3.zero, flash.transform.localPosition);

			// Another 20 s must bring at least one further copy.
			Engine.Run(20f, 0.1f);
			Assert.True(GameObject.FindGameObjectsWithTag("Spawned").Length >= 4);
			AssertNoExceptions();
		}

		[Fact]
		public void GrabhandAndThrownObjectWaitForClaire()
		{
			Engine.Loading = true;
			var claire = Obj("Claire", -20);
			claire.tag = "Player";
			var hand = Obj<GrabhandTrigger>("Grabhand");
			// Claire at x −20 is out of reach, and the sum check expects both objects still at the
			// origin.
			hand.Claire = claire; hand.Timer = 0.55f;
			var chair = Obj<ObjectJump>("Wheelchair");
			chair.PlayerDistanceReq = 4;
			Engine.Loading = false;

			Engine.Run(1f, 0.1f);
			Assert.Equal(Vector3.zero, hand.transform.position + chair.transform.position);
			Assert.False(chair.HasJumped);

			// At x −3 Claire is within PlayerDistanceReq 4 of the chair. Within 0.5 s the hand has
			// risen to about y 0.3 and the chair has jumped toward positive x. After 1 s more the
			// hand is back at y 0 with its object off.
			claire.transform.position = new Vector3(-3, 0, 0);
			Engine.Run(0.5f, 0.1f);
			Assert.InRange(hand.transform.position.y, 0.29f, 0.31f);
			Assert.True(chair.HasJumped);
			Assert.True(chair.transform.position.x > 0);
			Engine.Run(1f, 0.1f);
			Assert.False(hand.gameObject.activeSelf);
			Assert.InRange(hand.transform.position.y, -0.01f, 0.01f);
			AssertNoExceptions();
		}

		[Fact]
		public void CameraFadesFlashesShakesAndTheGlitchRumbles()
		{
			var white = new Texture("white");
			Engine.Loading = true;
			var shake = Obj<CameraShake>("MainCamera", 0, 1);
			shake.FadeTexture = white;
			var glitch = Obj<GlitchTexture>("GlitchCamera");
			glitch.GlitchMoving = true; glitch.RumbleTime = 0.5f;
			// Nineteen pieces, Glitch1 to Glitch19, sit at local y equal to their number and are
			// set on GlitchTexture's public fields by name through reflection. The later loop uses
			// that y to check each piece kept its place.
			for (int i = 1; i <= 19; i++)
			{
				GameObject piece = Obj("Glitch" + i, 0, i);
				piece.transform.parent = glitch.transform;
				typeof(GlitchTexture).GetField("Glitch" + i).SetValue(glitch, piece.transform);
			}
			Engine.Loading = false;

			// The fade to black rises 1 a second: 0.5 after 0.5 s, capped at 1 after 1.1 s. The
			// shake keeps the camera within 0.15 of (0, 1, 0) during its 0.5 s timer and then puts
			// it back exactly.
			shake.FadeToBlack();
			shake.CameraShakeTimer = 0.5f;
			Engine.Run(0.5f, 0.05f);
			Assert.Equal(0.5f, shake.FadeAmount, 3);
			Assert.InRange((shake.transform.position - new Vector3(0, 1, 0)).magnitude, 0f, 0.15f);
			int moved = 0;
			foreach (Transform piece in glitch.transform)
			{
				Assert.InRange(piece.localPosition.x, -0.1f, 0.1f);
				Assert.Equal("Glitch" + piece.localPosition.y, piece.name);
				if (piece.localPosition.x != 0) moved++;
			}
			Assert.True(moved > 0);
			// By 1.1 s, RumbleTime 0.5 has passed, so the glitch camera is expected to be off.
			Engine.Run(0.6f, 0.05f);
			Assert.Equal(1f, shake.FadeAmount);
			Assert.Equal(new Vector3(0, 1, 0), shake.transform.position);
			Assert.False(glitch.gameObject.activeSelf);

			// Both fades run together. The fade from black drops from 1 to 0.5 in 0.5 s, the white
			// timer also reads 0.5, and there are two GUI draws, both of FadeTexture.
			shake.FadeFromBlack();
			shake.WhiteFade();
			Engine.Run(0.5f, 0.05f);
			Assert.Equal(0.5f, shake.FadeAmount, 3);
			Assert.Equal(0.5f, shake.WhiteTimer, 3);
			Assert.Equal(2, GUI.Drawn.Count);
			Assert.All(GUI.Drawn, d => Assert.Same(white, d.Value));
			// After 1.15 s in all, both values are 0 and nothing is drawn any more.
			Engine.Run(0.6f, 0.05f);
			Engine.Step(0.05f);
			Assert.Equal(0f, shake.FadeAmount + shake.WhiteTimer);
			Assert.Empty(GUI.Drawn);
			AssertNoExceptions();
		}

		[Fact]
		public void TemporaryFadeReturnsByItselfAndAFadeInStartsBlack()
		{
			Engine.Loading = true;
			var door = Obj<CameraShake>("DoorCamera");
			var opening = Obj<CameraShake>("OpeningCamera");
			Engine.Loading = false;
			// These flags are set after loading. tempFade and fast make the door camera reach
			// black within 0.4 s and return to 0 by itself within 0.4 s more, clearing both flags.
			door.tempFade = true; door.fast = true;
			door.FadeToBlack();
			opening.FadeFromBlack();
			// The opening camera starts black and loses 1 a second, leaving 0.2 after 0.8 s. The
			// expected y of 6 equals five 0.1 s steps at 12 units a second.
			opening.MoveTimer = 0.45f; opening.MoveDirection = new Vector3(0, 12, 0);

			Engine.Run(0.4f, 0.1f);
			Assert.Equal(1f, door.FadeAmount);
			Engine.Run(0.4f, 0.1f);
			Assert.Equal(0f, door.FadeAmount);
			Assert.False(door.tempFade || door.fast);
			Assert.Equal(0.2f, opening.FadeAmount, 3);
			Assert.Equal(6f, opening.transform.position.y, 3);
			AssertNoExceptions();
		}

		[Fact]
		public void SetUpScriptsFixTheirObjectsOnce()
		{
			var levels = new GameObject[5];
			Engine.Loading = true;
			var wall = Obj<AutoWall>("Wall");
			// A wall scaled 200 × 10 is expected to get the texture scale (4, 1) on the first
			// step.
			wall.transform.localScale = new Vector3(200, 10, 1);
			var tint = Obj<ColorChange>("Tint");
			tint.NewColor = Color.red;
			var camera = Obj("Camera");
			camera.transform.position = new Vector3(0, 0, -10);
			// The face at x 5 must look at the camera at (0, 0, −10), and both flares at (2, 3)
			// start facing straight back along −z.
			var face = Obj<FaceCamera>("Face", 5);
			face.MainCamera = camera;
			var flare = Obj<FlareLookAt>("Flare", 2, 3);
			var follower = Obj<FlareLookAt>("FollowingFlare", 2, 3);
			follower.IfConstant = true;
			var ui = Obj("UI");
			ui.layer = 8;
			var copier = Obj<LayerChange>("Copier");
			copier.ChangeObject = ui;
			var hud = Obj<LayerFix>("HUD");
			// These are five nested levels under HUD. LayerFix is expected to put layer 5 on the
			// first four and leave the fifth, and HUD itself, at 0.
			for (int i = 0; i < 5; i++) { levels[i] = Obj("Level" + i); levels[i].transform.parent = i == 0 ? hud.transform : levels[i - 1].transform; }
			Engine.Loading = false;

			Engine.Step();
			Assert.Equal(4f, wall.renderer.material.GetTextureScale("_MainTex").x);
			Assert.Equal(1f, wall.renderer.material.GetTextureScale("_MainTex").y);
			Assert.Equal(Color.red, tint.renderer.material.color);
			Near((camera.transform.position - face.transform.position).normalized, face.transform.forward);
			Near(Vector3.back, flare.transform.forward);
			Assert.Equal(8, copier.gameObject.layer);
			Assert.Equal(new[] { 0, 5, 5, 5, 5, 0 }, new[] { hud.gameObject.layer, levels[0].layer, levels[1].layer, levels[2].layer, levels[3].layer, levels[4].layer });

			// After the move, the IfConstant flare keeps facing back while the other turns to a
			// forward with negative x, and the face turns toward the camera again from its new
			// spot.
			flare.transform.position = follower.transform.position = new Vector3(12, 3, 0);
			face.transform.position = new Vector3(-5, 0, 0);
			Engine.Step();
			Near(Vector3.back, follower.transform.forward);
			Assert.True(flare.transform.forward.x < 0);
			Near((camera.transform.position - face.transform.position).normalized, face.transform.forward);
			AssertNoExceptions();
		}

		[Fact]
		public void PlayerSwitchesTheCameraEffectsByMenuAndPanic()
		{
			Engine.Loading = true;
			var camera = Obj<Vignetting>("MainCamera");
			var noise = camera.gameObject.AddComponent<NoiseEffect>();
			var menuCamera = Obj<Camera>("MainMenuCamera");
			var bloom = menuCamera.gameObject.AddComponent<BloomAndLensFlares>();
			var glow = menuCamera.gameObject.AddComponent<GlowEffect>();
			var player = Player(camera.gameObject, menuCamera.gameObject);
			Engine.Loading = false;

			// At Panic 2 in the main menu, the menu camera and its bloom and glow come on, and the
			// vignette and noise take the values asserted below.
			player.currentMenu = MainCharacter.CurrentMenu.MainMenu;
			player.Panic = 2;
			Engine.Step(0.02f);
			Assert.True(bloom.enabled && glow.enabled && menuCamera.enabled);
			Assert.Equal(12.01f, camera.intensity, 2);
			Assert.Equal(8.01f, camera.chromaticAberration, 2);
			Assert.Equal(0.01f, noise.grainIntensityMin);
			Assert.Equal(0.4f, noise.grainIntensityMax, 2);

			// Outside the menu these go off, and Panic 10 gives the weaker values: intensity 4.01,
			// aberration 1 and grain up to 0.1.
			player.currentMenu = MainCharacter.CurrentMenu.None;
			player.Panic = 10;
			Engine.Step(0.02f);
			Assert.False(bloom.enabled || glow.enabled || menuCamera.enabled);
			Assert.Equal(4.01f, camera.intensity, 3);
			Assert.Equal(1f, camera.chromaticAberration);
			Assert.Equal(0.1f, noise.grainIntensityMax, 3);

			// At the top of fear a blackout of at most 0.1 s comes, and the next only some seconds later.
			GameObject black = player.GetComponent<PanicArea>().BlackScreen;
			player.Panic = 0;
			int dark = 0;
			// Sixty steps of 0.05 s span 3 s. One blackout counts as one or two dark steps, and a
			// second blackout would push the count past 2.
			for (int i = 0; i < 60; i++)
			{
				Engine.Step(0.05f);
				if (black.activeSelf) dark++;
			}
			Assert.InRange(dark, 1, 2);
			AssertNoExceptions();
		}

		// The player as the camera effects read it: MainCharacter and PanicArea awake, with only the
		// objects their Update touches; the menu, audio, arm and animation scripts stay asleep.
		static MainCharacter Player(GameObject camera, GameObject menuCamera)
		{
			var claire = Obj("Claire");
			var anim = claire.AddComponent<ClaireAnim>();
			anim.enabled = false; anim.AnimatedObject = claire; anim.ActualArm = Obj("ActualArm");
			var mc = claire.AddComponent<MainCharacter>();
			mc.MainMenuData = Obj("MainMenu");
			mc.MainMenuData.SetActive(false);
			mc.main = mc.MainMenuData.AddComponent<MainMenu>();
			mc.AudioPlayer = Obj("AudioPlayer");
			mc.AudioPlayer.SetActive(false);
			mc.AudioPlayer.AddComponent<AudioManager>().MainMenuPlayer = mc.AudioPlayer.AddComponent<AudioSource>();
			mc.InteractHUD = Obj("InteractHUD");
			mc.InteractHUD.AddComponent<ButtonAnim>().Letter = mc.InteractHUD.AddComponent<TextMesh>();
			mc.FlashlightArm = Obj("FlashlightArm");
			mc.FlashlightArm.SetActive(false);
			mc.FlashlightArm.AddComponent<FlashlightAim>();
			mc.MainCamera = camera; mc.MainMenuCamera = menuCamera;
			mc.MainMenuMenus = Obj("MainMenuMenus"); mc.MainMenuScreen = Obj("MainMenuScreen");
			mc.ClaireCollider = Obj("ClaireCollider"); mc.MainClaire = Obj("MainClaire"); mc.OtherClaire = Obj("OtherClaire");
			mc.StandardArm = Obj("StandardArm"); mc.FlashlightObject = Obj("FlashlightObject"); mc.LighterObject = Obj("LighterObject");
			mc.FlashlightBar = Obj("FlashlightBar"); mc.FlashGraphic = Obj("FlashGraphic"); mc.FlashGraphic2 = Obj("FlashGraphic2");
			mc.SpotObject = Obj<Light>("Spot").gameObject; mc.SpotObject2 = Obj<Light>("Spot2").gameObject;
			mc.LightObject = Obj<Light>("Light").gameObject; mc.LightObject2 = Obj<Light>("Light2").gameObject;
			// PanicArea's BlackScreen is the object the panic test watches for its blackout.
			var panic = claire.AddComponent<PanicArea>();
			panic.PanicShadow1 = Obj("Shadow1"); panic.PanicShadow2 = Obj("Shadow2"); panic.PanicShadow3 = Obj("Shadow3"); panic.PanicShadow4 = Obj("Shadow4");
			panic.BlackScreen = Obj("BlackScreen");
			return mc;
		}
	}
}
