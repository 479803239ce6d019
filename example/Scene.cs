// The host's scene: the GameObjects a Unity scene file would hold, composed in code, with the
// assets its serialized fields reference taken from the Resources.
using PetHotel.Debugging;
using PetHotel.GameLogic.Tutorial;
using PetHotel.GameLogic.World.Buildings;
using PetHotel.Platform;
using PetHotel.Platform.IAP;
using PetHotel.UI;
using PetHotel.UI.Dialogs;
using PetHotel.UI.Menus.HUD;
using PetHotel.UI.Menus.MainMenu;
using PetHotel.UI.Menus.MinigameEnclosure;
using elbeRo.Statemachine;
using elbeRo.UI.Menu;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Builds the scene under inactive roots, as a scene is loaded, then activates it so that
    /// every serialized field is set before Awake.
    /// </summary>
    public static void Build()
    {
        // The camera is a plain active root, outside the inactive UI and World trees.
        new GameObject("Main Camera");
        GameObject ui = new GameObject("UI", typeof(RectTransform));
        ui.SetActive(false);

        Transform menus = Add(ui.transform, "MenuManager").transform;
        GameObject main = Add(menus, "MainMenu");
        // Made before the menu component so that the icon can be its child and the same object can
        // fill achievementsButton.
        GameObject achievements = Add(main.transform, "AchievementsButton");
        // Each With pairs a serialized field's name with its value. The strings must match the
        // component's field names, as gui, output and stats match the console's fields.
        main.AddComponent<UIMainMenu>()
            .With("playButton", Add(main.transform, "PlayButton"))
            .With("optionsButton", Add(main.transform, "OptionsButton"))
            .With("achievementsButton", achievements)
            .With("iapButton", Add(main.transform, "ShopButton"))
            .With("moreGameButton", Add(main.transform, "MoreGamesButton"))
            .With("achievementsButtonIcon", Add(achievements.transform, "AchievementsIcon").AddComponent<Image>())
            .With("gameServicesIcon", Resources.Load<Sprite>("Sprites/GameServices"))
            .With("gameCenterIcon", Resources.Load<Sprite>("Sprites/GameCenter"))
            .With("gameCircleIcon", Resources.Load<Sprite>("Sprites/GameCircle"))
            .With("defaultAchievementsIcon", Resources.Load<Sprite>("Sprites/Achievements"))
            .With("fontNormal", Resources.Load<Font>("Fonts/Normal"))
            .With("fontBold", Resources.Load<Font>("Fonts/Bold"))
            .With("fontCounter", Resources.Load<Font>("Fonts/Counter"));
        // The HUD and minigame menus start inactive, unlike the main menu.
        GameObject hud = Add(menus, "HUD", false);
        hud.AddComponent<UIHUDMenu>().With("collectTarget", Add(hud.transform, "CollectTarget").AddComponent<Image>());
        GameObject minigame = Add(menus, "MinigameEnclosure", false);
        minigame.AddComponent<UIMinigameEnclosure>().With("collectedItem", Add(minigame.transform, "CollectedItem").AddComponent<Image>());
        Dialog<UIOptionsDialog>(menus, "Options");
        Dialog<UIIAPShopDialog>(menus, "Shop");
        // Returned so that the caller can set the box's own fields on the same component.
        UIMessageBoxYesNoDialog box = Dialog<UIMessageBoxYesNoDialog>(menus, "MessageBox");
        box.With("title", Add(box.transform, "Title").AddComponent<Text>())
            .With("message", Add(box.transform, "Message").AddComponent<Text>())
            .With("yesButton", Add(box.transform, "Yes"));
        UIUnlockBuildingDialog unlock = Dialog<UIUnlockBuildingDialog>(menus, "UnlockBuilding");
        unlock.With("message", Add(unlock.transform, "UnlockMessage").AddComponent<Text>()).With("yesButton", Add(unlock.transform, "UnlockYes"));
        menus.gameObject.AddComponent<MenuManager>();
        Add(ui.transform, "ShutterMask", false).AddComponent<UIShutterMask>();
        ui.AddComponent<UICanvas>();
        ui.AddComponent<NetworkReachabilityObserver>();
        ui.AddComponent<IAPManager>();
        GameObject console = Add(ui.transform, "Console");
        GameObject gui = Add(console.transform, "ConsoleGUI");
        // The Stats child starts inactive, so the console writes no FPS until ShowStats(true)
        // activates it.
        console.AddComponent<DeveloperConsole>()
            .With("gui", gui)
            .With("output", Add(gui.transform, "ConsoleOutput").AddComponent<Text>())
            .With("stats", Add(gui.transform, "Stats", false).AddComponent<Text>());

        GameObject world = new GameObject("World");
        world.SetActive(false);
        Add(world.transform, "Tutorial").AddComponent<TutorialBehaviour>()
            .With("tutorial", Resources.Load<SerializedStatemachine>("Statemachines/Tutorial"));
        GameObject house = Add(world.transform, "DogHouse");
        GameObject run = Add(house.transform, "DogRun");
        // The enclosure is added first because the building's enclosures array and every toy and
        // bowl refer to it.
        Enclosure enclosure = run.AddComponent<Enclosure>();
        house.AddComponent<Building>().With("settings", Resources.Load<BuildingSettings>("Buildings/DogHouse")).With("enclosures", new[] { enclosure });
        // Local helper: each toy is a child of the run, with its own Animator, its settings from
        // Resources/InteractableObjects/<name> and a link back to the enclosure.
        InteractableObject Toy(string name)
        {
            GameObject toy = Add(run.transform, name);
            return toy.AddComponent<InteractableObject>().With("animator", toy.AddComponent<Animator>())
                .With("settings", Resources.Load<InteractableObjectSettings>("InteractableObjects/" + name)).With("enclosure", enclosure);
        }
        // The bowl is the run's newest child, so GetChild(childCount - 1) is that bowl and its
        // content object goes beneath it, e.g. FoodBowl gets FoodBowlContent.
        Bowl Bowl(string name) => Add(run.transform, name).AddComponent<Bowl>().With("content", Add(run.transform.GetChild(run.transform.childCount - 1), name + "Content"));
        // The house already has the Building added above, so GetComponent finds it. Arguments are
        // evaluated in order, so the run's children follow it: Ball, Bed, FoodBowl, WaterBowl, the
        // two spawnpoints, Lock and Dirt.
        enclosure.With("settings", Resources.Load<EnclosureSettings>("Enclosures/DogRun")).With("building", house.GetComponent<Building>())
            .With("interactableObjects", new[] { Toy("Ball"), Toy("Bed") })
            .With("foodBowl", Bowl("FoodBowl")).With("waterBowl", Bowl("WaterBowl"))
            .With("spawnpoints", new[] { Add(run.transform, "Spawnpoint1").AddComponent<Spawnpoint>(), Add(run.transform, "Spawnpoint2").AddComponent<Spawnpoint>() })
            .With("lockObject", Add(run.transform, "Lock")).With("dirt", Add(run.transform, "Dirt"));

        // UI is activated before World, so the UI components wake before the world's.
        ui.SetActive(true);
        world.SetActive(true);
    }

    /// <summary>
    /// Every child gets a RectTransform; SetParent with false keeps its local position rather than
    /// its world one.
    /// </summary>
    private static GameObject Add(Transform parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        // With active set to false, the object and its subtree stay asleep even after the root is
        // activated.
        go.SetActive(active);
        return go;
    }

    private static T Dialog<T>(Transform menus, string name) where T : Component
    {
        GameObject dialog = Add(menus, name, false);
        // The close button is a child named after the dialog, e.g. Options gets OptionsClose; the
        // dialog itself starts inactive.
        return dialog.AddComponent<T>().With("closeButton", Add(dialog.transform, name + "Close"));
    }
}
