/*
 * Builds a whole playable scene in code: prefabs, terrain and world managers, UI panels and HUD,
 * the player with camera and stats, four weapons and four creatures, wiring the references between
 * them. The constructor runs the builders in a fixed order because later ones read what earlier
 * ones stored. The interface needs the ProgressBar prefab, the player needs the equipment,
 * settings and HUD, the weapons need the camera and cooldown, and the creatures need HUD pieces.
 * Every object goes into objects under its name, which is how builders find each other's objects
 * and how Commands finds them. After a first frame, the terrain receives one stone block.
 */
using System.Collections.Generic;
using Blocksters.Terrain.collider;
using Syravia.MathLib;
using Syravia.Terrain.chunk;
using UnityEngine;

/// <summary>
/// The game's scene, built in code from the real classes as Unity would load it, with the
/// inspector values this example chooses. Objects are found by name in objects, prefabs in prefabs.
/// </summary>
public class GameScene
{
	/// <summary>
	/// Maps a name to the last object Make created with it; a repeated name replaces the earlier
	/// entry.
	/// </summary>
	public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	/// <summary>
	/// Prefab templates by name, each also registered with Host; spawn and the weapons clone from
	/// these.
	/// </summary>
	public readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	/// <summary>
	/// These names are shared by the arrow prefabs and the bow's arrow models, which AssignArrow
	/// shows by child name. Only Explosive Arrow gets the ExplosiveArrow component.
	/// </summary>
	public static readonly string[] arrowNames = { "Arrow", "Fire Arrow", "Magic Arrow", "Poisoned Arrow", "Explosive Arrow" };

	/// <summary>
	/// A single clip, shared by every sound array and sound field below.
	/// </summary>
	readonly AudioClip[] clips = { new AudioClip() };
	/// <summary>
	/// Each of these fields is set by one Build step and read by later ones.
	/// </summary>
	GameObject camera, sound, castSound, hud;
	SkillsModifier skills;
	InventoryCollector collector;
	InvEquipment equipment;
	TerrainLoader terrain;
	DayTimeManager dayTime;
	GameSettings settings;
	Inventory inventory;
	Cooldown cooldown;
	TouchLook look;

	public GameScene(string folder)
	{
		Host.Reset(folder);
		// The controller flag is cleared so every new scene starts with no controller detected,
		// whatever an earlier scene set.
		MOGACheck.MOGA_Detected = false;
		BuildPrefabs();
		BuildWorld();
		BuildInterface();
		BuildPlayer();
		BuildWeapons();
		BuildCreatures();
		// The first frame runs with the scene complete. The stone block is placed only afterwards,
		// at (3, 0, 0), between the player at the origin and the Animal at x 6.
		Host.Frame();
		Dictionary<Vector3i, Block> stone = new Dictionary<Vector3i, Block>(new Vector3iEqualityComparer());
		stone[new Vector3i(3, 0, 0)] = new Block(BlockTypes.Stone);
		terrain.world.Modify(stone);
	}

	public GameObject this[string name]
	{
		// An unknown name throws KeyNotFoundException. This includes prefab names, which live only
		// in prefabs.
		get { return objects[name]; }
	}

	GameObject Make(string name, GameObject parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			// The parent is set before localPosition, so the position is relative to the parent;
			// with no parent it is a world position.
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = position;
		objects[name] = go;
		return go;
	}

