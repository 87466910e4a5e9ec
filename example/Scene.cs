// The start. It does the engine's part and no more: builds the scene in code, wired as the
// Inspector would wire it, sends Awake and then Start to every script, and takes commands from
// standard input, one a line (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Scene {
	/// <summary>
	/// Instance methods, public or not, so the private Awake, Start and Update the scripts declare
	/// are found by name.
	/// </summary>
	const BindingFlags Messages = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	/// <summary>
	/// Every script made through Script, in the order it was made; Send walks this list in that
	/// order, and Component and the show command search it.
	/// </summary>
	readonly List<MonoBehaviour> _Scripts = new List<MonoBehaviour>();

	/// <summary>
	/// Prints one result line per input line, until standard input ends.
	/// </summary>
	public static void Main() {
		Scene scene = new Scene();
		string line;
		while((line = Console.ReadLine()) != null) {
			Console.WriteLine(scene.Do(line));
		}
	}

	public Scene() {
		// Time is static, so each new scene sets the scale again; the update command derives each
		// frame's length from it, 1/60 s at scale 1.
		Time.timeScale = 1;
		// The panels it opens and closes are made later, so its fields are filled only once they
		// all exist.
		UIManager ui = Script<UIManager>("UIManager");

		// A script made hidden still receives Awake and Start, which are sent regardless of
		// activity, but gets no Update until it is shown.
		PanelMenuController menu = Script<PanelMenuController>("PanelMenu", false);
		menu._ListImgNew = Objects("MenuNew", 2, false);
		menu._ListTextNew = Many<Text>("lbMenuNew", 2);

		ChallengeController challenge = Script<ChallengeController>("PanelChallenges", false);
		challenge._Sprite = Sprites("Claimed", 4);
		challenge._Icon = Many<Image>("Icon", 19);
		challenge._imgSumCollect = Object("imgSumCollect", false);
		challenge._lbSumCollect = One<Text>("lbSumCollect");
		challenge._PopupCongation = Object("PopupCongation", false);
		challenge._btnCollect = Objects("btnCollect", 19, false);
		challenge._Collect = Many<Image>("Collect", 19);
		challenge._ScrollBar = Many<Scrollbar>("ChallengeBar", 19);

		PanelStatController stat = Script<PanelStatController>("PanelStat", false);
		stat._ListText = Many<Text>("lbStat", 9);

		PannelStoreStateManager store = Script<PannelStoreStateManager>("PanelStoreState", false);
		store._lbCoin = One<Text>("lbStoreCoin");
		store._lbGem = One<Text>("lbStoreGem");

		PowerUpController power = Script<PowerUpController>("PanelPowerUp");
		power._ListObjTab = new[] { Object("PowerTabOn", false), Object("PowerTabOff") };
		power._ListPriteButton = new[] { new Sprite { name = "Bought" }, new Sprite { name = "InUse" } };
		// This is the first use of Data, so its field initialisers and static constructor run here
		// and read the saved preferences; the buttons and labels then match the four power-up
		// prices.
		power._ListImageButton = Many<Image>("PowerButton", Data._PricePowerUp.Length);
		power._ListTextPrice = Many<Text>("PowerPrice", Data._PricePowerUp.Length);
		for(int i = 0; i < Data._PricePowerUp.Length; i++) {
			power._ListTextPrice[i].text = Data._PricePowerUp[i] + "";
		}
		power._imgNew = Objects("PowerNew", 2, false);
		power._lbNew = Many<Text>("lbPowerNew", 2);
		power._listImgBtnNew = Objects("PowerButtonNew", Data._PricePowerUp.Length, false);

		AbilitiesController abilities = Script<AbilitiesController>("PanelAbilities");
		abilities._ListObjTab = new[] { Object("AbilitiesTabOn"), Object("AbilitiesTabOff", false) };
		abilities._imgNew = Object("AbilitiesNew", false);
		abilities._lbNew = One<Text>("lbAbilitiesNew");

		UtilitiesController utilities = Script<UtilitiesController>("PanelUtilities");
		utilities._ListObjTab = new[] { Object("UtilitiesTabOn", false), Object("UtilitiesTabOff") };
		utilities._imgNew = Object("UtilitiesNew", false);
		utilities._lbNew = One<Text>("lbUtilitiesNew");

		PannelGameOverController over = Script<PannelGameOverController>("PanelOverGame", false);
		over._ScrollBar = Many<Scrollbar>("OverBar", 2);
		over._lbText = Many<Text>("lbOver", 5);
		over._imgNew = Objects("OverNew", 2, false);

		PanelSaveMeController saveMe = Script<PanelSaveMeController>("PanelSaveMe", false);
		saveMe._ScrollBar = One<Scrollbar>("SaveMeBar");

		PanelMainController main = Script<PanelMainController>("PanelMain");
		main._PowerUpIcon = One<Image>("PowerUpIcon");
		main._ListSpritePower = Sprites("PowerIcon", Data._PricePowerUp.Length);
		main._lbScore = One<Text>("lbScore");
		main._lbCoin = One<Text>("lbCoin");
		main._lbDestanceNoti = One<Text>("lbDistanceNoti");
		// Puts the label under the object that holds the Animator, so a search up the parents from
		// the label reaches it.
		main._lbDestanceNoti.transform.parent = One<Animator>("DistanceNoti").transform;
		// One gave the label a RectTransform, which took the place of its plain Transform, so this
		// finds that one.
		main._tfScore = main._lbScore.GetComponent<RectTransform>();
		main._tfCoin = main._lbCoin.GetComponent<RectTransform>();

		PanelItemScipts item = Script<PanelItemScipts>("PanelItem");
		item._lbNumGem = One<Text>("lbNumGem");
		item._ShowUseItem = One<Animator>("ShowUseItem").gameObject;
		item._ImgUseItem = One<Image>("ImgUseItem");
		item._ImgItem = Sprites("Item", 9);
		item._ListLbNumItem = Many<Text>("lbNumItem", 5);
		item._ListItemAbilities = Objects("ItemAbility", 4, false);
		item._ListItemAbilities[0].GetComponent<RectTransform>().sizeDelta = new Vector2(120, 120);
		item._ListItemUtilities = Objects("ItemUtility", 5, false);

		Script<GameController>("GameController");
		PlayerControler player = Script<PlayerControler>("Player");
		One<BoxCollider>("PlayerFrontCollider").transform.parent = player.transform;
		TutorialManager tutorial = Script<TutorialManager>("TutorialManager");
		tutorial._TurnHint = Object("TurnHint", false);

		// A corner that turns right, then the patch after it, not shown until the turn is done.
		MapScripts corner = Script<MapScripts>("CornerPatch");
		corner._MapType = MapScripts.MapType.Ro_TR;
		corner.transform.position = new Vector3(0, 0, 20);
		corner._CenterObj = Object("CornerCentre");
		corner._CenterObj.transform.position = new Vector3(0, 0, 30);
		// A bare object, so its transform is a plain Transform rather than a RectTransform.
		corner._Finish = new GameObject("CornerFinish").transform;
		CheckTurnControler check = Script<CheckTurnControler>("CheckTurn");
		// The collider starts off; enter and exit find a collider through the name of its object,
		// here CheckTurn.
		corner._CheckTurnCollider = check.gameObject.AddComponent<BoxCollider>();
		corner._CheckTurnCollider.enabled = false;
		Script<CheckTurnFrontControler>("CheckTurnFront");
		MapScripts next = Script<MapScripts>("NextPatch", false);
		next._MapType = MapScripts.MapType.Simple;
		PatchesRandomizer patches = Script<PatchesRandomizer>("PatchesRandomizer");
		// The runner begins on the corner, with the hidden patch after it.
		patches.goCurrentPatch = corner.gameObject;
		patches.goNextPatch = next.gameObject;

		Script<NewBehaviourScript>("NewBehaviourScript");

		// The panels are wired only now, after every one of them exists.
		ui._PanelMenu = menu.gameObject;
		ui._PanelChallenges = challenge.gameObject;
		ui._PanelStat = stat.gameObject;
		ui._PanelStore = store.gameObject;
		ui._PanelOverGame = over.gameObject;
		ui._PanelSaveMe = saveMe.gameObject;

		// Every Awake runs before any Start, so the static instance fields set in Awake are in
		// place when a Start uses them, as GameController.Start does.
		Send("Awake", false);
		Send("Start", false);
	}

	/// <summary>
	/// Gives each object a RectTransform first; asking for a RectTransform then returns that one,
	/// and any other type is added. For example, One&lt;Text&gt;("lbCoin") makes lbCoin with a
	/// RectTransform and a Text and returns the Text.
	/// </summary>
	static T One<T>(string name, bool active = true) where T : Component, new() {
		GameObject gameObject = new GameObject(name);
		gameObject.AddComponent<RectTransform>();
		gameObject.SetActive(active);
		return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
	}

	static T[] Many<T>(string name, int count, bool active = true) where T : Component, new() {
		// Names get the index as a suffix: Many<Text>("lbStat", 9) makes lbStat0 to lbStat8.
		return Enumerable.Range(0, count).Select(i => One<T>(name + i, active)).ToArray();
	}

	static GameObject Object(string name, bool active = true) {
		return One<RectTransform>(name, active).gameObject;
	}

	static GameObject[] Objects(string name, int count, bool active = true) {
		return Many<RectTransform>(name, count, active).Select(t => t.gameObject).ToArray();
	}

	static Sprite[] Sprites(string name, int count) {
		// The sprites are only named and are attached to no object.
		return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
	}

	/// <summary>
	/// Only scripts made here receive the messages Send broadcasts.
	/// </summary>
	T Script<T>(string name, bool active = true) where T : MonoBehaviour, new() {
		T script = One<T>(name, active);
		_Scripts.Add(script);
		return script;
	}

	/// <summary>
	/// With activeOnly, a script counts only its own object's active flag; its parents are not
	/// checked.
	/// </summary>
	void Send(string message, bool activeOnly, params object[] args) {
		foreach(MonoBehaviour script in _Scripts) {
			if(!activeOnly || script.gameObject.activeSelf) {
				Send(script, message, args);
			}
		}
	}

	static void Send(object script, string message, params object[] args) {
		// A script without the method is skipped. A wrong argument count makes Invoke throw, which
		// Do reports as an error.
		script.GetType().GetMethod(message, Messages)?.Invoke(script, args);
	}

	/// <summary>Runs one command and returns what it prints.</summary>
	public string Do(string line) {
		// Repeated spaces give no empty words, and a blank line gives no words at all.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch(words.Length == 0 ? "" : words[0]) {
				case "":
					return "";
				case "call":
					// A missing word makes the index throw; the catch below turns that into an
					// error line.
					return Call(words[1], words.Length > 2 ? words[2] : null);
				case "set":
					return Set(words[1], words[2]);
				case "update":
					// Example: "update 30" runs 30 frames of 1/60 s each at scale 1, so time moves
					// on by 0.5 s.
					int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
					for(int i = 0; i < frames; i++) {
						// Recomputed every frame, so a script that changes timeScale during Update
						// alters the next frame's length; at scale 0 time stands still.
						Time.deltaTime = Time.timeScale / 60f;
						Time.time += Time.deltaTime;
						Send("Update", true);
					}
					return frames + " frames, time " + Number(Time.time) + " s";
				case "enter":
				case "exit":
					string message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
					// Find returns the newest object with that name.
					Collider other = GameObject.Find(words[2])?.GetComponent<Collider>() ?? throw new ArgumentException("no collider named " + words[2]);
					Send(Component(words[1]), message, other);
					return message + " on " + words[1] + " with " + words[2];
				case "show":
					// Data has no component, so both a null from Component and the name Data lead
					// to the static listing.
					Type type = Component(words[1])?.GetType() ?? typeof(Data);
					if(type == typeof(Data)) {
						return "Data:\n  " + string.Join("\n  ", Fields(type, null, BindingFlags.Static | BindingFlags.Public));
					}
					// Lists every script of the exact type, not only the first; DeclaredOnly
					// leaves out fields inherited from the base classes.
					return string.Join("\n", _Scripts.Where(s => s.GetType() == type).Select(s => words[1] + " on " + Place(s.transform)
						+ string.Concat(Fields(type, s, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Select(f => "\n  " + f))));
				default:
					return "unknown command: " + words[0];
			}
		} catch(Exception e) {
			// Reflection wraps what the called code throws, so the inner exception carries the
			// message that matters.
			return "error: " + (e.InnerException ?? e).Message;
		}
	}

	static Type TypeNamed(string name) {
		// Looks only in the assembly that holds the game's scripts, by full name; they sit in no
		// namespace, so the class name is enough.
		return typeof(Data).Assembly.GetType(name) ?? throw new ArgumentException("no type named " + name);
	}

	/// <summary>The scene's component of that type; Data is static and has none.</summary>
	MonoBehaviour Component(string typeName) {
		Type type = TypeNamed(typeName);
		// Matches the exact type, so a subclass is not found. For Data it gives null, which Invoke
		// and SetValue take as a static target.
		return type == typeof(Data) ? null : _Scripts.FirstOrDefault(s => s.GetType() == type) ?? throw new ArgumentException("no " + typeName + " in the scene");
	}

	string Call(string path, string arg) {
		string[] names = path.Split('.');
		// The path is Type.Method; only its first and last parts are used. GetMethod without flags
		// finds only public methods.
		MethodInfo method = TypeNamed(names[0]).GetMethod(names[^1]) ?? throw new ArgumentException("no method " + path);
		// Each parameter is parsed from the same single word, so a method with two parameters gets
		// that value twice.
		method.Invoke(Component(names[0]), method.GetParameters().Select(p => Parse(arg, p.ParameterType)).ToArray());
		return "called " + path + (arg == null ? "" : " " + arg);
	}

	/// <summary>Walks the path through fields, or array indices, and sets its last step.</summary>
	string Set(string path, string value) {
		string[] names = path.Split('.');
		// Example: "set Data._NumUtilities.2 3" starts with a null owner and type Data. Step 1
		// reads the array, and type becomes int[]. Step 2 is last, so the element at index 2
		// becomes 3, parsed as the element type, int.
		object owner = Component(names[0]);
		Type type = TypeNamed(names[0]);
		for(int i = 1; i < names.Length; i++) {
			bool last = i == names.Length - 1;
			if(owner is Array array) {
				if(last) {
					array.SetValue(Parse(value, type.GetElementType()), int.Parse(names[i]));
				} else {
					owner = array.GetValue(int.Parse(names[i]));
				}
			} else {
				FieldInfo field = type.GetField(names[i]) ?? throw new ArgumentException("no field " + type.Name + "." + names[i]);
				if(last) {
					field.SetValue(owner, Parse(value, field.FieldType));
				} else {
					owner = field.GetValue(owner);
				}
			}
			// After each step the type follows the value actually held. A null value leaves no
			// type, and the next step then throws, which Do reports.
			type = owner?.GetType();
		}
		return path + " = " + value;
	}

	static object Parse(string text, Type type) {
		// Enums are parsed by member name. Other values use the invariant culture, so "0.5" reads
		// the same on every machine.
		return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static IEnumerable<string> Fields(Type type, object owner, BindingFlags flags) {
		return type.GetFields(flags).Select(f => f.Name + ": " + Describe(f.GetValue(owner)));
	}

	/// <summary>A value as a person would see it.</summary>
	static string Describe(object value) {
		switch(value) {
			case null:
				return "none";
			case GameObject gameObject:
				Animator played = gameObject.GetComponent<Animator>();
				// An object that holds an Animator also shows what that Animator is playing.
				return gameObject.name + (gameObject.activeSelf ? " (shown)" : " (hidden)") + (played == null ? "" : ", " + Describe(played));
			case Text text:
				return "\"" + text.text + "\"";
			case Image image:
				return (image.sprite == null ? "no sprite" : image.sprite.name) + (image.enabled ? "" : " (off)");
			case Scrollbar bar:
				return "bar " + Number(bar.size);
			case Animator animator:
				return "playing " + (animator.state ?? "nothing") + " at speed " + Number(animator.speed);
			case Collider collider:
				return collider.name + (collider.enabled ? " (on)" : " (off)");
			case RectTransform rect:
				return "at " + Vector(rect.anchoredPosition.x, rect.anchoredPosition.y);
			case Transform transform:
				return Place(transform);
			case UnityEngine.Object named:
				return named.name;
			case float number:
				return Number(number);
			case string text:
				return text;
			case IEnumerable list:
				return "[" + string.Join(", ", list.Cast<object>().Select(Describe)) + "]";
			default:
				Type type = value.GetType();
				// Any other object shows its public fields. For example, a GameState shows as
				// {_GameActive: True, _IsDie: False}.
				return type.IsPrimitive || type.IsEnum ? value.ToString() : "{" + string.Join(", ", Fields(type, value, BindingFlags.Instance | BindingFlags.Public)) + "}";
		}
	}

	static string Place(Transform transform) {
		Vector3 p = transform.position, r = transform.eulerAngles;
		return Describe(transform.gameObject) + " at " + Vector(p.x, p.y, p.z) + " turned " + Vector(r.x, r.y, r.z);
	}

	static string Vector(params float[] values) {
		return "(" + string.Join(", ", values.Select(Number)) + ")";
	}

	static string Number(float value) {
		// Rounds to two places with the default to-even rule, so 0.016666668 shows as 0.02. Adding
		// 0.0 turns a rounded -0 into 0, so "-0" never prints.
		return (Math.Round(value, 2) + 0.0).ToString(CultureInfo.InvariantCulture);
	}
}
