/*
 * Builds menu scenes by hand and checks how MenuButtons and the other menu scripts respond to
 * them. The helpers create buttons the way a scene holds them, made inactive, given a renderer, a
 * click sound, named children and MenuButtons settings, and then woken. Each test starts from
 * Fresh and adds a MenuCube before its buttons. Clicks go through Play's helpers, and Host.Frame
 * runs the frames in between. Results are read from MySingleton, the loaded scene, colours,
 * scales, text meshes, opened URLs and the save file.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    /// <summary>A menu button as a scene gives it: renderer, click sound, named children, and its settings before it wakes.</summary>
    static GameObject Button(string name, Action<MenuButtons> settings, params string[] children)
    {
        GameObject button = new GameObject(name);
        // Components are added while the object is inactive, and SetActive(true) at the end starts
        // MenuButtons with its settings already in place.
        button.SetActive(false);
        button.AddComponent<Renderer>();
        button.AddComponent<AudioSource>();
        foreach (string childName in children)
        {
            GameObject child = new GameObject(childName);
            child.AddComponent<Renderer>();
            child.AddComponent<TextMesh>();
            child.transform.parent = button.transform;
        }
        settings(button.AddComponent<MenuButtons>());
        button.SetActive(true);
        return button;
    }

    /// <summary>
    /// Each level button gets three earned and three unearned star children plus a number text, the
    /// children whose text and heights the level test checks.
    /// </summary>
    static GameObject Level(int number) => Button("fase_" + number, b => b.Numero_Da_Fase = number,
        "estrela_SIM_1", "estrela_SIM_2", "estrela_SIM_3", "estrela_NO_1", "estrela_NO_2", "estrela_NO_3", "zFase_numero");

    /// <summary>
    /// Clears isMenuFase first, then applies the caller's settings, which can set the button's own
    /// kind.
    /// </summary>
    static GameObject Other(string name, Action<MenuButtons> settings, params string[] children) =>
        Button(name, b => { b.isMenuFase = false; settings(b); }, children);

    /// <summary>
    /// Numero_Da_Fase holds the scene the tier loads, 31 to 33 in these tests.
    /// </summary>
    static GameObject Tier(int scene) => Other("submenu_" + scene, b => { b.isSubMenu_Button = true; b.Numero_Da_Fase = scene; });

    /// <summary>
    /// Searches direct children only and returns the first one with that name, or null.
    /// </summary>
    static Transform Child(GameObject parent, string name)
    {
        for (int i = 0; i < parent.transform.childCount; i++)
            if (parent.transform.GetChild(i).name == name) return parent.transform.GetChild(i);
        return null;
    }

    /// <summary>
    /// The drag test measures this cube's x, which starts at 1.4.
    /// </summary>
    static GameObject MenuCube()
    {
        GameObject cube = new GameObject("MenuCube");
        cube.AddComponent<Renderer>();
        cube.transform.position = new Vector3(1.4f, -7.2f, 0);
        return cube;
    }

    [Fact]
    public void Level_buttons_show_number_and_stars_grey_locked_levels_and_load_or_explain()
    {
        Fresh();
        // Level 1's best time of 30 and progress up to level 2 are saved, then the shared state is
        // cleared, so the buttons must read them from the save.
        Saved(earlier =>
        {
            earlier.faseX_besttime[1] = 30;
            earlier.savedProgress_Fase = 2;
        });
        int banners = BannerView.Loaded;
        MenuCube();
        GameObject level1 = Level(1), level3 = Level(3), level12 = Level(12);
        Host.Frame();
        // The menu loads one banner, and the count is back to its start once a level has loaded.
        Assert.Equal(banners + 1, BannerView.Loaded);
        Assert.Equal("1", Child(level1, "zFase_numero").GetComponent<TextMesh>().text);
        // Level 1 has two stars, so the first two earned stars and the third unearned one are
        // lowered to -0.8 and the others stay at 0.
        foreach (string star in new[] { "estrela_SIM_1", "estrela_SIM_2", "estrela_NO_3" })
            Assert.Equal(-0.8f, Child(level1, star).localPosition.y);
        foreach (string star in new[] { "estrela_SIM_3", "estrela_NO_1", "estrela_NO_2" })
            Assert.Equal(0, Child(level1, star).localPosition.y);
        Assert.Equal(2, Game.beginner_star_total);
        // Level 3 is grey because progress only reaches level 2.
        Assert.Equal(Color.gray, level3.renderer.material.color);

        Click(level3);
        Host.Frame();
        Assert.NotNull(Shown(" - Not yet - "));
        // A locked level's message names the level to complete first, here 2.
        Assert.NotNull(Shown("\nFirst you have to complete level 2."));
        Click("OK");
        Assert.Null(Shown(" - Not yet - "));

        // Level 12 asks for an upgrade: Upgrade NOW opens a store link and closes the prompt,
        // Maybe Later only closes it, and neither loads a scene.
        Click(level12);
        Host.Frame();
        Assert.NotNull(Shown(" - Upgrade - "));
        Click("Upgrade NOW");
        Assert.Contains("store", Host.OpenedURL);
        Assert.Null(Shown(" - Upgrade - "));
        Click(level12);
        Host.Frame();
        Click("Maybe Later");
        Assert.Null(Shown(" - Upgrade - "));
        Assert.Equal(0, Application.loadedLevel);

        Click(level1);
        // An unlocked level plays its click sound and loads its scene at once.
        Assert.True(level1.audio.isPlaying);
        Assert.Equal(1, Application.loadedLevel);
        Host.Frame();
        Assert.Equal(banners, BannerView.Loaded);
    }

    [Fact]
    public void Tier_buttons_load_their_menu_only_with_enough_stars()
    {
        Fresh();
        MenuCube();
        GameObject beginner = Tier(31), intermediate = Tier(32), advanced = Tier(33);
        // Intermediate needs 20 stars and beginner has 15, so 5 are missing; advanced needs 40 and
        // 15 + 24 = 39 leaves 1 missing.
        Game.beginner_star_total = 15;
        Game.intermediate_star_total = 24;
        Host.Frame();
        Assert.Equal(Color.gray, intermediate.renderer.material.color);
        Click(intermediate);
        Host.Frame();
        Assert.Equal("\nYou need 20 stars. 5 missing", Shown("\nYou need"));
        Click("OK");
        Assert.Null(Shown("\nYou need"));
        Click(advanced);
        Host.Frame();
        Assert.Equal("\nYou need 40 stars. 1 missing", Shown("\nYou need"));
        Click("OK");

        // With 20 beginner stars the intermediate tier opens and loads scene 32.
        Game.beginner_star_total = 20;
        Host.Frame();
        Click(intermediate);
        Assert.Equal(32, Application.loadedLevel);
        Host.Frame();

        // Signed in, the advanced tier's achievement gives its 100 points once.
        Social.localUser.Authenticate(signedIn => { });
        MenuCube();
        beginner = Tier(31);
        advanced = Tier(33);
        Frames(3);
        Assert.Equal(100, Game.pontos);
        // Advanced now loads because 20 + 24 = 44 reaches its 40.
        Click(advanced);
        Assert.Equal(33, Application.loadedLevel);
        Click(beginner);
        Assert.Equal(31, Application.loadedLevel);
    }

    [Fact]
    public void Settings_remember_the_scene_to_return_to_and_back_buttons_go_there_or_to_the_title()
    {
        string save = Fresh();
        MenuCube();
        // Opening settings (scene 36) sets currentFase to 32, the scene the back button below
        // returns to.
        Click(Other("settings", b => { b.isSubMenu_Button = true; b.Numero_Da_Fase = 36; b.numero_da_bike = 2; }));
        Assert.Equal(32, Game.currentFase);
        Assert.Equal(36, Application.loadedLevel);
        Host.Frame();

        MenuCube();
        // A back button on scene 36 loads the remembered scene and saves, while one set to 0 goes
        // to the title scene.
        Click(Other("back", b => { b.isBackButton = true; b.Numero_Da_Fase = 36; }));
        Assert.Equal(32, Application.loadedLevel);
        Assert.True(File.Exists(save));
        Host.Frame();

        MenuCube();
        Click(Other("back", b => { b.isBackButton = true; b.Numero_Da_Fase = 0; }));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Garage_colours_the_criteria_and_selects_a_bike_only_when_they_all_hold()
    {
        Fresh();
        MenuCube();
        // 10 stars and 2 back flips meet bike 2's first two criteria, and the third stays red
        // until like_us_facebook is set.
        Game.user_total_stars = 10;
        Game.back_flip_max_amount = 2;
        GameObject bike1 = Other("bike_1", b => { b.isBikeButton = true; b.numero_da_bike = 1; }, "criterio1_bike1", "zMoldura");
        GameObject bike2 = Other("bike_2", b => { b.isBikeButton = true; b.numero_da_bike = 2; }, "criterio1_bike2", "criterio2_bike2", "criterio3_bike2", "zMoldura");
        Frames(2);
        Assert.Equal(Color.green, Child(bike2, "criterio1_bike2").renderer.material.color);
        Assert.Equal(Color.green, Child(bike2, "criterio2_bike2").renderer.material.color);
        Assert.Equal(Color.red, Child(bike2, "criterio3_bike2").renderer.material.color);
        // While any criterion fails, the bike is grey and a click leaves bicicleta at 1; the
        // selected bike's frame is grey and the other's is white.
        Assert.Equal(Color.gray, bike2.renderer.material.color);
        Assert.Equal(Color.white, bike1.renderer.material.color);
        Assert.Equal(Color.gray, Child(bike1, "zMoldura").renderer.material.color);
        Click(bike2);
        Assert.Equal(1, Game.bicicleta);

        Game.like_us_facebook = true;
        Frames(2);
        Assert.Equal(Color.white, bike2.renderer.material.color);
        Click(bike2);
        Host.Frame();
        Assert.Equal(2, Game.bicicleta);
        Assert.Equal(Color.gray, Child(bike2, "zMoldura").renderer.material.color);
        Assert.Equal(Color.white, Child(bike1, "zMoldura").renderer.material.color);

        // Signed in, bike 4's achievement gives its 100 points once while the garage stays open.
        Social.localUser.Authenticate(signedIn => { });
        // 35 stars and 2 seconds of front wheeling meet all three of bike 4's criteria, so it
        // shows white.
        Game.user_total_stars = 35;
        Game.front_wheeling_max_time = 2;
        GameObject bike4 = Other("bike_4", b => { b.isBikeButton = true; b.numero_da_bike = 4; }, "criterio1_bike4", "criterio2_bike4", "criterio3_bike4");
        Frames(3);
        Assert.Equal(Color.white, bike4.renderer.material.color);
        Assert.Equal(100, Game.pontos);
    }

    [Fact]
    public void New_game_asks_and_YES_erases_and_saves_the_progress()
    {
        string save = Fresh();
        Application.LoadLevel(34);
        Host.Frame();
        Game.savedProgress_Fase = 5;
        Game.faseX_besttime[2] = 30;
        Game.bike3_unlocked = true;
        Game.bicicleta = 3;
        Game.pontos = 500;
        Game.like_us_facebook = true;
        Game.back_flip_max_amount = 4;
        Game.rear_wheeling_max_time = 7;
        MenuCube();
        GameObject newGame = Other("novo_jogo", b => b.isNovoJogoButton = true);
        Host.Frame();
        // NO closes the question and keeps the progress; YES resets it, saves and loads the title
        // scene.
        Click(newGame);
        Host.Frame();
        Assert.NotNull(Shown(" - New Game? - "));
        Click("NO");
        Assert.Null(Shown(" - New Game? - "));
        Assert.Equal(500, Game.pontos);

        Click(newGame);
        Host.Frame();
        Click("YES");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Game.savedProgress_Fase);
        Assert.Equal(0, Game.faseX_besttime[2]);
        Assert.False(Game.bike3_unlocked);
        Assert.Equal(1, Game.bicicleta);
        Assert.Equal(0, Game.pontos);
        Assert.False(Game.like_us_facebook);
        // The sum checks that both stunt records were cleared.
        Assert.Equal(0, Game.back_flip_max_amount + Game.rear_wheeling_max_time);
        string xml = File.ReadAllText(save);
        // The reset values must also reach the save file.
        Assert.Contains("<pontos>0</pontos>", xml);
        Assert.Contains("<fase2_besttime>0</fase2_besttime>", xml);
    }

    [Fact]
    public void Links_open_their_pages_hover_grows_a_button_and_title_buttons_only_shrink()
    {
        string save = Fresh();
        MenuCube();
        GameObject facebook = Other("facebook", b => b.isFacebook_Button = true);
        GameObject rate = Other("rate", b => b.isRateApp_Button = true);
        GameObject title = Other("title", b => b.isTitleButton = true);
        Host.Frame();
        // Facebook sets like_us_facebook without saving, and rate opens a different page.
        Click(facebook);
        Assert.Contains("facebook", Host.OpenedURL);
        Assert.True(Game.like_us_facebook);
        Assert.False(File.Exists(save));
        Click(rate);
        Assert.Contains("app", Host.OpenedURL);
        Assert.DoesNotContain("facebook", Host.OpenedURL);

        // Hover grows a plain button to 1.1 and leaving restores it to 1.
        rate.SendMessage("OnMouseEnter");
        Assert.Equal(new Vector3(1.1f, 1.1f, 1), rate.transform.localScale);
        rate.SendMessage("OnMouseExit");
        Assert.Equal(new Vector3(1, 1, 1), rate.transform.localScale);

        Host.OpenedURL = null;
        // A hovered title button is left at 0.9 after a click, plays its sound and opens no page.
        title.SendMessage("OnMouseEnter");
        Click(title);
        Assert.True(title.audio.isPlaying);
        Assert.Equal(new Vector3(0.9f, 0.9f, 1), title.transform.localScale);
        Assert.Null(Host.OpenedURL);
    }

    [Fact]
    public void The_menu_strip_follows_a_drag_within_its_limits_and_a_drag_clicks_nothing()
    {
        Fresh();
        new GameObject("MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        GameObject cube = MenuCube();
        GameObject level1 = Level(1);
        level1.AddComponent<Menu_Slider>();
        Host.Frame();
        // Screen.height / 2 pixels are taken as 5 world units, so a 3-unit drag is 3 ×
        // pixelsPerUnit pixels of pointer movement.
        float pixelsPerUnit = Screen.height / 2f / 5;

        Host.Pointer(500, 300);
        level1.SendMessage("OnMouseDown");
        Host.Pointer(500 + 3 * pixelsPerUnit, 300);
        level1.SendMessage("OnMouseDrag");
        // The cube follows, 1.4 + 3 = 4.4, and releasing after a drag loads no level.
        Assert.Equal(4.4f, cube.transform.position.x, 3);
        level1.SendMessage("OnMouseUp");
        Assert.Equal(0, Application.loadedLevel);

        level1.SendMessage("OnMouseDown");
        Host.Pointer(500 + 30 * pixelsPerUnit, 300);
        level1.SendMessage("OnMouseDrag");
        Host.Frame();
        // A drag of 30 units would carry the cube to 31.4, but it stops at 20.4.
        Assert.Equal(20.4f, cube.transform.position.x, 3);
        level1.SendMessage("OnMouseUp");

        level1.SendMessage("OnMouseDown");
        // A 0.4-unit move still shifts the cube, from 20.4 to 20.0, yet counts as a click, so the
        // release loads level 1.
        Host.Pointer(500 + 29.6f * pixelsPerUnit, 300);
        level1.SendMessage("OnMouseDrag");
        level1.SendMessage("OnMouseUp");
        Assert.Equal(1, Application.loadedLevel);
        Host.Frame();

        cube = MenuCube();
        new GameObject("strip").AddComponent<Menu_Slider>();
        Host.Frame();
        // A new strip puts the cube back at its last x, 20.0, not at its starting 1.4.
        Assert.Equal(20.0f, cube.transform.position.x, 3);
    }

    [Fact]
    public void Totals_show_the_stars_of_each_tier_points_and_stunt_records()
    {
        Fresh();
        // Ten levels at 20 s give all 30 beginner stars, and level 11 at 55 s gives 2 intermediate
        // ones.
        Saved(earlier =>
        {
            for (int level = 1; level <= 10; level++) earlier.faseX_besttime[level] = 20;
            earlier.faseX_besttime[11] = 55;
            earlier.pontos = 10;
            earlier.rear_wheeling_max_time = 3;
            earlier.front_flip_max_amount = 2;
        });
        Social.localUser.Authenticate(signedIn => { });
        MenuCube();
        Tier(32);
        GameObject[] totals = new GameObject[3];
        for (int tier = 1; tier <= 3; tier++)
        {
            totals[tier - 1] = new GameObject("total_" + tier);
            totals[tier - 1].AddComponent<TextMesh>();
            totals[tier - 1].AddComponent<StarsTotalMainMenu>().SubMenu_number = tier;
        }
        GameObject points = new GameObject("pontos");
        points.AddComponent<TextMesh>();
        points.AddComponent<Points_total_to_3DText>();
        GameObject rear = new GameObject("stunt_1"), front = new GameObject("stunt_4");
        rear.AddComponent<TextMesh>();
        rear.AddComponent<StuntsMax_to_3DText>().Stunt_number = 1;
        front.AddComponent<TextMesh>();
        front.AddComponent<StuntsMax_to_3DText>().Stunt_number = 4;
        Frames(2);
        Assert.Equal("(30/30)", totals[0].GetComponent<TextMesh>().text);
        Assert.Equal("(2/30)", totals[1].GetComponent<TextMesh>().text);
        Assert.Equal("(0/30)", totals[2].GetComponent<TextMesh>().text);
        // 60 is the saved 10 plus the 50 points of the 30/30 achievement, reported while signed
        // in.
        Assert.Equal(60, Game.pontos);
        Assert.Equal("60", points.GetComponent<TextMesh>().text);
        Assert.Equal("Max Rear Wheeling (sec): 3", rear.GetComponent<TextMesh>().text);
        Assert.Equal("Max Front Flip in a track: 2", front.GetComponent<TextMesh>().text);

        // The 30/30 achievement's 50 points are not given again on a later visit, after a restart either.
        Application.LoadLevel(0);
        Host.Frame();
        Restart();
        MenuCube();
        Tier(32);
        // The tier button and a total are made again so that this visit checks the achievement
        // once more.
        new GameObject("total_1").AddComponent<TextMesh>().gameObject.AddComponent<StarsTotalMainMenu>();
        Host.Frame();
        Assert.Equal(60, Game.pontos);

        Application.LoadLevel(31);
        Host.Frame();
        GameObject subtotal = new GameObject("subtotal");
        subtotal.AddComponent<TextMesh>();
        subtotal.AddComponent<Star_subtotal_to_3DText>();
        MenuCube();
        Level(1);
        Level(2);
        Frames(2);
        // Levels 1 and 2 show 6 of 30, three stars each from their saved 20 s times.
        Assert.Equal("(6/30)", subtotal.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void The_upgrade_screen_pulses_its_button_which_opens_the_store_and_exit_quits()
    {
        Fresh();
        GameObject upgrade = new GameObject("upgrade");
        upgrade.AddComponent<UpgradeButton>();
        GameObject exit = new GameObject("exit");
        exit.AddComponent<UpgradeButton>().isExitButton = true;
        // After 56 frames the upgrade button has grown to 1.1, and 50 more bring it back to 1; the
        // exit button never pulses.
        Frames(56);
        Assert.Equal(1.1f, upgrade.transform.localScale.x, 2);
        Assert.Equal(1.1f, upgrade.transform.localScale.y, 2);
        Frames(50);
        Assert.Equal(1f, upgrade.transform.localScale.x, 2);
        Assert.Equal(new Vector3(1, 1, 1), exit.transform.localScale);

        // Releasing upgrade opens the store without quitting, and releasing exit asks the host to
        // quit.
        upgrade.SendMessage("OnMouseUp");
        Assert.Contains("store", Host.OpenedURL);
        Assert.False(Host.QuitAsked);
        exit.SendMessage("OnMouseUp");
        Assert.True(Host.QuitAsked);
    }
}