	GameObject Make(string name, GameObject parent)
	{
		return Make(name, parent, Vector3.zero);
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
	{
		// Returns the collider so callers can chain settings, as the arrow prefabs do with
		// isTrigger.
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		return box;
	}

	static UILabel Label(GameObject go, string text)
	{
		UILabel label = go.AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	void BuildPrefabs()
	{
		GameObject effect = Make("Effect", null);
		foreach (string arrowName in arrowNames)
		{
			GameObject go = Make(arrowName, null);
			Arrow arrow = arrowName == "Explosive Arrow" ? go.AddComponent<ExplosiveArrow>() : go.AddComponent<Arrow>();
			// Arrow adds the bow damage skill of 2 set in BuildPlayer to this 10, so each hit
			// passes -12 to Health.Attacked.
			arrow.damage = 10;
			arrow.hitEffect = effect;
			go.AddComponent<ItemMotor>();
			// A trigger collider makes hits arrive as OnTriggerEnter rather than as physical
			// collisions.
			Box(go, Vector3.zero, Vector3.one * 0.2f).isTrigger = true;
		}
		GameObject explosive = objects["Explosive Arrow"];
		// Tip is the child that ExplosiveArrow receives as its object to destroy; this prefab
		// alone also gets an AudioSource.
		explosive.GetComponent<ExplosiveArrow>().objectToDestroy = Make("Tip", explosive);
		explosive.AddComponent<AudioSource>();
		Make("Bullet", null).AddComponent<Bullet>().damage = 20;
		objects["Bullet"].GetComponent<Bullet>().m_ImpactSounds.Add(clips[0]);
		LoadWithProgress progress = Make("ProgressBar", null).AddComponent<LoadWithProgress>();
		progress.slider = Make("Slider", progress.gameObject).AddComponent<UISlider>();
		progress.lable = Label(Make("Percent", progress.gameObject), "");
		foreach (string name in new string[] { "Effect", "Arrow", "Fire Arrow", "Magic Arrow", "Poisoned Arrow", "Explosive Arrow", "Bullet", "ProgressBar" })
		{
			prefabs[name] = objects[name];
			// Each template is stored in prefabs and registered with Host before the name table is
			// cleared.
			Host.Prefab(prefabs[name]);
		}
		// Clearing drops the prefabs and their children (Tip, Slider, Percent) from objects. Scene
		// objects such as the bow's arrow models can then reuse those names, and lookups by name
		// find only scene objects.
		objects.Clear();
	}

	void BuildWorld()
	{
		GameObject world = Make("Terrain", null);
		// Tags let other scripts find these objects without references; CharacterTerrainCollider
		// looks up Terrain by tag, and Arrow looks up Tools.
		world.tag = "Terrain";
		terrain = world.AddComponent<TerrainLoader>();
		dayTime = world.AddComponent<DayTimeManager>();
		GameObject fade = Make("Fade", null);
		fade.tag = "Fade";
		fade.AddComponent<FadeDie>();
		// A clear colour makes the fade fully transparent at start.
		fade.AddComponent<GUITexture>().color = Color.clear;
		QuestManager quests = Make("Quests", null).AddComponent<QuestManager>();
		quests.gameObject.tag = "Quests";
		// These quest names are the ones the NPC's questNames list in BuildCreatures.
		quests.quests = new Quest[] { new Quest(), new Quest() };
		quests.quests[0].name = "Wolves";
		quests.quests[1].name = "Herbs";
		Make("MOBManager", null).AddComponent<MOBManagement>().gameObject.tag = "MOBManager";
		GameObject items = Make("Inventory", null);
		items.tag = "Inventory";
		collector = items.AddComponent<InventoryCollector>();
		// Starting stock: 10 Arrow, 5 Fire Arrow, 3 Explosive Arrow, and one each of Sword and
		// Staff.
		collector.Collect("Arrow", 0, 10);
		collector.Collect("Fire Arrow", 0, 5);
		collector.Collect("Explosive Arrow", 0, 3);
		collector.Collect("Sword", 0, 1);
		collector.Collect("Staff", 0, 1);
		// Equipment sits on the Inventory object; each player CharStat and RecoverStat reads its
		// stats through it.
		equipment = items.AddComponent<InvEquipment>();
		equipment.Replace(InvBaseItem.Slot.LeftHand, new InvGameItem("Arrow"));
		// The armour gives Armor 5 and HealthRecovery 1. HealthRecovery is the modifier named by
		// the player's health RecoverStat in BuildPlayer.
		InvGameItem armour = new InvGameItem("Leather Armour");
		armour.stats.Add(new InvStat());
		armour.stats[0].id = InvStat.Identifier.Armor;
		armour.stats[0].amount = 5;
		armour.stats.Add(new InvStat());
		armour.stats[1].id = InvStat.Identifier.HealthRecovery;
		armour.stats[1].amount = 1;
		equipment.Replace(InvBaseItem.Slot.Body, armour);
	}

	// InventoryScript with every panel Inventory names, and the HUD.
	void BuildInterface()
	{
		// Arrow finds this object by the name InventoryScript to get its GameSettings.
		GameObject script = Make("InventoryScript", null);
		script.tag = "Settings";
		inventory = script.AddComponent<Inventory>();
		settings = script.AddComponent<GameSettings>();
		script.AddComponent<LangSwitcher>();
		inventory.progressBar = prefabs["ProgressBar"];
		// Chest, Craft, CraftTable and PlayerSlots are children of InventoryPanel, so switching
		// the panel switches them too.
		inventory.inventoryGameObject = Make("InventoryPanel", null);
		inventory.invChest = Make("Chest", inventory.inventoryGameObject);
		inventory.invCraft = Make("Craft", inventory.inventoryGameObject);
		inventory.invCraftTable = Make("CraftTable", inventory.inventoryGameObject);
		inventory.playerSlots = Make("PlayerSlots", inventory.inventoryGameObject);
		inventory.statsGameObject = Make("StatsPanel", null);
		inventory.questGameObject = Make("QuestPanel", null);
		inventory.questNPCGameObject = Make("NPCQuestPanel", null);
		inventory.dieGameObject = Make("DiePanel", null);
		UIButtonMessage respawn = Make("RespawnButton", inventory.dieGameObject).AddComponent<UIButtonMessage>();
		respawn.functionName = "RespawnPlayer";
		inventory.bedPanelGameObject = Make("BedNamePanel", null);
		inventory.bedList = Make("BedList", null);
		inventory.worldList = Make("WorldList", null);
		inventory.recipeBookGo = Make("RecipeBook", null);
		inventory.creativeBookGo = Make("CreativeBook", null);
		inventory.settingsCamera = Make("SettingsCamera", null).AddComponent<Camera>();
		inventory.mainSettingsButton = Make("MainSettingsButton", null);
		inventory.controlPage = Make("ControlPage", null);
		inventory.tiltDot = Make("TiltDot", inventory.controlPage);
		inventory.qickAccess = Make("QuickAccess", null);
		// These thirteen panels start hidden, together with their children such as RespawnButton
		// and TiltDot. InventoryPanel, Crosshair, RightJoystick, Radar and UseButton stay active.
		foreach (GameObject panel in new GameObject[] { inventory.statsGameObject, inventory.questGameObject, inventory.questNPCGameObject, inventory.dieGameObject, inventory.bedPanelGameObject, inventory.bedList, inventory.worldList, inventory.recipeBookGo, inventory.creativeBookGo, inventory.settingsCamera.gameObject, inventory.mainSettingsButton, inventory.controlPage, inventory.qickAccess })
		{
			panel.SetActiveRecursively(false);
		}
		inventory.crosshair = Make("Crosshair", null);
		inventory.rightJoystick = Make("RightJoystick", null);
		inventory.radar = Make("Radar", null);
		inventory.UseButton = Make("UseButton", null);
		// The GUI camera sits at y 100, far from the world at the origin. UI objects placed near
		// it, such as the Joystick at (-1, 99.5, 0), lie apart from the player's world.
		GameObject gui = Make("GUICamera", null, new Vector3(0, 100, -1));
		inventory.guiCamera = gui.AddComponent<Camera>();
		inventory.guiCamera.orthographic = true;
		inventory.guiCameraScript = gui.AddComponent<UICamera>();
		// Buttons 0 and 1 both call MainSettings; each button targets InventoryScript with its
		// functionName.
		string[] functions = { "MainSettings", "MainSettings", "ShowStatsPanel", "ShowQuestPanel", "ShowInventory" };
		inventory.functionButtons = new GameObject[functions.Length];
		for (int i = 0; i < functions.Length; i++)
		{
			UIButtonMessage button = Make("FunctionButton" + i, null).AddComponent<UIButtonMessage>();
			button.target = script;
			button.functionName = functions[i];
			inventory.functionButtons[i] = button.gameObject;
		}
		UIButtonMessage tween = Make("EquipSlotTween", null).AddComponent<UIButtonMessage>();
		tween.target = script;
		tween.functionName = "ShowInventory";
		inventory.equipSlotTween = tween.gameObject;

		hud = Make("HUD", null);
		// GUIShaking starts disabled; BuildPlayer hands it to PlayerHealth.
		hud.AddComponent<GUIShaking>().enabled = false;
		// ArrowCount and BowButton start hidden; BuildWeapons wires both to the bow.
		Label(Make("ArrowCount", hud), "").gameObject.active = false;
		UIButtonMessage bowButton = Make("BowButton", hud).AddComponent<UIButtonMessage>();
		bowButton.functionName = "Shoot";
		bowButton.gameObject.active = false;
		// C# evaluates the assignment's target first, so Notify is made and recorded before
		// objects["Notify"] reads it as the label's parent.
		Make("Notify", hud).AddComponent<Notify>().label = Label(Make("NotifyLabel", objects["Notify"]), "");
		objects["NotifyLabel"].active = false;
		cooldown = Make("Cooldown", hud).AddComponent<Cooldown>();
		// The four icon names must equal the weapons' iconName values, because Cooldown finds
		// icons by name.
		cooldown.icons = new UIFilledSprite[4];
		string[] icons = { "HandIcon", "SwordsIcon", "StaffIcon", "BowIcon" };
		for (int i = 0; i < icons.Length; i++)
		{
			cooldown.icons[i] = Make(icons[i], cooldown.gameObject).AddComponent<UIFilledSprite>();
		}
		KeyboardInput input = Make("NameInput", hud).AddComponent<KeyboardInput>();
		// The UIFont added to NameInput is reused for PlayerName's label.
		Label(input.gameObject, "Your name").font = input.gameObject.AddComponent<UIFont>();
		LabelPreference playerName = Make("PlayerName", hud).AddComponent<LabelPreference>();
		Label(playerName.gameObject, "Player").font = input.GetComponent<UIFont>();
		playerName.playerPrefsField = "Player Name";
		JoyCenter joy = Make("Joystick", null, new Vector3(-1, 99.5f, 0)).AddComponent<JoyCenter>();
		// The JoyCenter, its UIJoystick and its collider reference are all the same Joystick
		// object; Knob is its child.
		joy.joy = joy.gameObject.AddComponent<UIJoystick>();
		joy.t = Make("Knob", joy.gameObject).transform;
		joy.collider = joy.gameObject;
		settings.joystick = joy.gameObject;
		settings.crossButtons = Make("CrossButtons", null);
		// QuestButton is read by the NPC, and PetBar and PetLevel by the pet, in BuildCreatures.
		Make("QuestButton", hud).AddComponent<UIWidget>();
		Make("PetBar", hud);
		Label(Make("PetLevel", hud), "");
	}

	// Tools, the player on the ground at the origin facing +z, and its camera.
	void BuildPlayer()
	{
		GameObject tools = Make("Tools", null);
		// The Tools tag is how Arrow finds SkillsModifier.
		tools.tag = "Tools";
		skills = tools.AddComponent<SkillsModifier>();
		// bowDamage 2 is added to every arrow hit; the other skills are set here for the other
		// weapons.
		skills.bowForce = 1;
		skills.bowDamage = 2;
		skills.gunPower = 5;
		skills.swordDamage = 3;
		skills.magicDamage = 4;
		GameObject player = Make("Player", tools);
		player.tag = "Player";
		// The box centre at y 1 with height 2 spans y 0 to 2. The transform position is therefore
		// at the feet, where CharacterTerrainCollider probes for ground.
		Box(player, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		PlayerMana mana = player.AddComponent<PlayerMana>();
		PlayerStateSave save = player.AddComponent<PlayerStateSave>();
		player.AddComponent<Experience>();
		TouchControl control = player.AddComponent<TouchControl>();
		CharacterMotor motor = player.AddComponent<CharacterMotor>();
		player.AddComponent<CharacterTerrainCollider>().motor = motor;
		TerrainAwareSpawner spawner = player.AddComponent<TerrainAwareSpawner>();
		// Each stat is its own CharStat component on the player. health.mana and mana.mana share
		// one component, which the Staff also uses in BuildWeapons, so casting and recovery change
		// the same value.
		health.health = Stat(player, InvStat.Identifier.Health);
		health.breath = Stat(player, InvStat.Identifier.Breath);
		health.mana = mana.mana = Stat(player, InvStat.Identifier.Mana);
		// Recovery reads HealthRecovery and ManaRecovery from the equipment; the starting armour
		// supplies HealthRecovery 1.
		Recover(player, health.health, InvStat.Identifier.HealthRecovery);
		Recover(player, health.mana, InvStat.Identifier.ManaRecovery);

		// The camera is a child of the player 1.6 above the feet, so it moves with the player;
		// CameraEffect shakes its local pose.
		camera = Make("Main Camera", player, new Vector3(0, 1.6f, 0));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		health.cameraEffect = camera.AddComponent<CameraEffect>();
		camera.AddComponent<MouseLook>();
		look = camera.AddComponent<TouchLook>();
		// Sound, CastSound and QuakeSound each carry their own AudioSource, so the three can play
		// at once.
		sound = Make("Sound", camera);
		sound.AddComponent<AudioSource>();
		castSound = Make("CastSound", camera);
		castSound.AddComponent<AudioSource>();
		health.earthQuakeSoundSource = Make("QuakeSound", camera);
		health.earthQuakeSoundSource.AddComponent<AudioSource>();
		health.shieldsTools = new GameObject[] { Make("Shield", camera) };
		// The shield starts hidden.
		health.shieldsTools[0].active = false;

		health.equipment = equipment;
		health.damageSounds = health.dieSounds = clips;
		health.soundSource = sound;
		health.earthQuakeMinFreaquency = 60;
		health.earthQuakeMaxFreaquency = 120;
		health.worldLoader = terrain;
		health.Player = player.transform;
		health.motor = motor;
		health.settings = settings;
		health.guiShaking = hud.GetComponent<GUIShaking>();
		health.dayTime = dayTime;
		save.skills = skills;
		save.saveEvery = 60;
		save.inventories = new GameObject[] { collector.gameObject };
		save.player = player.transform;
		// One TouchLook array is shared by the save component and the inventory.
		save.touchLook = inventory.touchLook = new TouchLook[] { look };
		save.terrain = terrain;
		save.loot = player.AddComponent<BlockLoot>();
		save.stats = player.AddComponent<StatsCollector>();
		save.time = dayTime;
		save.settings = settings;
		save.playerSpawner = spawner;
		inventory.control = settings.control = control;
		inventory.motor = motor;
		// RespawnButton was made in BuildInterface before the player existed, so its target is set
		// here.
		objects["RespawnButton"].GetComponent<UIButtonMessage>().target = player;
	}

	CharStat Stat(GameObject player, InvStat.Identifier identifier)
	{
		// Each call adds a separate CharStat; the identifier selects which equipment stat changes
		// its maximum.
		CharStat stat = player.AddComponent<CharStat>();
		stat.equipment = equipment;
		stat.identifier = identifier;
		return stat;
	}

	void Recover(GameObject player, CharStat stat, InvStat.Identifier modifier)
	{
		// Every recovery gets speed 1; the modifier names the equipment stat it reads.
		RecoverStat recover = player.AddComponent<RecoverStat>();
		recover.equipment = equipment;
		recover.stat = stat;
		recover.recoverSpeed = 1;
		recover.modifier = modifier;
	}

	// The weapons under the camera, one active at a time: Hand at start.
	void BuildWeapons()
	{
		// All four weapons share this MouseLook, the Sound source, the settings and the cooldown
		// indicator.
		MouseLook mouse = camera.GetComponent<MouseLook>();
		HandAttack hand = Make("Hand", camera).AddComponent<HandAttack>();
		hand.InventoryCollector = collector;
		hand.damage = 10;
		hand.attackDistance = 6;
		hand.coolDown = 1;
		hand.attackEffect = prefabs["Effect"];
		// The hand is the one weapon left active, with 10 damage, a reach of 6 and a 1-second
		// cooldown.
		hand.handTool = Make("Fist", hand.gameObject);
		hand.attackSounds = clips;
		hand.soundSource = sound;
		hand.mouse = mouse;
		hand.settings = settings;
		hand.terrainLoader = terrain;
		hand.indicator = cooldown;
		hand.iconName = "HandIcon";

		DoubleSwords swords = Make("Swords", camera).AddComponent<DoubleSwords>();
		swords.InventoryCollector = collector;
		swords.damage = 15;
		swords.attackDistance = 6;
		swords.coolDown = 1;
		swords.attackEffect = prefabs["Effect"];
		swords.handToolLeft = Make("LeftSword", swords.gameObject);
		swords.handToolRight = Make("RightSword", swords.gameObject);
		swords.attackSounds = clips;
		swords.soundSource = sound;
		swords.mouse = mouse;
		swords.settings = settings;
		swords.terrainLoader = terrain;
		swords.indicator = cooldown;
		swords.iconName = "SwordsIcon";

		MagicAttack staff = Make("Staff", camera).AddComponent<MagicAttack>();
		staff.inventoryCollector = collector;
		// The staff draws on the player's mana CharStat, whose base maximum of 100 covers three
		// casts at 30 each.
		staff.mana = objects["Player"].GetComponent<PlayerMana>().mana;
		staff.staffObj = Make("StaffModel", staff.gameObject);
		staff.damage = 20;
		staff.needMana = 30;
		staff.attackDistance = 20;
		staff.coolDown = 1;
		staff.spellCastTime = 1;
		staff.magicEffect = prefabs["Effect"];
		staff.doMagicSound = clips[0];
		staff.soundSource = sound;
		staff.castSoundSource = castSound;
		staff.mouse = mouse;
		staff.settings = settings;
		staff.indicator = cooldown;
		staff.iconName = "StaffIcon";

		Bow bow = Make("Bow", camera).AddComponent<Bow>();
		// The Animation component is what plays the bow's animationName, Shoot.
		bow.gameObject.AddComponent<Animation>();
		bow.regularArrow = prefabs["Arrow"];
		bow.fireArrow = prefabs["Fire Arrow"];
		bow.magicArrow = prefabs["Magic Arrow"];
		bow.poisonedArrow = prefabs["Poisoned Arrow"];
		bow.explosiveArrow = prefabs["Explosive Arrow"];
		bow.force = 3;
		bow.coolDown = 1;
		bow.bowButton = objects["BowButton"];
		// BowButton sends its Shoot message to the bow.
		bow.bowButton.GetComponent<UIButtonMessage>().target = bow.gameObject;
		bow.arrowCountObj = objects["ArrowCount"];
		bow.label = bow.arrowCountObj.GetComponent<UILabel>();
		bow.sound = clips;
		bow.soundSource = sound;
		bow.settings = settings;
		bow.indicator = cooldown;
		bow.iconName = "BowIcon";
		bow.animationName = "Shoot";
		// These arrow models reuse the prefab names, so objects["Arrow"] now means the model under
		// the bow, not the prefab.
		GameObject arrows = Make("Arrows", bow.gameObject);
		arrows.AddComponent<AssignArrow>();
		foreach (string arrowName in arrowNames)
		{
			Make(arrowName, arrows);
		}
		objects["Player"].GetComponent<PlayerStateSave>().bow = bow;
		// Swords, Staff and Bow are tagged Weapon and switched off with their children, leaving
		// Hand as the active weapon.
		foreach (Component weapon in new Component[] { swords, staff, bow })
		{
			weapon.gameObject.tag = "Weapon";
			weapon.gameObject.SetActiveRecursively(false);
		}
	}

	GameObject Creature(string name, Vector3 position)
	{
		GameObject go = Make(name, null, position);
		// The tag equals the name, which is what Arrow checks to decide whether to deal damage.
		// The box spans y 0 to 1 above the feet, and Health is what arrows and BehaviourController
		// attack.
		go.tag = name;
		Box(go, new Vector3(0, 0.5f, 0), Vector3.one);
		go.AddComponent<Health>();
		return go;
	}

	// Enemy in front of the player, NPC, and Animal and Pet to the side, behind the stone block.
	void BuildCreatures()
	{
		// The Enemy stands 5 units straight ahead of the player on +z, with drag 5 to damp pushes.
		Creature("Enemy", new Vector3(0, 0, 5)).AddComponent<Rigidbody>().drag = 5;
		GameObject npc = Creature("NPC", new Vector3(-4, 0, 4));
		NPCButton button = npc.AddComponent<NPCButton>();
		button.health = npc.GetComponent<Health>();
		button.button = objects["QuestButton"].GetComponent<UIWidget>();
		// These names match the quests set up in BuildWorld.
		button.questNames = new string[] { "Wolves", "Herbs" };
		Creature("Animal", new Vector3(6, 0, 0.5f));
		GameObject pet = Creature("Pet", new Vector3(6, 0, 2));
		// BehaviourController is given no target here, and its Update does nothing while the
		// target is null.
		pet.AddComponent<BehaviourController>();
		PetExperience experience = pet.AddComponent<PetExperience>();
		experience.expBar = objects["PetBar"];
		experience.label = objects["PetLevel"].GetComponent<UILabel>();
		// PetExperience drives the HUD's PetBar and PetLevel and clones Effect as its level-up
		// effect.
		experience.levelUpEffect = prefabs["Effect"];
		pet.AddComponent<PetTarget>();
	}
}
