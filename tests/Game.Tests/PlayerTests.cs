/*
 * Drives the player character through the title scene with simulated keys, axes, mouse and frame
 * time, and checks the resulting positions, states, animation frames, inventory slots and HUD
 * objects. Each test starts from InGame, builds its props with Place so they wake the way loaded
 * scene objects do, then advances time with Engine.Run or Engine.Step between inputs. Expectations
 * are worked numbers from the game's rules: a walk of 5 units per second, a run twice that, a
 * battery that scales the spot light, and panic that recovers by difficulty. The tests share
 * nothing between them except the three fields filled by InGame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static TitleScene;

namespace Game.Tests
{
	/// <summary>
	/// The first group of tests exercises whole features end to end; the second pins down the
	/// single rules those features rely on, such as stamina refill, battery fallback, throw
	/// cooldown and slot dragging.
	/// </summary>
	public class PlayerTests : GameTest
	{
		/// <summary>
		/// Filled only by InGame, so every test must call it first or these stay null.
		/// </summary>
		TitleScene scene;
		MainCharacter p;
		ClaireAnim anim;

		// Claire in game in the title scene: in the adult body, standing at x 0.
		void InGame()
		{
			scene = TitleScene.Build();
			scene.InGame();
			p = scene.Player;
			anim = scene.Anim;
		}

		// A scene object at (x, y): its parts are added and wired while it is off, then it wakes as a
		// loaded scene's objects do (Awake now, Start on the next frame).
		static T Place<T>(float x, float y, Action<T> wire, params Type[] parts) where T : Component
		{
			// The object is switched off before anything is added so that no component's Awake
			// runs until wire has set its fields.
			var go = new GameObject(typeof(T).Name);
			go.SetActive(false);
			go.transform.position = new Vector3(x, y, 0);
			foreach (Type t in parts) go.AddComponent(t);
			// T is added after the helper parts, so in its Awake it can already find the colliders
			// or renderers it looks up.
			T c = go.AddComponent<T>();
			wire(c);
			// Turning the object on runs Awake at once; Start waits for the next frame, which is
			// why tests follow Place with Engine.Step or Engine.Run before asserting.
			go.SetActive(true);
			return c;
		}

		// A one-shot sound prefab (off, as prefabs are).
		static GameObject Sound(string name)
		{
			var go = new GameObject(name);
			go.SetActive(false);
			go.AddComponent<AudioSource>();
			return go;
		}

		// An enemy standing still (its own script asleep): what a projectile touches.
		Enemy Enemy(float x)
		{
			// Only a BoxCollider is added, so a projectile's trigger has something to hit; the
			// disabled script keeps the enemy from moving while StunTime is read.
			return Place<Enemy>(x, 0, e => { e.Player = scene.Claire; e.EnemyAnimation = new GameObject("EnemyAnimation"); e.enabled = false; }, typeof(BoxCollider));
		}

		// A pickup on the floor at x; Claire's line goes to the dialogue text, as in the game.
		ItemContainer Item(float x, ItemContainer.ItemType type, int id)
		{
			// Count is 1 and Item is the container itself, so picking it up destroys the whole
			// object; tests that need the container to stay set Item to another object afterwards.
			return Place<ItemContainer>(x, 0, c => { c.Claire = scene.Claire; c.ItemText = scene.Cutscene.DialogueText; c.itemType = type; c.Note = type == ItemContainer.ItemType.Note; c.ContainerID = id; c.Count = 1; c.Item = c.gameObject; }, typeof(MeshRenderer));
		}

		/// <summary>
		/// Holds the key for the given span of simulated time and then releases it, so the distance
		/// moved is speed times seconds.
		/// </summary>
		static void Hold(KeyCode key, float seconds) { Input.SetKey(key, true); Engine.Run(seconds); Input.SetKey(key, false); }
		/// <summary>
		/// Spawned sounds are expected as children of the character, so this counts clones under
		/// that transform only.
		/// </summary>
		int Clones(string prefab) { return scene.Claire.transform.Cast<Transform>().Count(t => t.name == prefab + "(Clone)"); }
		/// <summary>
		/// InvButtons index matches the InvID and InvCount index, so Slot(i) shows inventory entry
		/// i.
		/// </summary>
		InventoryButton Slot(int i) { return scene.InvButtons[i].GetComponent<InventoryButton>(); }

		// --- the jobs ---

		[Fact]
		public void WalksRunsAndJumpsWithFramesFlipsAndFootsteps()
		{
			InGame();
			// At a walking speed of 5 per second, one second of D moves her from 0 to 5.
			Hold(KeyCode.D, 1f);
			Assert.Equal(5f, p.transform.position.x, 1);
			Assert.Equal(MainCharacter.CurrentState.Walking, p.currentState);
			Assert.Equal(ClaireAnim.AnimStatus.Walking, anim.animStatus);
			Assert.Contains(p.AnimationBody.renderer.material.mainTexture, anim.walking);
			Assert.False(anim.Flip);
			Assert.True(Clones("AdultFootsteps") > 0);

			// Holding LeftAlt doubles the speed: another second of D moves her from 5 to 15.
			Input.SetKey(KeyCode.LeftAlt, true);
			Hold(KeyCode.D, 1f);
			Input.SetKey(KeyCode.LeftAlt, false);
			Assert.Equal(15f, p.transform.position.x, 0);
			Assert.Equal(MainCharacter.CurrentState.Running, p.currentState);
			Assert.Contains(p.AnimationBody.renderer.material.mainTexture, anim.runRightFlare);

			// The axis name is used exactly as the input manager spells it, trailing space
			// included; half a second at -1 walks her back 2.5 units, from 15 to 12.5, and flips
			// the sprite.
			Input.SetAxis("X轴 ", -1f);
			Engine.Run(0.5f);
			Input.SetAxis("X轴 ", 0f);
			Assert.Equal(12.5f, p.transform.position.x, 0);
			Assert.True(anim.Flip);
			Assert.True(p.AnimationBody.transform.localScale.x < 0);

			// The jump must peak above 1 within 0.2 s and be back on the floor within the next
			// second, spawning the landing sound.
			Press(KeyCode.Space);
			Engine.Run(0.2f);
			Assert.True(p.transform.position.y > 1f && p.JumpUp);
			Engine.Run(1f);
			Assert.Equal(0f, p.transform.position.y);
			Assert.False(p.JumpUp);
			Assert.NotNull(GameObject.Find("LandingSound(Clone)"));
			AssertNoExceptions();
		}

		[Fact]
		public void LightKeySwitchesLighterAndFlashlightThatDrainsAndAims()
		{
			InGame();
			// The F key cycles only through lights she owns; with just the lighter, two presses
			// turn it on and then off again.
			p.HasLighter = true;
			Press(KeyCode.F);
			Assert.Equal(MainCharacter.CurrentLight.Lighter, p.currentLight);
			Assert.True(p.LighterObject.activeSelf);
			Press(KeyCode.F);
			Assert.Equal(MainCharacter.CurrentLight.None, p.currentLight);
			Assert.False(p.LighterObject.activeSelf);

			p.HasFlashlight = true;
			Press(KeyCode.F);
			// Ten seconds in steps of 0.1 leave the battery at 0.94; the spot angle is 75 times
			// the battery (70.5) and the range 11.25 times it (about 10.6).
			Engine.Run(10f, 0.1f);
			Assert.Equal(MainCharacter.CurrentLight.Flashlight, p.currentLight);
			Assert.True(p.FlashlightObject.activeSelf && p.SpotObject.activeSelf && p.FlashlightArm.activeSelf);
			Assert.False(p.LighterObject.activeSelf);
			Assert.Equal(0.94f, p.CurrentBattery, 3);
			Assert.Equal(0.94f * 75, p.SpotObject.light.spotAngle, 1);
			Assert.Equal(0.94f * 15 * 0.75f, p.SpotObject.light.range, 1);

			FlashlightAim aim = p.FlashlightArm.GetComponent<FlashlightAim>();
			// With the mouse up and to the left of centre the arm aims left and WalkDir follows it
			// as 1; with controller aiming, a positive fourth axis turns both to 2.
			Input.mousePosition = new Vector3(100, 600, 0);
			Engine.Run(0.5f);
			Assert.Equal(1, aim.Aiming);
			Assert.Equal(1, p.WalkDir);
			Assert.True(aim.transform.forward.x < 0 && aim.transform.forward.y > 0);
			aim.Controller = true;
			Input.SetAxis("第四轴 ", 0.9f);
			Engine.Run(0.5f);
			Assert.Equal(2, aim.Aiming);
			Assert.Equal(2, p.WalkDir);
			Assert.True(aim.transform.forward.x > 0);

			// Pressing F with the flashlight lit falls back to the lighter and hides the arm.
			Press(KeyCode.F);
			Assert.False(p.FlashlightOn);
			Assert.Equal(MainCharacter.CurrentLight.Lighter, p.currentLight);
			Assert.True(p.LighterObject.activeSelf);
			Assert.False(p.FlashlightArm.activeSelf);
			AssertNoExceptions();
		}

		[Fact]
		public void ThrowsFlareFlashbangAndBaitThatFlyStunAndBurnOut()
		{
			InGame();
			Enemy enemy = Enemy(20);
			p.LightAmmo = 1; p.LightAmmo2 = 1; p.BaitAmmo = 1;
			// A short step right sets her facing, so the flare flies right; she cannot move during
			// the throw, and after 0.5 s the flare is more than 4 units ahead.
			Hold(KeyCode.D, 0.1f);
			Input.mousePosition = new Vector3(640, 360, 0);
			Press(KeyCode.Mouse1);
			GameObject flare = GameObject.Find("Flare(Clone)");
			Assert.Equal(0, p.LightAmmo);
			Assert.Equal(ClaireAnim.AnimStatus.Attack, anim.animStatus);
			Assert.False(p.CanMove);
			Engine.Run(0.5f);
			Assert.True(flare.transform.position.x > p.transform.position.x + 4);
			Assert.True(p.CanMove);
			// Touching the enemy stuns it for exactly the flare's Lifetime; 9.6 s later the flare
			// has burnt out and been destroyed.
			flare.SendMessage("OnTriggerEnter", enemy.collider);
			Assert.Equal(flare.GetComponent<FlareObject>().Lifetime, enemy.StunTime);
			Engine.Run(9.6f);
			Assert.True(flare == null);

			// Facing left first makes the flashbang fly left.
			Hold(KeyCode.A, 0.1f);
			Press(KeyCode.Mouse2);
			GameObject flashbang = GameObject.Find("Flashbang(Clone)");
			Assert.Equal(0, p.LightAmmo2);
			Engine.Run(0.5f);
			Assert.True(flashbang.transform.position.x < p.transform.position.x - 4);
			float x = p.transform.position.x;
			// Each 0.2 s walk adds 1 unit, which shows that movement is restored after each throw.
			Hold(KeyCode.D, 0.2f);
			Assert.Equal(x + 1, p.transform.position.x, 1);
			// Holding the button for a single 60 Hz frame with no flashbang ammo left spawns the
			// bait, which is given the character as its Player.
			Hold(KeyCode.Mouse2, 1f / 60);
			Assert.Equal(0, p.BaitAmmo);
			Assert.Same(scene.Claire, GameObject.Find("BaitPrefab(Clone)").GetComponent<Bait>().Player);
			Engine.Run(0.5f);
			Hold(KeyCode.D, 0.2f);
			Assert.Equal(x + 2, p.transform.position.x, 1);
			AssertNoExceptions();
		}

		[Fact]
		public void PushesPullsAndSmashesABox()
		{
			InGame();
			// The box sits 2 units to her right with Mass 1 and Health 2; the rotation is what the
			// object is expected to carry in the scene.
			var box = Place<DestroyableObject>(2, 0, d => { d.Claire = scene.Claire; d.Mass = 1; d.Health = 2; d.transform.rotation = Quaternion.Euler(90, 180, 0); }, typeof(BoxCollider), typeof(AudioSource));
			// One frame lets the box's Start register it as the character's MoveObject and show
			// the interact prompt.
			Engine.Step();
			Assert.Same(box.gameObject, p.MoveObject);
			Assert.True(p.InteractHUD.activeSelf);
			// The contact blocks walking right, so only pushing can move her that way.
			p.ClaireCollider.SendMessage("OnCollisionEnter", new Collision(box.collider));
			Assert.False(p.CanMoveRight);

			Input.SetKey(KeyCode.E, true);
			// With E held, one second of pushing moves both by 3: her from 0 to 3, the box from 2
			// to 5, with the scrape sound audible.
			Hold(KeyCode.D, 1f);
			Assert.Equal(MainCharacter.CurrentState.Pushing, p.currentState);
			Assert.Contains(p.AnimationBody.renderer.material.mainTexture, anim.push_F1);
			Assert.Equal(3f, p.transform.position.x, 1);
			Assert.Equal(5f, box.transform.position.x, 1);
			Assert.True(box.audio.volume > 0);
			// Pulling left for one second brings the box back from 5 to 2.
			Hold(KeyCode.A, 1f);
			Assert.Equal(MainCharacter.CurrentState.Pulling, p.currentState);
			Assert.Contains(p.AnimationBody.renderer.material.mainTexture, anim.pull_F1);
			Assert.Equal(2f, box.transform.position.x, 1);
			// Releasing E silences the box and ends the moving state on the next frame.
			Input.SetKey(KeyCode.E, false);
			Engine.Step();
			Assert.Equal(0f, box.audio.volume);
			Assert.False(p.MovingObject);
			Assert.True(p.CanMove);

			// With the crowbar each E press deals 1 damage; the second press, after a one-second
			// wait, takes Health from 1 to 0 and destroys the box.
			p.HasCrowbar = true;
			Press(KeyCode.E);
			Assert.Equal(1f, box.Health);
			Engine.Run(1f);
			Press(KeyCode.E);
			Assert.True(box == null);
			// The way is now clear: one second of walking right takes her from 0 to 5.
			Hold(KeyCode.D, 1f);
			Assert.Equal(5f, p.transform.position.x, 1);
			AssertNoExceptions();
		}

		[Fact]
		public void PicksUpItemsNotesAndSpecials()
		{
			InGame();
			ItemContainer tea = Item(1, ItemContainer.ItemType.GreenTea, 3);
			Engine.Step();
			// A green tea pickup becomes item 6 in slot 0, marks container 3 as taken in the save,
			// shows her line, and destroys the pickup.
			Press(KeyCode.E);
			Assert.Equal(6, p.InvID[0]);
			Assert.Equal(1, p.InvCount[0]);
			Assert.Equal("克莱尔：我发现了一个 绿茶 .", scene.Cutscene.DialogueText.text);
			Assert.Equal(1, scene.Save.ItemStatus[3]);
			Assert.True(tea == null);
			// The pickup line is cleared after three seconds.
			Engine.Run(3f);
			Assert.Equal("", scene.Cutscene.DialogueText.text);
			Press(KeyCode.I);
			Assert.Equal(6, Slot(0).ItemNumber);
			Assert.Same(scene.Items.GreenTea, Slot(0).ObjectGraphic.renderer.sharedMaterial);
			Press(KeyCode.I);

			Item(1, ItemContainer.ItemType.Note, 2);
			Engine.Step();
			Press(KeyCode.E);
			// Note 2 is stored at index 2, but its title counts from one, giving "Note 3".
			Assert.Equal(1, p.Notes[2]);
			Assert.Equal(1, scene.Save.NoteStatus[2]);
			Assert.Equal("Note 3", scene.Notes.TitleText.text);

			// Special item 1 grants two lockpicks and a lit flashlight in one press, and the
			// prompt then hides.
			Place<Container>(0.5f, 0, c => { c.OpenDistance = 2; c.SpecialItemID = 1; });
			Engine.Step();
			Press(KeyCode.E);
			Assert.Equal(2, p.Lockpicks);
			Assert.True(p.HasFlashlight && p.FlashlightOn);
			Assert.False(p.InteractHUD.activeSelf);

			// Special ID -1 gives the lighter and its line.
			Place<PickupSpecial>(0.5f, 0, s => s.SpecialID = -1);
			Engine.Step();
			Press(KeyCode.E);
			Assert.True(p.HasLighter);
			Assert.Equal("克莱尔：一个打火机。目前应该有用。", scene.Cutscene.DialogueText.text);
			AssertNoExceptions();
		}

		[Fact]
		public void InventoryShowsUsesAndDragsItems()
		{
			InGame();
			p.InvID[0] = 6; p.InvCount[0] = 1; p.InvID[1] = 17; p.InvCount[1] = 1;
			// Health 5 shows as "Fair" and panic 5 as "Shaken" on the inventory screen.
			p.Health = 5; p.Panic = 5;
			p.UpdateInventory();
			Press(KeyCode.I);
			Assert.True(p.InventoryScreen.activeSelf);
			Assert.Equal("Fair", p.HeartText.text);
			Assert.Equal("Shaken", p.BrainText.text);

			// Hovering a slot fills in the item's name and description from its ID.
			Slot(1).GetComponent<UIButtonColor>().Hover = true;
			Engine.Run(0.1f);
			Assert.Equal("宴会厅钥匙 ", Slot(1).ItemName.text);
			Assert.Equal("打开宴会厅大门。 ", Slot(1).ItemDescription.text);
			scene.Items.PartyKey.mainTexture = new Texture("key");
			Input.mousePosition = new Vector3(300, 200, 0);
			// Right-clicking a hovered slot starts a drag and the GUI draws the item's texture
			// beside the cursor.
			Press(KeyCode.Mouse1);
			Assert.True(p.Dragging);
			Engine.Step();
			Assert.Contains(GUI.Drawn, d => d.Value.name == "key" && d.Key.x == 270 && d.Key.y == 508 && d.Key.width == 160);
			Assert.True(scene.Gui.enabled);
			Slot(1).GetComponent<UIButtonColor>().Hover = false;
			Slot(2).GetComponent<UIButtonColor>().Hover = true;
			Engine.Step();
			// Dropping on the empty slot 2 moves the key there, leaving -1 behind.
			Press(KeyCode.Mouse1);
			Assert.False(p.Dragging);
			Assert.Equal(new[] { 6, -1, 17 }, p.InvID.Take(3));
			Assert.Same(scene.Items.PartyKey, Slot(2).ObjectGraphic.renderer.sharedMaterial);

			// Two presses on the tea slot use it: health 5 plus 5 reaches 10, panic 5 plus 2
			// reaches 7, and the slot empties.
			for (int i = 0; i < 2; i++)
			{
				Slot(0).GetComponent<UIButtonColor>().Pressed = true;
				Press(KeyCode.Mouse0);
			}
			Assert.Equal(10f, p.Health);
			Assert.Equal(7f, p.Panic, 1);
			Assert.Equal(-1, Slot(0).ItemNumber);
			Assert.Equal(17, Slot(2).ItemNumber);

			// The hover material and the hover text both depend on KeyID 2 and are undone on exit.
			var key = Place<KeyItemSlot>(0, 0, k => { k.KeyID = 2; k.InventoryText = Slot(0).ItemName; k.HoverObject = k.gameObject; k.HoverMaterial = new Material(); k.NormalMaterial = new Material(); }, typeof(MeshRenderer));
			key.SendMessage("OnMouseEnter");
			Assert.Equal("地下室钥匙 ", Slot(0).ItemName.text);
			Assert.Same(key.HoverMaterial, key.renderer.sharedMaterial);
			key.SendMessage("OnMouseExit");
			Assert.Equal("", Slot(0).ItemName.text);

			// Item 7 resolves against the database while 99 does not, so a message is logged;
			// EquipItems adds the equipment and then removes itself.
			Place<InvDatabase>(0, 0, d => d.items.Add(new InvBaseItem { id = 7, slot = 1, minItemLevel = 1, maxItemLevel = 5 }));
			var equip = Place<EquipItems>(0, 0, e => e.itemIDs = new[] { 7, 99 });
			Engine.Step();
			Assert.NotNull(equip.GetComponent<InvEquipment>());
			Assert.Contains("无法解决物品编号99", Engine.Log);
			Assert.True(equip == null);
			AssertNoExceptions();
		}

		[Fact]
		public void PanicDrivesShadowsAndSoundsDamageHurtsAndDeathOpensTheScreen()
		{
			InGame();
			// In panic area 1 her panic climbs; at panic 1 the first shadow is shown at alpha 0.2.
			scene.Panic.Area = 1;
			p.Panic = 1;
			// The prop turns its gravity on and then disables its own script.
			var prop = Place<PanicGravity>(1, 0, g => g.Claire = scene.Claire, typeof(Rigidbody));
			// A static eye at x -5 turns its pupil toward her, which is toward +x.
			var eye = Place<EyeFollow>(-5, 1, e => { e.Static = true; e.EyePupil = new GameObject("Pupil").transform; e.EyePupil.position = e.transform.position; }, typeof(MeshRenderer));
			Engine.Step();
			Assert.True(prop.rigidbody.useGravity);
			Assert.False(prop.enabled);
			Assert.True(scene.Panic.PanicShadow1.renderer.enabled);
			Assert.Equal((9f - 3) / 30, scene.Panic.PanicShadow1.renderer.material.color.a, 2);
			Assert.True(eye.EyePupil.forward.x > 0);
			bool heard = false;
			// Sixty seconds in 0.1 s steps bring panic to its cap of 10, must spawn at least one
			// of the three ambient sounds, and hide the shadow.
			for (int i = 0; i < 600; i++)
			{
				Engine.Step(0.1f);
				heard |= Clones("Aud1") + Clones("Aud2") + Clones("Aud3") > 0;
			}
			Assert.True(heard);
			Assert.Equal(10f, p.Panic);
			Assert.False(scene.Panic.PanicShadow1.renderer.enabled);

			p.InCombat = true;
			// Damage in combat shows a hit effect, and low health starts the heartbeat sound.
			p.Damaged();
			p.Health -= 6;
			Engine.Run(0.5f);
			Assert.NotNull(GameObject.Find("HitEffect(Clone)"));
			Assert.True(Clones("HeartbeatSFX") > 0);
			// With health at 0 the death animation (state 8) plays and after 1.6 s the dead and
			// escape screens are open, with movement locked.
			p.Health = 0;
			Engine.Run(1.6f);
			Assert.Equal(8, anim.AnimState);
			Assert.True(p.DeadScreen.activeSelf && p.EscapeScreen.activeSelf);
			Assert.Equal(MainCharacter.CurrentMenu.Escape, p.currentMenu);
			Assert.False(p.CanMove);
			AssertNoExceptions();
		}

		[Fact]
		public void HidesInASpotAndComesOut()
		{
			InGame();
			// The dog is placed 3 units behind her to show that it hides with her.
			p.Dog.SetActive(true);
			p.Dog.transform.position = new Vector3(-3, 0, 0);
			var spot = Place<HidingSpot>(1.5f, 0, h => { h.Player = scene.Claire; h.SoundObject = Sound("HideSound"); h.HidingOpen = new Texture("open"); }, typeof(MeshRenderer));
			Engine.Run(0.1f);
			Assert.True(p.InteractHUD.activeSelf);
			// Hiding snaps her x to the spot at 1.5, hides her body and ignores walking; after two
			// seconds the dog is gone as well.
			Press(KeyCode.E);
			Assert.True(p.Hiding && spot.Hiding);
			Assert.Equal(MainCharacter.GraphicType.None, p.graphicType);
			Assert.False(p.MainClaire.activeSelf);
			Assert.Equal(1.5f, p.transform.position.x);
			Hold(KeyCode.A, 0.5f);
			Assert.Equal(1.5f, p.transform.position.x);
			Engine.Run(2f);
			Assert.False(p.Dog.activeSelf);

			// Coming out restores the body, the dog and movement: half a second of walking left
			// takes her from 1.5 to -1.
			Press(KeyCode.E);
			Assert.False(p.Hiding);
			Assert.True(p.MainClaire.activeSelf && p.Dog.activeSelf && p.CanMove);
			Hold(KeyCode.A, 0.5f);
			Assert.Equal(-1f, p.transform.position.x, 1);
			AssertNoExceptions();
		}

		[Fact]
		public void DragsPullClaireAndSpaceEscapes()
		{
			InGame();
			p.graphicType = MainCharacter.GraphicType.Young1;
			// Speed1 2 over Time1 1 pulls her left; after 0.5 s she is at -1 with panic 3 and the
			// camera shaking.
			var drag = Place<Dragged>(0, 0, d => { d.MainCamera = scene.MainCamera; d.DragSFX = Sound("DragSFX"); d.DragLoop = Sound("DragLoop"); d.Time1 = 1; d.Speed1 = 2; d.Pause1 = 0.5f; d.Time4 = 0.5f; d.Speed4 = 2; }, typeof(BoxCollider));
			Engine.Step();
			drag.SendMessage("OnTriggerEnter", p.ClaireCollider.collider);
			Engine.Run(0.5f);
			Assert.Equal(MainCharacter.CurrentState.Dragged, p.currentState);
			Assert.Equal(-1f, p.transform.position.x, 1);
			Assert.Equal(3f, p.Panic);
			Assert.True(scene.MainCamera.GetComponent<CameraShake>().CameraShakeTimer > 0);
			// In the young graphic, Space shows the second crawl frame on OtherClaire.
			Press(KeyCode.Space);
			Assert.Same(anim.crawl_F1[1], p.OtherClaire.renderer.material.mainTexture);
			// Within two seconds the drag finishes, deactivates its object and returns her to
			// Idle.
			Engine.Run(2f);
			Assert.False(drag.gameObject.activeSelf);
			Assert.Equal(MainCharacter.CurrentState.Idle, p.currentState);
			Assert.True(p.CanMove);

			// The first four marks, 30 units apart to the left, serve as doors; trigger 1 is
			// placed just right of her and the others far away at 100.
			Transform[] marks = Enumerable.Range(0, 8).Select(i => new GameObject("Mark" + i).transform).ToArray();
			for (int i = 0; i < 4; i++) marks[i].position = new Vector3(-30 * (i + 1), 0, 0);
			for (int i = 4; i < 8; i++) marks[i].position = new Vector3(100, 0, 0);
			marks[4].position = p.transform.position + Vector3.right;
			var endless = Place<EndlessDrag>(0, 0, d =>
			{
				d.Claire = scene.Claire; d.Doors = marks.Take(4).ToList(); d.DragTo = 3; d.AllowMove = true; d.FirstDrag = true;
				d.DragTrigger1 = marks[4]; d.DragTrigger4 = marks[5]; d.DragTriggerEnd1 = marks[6]; d.DragTriggerEnd4 = marks[7];
				d.DragMusic = Sound("DragMusic"); d.DragSFX = Sound("DragSFX");
				d.Shadow1 = d.Shadow2 = d.Shadow3 = new GameObject("Shadow").AddComponent<MeshRenderer>().gameObject;
			});
			float x = p.transform.position.x;
			// Within a second the endless drag has started, shows the Space prompt and pulled her
			// more than 2 units left.
			Engine.Run(1f);
			Assert.True(endless.Dragging);
			Assert.Equal("按下空格键！ ", scene.Cutscene.TutorialText.text);
			Assert.True(p.transform.position.x < x - 2);
			Assert.False(p.CanMove);
			Engine.Run(10f);
			AssertNoExceptions();
			// Fifteen Space presses break her free, restore movement and return her to Idle.
			for (int i = 0; i < 15; i++) Press(KeyCode.Space);
			Assert.False(endless.Dragging);
			Assert.True(p.CanMove);
			Assert.Equal(MainCharacter.CurrentState.Idle, p.currentState);
			AssertNoExceptions();
		}

		[Fact]
		public void VentsTakeClaireIntoTheCrawlSpaceAndOutAndStallsTeleport()
		{
			InGame();
			p.Dog.SetActive(true);
			// Pressing E at the vent moves both her and the dog to (3, -6) in the crawl-idle
			// state.
			Place<VentEntrance>(3, 0, v => { v.Claire = scene.Claire; v.Dog = p.Dog; v.OpenAudio = Sound("VentSound"); });
			Engine.Step();
			Assert.True(p.InteractHUD.activeSelf);
			Press(KeyCode.E);
			Engine.Run(0.5f);
			Assert.Equal(new Vector3(3, -6, 0), p.transform.position);
			Assert.Equal(new Vector3(3, -6, 0), p.Dog.transform.position);
			Assert.Equal(MainCharacter.CurrentState.CrawlingIdle, p.currentState);
			// Space does not jump while crawling; her height stays at -6.
			Press(KeyCode.Space);
			Assert.Equal(-6f, p.transform.position.y);
			Input.SetKey(KeyCode.D, true);
			Engine.Run(0.5f);
			Assert.Equal(MainCharacter.CurrentState.Crawling, p.currentState);
			Assert.Equal(0, anim.AnimState);
			// One second of crawling right takes her from 3 to 8; releasing the key returns her to
			// crawl idle.
			Hold(KeyCode.D, 0.5f);
			Engine.Step();
			Assert.Equal(MainCharacter.CurrentState.CrawlingIdle, p.currentState);
			Assert.Equal(8f, p.transform.position.x, 0);

			// A second vent at the crawl depth brings her back to floor level 0 in Idle.
			Place<VentEntrance>(8, -6, v => { v.Claire = scene.Claire; v.Dog = p.Dog; v.OpenAudio = Sound("VentSound"); });
			Engine.Step();
			Press(KeyCode.E);
			Assert.Equal(0f, p.transform.position.y);
			Assert.Equal(0f, p.GroundLevel);
			Assert.Equal(MainCharacter.CurrentState.Idle, p.currentState);

			// A teleporting stall moves her straight to x 40.
			Place<Stall>(9, 0, s => { s.Teleports = true; s.TeleportPosition = new Vector3(40, 0, 0); });
			Engine.Step();
			Press(KeyCode.E);
			Assert.Equal(40f, p.transform.position.x);
			AssertNoExceptions();
		}

		// --- the rules they rest on ---

		[Fact]
		public void RunningDoublesSpeedForStaminaThatRefillsFiveSecondsAfter()
		{
			InGame();
			Input.SetKey(KeyCode.LeftAlt, true);
			Input.SetKey(KeyCode.D, true);
			// Running drains RunTimer at 1 per second from 2.5: after 1 s it is 1.5 at RunSpeed
			// 10.
			Engine.Run(1f);
			Assert.Equal(10f, p.RunSpeed);
			Assert.Equal(1.5f, p.RunTimer, 1);
			// Two more seconds empty the timer and drop her to walking at RunSpeed 5.
			Engine.Run(2f);
			Assert.Equal(0f, p.RunTimer);
			Assert.Equal(MainCharacter.CurrentState.Walking, p.currentState);
			Assert.Equal(5f, p.RunSpeed);
			Input.SetKey(KeyCode.D, false);
			Input.SetKey(KeyCode.LeftAlt, false);
			// The timer stays at 0 for 4.5 s after she stops and has refilled to 2.5 after 5.1 s.
			Engine.Run(4.5f);
			Assert.Equal(0f, p.RunTimer);
			Engine.Run(0.6f);
			Assert.Equal(2.5f, p.RunTimer);
			AssertNoExceptions();
		}

		[Fact]
		public void FlashlightSpendsASpareBatteryThenFallsBackToTheLighter()
		{
			InGame();
			p.HasLighter = p.HasFlashlight = p.FlashlightOn = true;
			p.Batteries = 1;
			p.CurrentBattery = 0.02f;
			// An empty battery is swapped for the spare, bringing the charge back above 0.99 with
			// the gauge cutoff at 0.01.
			Engine.Run(2f, 0.1f);
			Assert.Equal(0, p.Batteries);
			Assert.True(p.CurrentBattery > 0.99f);
			Assert.Equal(MainCharacter.CurrentLight.Flashlight, p.currentLight);
			Assert.Equal(0.01f, p.FlashlightBar.renderer.material.GetFloat("_Cutoff"));

			// With no spare, the battery stops at 0.01 and the lighter takes over, while
			// FlashlightOn stays true and the gauge cutoff reads 0.55.
			p.CurrentBattery = 0.02f;
			Engine.Run(2f, 0.1f);
			Assert.Equal(0.01f, p.CurrentBattery);
			Assert.True(p.FlashlightOn);
			Assert.Equal(MainCharacter.CurrentLight.Lighter, p.currentLight);
			Assert.True(p.LighterObject.activeSelf);
			Assert.Equal(0.55f, p.FlashlightBar.renderer.material.GetFloat("_Cutoff"));
			AssertNoExceptions();
		}

		[Fact]
		public void ThrowsNeedAmmoAndWaitOutTheCooldown()
		{
			InGame();
			// Without ammo the throw does nothing.
			Press(KeyCode.Mouse1);
			Assert.Null(GameObject.Find("Flare(Clone)"));
			p.LightAmmo = 2;
			Input.SetKey(KeyCode.Mouse1, true);
			Engine.Step();
			Input.SetKey(KeyCode.Mouse1, false);
			// During the throw she cannot walk, and a second press in that time spends no ammo;
			// after the cooldown she moves and can throw again.
			Input.SetKey(KeyCode.D, true);
			Engine.Run(0.2f);
			Assert.Equal(0f, p.transform.position.x);
			Press(KeyCode.Mouse1);
			Assert.Equal(1, p.LightAmmo);
			Engine.Run(0.2f);
			Input.SetKey(KeyCode.D, false);
			Assert.True(p.transform.position.x > 0);
			Press(KeyCode.Mouse1);
			Assert.Equal(0, p.LightAmmo);

			// In the young graphic the throw is refused and the ammo kept.
			p.graphicType = MainCharacter.GraphicType.Young1;
			p.LightAmmo = 1;
			Engine.Run(0.5f);
			Press(KeyCode.Mouse1);
			Assert.Equal(1, p.LightAmmo);
			AssertNoExceptions();
		}

		[Fact]
		public void PartingFromAnObjectJustBesideClaireReopensThatSide()
		{
			InGame();
			// A collider 0.1 to her right counts as blocking that side until contact ends.
			var crate = Place<BoxCollider>(0.1f, 0, c => { });
			p.ClaireCollider.SendMessage("OnCollisionEnter", new Collision(crate));
			Assert.False(p.CanMoveRight);
			p.ClaireCollider.SendMessage("OnCollisionExit", new Collision(crate));
			Hold(KeyCode.D, 0.2f);
			Assert.Equal(1f, p.transform.position.x, 1);
			AssertNoExceptions();
		}

		[Fact]
		public void AContainerShowsItsStateAndGivesItsItemOnce()
		{
			InGame();
			ItemContainer box = Item(1, ItemContainer.ItemType.GreenTea, 5);
			// Item is set to a separate object, so the container survives the pickup and its
			// material shows open or closed.
			box.Opened = new Material(); box.Closed = new Material(); box.Item = new GameObject("Tea");
			Engine.Step();
			Assert.Same(box.Closed, box.renderer.sharedMaterial);
			Press(KeyCode.E);
			Assert.Same(box.Opened, box.renderer.sharedMaterial);
			Assert.Equal(6, p.InvID[0]);
			// Each E press toggles it; a second opening gives nothing, so slot 1 stays empty.
			Press(KeyCode.E);
			Assert.Same(box.Closed, box.renderer.sharedMaterial);
			Press(KeyCode.E);
			Assert.Equal(-1, p.InvID[1]);
			AssertNoExceptions();
		}

		[Fact]
		public void AFullInventoryLeavesTheItem()
		{
			InGame();
			// All twelve slots are filled, so the flares stay, the save entry stays at 0 and the
			// failure sound and line appear.
			for (int i = 0; i < 12; i++) p.InvID[i] = 5;
			ItemContainer flares = Item(1, ItemContainer.ItemType.Flares, 4);
			Engine.Step();
			Press(KeyCode.E);
			Assert.True(flares != null);
			Assert.Equal(0, p.LightAmmo);
			Assert.Equal(0, scene.Save.ItemStatus[4]);
			Assert.Equal(1, Clones("ItemFail"));
			Assert.Equal("克莱尔：我的物品栏已满。 ", scene.Cutscene.DialogueText.text);
			Engine.Run(3f);
			Assert.Equal("", scene.Cutscene.DialogueText.text);

			// Flares go to LightAmmo rather than into a slot, so one freed slot is enough and it
			// stays -1.
			p.InvID[11] = -1;
			Press(KeyCode.E);
			Assert.True(flares == null);
			Assert.Equal(1, p.LightAmmo);
			Assert.Equal(-1, p.InvID[11]);
			AssertNoExceptions();
		}

		[Fact]
		public void EachDrinkAndSnackHasItsOwnEffect()
		{
			InGame();
			// Item, then health and panic it adds to health 1 and panic 5 (the next frame caps both at 10).
			float[,] effects = { { 4, 2, 0 }, { 5, 3, 0 }, { 6, 5, 2 }, { 7, 7, 0 }, { 8, 10, 10 }, { 9, 9, -5 }, { 10, 1, 3 }, { 11, 0, 10 }, { 17, 0, 0 } };
			InventoryButton slot = Slot(3);
			Press(KeyCode.I);
			for (int i = 0; i < effects.GetLength(0); i++)
			{
				p.InvID[3] = (int)effects[i, 0];
				p.InvCount[3] = 1;
				p.UpdateInventory();
				p.Health = 1; p.Panic = 5;
				// Each click is one very short frame with the slot pressed; two clicks use the
				// item, as in the inventory test.
				for (int click = 0; click < 2; click++)
				{
					slot.GetComponent<UIButtonColor>().Pressed = true;
					Input.SetKey(KeyCode.Mouse0, true);
					Engine.Step(0.001f);
					Input.SetKey(KeyCode.Mouse0, false);
				}
				Assert.Equal(1 + effects[i, 1], p.Health, 2);
				Assert.Equal(5 + effects[i, 2], p.Panic, 2);
				Assert.Equal(effects[i, 0] == 17 ? 17 : -1, p.InvID[3]);
			}
			AssertNoExceptions();
		}

		[Fact]
		public void DraggingMovesOrSwapsSlotsAndTheCharacterKeepsThem()
		{
			InGame();
			p.InvID[0] = 9; p.InvCount[0] = 1; p.InvID[1] = 18; p.InvCount[1] = 1; p.InvID[2] = 3; p.InvCount[2] = 4;
			p.UpdateInventory();
			Press(KeyCode.I);
			Action<int, int> drag = (from, to) =>
			{
				Slot(from).GetComponent<UIButtonColor>().Hover = true;
				Engine.Step();
				Press(KeyCode.Mouse1);
				Slot(from).GetComponent<UIButtonColor>().Hover = false;
				Slot(to).GetComponent<UIButtonColor>().Hover = true;
				Engine.Step();
				Press(KeyCode.Mouse1);
				Slot(to).GetComponent<UIButtonColor>().Hover = false;
			};
			// Dragging onto an empty slot moves the item; dragging onto a filled one swaps them.
			drag(2, 5);
			Assert.Equal(new[] { 9, 18, -1, -1, -1, 3 }, p.InvID.Take(6));
			Assert.Equal(new[] { 1, 1, 0, 0, 0, 1 }, p.InvCount.Take(6));
			drag(0, 1);
			Assert.Equal(new[] { 18, 9 }, p.InvID.Take(2));
			Assert.Equal(18, Slot(0).ItemNumber);
			// Dropping a slot onto itself leaves it unchanged and ends the drag.
			drag(5, 5);
			Assert.Equal(3, Slot(5).ItemNumber);
			Assert.False(p.Dragging);

			// Rebuilding the buttons from InvID shows the same order, so the character's arrays
			// hold the result.
			p.UpdateInventory();
			Assert.Equal(new[] { 18, 9, -1, -1, -1, 3 }, scene.InvButtons.Take(6).Select(b => b.GetComponent<InventoryButton>().ItemNumber));
			AssertNoExceptions();
		}

		[Fact]
		public void ADragThatHoldsClaireStillKeepsHerDraggedAndSpaceStillCounts()
		{
			InGame();
			// Dragged is set with no drag object; Space still shows the crawl frame and does not
			// clear the state.
			p.currentState = MainCharacter.CurrentState.Dragged;
			Engine.Step();
			Press(KeyCode.Space);
			Assert.Equal(MainCharacter.CurrentState.Dragged, p.currentState);
			Assert.Same(anim.crawl_F1[1], p.OtherClaire.renderer.material.mainTexture);
			AssertNoExceptions();
		}

		[Fact]
		public void PanicRecoversSlowerOnHarderDifficulties()
		{
			InGame();
			// Ten seconds from panic 2 recover 1.5 on Normal, 1.25 on Hard and 1.0 on Nightmare.
			foreach (var d in new[] { MainCharacter.GameDifficulty.Normal, MainCharacter.GameDifficulty.Hard, MainCharacter.GameDifficulty.Nightmare })
			{
				p.difficulty = d;
				p.Panic = 2;
				Engine.Run(10f, 0.1f);
				Assert.Equal(d == MainCharacter.GameDifficulty.Normal ? 3.5f : d == MainCharacter.GameDifficulty.Hard ? 3.25f : 3f, p.Panic, 2);
			}
			// Recovery stops at the cap of 10.
			p.Panic = 9.9f;
			Engine.Run(10f, 0.1f);
			Assert.Equal(10f, p.Panic);
			AssertNoExceptions();
		}

		[Fact]
		public void DyingPlaysForOneAndAHalfSecondsOnce()
		{
			InGame();
			p.Health = 0;
			// The death frames run for 1.5 s: at 1.4 s the screen is still closed, by 1.6 s it is
			// open.
			Engine.Run(1.4f);
			Assert.Equal(8, anim.AnimState);
			Assert.Contains(p.AnimationBody.renderer.material.mainTexture, anim.deathAnim);
			Assert.False(p.DeadScreen.activeSelf);
			Engine.Run(0.2f);
			Assert.True(p.DeadScreen.activeSelf);

			// After the screen is closed and health restored, health 0 again reopens it on the
			// next frame.
			p.DeadScreen.SetActive(false);
			p.Health = 5;
			Engine.Step();
			Assert.False(p.DeadScreen.activeSelf);
			p.Health = 0;
			Engine.Step();
			Assert.True(p.DeadScreen.activeSelf);
			AssertNoExceptions();
		}
	}
}
