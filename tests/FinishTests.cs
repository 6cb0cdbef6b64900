using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class FinishTests
{
    [Fact]
    public void A_20_s_run_on_level_1_gives_3_stars_a_record_its_points_and_a_save()
    {
        string save = Fresh();
        // Sets level 1's three-star threshold to 26 so that the 20 s ride below reaches three
        // stars.
        Game.faseX_3stars_time[1] = 26;
        Game.pontos_stunts = 5;
        TrackScene track = new TrackScene();
        track.RideToFinish(20);
        Assert.True(Game.flag_3_stars);
        Assert.True(Game.flag_newRecord);
        Assert.Equal(20, Game.faseX_besttime[1], 1);
        // The total is the 58 points this finish earned plus the 5 stunt points set above, the
        // same split the screen line shows.
        Assert.Equal(58 + 5, Game.pontos);
        Assert.Equal(2, Game.savedProgress_Fase);
        // The best time must reach the save file as well as the shared state.
        Assert.Contains("<fase1_besttime>20", File.ReadAllText(save));
        Assert.NotNull(Shown(" - Finish - "));
        Assert.Equal("Points Earned: 58 + 5", Shown("Points Earned"));
        // No next-star line is expected once all three stars are earned.
        Assert.Null(Shown("Time for next star"));
        Click("Next Level");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void A_slower_later_run_gives_1_star_no_record_and_only_the_stunt_points()
    {
        Fresh();
        Game.faseX_3stars_time[1] = 26;
        Game.pontos_stunts = 5;
        // The first run sets level 1's record, so the second run below cannot beat it.
        new TrackScene(1, 40).RideToFinish(16);
        Click("Restart");
        new TrackScene(1, 400).RideToFinish(400f / 33.3f);
        Assert.True(Game.flag_1_stars);
        Assert.False(Game.flag_newRecord);
        Assert.Equal(2.5, Game.faseX_besttime[1], 1);
        // The total keeps the first run's 76 and adds 5 stunt points per run, while the slower
        // run's finish earns 0.
        Assert.Equal(76 + 5 + 5, Game.pontos);
        Assert.Equal("Points Earned: 0 + 5", Shown("Points Earned"));
        Assert.Equal("Time for next star: 00:31:02", Shown("Time for next star"));
    }

    /// <summary>
    /// Level 9's Next Level goes to scene 0 rather than 10, and Menu goes to scene 31.
    /// </summary>
    [Theory]
    [InlineData(1, "Restart", 1)]
    [InlineData(1, "Menu", 31)]
    [InlineData(8, "Next Level", 9)]
    [InlineData(9, "Next Level", 0)]
    public void Finish_buttons_restart_go_to_the_menu_or_on_to_a_level_the_version_allows(int level, string button, int scene)
    {
        string save = Fresh();
        new TrackScene(level, 40).RideToFinish(20);
        // With the save deleted after the finish, File.Exists below shows whether the button
        // itself saved, which only Menu is expected to do.
        File.Delete(save);
        Click(button);
        Assert.Equal(scene, Application.loadedLevel);
        Assert.Equal(button == "Menu", File.Exists(save));
    }

    /// <summary>
    /// Builds a star slot with the audio source and StarsJumpUp the finish expects; number picks
    /// the slot and earned says whether its star was won.
    /// </summary>
    static GameObject Slot(int number, bool earned)
    {
        GameObject slot = new GameObject("estrela_" + number);
        slot.AddComponent<AudioSource>();
        StarsJumpUp star = slot.AddComponent<StarsJumpUp>();
        star.star_number = number;
        star.star_YES = earned;
        return slot;
    }

    [Fact]
    public void At_a_3_star_finish_the_earned_slot_rises_turns_and_sounds_once()
    {
        Fresh();
        Game.faseX_3stars_time[1] = 26;
        TrackScene track = new TrackScene();
        // An earned and an unearned slot 3, plus an earned slot 4, show that only earned slots
        // move.
        GameObject earned = Slot(3, true), missed = Slot(3, false), record = Slot(4, true);
        track.RideToFinish(20);
        Frames(50);
        // After 50 frames the earned slot is partway up, and after 150 it has settled at 25 having
        // turned a full 360 degrees.
        Assert.InRange(earned.transform.position.y, 1, 24);
        Frames(100);
        Assert.Equal(25, earned.transform.position.y, 3);
        Assert.Equal(360, earned.transform.eulerAngles.y, 3);
        Assert.True(earned.audio.time > 2);
        Assert.Equal(25, record.transform.position.y, 3);
        // The unearned slot neither moves nor plays its sound.
        Assert.Equal(0, missed.transform.position.y);
        Assert.False(missed.audio.isPlaying);
    }

    [Fact]
    public void A_finish_that_reaches_10_stars_unlocks_bike_2_once_and_a_signed_in_report_adds_100_points()
    {
        string save = Fresh();
        Game.faseX_3stars_time[1] = 26;
        // 6 + 3 stars before, plus the one beginner star this run adds, make the 10 that unlock
        // bike 2.
        Game.beginner_star_total = 6;
        Game.intermediate_star_total = 3;
        Game.back_flip_max_amount = 2;
        // Signing in first lets the achievement reports succeed, which is what adds the 100
        // points.
        Social.localUser.Authenticate(signedIn => { });
        new TrackScene().RideToFinish(400f / 33.3f);
        Frames(20);
        Assert.Equal(7, Game.beginner_star_total);
        Assert.Equal(10, Game.user_total_stars);
        Assert.True(Game.bike2_unlocked);
        // 3 x 26 - 33 for the record, 50 for the first level's achievement, 100 for the bike's.
        Assert.Equal(45 + 50 + 100, Game.pontos);
        Assert.Contains("<pontos>195</pontos>", File.ReadAllText(save));
        Assert.NotNull(Shown(" - Congratulations! - "));
        Click("OK");
        Assert.Null(Shown(" - Congratulations! - "));
    }
}
