// The host's part of the scenes, as Unity loads them from the editor's scene files: each root is
// built inactive, its named objects made and its fields set, then the roots are activated in order.
// Only the objects that the scripts look up are made; art is blank.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the roots of the scene being built, in creation order. Each scene builder starts a new
/// list, and Activate turns them on in that order.
/// </summary>
public static class Scenes
{
	static List<GameObject> roots;

	public static void Register()
	{
		// Clearing first lets Register run again without duplicate entries. List position is the
		// build index, so Garage is 0, the scene Program.Start loads.
		EngineHost.scenes.Clear();
		EngineHost.scenes.Add(("Garage", Garage));
		// Both race scenes use the same builder. GameMgr.StartGame loads "Play" plus the map's Id,
		// and MapManager numbers maps from 1, so the two maps land here.
		EngineHost.scenes.Add(("Play1", Race));
		EngineHost.scenes.Add(("Play2", Race));
	}

	/// <summary>
	/// Builds the garage scene: the car prefabs under GameContext, then each menu panel with the
	/// named buttons, texts and images that its presenter looks up in its View.
	/// </summary>
	static void Garage()
	{
		roots = new List<GameObject>();
		GameObject context = Root("GameContext");
		// Prefabs is inactive, so the car objects under it stay off screen.
		GameObject prefabs = Child("Prefabs", context, false);
		// There is one prefab per car name, so the prefab index matches Car.id, because both come
		// from GameData.carNames.
		PlayShare[] cars = new PlayShare[GameData.carNames.Length];
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i] = Add<PlayShare>(GameData.carNames[i], prefabs);
			cars[i].bodyMaterial = new Material();
			cars[i].gameObject.AddComponent<AudioListener>();
			cars[i].gameObject.AddComponent<Rigidbody>();
		}
		context.AddComponent<GameContext>().prefabs = cars;
		Sound();
		GameObject view;
		// carContatiner is a root of its own. The car screen gets its CarPos child, and the map
		// screen gets the root itself.
		GameObject carContatiner = Root("carContatiner");

		Panel<MenuViewPresenter>("Menu", out view);
		Many<Button>(view, "btnMore", "btnPlay", "btnExit", "btnRate", "btnShare", "btnRank", "btnLevel", "btnSet", "btnGetFree", "btnGame1", "btnGame2");

		CarsViewPresenter carsPanel = Panel<CarsViewPresenter>("Cars", out view);
		// CarPos is a private field of CarsViewPresenter, so Set writes it through reflection.
		Set(carsPanel, "CarPos", Child("CarPos", carContatiner, false).transform);
		Many<Text>(view, "txtPlayerCoin", "txtPlayerTickets");
		Many<Button>(view, "btnBack", "btnNext", "btnNextCar", "btnPreCar", "btnGetFree", "btnShare", "btnRank", "btnLevel", "btnSet", "btnRate", "btnBonus", "btnGame1", "btnGame2");
		GameObject objLock = Child("objLock", view);
		Set(carsPanel, "objLock", objLock);
		Add<Button>("btnBuyCar", objLock);
		GameObject data = Add<Image>("imgData", view).gameObject;
		Many<Text>(data, "txtCarCoin", "txtMaxSpeed", "txtMaxFuel", "txtBrake", "txtAcc");
		Many<Image>(data, "imgSpeed", "imgBrake", "imgFuel", "imgAcc");
		Many<Button>(data, "btnUp", "btnColor");
		// The upgrade, colour, sign and bonus panels are made hidden; only the stats under imgData
		// show with the View.
		GameObject up = Add<Image>("imgUp", data, false).gameObject;
		Many<Button>(up, "btnUpSpeed", "btnUpBrake", "btnUpFuel", "btnUpAcc");
		Many<Text>(up, "txtSpeedUpCoins", "txtBrakeUpCoins", "txtFuelUpCoins", "txtAccUpCoins");
		GameObject color = Add<Image>("imgColor", view, false).gameObject;
		// Ten colour swatches, each an Image on its button: i = 1 gives (0.1, 0.9, 0.5) and i = 10
		// gives (1, 0, 0.5).
		for (int i = 1; i <= 10; i++)
			Add<Button>("btnColor" + i, color).gameObject.AddComponent<Image>().color = new Color(i / 10f, 1f - i / 10f, 0.5f);
		Many<Button>(color, "btnApplyColor", "btnColorClose");
		GameObject sign = Add<Image>("imgSign", view, false).gameObject;
		// Four sign-in days, numbered 0 to 3, each with a button, a text and a hidden got mark.
		for (int i = 0; i < 4; i++)
		{
			Add<Button>("btnSign" + i, sign);
			Add<Text>("txtSign" + i, sign);
			Add<Image>("imgGetSign" + i, sign, false);
		}
		Add<Button>("btnSignClose", sign);
		GameObject bonus = Add<Image>("imgBonus", view, false).gameObject;
		Many<Button>(bonus, "btnBonusStart", "btnBonusBack");
		// The wheel sits under the hidden imgBonus, so its Bonus script wakes only once that panel
		// is shown.
		carsPanel.bonus = Add<Bonus>("Wheel", bonus);

		MapViewPresenter map = Panel<MapViewPresenter>("Map", out view);
		map.carContatiner = carContatiner;
		map.Load = Child("Load", view, false);
		Many<Text>(view, "txtPlayerCoin");
		Many<Button>(view, "btnBack", "btnGetFree");
		GameObject scene = Add<Image>("imgScene", view).gameObject;
		Add<Image>("imgMapbg", scene);
		// Two maps, with their buttons 100 apart on x: btnMap0 at 0 and btnMap1 at 100.
		for (int i = 0; i < 2; i++)
		{
			Add<Button>("btnMap" + i, scene).transform.localPosition = new Vector3(100 * i, 0, 0);
			Add<Button>("btnLocked" + i, scene);
			Add<Text>("txtMapPrice" + i, scene);
		}
		Add<Button>("btnNext", scene);
		GameObject type = Add<Image>("imgType", view, false).gameObject;
		Add<Image>("imgMapbg2", type);
		// Four race types, stacked 100 apart on y, from 0 to 300.
		for (int i = 0; i < 4; i++)
			Add<Button>("btnType" + i, type).transform.localPosition = new Vector3(0, 100 * i, 0);
		Many<Text>(type, "txtTypeScore0", "txtTypeScore1", "txtTypeScore2");
		Many<Button>(type, "btnPlay", "btnBack1");

		Panel<ShareViewPresenter>("Share", out view);
		Many<Button>(view, "btnLeft", "btnRight", "btnClose", "btnYes", "btnNo");
		Many<Text>(view, "txtTitle");

		PopularizeViewPresenter promo = Panel<PopularizeViewPresenter>("Popularize", out view);
		promo.TGIcon = Add<Image>("TGIcon", view);
		promo.TGXc = Add<Image>("TGXc", view);
		Many<Text>(view, "txtTgName");
		Many<Button>(view, "btnClose", "btnGame3");
		// Three promo entries. Their icons and xcs are placeholders loaded by path, and their
		// names run from Promo 0 to Promo 2.
		promo.icons = new Sprite[3];
		promo.xcs = new Sprite[3];
		promo.tgNane = new string[3];
		for (int i = 0; i < 3; i++)
		{
			promo.icons[i] = Resources.Load<Sprite>("icon" + i);
			promo.xcs[i] = Resources.Load<Sprite>("xc" + i);
			promo.tgNane[i] = "Promo " + i;
		}

		Panel<SetViewPresenter>("Set", out view);
		Many<Text>(view, "txtSound");
		Many<Button>(view, "btnSound", "btnClose");
		Tip();
		Activate();
	}

	/// <summary>
	/// Builds a race scene: sound, the HUD, the pause and over panels and the tip, then the input
	/// controllers and the car.
	/// </summary>
	static void Race()
	{
		roots = new List<GameObject>();
		Sound();
		GameObject view;
		Panel<GameViewPresenter>("Game", out view);
		Many<Button>(view, "btnPause");

		PauseViewPresenter pause = Panel<PauseViewPresenter>("Pause", out view);
		GameObject main = Add<Image>("imgPause", view).gameObject;
		Many<Button>(main, "btnResume", "btnQuit", "btnShowSet", "btnRestart", "btnGame1", "btnGame2", "btnLevel", "btnRank");
		Many<Text>(main, "txtScore", "txtDistance", "txtMiss", "txtHightSpeed");
		GameObject set = Add<Image>("imgSet", view, false).gameObject;
		Many<Button>(set, "btnMirrors", "btnSound", "btnCloseSet");
		Many<Text>(set, "txtMirrors", "txtSound");
		// ViewBase collects only texts, images and buttons, so the two dropdowns are handed to the
		// pause presenter by field.
		pause.dropCamera = Add<Dropdown>("dropCamera", set);
		pause.dropControl = Add<Dropdown>("dropControl", set);

		Panel<OverViewPresenter>("Over", out view);
		Add<Image>("imgBroken", view);
		GameObject crashed = Add<Image>("imgCrashed", view, false).gameObject;
		Many<Button>(crashed, "btnCancel");
		GameObject over = Add<Image>("imgOver", view, false).gameObject;
		Many<Text>(over, "txtScore", "txtCoins", "txtHightScore", "txtDistance", "txtMiss", "txtHighSpeed");
		Many<Button>(over, "btnFree", "btnRank", "btnMenu", "btnRestart", "btnLevel", "btnGame1", "btnGame2", "btnRate", "btnShare");
		Tip();

		GameObject input = Root("InputSystem");
		// Controller order is tilt, buttons, wheel, which matches InputSystem.SwitchController's
		// index. Only Tilt starts active.
		input.AddComponent<InputSystem>().controllers = new[] { Child("Tilt", input), Child("Buttons", input, false), Child("Wheel", input, false) };
		GameObject car = Root("Car");
		LineCarControl control = car.AddComponent<LineCarControl>();
		// Four camera mounts are made; the race camera starts under mount 0.
		control.cameraParents = new Transform[4];
		for (int i = 0; i < 4; i++)
			control.cameraParents[i] = Child("Mount" + i, car).transform;
		control.raceCamera = Child("Camera", control.cameraParents[0].gameObject).transform;
		control.mirror = Child("Mirror", car);
		AudioSource engine = car.AddComponent<AudioSource>();
		engine.loop = true;
		engine.Play();
		Activate();
	}

	/// <summary>
	/// Each scene gets its own SoundManager root, with separate music and effect sources.
	/// </summary>
	static void Sound()
	{
		SoundManager sound = Root("SoundManager").AddComponent<SoundManager>();
		sound.musicAudioCSource = sound.gameObject.AddComponent<AudioSource>();
		sound.effectAudioSource = sound.gameObject.AddComponent<AudioSource>();
	}

	static void Tip()
	{
		GameObject view;
		Panel<TipViewPresenter>("Tip", out view);
		Many<Text>(view, "txtTip");
	}

	// A panel: the presenter on a root named after it, its ViewObject "View" under it, hidden.
	static T Panel<T>(string name, out GameObject view) where T : ViewBase<T>, new()
	{
		// The root is inactive, so AddComponent leaves the presenter asleep. Its Awake reads
		// ViewObject, and it runs only at Activate, after ViewObject is assigned below.
		GameObject root = Root(name);
		view = Child("View", root, false);
		T presenter = root.AddComponent<T>();
		presenter.ViewObject = view;
		return presenter;
	}

	static GameObject Root(string name)
	{
		// The root is made inactive so that nothing under it wakes while the scene is still being
		// assembled.
		GameObject root = new GameObject(name);
		root.SetActive(false);
		roots.Add(root);
		return root;
	}

	static GameObject Child(string name, GameObject parent, bool active = true)
	{
		GameObject child = new GameObject(name);
		// Parenting without keeping world position leaves the child at local zero under its
		// parent.
		child.transform.SetParent(parent.transform, false);
		// Activeness is set after parenting, so it is judged under the inactive root and nothing
		// wakes yet.
		child.SetActive(active);
		return child;
	}

	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
	{
		return Child(name, parent, active).AddComponent<T>();
	}

	static void Many<T>(GameObject parent, params string[] names) where T : Component, new()
	{
		foreach (string name in names)
			Add<T>(name, parent);
	}

	// A private [SerializeField], as the scene file sets it.
	static void Set(object target, string field, object value)
	{
		// Only fields declared on the target's own type are found. A wrong name leaves GetField
		// null, and SetValue then throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>
	/// Roots go active in creation order, so Awake runs root by root: in Race, SoundManager comes
	/// before the panels and the car comes last.
	/// </summary>
	static void Activate()
	{
		foreach (GameObject root in roots)
			root.SetActive(true);
	}
}
