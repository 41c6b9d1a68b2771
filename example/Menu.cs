// The Menu scene, built in code as the Unity editor would hold it: the menu, missions, gun upgrade,
// watch-video popup, store and settings pages, each field wired as the scripts need.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	static void Menu()
	{
		// Each load of Menu rebuilds the whole scene after Begin clears the previous scene's
		// controls, views and covers.
		Begin();
		// An AdManager is made only while AdManager.instance is unset, so loading Menu again does
		// not add a second one.
		if (!AdManager.instance)
		{
			Make("AdManager").AddComponent<AdManager>();
		}
		Image background = Picture("Background", null);
		// BackgroundMotion is made with Make rather than View, so Show never lists it. Its
		// Animator becomes Bganim.
		GameObject motion = Make("BackgroundMotion");
		motion.AddComponent<Image>();
		// Fade starts inactive, and Disableit is attached to it.
		GameObject fade = View("Fade", null, false);
		fade.AddComponent<Disableit>();
		// One Loading object is shared by the menu, missions and upgrade pages.
		GameObject loading = View("Loading", null, false);
		GameObject sounds = Make("Sounds");

		Menupage menu = Page("MenuPage", true).AddComponent<Menupage>();
		menu.Setanim = menu.GetComponent<Animator>();
		menu.Bganim = motion.AddComponent<Animator>();
		menu.Fadeobj = fade;
		menu.AudiosourceMenu = Sound("MenuMusic", sounds, true);
		menu.Selectionaudiosource = Sound("SelectionMusic", sounds, true);
		menu.Butttonsound = Sound("ButtonSound", sounds, false);
		menu.Bgimage = background;
		menu.Normlabg = new Sprite("MenuBackground");
		menu.Levelsbg = new Sprite("MissionsBackground");
		menu.Upgradebg = new Sprite("UpgradeBackground");
		menu.Loadingset = loading;
		menu.Colorvalue = Color.white;
		PageButton("Play", menu.gameObject, menu.ShowChallengespage);
		PageButton("Upgrade", menu.gameObject, menu.ShowUpgradenow);
		PageButton("Settings", menu.gameObject, menu.ShowSettingsnow);
		PageButton("Achievements", menu.gameObject, menu.Showachievements);
		PageButton("Leaderboard", menu.gameObject, menu.Showleaderboard);

		Missionselectionpage missions = Page("MissionsPage", true).AddComponent<Missionselectionpage>();
		missions.Setanim = missions.GetComponent<Animator>();
		missions.Levelscontainer = Make("Missions", missions.gameObject);
		missions.Levelset1 = Make("Levelset1", missions.Levelscontainer);
		missions.Levelset2 = Make("Levelset2", missions.Levelscontainer);
		missions.Levelset3 = Make("Levelset3", missions.Levelscontainer);
		GameObject[] sets = { missions.Levelset1, missions.Levelset2, missions.Levelset3 };
		// Missions go five to a set: i/5 puts missions 1 to 5 in Levelset1, 6 to 10 in Levelset2
		// and 11 to 15 in Levelset3. The index is copied so each button's callback keeps its own
		// zero-based number; Mission1 calls Challengeclicked(0).
		for (int i = 0; i < Data.Levels; i++)
		{
			int number = i;
			GameObject mission = PageButton("Mission" + (i + 1), sets[i / 5], () => missions.Challengeclicked(number));
			// Lock and unlock marks are children of their mission button and are added to the
			// lists in mission order, one of each per mission.
			missions.Totallocks.Add(View("Lock" + (i + 1), mission));
			missions.Totalunlocks.Add(View("Unlock" + (i + 1), mission));
		}
		missions.Unlockallchallenges = PageButton("UnlockAllMissions", missions.gameObject, missions.Loadinappnow);
		missions.Unlockallchallenges.AddComponent<Checkunlockbutton>()._Currentbuttonstatus = Checkunlockbutton.Buttonstats.unlockallchallenges;
		missions.Loadingset = loading;
		missions._scrollrectref = Make("MissionsScroll", missions.gameObject).AddComponent<Scrollbar>();
		missions.Colorvalue = Color.white;
		missions.MissionPopup = View("MissionPopup", missions.gameObject);
		missions.MissionText = Label("MissionText", missions.MissionPopup);
		PageButton("MissionsUpgrade", missions.gameObject, missions.ShowUpgradepage);
		PageButton("MissionsMenu", missions.gameObject, missions.ShowMenunow);
		PageButton("MissionsBack", missions.gameObject, missions.Showmodenow);

		Upgradepage upgrade = Page("UpgradePage", true).AddComponent<Upgradepage>();
		// The popup is a top-level cover, so while it is active every control outside it,
		// including the menu page's, counts as covered.
		GameObject popup = Cover(View("WatchVideoPopup", null, false));
		upgrade.Setanim = upgrade.GetComponent<Animator>();
		upgrade.Upgradecam = Make("UpgradeCamera");
		upgrade.Upgradecam.AddComponent<Camera>();
		upgrade.Buytbutton = PageButton("Buy", upgrade.gameObject, upgrade.Purchasegunnow);
		upgrade.Playbutton = PageButton("UpgradePlay", upgrade.gameObject, upgrade.Playbuttonclicked);
		upgrade.Loadingset = loading;
		// The upgrade page gets the Data array itself, so prices are i * 1000 and the first gun
		// costs 0.
		upgrade.Bikescosts = Data.Gunprices;
		upgrade._Pricetext = Label("Price", upgrade.Buytbutton);
		upgrade.Availablecahtext = Label("Cash", upgrade.gameObject);
		upgrade.Allweapons = View("GunStand", null, false);
		// This buys item 1, the same item the store's first offer and the level-end UnlockGuns
		// button buy.
		upgrade.Unlockallbutton = PageButton("UnlockAllGuns", upgrade.gameObject, () => AdManager.instance.BuyItem(1, true, null));
		upgrade.Unlockallbutton.AddComponent<Checkunlockbutton>()._Currentbuttonstatus = Checkunlockbutton.Buttonstats.unlockallbikes;
		GameObject models = Make("GunModels");
		upgrade.Camobj = Make("GunCamera", models);
		upgrade.Camlookobj = Make("GunLook", models);
		upgrade.Watchvideopopup = popup;
		upgrade.Assignpower = Label("Power", upgrade.gameObject);
		upgrade.Assigndamage = Label("Damage", upgrade.gameObject);
		upgrade.Assignbullets = Label("Bullets", upgrade.gameObject);
		// These fields hold Images, so the Image that Button added is taken from each new object.
		upgrade.Nextbutton = PageButton("Next", upgrade.gameObject, upgrade.Nextbuttonclicked).GetComponent<Image>();
		upgrade.Previousbutton = PageButton("Previous", upgrade.gameObject, upgrade.Prevbuttonclicked).GetComponent<Image>();
		// Gunspecs builds a new array on each call, so this page's specs are separate from those
		// the game scene's shooter receives.
		upgrade.UpgradeWeapons = Data.Gunspecs();
		// The popup camera starts inactive even while the popup shows. Enableobject receives it as
		// Cameraobj.
		GameObject popupcamera = Make("PopupCamera", popup, false);
		popupcamera.AddComponent<Camera>();
		// A gun model is seen through the upgrade page's camera or the popup's.
		upgrade.Allguns = new List<GameObject>(Many(Data.Guns, i => View("Gun" + (i + 1), models, true, () => upgrade.Upgradecam.activeSelf || popupcamera.activeInHierarchy)));
		upgrade.Colorvalue = Color.white;
		upgrade.Gunanim = models.AddComponent<Animator>();
		PageButton("Store", upgrade.gameObject, upgrade.ShowStorenow);
		PageButton("UpgradeMenu", upgrade.gameObject, upgrade.ShowMenunow);
		PageButton("UpgradeBack", upgrade.gameObject, upgrade.Backbuttonclicked);

		Enableobject popuptimer = popup.AddComponent<Enableobject>();
		popuptimer.Cameraobj = popupcamera;
		// Closebtn is the ClosePopup button's object, whose click runs Closewatchvideopopup.
		popuptimer.Closebtn = Button("ClosePopup", popup, upgrade.Closewatchvideopopup).gameObject;
		Button("WatchVideo", popup, upgrade.Watchvideounlockgun);
		// FreeGun sits on the menu page. Its clicks first activate the popup and then run
		// Checkwatchvideopopup, in that order.
		PageButton("FreeGun", menu.gameObject, () => popup.SetActive(true), upgrade.Checkwatchvideopopup);

		Storepage store = Page("StorePage", true).AddComponent<Storepage>();
		store.Setanim = store.GetComponent<Animator>();
		store.Availablecashtext = Label("StoreCash", store.gameObject);
		string[] offers = { "BuyAllGuns", "BuyAllMissions", "BuyEverything", "BuyNoAds" };
		// Offer i buys item i+1: BuyAllGuns 1, BuyAllMissions 2, BuyEverything 3, BuyNoAds 4.
		// Capturing i is safe because Many passes a separate parameter to each call.
		store.Allbuttons = Many(offers.Length, i => PageButton(offers[i], store.gameObject, () => AdManager.instance.BuyItem(i + 1, true, null)));
		store.Allanimators = Many(offers.Length, i => store.Allbuttons[i].AddComponent<Animator>());
		for (int i = 0; i < offers.Length; i++)
		{
			// Offer i gets the Buttonstats member whose value is i, so the offer order follows the
			// enum's order.
			store.Allbuttons[i].AddComponent<Checkunlockbutton>()._Currentbuttonstatus = (Checkunlockbutton.Buttonstats)i;
		}
		PageButton("StoreBack", store.gameObject, store.Showupgradenow);

		Settingspage settings = Page("SettingsPage", true).AddComponent<Settingspage>();
		settings.Setanim = settings.GetComponent<Animator>();
		settings.Soundon = PageButton("SoundOn", settings.gameObject, settings.Soundonfunc);
		settings.Soundoff = PageButton("SoundOff", settings.gameObject, settings.Soundofffunc);
		// The variable is declared null first, because the slider's change action refers to it
		// before the component exists. It is assigned before any slide can run the action.
		Checkslidervalue sensitivity = null;
		Slider slider = Sliding("Sensitivity", settings.gameObject, 5, () => sensitivity.CheckSlidervaluefunc());
		sensitivity = slider.gameObject.AddComponent<Checkslidervalue>();
		sensitivity._Slidervalue = slider;
		PageButton("SettingsBack", settings.gameObject, settings.ShowMenunow);
	}

	// A page: its canvas follows the page's active state, and its Animator slides it in and out.
	static GameObject Page(string name, bool active)
	{
		// Pages are views, so Show lists every active page.
		GameObject page = View(name, null, active);
		page.AddComponent<Canvas>();
		page.AddComponent<GraphicRaycaster>();
		page.AddComponent<CanvasScaler>();
		page.AddComponent<Canvashandler>();
		page.AddComponent<Animator>();
		return page;
	}

	// A page's buttons scale in with iTween each time they show.
	static GameObject PageButton(string name, GameObject parent, params System.Action[] clicks)
	{
		// Every page button is a plain Button whose clicks run on release, with Buttonanim added
		// to its object.
		GameObject button = Button(name, parent, clicks).gameObject;
		button.AddComponent<Buttonanim>();
		return button;
	}
}
