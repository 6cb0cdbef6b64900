/*
 * Drives whole level scenes frame by frame and checks the gameplay scripts through what they
 * change: HUD text, hinge motors, centre of mass, camera, sounds, time scale and the loaded scene.
 * Each test starts with Fresh and builds a TrackScene. It then feeds mouse buttons, keys, touches,
 * velocities or collisions and advances frames before asserting, so the asserted numbers depend on
 * how many frames have run.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Play;

public class TrackTests
{
    [Fact]
    public void HUD_shows_speed_times_score_and_starts_paused()
    {
        Fresh();
        Saved(earlier =>
        {
            earlier.faseX_besttime[1] = 75.37f;
            earlier.pontos = 12;
        });

        TrackScene track = new TrackScene();
        // A newly built level starts paused at time scale 0 until Acc is pressed.
        Assert.Equal(0, Time.timeScale);
        track.Ride(20);
        Host.Frame();
        // The speed shows three times the velocity, so Ride(20) reads 60 Km/h.
        Assert.Equal("Speed: 60 Km/h", Shown("Speed"));
        Assert.Equal("Best Time: 01:15:03", Shown("Best Time"));
        Assert.Equal("Score: 12 points", Shown("Score"));
        Assert.Equal("Your Time: 00:00:00", Shown("Your Time"));

        Mouse(EventType.MouseDown, "Acc");
        Frames(101);
        Assert.Equal("Your Time: 00:02:00", Shown("Your Time"));
        // Setting flagConcluido marks the level finished and stops the clock, so 50 more frames
        // leave it at 00:02:00.
        Game.flagConcluido = true;
        Frames(50);
        Assert.Equal("Your Time: 00:02:00", Shown("Your Time"));

        // The 250 km/h achievement gives its 100 points once, however long the speed lasts.
        Social.localUser.Authenticate(signedIn => { });
        // Ride(90) reads as 270 Km/h, above 250, so the score goes from 12 to 112 and stays there
        // over three frames.
        track.Ride(90);
        Frames(3);
        Assert.Equal("Score: 112 points", Shown("Score"));
    }
}

public class ControlTests
{
    [Fact]
    public void Acc_ramps_the_rear_motor_resumes_time_and_its_release_stops_it()
    {
        Fresh();
        TrackScene track = new TrackScene();
        HingeJoint motor = track.rearWheel.GetComponent<HingeJoint>();
        Mouse(EventType.MouseDown, "Acc");
        // Pressing Acc turns the rear motor on at 100 at once; each frame then adds 5, so 10
        // frames give 150 and 300 frames reach the 1000 limit.
        Assert.True(motor.useMotor);
        Assert.Equal(100, motor.motor.targetVelocity);
        Frames(10);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.acelerando);
        Assert.Equal(150, motor.motor.targetVelocity);
        Frames(300);
        Assert.Equal(1000, motor.motor.targetVelocity);
        Mouse(EventType.MouseUp, "Acc");
        Host.Frame();
        // Releasing Acc switches the motor off instead of leaving it at its last target.
        Assert.False(motor.useMotor);
        Assert.False(Game.acelerando);
    }

    [Fact]
    public void Bike_4_ramps_by_15_to_its_cap_and_Break_holds_the_motor_at_0()
    {
        Fresh();
        Game.bicicleta = 4;
        TrackScene track = new TrackScene();
        HingeJoint motor = track.rearWheel.GetComponent<HingeJoint>();
        Mouse(EventType.MouseDown, "Acc");
        Host.Frame();
        // Bike 4 adds 15 per frame from the same 100 start, so one frame gives 115; after 400 more
        // it sits at 5005.
        Assert.Equal(115, motor.motor.targetVelocity);
        Frames(400);
        Assert.Equal(5005, motor.motor.targetVelocity);
        Mouse(EventType.MouseUp, "Acc");
        Mouse(EventType.MouseDown, "Break");
        Host.Frame();
        // Break keeps the motor on with target 0, holding the wheel, and only its release turns
        // the motor off.
        Assert.True(motor.useMotor);
        Assert.Equal(0, motor.motor.targetVelocity);
        Mouse(EventType.MouseUp, "Break");
        Assert.False(motor.useMotor);
    }

    [Fact]
    public void Leaning_turns_the_frame_and_moves_its_centre_of_mass_until_release()
    {
        Fresh();
        TrackScene track = new TrackScene();
        Transform frame = track.frame.transform;
        Click("Acc");
        Mouse(EventType.MouseDown, "Lean Forward");
        Frames(2);
        // Lean Forward moves the centre of mass to (2, 2, 0) and turns the frame by -3 degrees per
        // frame, so two frames give -6.
        Assert.Equal(new Vector3(2, 2, 0), track.frame.rigidbody.centerOfMass);
        Assert.Equal(-6, frame.eulerAngles.z);
        Mouse(EventType.MouseUp, "Lean Forward");
        // Releasing the button puts the centre of mass back at (0, -2, 0) without another frame.
        Assert.Equal(new Vector3(0, -2, 0), track.frame.rigidbody.centerOfMass);

        float leaned = frame.eulerAngles.z;
        Host.Key(KeyCode.A, true);
        Frames(3);
        // Key A leans back, with centre of mass (-2, 2, 0) and +3 degrees per frame, so three
        // frames give +9.
        Assert.Equal(new Vector3(-2, 2, 0), track.frame.rigidbody.centerOfMass);
        Assert.Equal(leaned + 9, frame.eulerAngles.z);
        Host.Key(KeyCode.A, false);
        Host.Frame();
        Host.Key(KeyCode.D, true);
        Frames(2);
        // The frame after releasing A adds no turn, and D turns -3 per frame, so two frames take
        // +9 down to +3.
        Assert.Equal(leaned + 3, frame.eulerAngles.z);
    }

    [Fact]
    public void A_touch_on_Acc_accelerates_and_the_engine_sound_follows_speed()
    {
        Fresh();
        TrackScene track = new TrackScene();
        // A touch beginning at (934, 75) lands on the Acc button and acts like pressing it.
        Host.AddTouch(new Touch { position = new Vector2(934, 75), phase = TouchPhase.Began });
        Frames(2);
        Assert.True(Game.acelerando);
        Assert.True(track.rearWheel.GetComponent<HingeJoint>().useMotor);

        AudioSource engine = track.rearWheel.audio;
        track.Ride(25);
        Frames(2);
        Assert.True(engine.isPlaying);
        // Engine volume follows speed: 0.5 at 25, and 0.4, to three decimals, after ten frames at
        // 10.
        Assert.Equal(0.5f, engine.volume);
        track.Ride(10);
        Frames(10);
        Assert.Equal(0.4f, engine.volume, 3);

        // A second finger leans while the first holds Acc; the first then slides off Acc and lifts.
        Host.AddTouch(new Touch { position = new Vector2(934, 75), phase = TouchPhase.Stationary });
        // Finger 1 at (220, 75) leans forward and gives the same centre of mass as the Lean
        // Forward button.
        Host.AddTouch(new Touch { fingerId = 1, position = new Vector2(220, 75), phase = TouchPhase.Began });
        Host.Frame();
        Assert.Equal(new Vector3(2, 2, 0), track.frame.rigidbody.centerOfMass);
        Host.AddTouch(new Touch { position = new Vector2(600, 300), phase = TouchPhase.Moved });
        Host.Frame();
        // Sliding finger 0 off the button keeps acceleration on; only its Ended phase stops it and
        // switches the rear motor off.
        Assert.True(Game.acelerando);
        Host.AddTouch(new Touch { position = new Vector2(600, 300), phase = TouchPhase.Ended });
        Frames(2);
        Assert.False(Game.acelerando);
        Assert.False(track.rearWheel.GetComponent<HingeJoint>().useMotor);
    }
}

public class RiderTests
{
    [Fact]
    public void Pedals_follow_speed_below_11_while_accelerating()
    {
        Fresh();
        TrackScene track = new TrackScene();
        HingeJoint pedal = track.pedals.GetComponent<HingeJoint>();
        track.Ride(10);
        Mouse(EventType.MouseDown, "Acc");
        Frames(3);
        Assert.True(pedal.useMotor);
        // Below speed 11 the pedal motor runs at 500 while Acc is held; at 12 it keeps that value,
        // and releasing Acc turns it off.
        Assert.Equal(500, pedal.motor.targetVelocity);
        track.Ride(12);
        Frames(2);
        Assert.Equal(500, pedal.motor.targetVelocity);
        Mouse(EventType.MouseUp, "Acc");
        Frames(2);
        Assert.False(pedal.useMotor);
    }

    [Fact]
    public void Camera_follows_the_rider_zooms_with_speed_and_frames_the_flag_after_the_finish()
    {
        Fresh();
        TrackScene track = new TrackScene();
        Transform camera = track.camera.transform;
        track.Ride(10);
        Mouse(EventType.MouseDown, "Acc");
        Frames(100);
        // While riding, the camera stays 7 units ahead of the rider's body in x and zooms out
        // beyond size 5.
        Assert.Equal(track.body.transform.position.x + 7, camera.position.x, 3);
        Assert.True(track.camera.camera.orthographicSize > 5);
        Game.flagConcluido = true;
        Host.Frame();
        // After the finish it moves to x 408, three past the flag pole built at lineX + 5 = 405,
        // and its size returns to 5.
        Assert.Equal(new Vector3(408, 4.9f, -15), camera.position);
        Assert.Equal(5, track.camera.camera.orthographicSize);
    }

    [Fact]
    public void Parallax_offset_grows_by_speed_over_300_times_its_factor_each_frame()
    {
        Fresh();
        TrackScene track = new TrackScene();
        GameObject sky = new GameObject("fundo");
        sky.AddComponent<Renderer>();
        sky.AddComponent<MyParallaxBackground>().speed = 3;
        track.Ride(30);
        Frames(2);
        float before = sky.renderer.material.mainTextureOffset.x;
        Host.Frame();
        // The offset grows each frame by speed / 300 times the factor: 30 / 300 × 3 = 0.3.
        Assert.Equal(before + 0.3f, sky.renderer.material.mainTextureOffset.x, 4);
    }

    [Fact]
    public void A_light_hit_scrapes_for_1_s_and_a_hard_one_breaks_the_rider_off_the_bike()
    {
        Fresh();
        TrackScene track = new TrackScene();
        Click("Acc");
        track.Hit(5);
        // A hit at 5 plays the scrape sound. The sound is still playing after 45 frames and has
        // stopped by 55, and the rider does not fall.
        Frames(45);
        Assert.True(track.head.audio.isPlaying);
        Frames(10);
        Assert.False(track.head.audio.isPlaying);
        Assert.False(Game.caiu);

        track.Ride(20);
        track.Hit(12);
        Host.Frame();
        // A hit at 12 while riding at 20 crashes. Every hinge joint is removed except the limited
        // one of the hand's two, and the frame returns to the origin with zero velocity.
        Assert.True(Game.caiu);
        Assert.Empty(track.rearWheel.GetComponents<HingeJoint>());
        Assert.Empty(track.frontWheel.GetComponents<HingeJoint>());
        Assert.Empty(track.body.GetComponents<HingeJoint>());
        Assert.Empty(track.pedals.GetComponents<HingeJoint>());
        Assert.True(Assert.Single(track.hand.GetComponents<HingeJoint>()).useLimits);
        Assert.Equal(new Vector3(0, 0, 0), track.frame.transform.position);
        Assert.Equal(0, track.frame.rigidbody.velocity.magnitude);
    }

    [Fact]
    public void Bike_5_crashes_only_above_40()
    {
        Fresh();
        Game.bicicleta = 5;
        TrackScene track = new TrackScene();
        // Bike 5 survives a hit at 12, which would crash the default bike, and crashes at 41.
        track.Hit(12);
        Host.Frame();
        Assert.False(Game.caiu);
        track.Hit(41);
        Host.Frame();
        Assert.True(Game.caiu);
    }
}

public class PauseTests
{
    [Fact]
    public void Pause_stops_time_and_sound_and_Resume_goes_on()
    {
        Fresh();
        TrackScene track = new TrackScene();
        Assert.Equal("Level 1", track.levelX.GetComponent<TextMesh>().text);
        track.Ride(25);
        Click("Acc");
        Frames(2);
        Assert.True(track.rearWheel.audio.isPlaying);
        Mouse(EventType.MouseDown, "Pause");
        Host.Frame();
        Assert.NotNull(Shown(" - Game Paused - "));
        Assert.Equal(0, Time.timeScale);
        // Pausing stops every audio source in the scene, not only the engine.
        Assert.DoesNotContain((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource)), audio => audio.isPlaying);
        // At 19 nothing starts the engine sound again, so only Resume can.
        track.Ride(19);
        Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Shown(" - Game Paused - "));
        // Resume sets time scale back to 1, hides the pause window and restarts the engine sound.
        Assert.True(track.rearWheel.audio.isPlaying);
    }

    /// <summary>
    /// Restart reloads the level's own scene. Menu loads a scene by level tier: 31 for level 1, 32
    /// for 15 and 33 for 25. Either button restores time scale 1 and removes the banner the level
    /// loaded.
    /// </summary>
    [Theory]
    [InlineData(1, "Restart", 1)]
    [InlineData(1, "Menu", 31)]
    [InlineData(15, "Menu", 32)]
    [InlineData(25, "Menu", 33)]
    public void Pause_buttons_load_the_level_or_its_tier_menu(int level, string button, int scene)
    {
        Fresh();
        int banners = BannerView.Loaded;
        new TrackScene(level);
        // Building the level loads exactly one banner.
        Assert.Equal(banners + 1, BannerView.Loaded);
        Mouse(EventType.MouseDown, "Pause");
        Host.Frame();
        Click(button);
        Assert.Equal(scene, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(banners, BannerView.Loaded);
    }

    [Fact]
    public void The_crash_window_opens_3_s_after_a_crash_in_slow_motion()
    {
        Fresh();
        TrackScene track = new TrackScene();
        Click("Acc");
        track.Hit(12);
        // The crash window is not shown 140 frames after the crash but is by 160, and it runs time
        // at 0.25.
        Frames(140);
        Assert.Null(Shown(" - You crashed - "));
        Frames(20);
        Assert.NotNull(Shown(" - You crashed - "));
        Assert.Equal(0.25f, Time.timeScale);
        Click("Restart");
        Assert.Equal(1, Application.loadedLevel);
        // Restart from the crash window loads scene 1 and restores normal time.
        Assert.Equal(1, Time.timeScale);
    }
}

public class SortingAndSpriteTests
{
    [Fact]
    public void SortOrder_gives_the_renderer_its_layer_and_order()
    {
        Fresh();
        GameObject tree = new GameObject("arvore");
        tree.AddComponent<Renderer>();
        SortOrder order = tree.AddComponent<SortOrder>();
        order.sortingLayerName = "Front";
        order.sortingOrder = 3;
        // One frame lets SortOrder copy its layer name and order onto the renderer.
        Host.Frame();
        Assert.Equal("Front", tree.renderer.sortingLayerName);
        Assert.Equal(3, tree.renderer.sortingOrder);
    }

    [Fact]
    public void SpriteCollection_finds_a_sprite_of_the_sheet_by_name()
    {
        Fresh();
        // The sheet is a folder of empty png files under Resources in a temporary data path.
        // GetSprite returns the one whose file name, without its extension, matches.
        Application.dataPath = System.IO.Directory.CreateTempSubdirectory("data").FullName;
        string sheet = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.dataPath, "Resources", "bikes")).FullName;
        foreach (string name in new[] { "bike_1.png", "bike_2.png", "bike_3.png" }) System.IO.File.WriteAllBytes(System.IO.Path.Combine(sheet, name), new byte[0]);
        Assert.Equal("bike_2", new SpriteCollection("bikes").GetSprite("bike_2").name);
    }
}
