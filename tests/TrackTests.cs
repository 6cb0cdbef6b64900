using GlobalNameSpace;
using UnityEngine;
using Xunit;
using static Play;

public class TrackTests
{
    [Fact]
    public void HUD_shows_speed_times_score_and_starts_paused()
    {
        Fresh();
        Game.faseX_besttime[1] = 75.37f;
        Game.pontos = 12;
        _GameSaveLoad_Handler.Instance.mySaveToXML();
        Game.faseX_besttime[1] = 0;
        Game.pontos = 0;

        TrackScene track = new TrackScene();
        Assert.Equal(0, Time.timeScale);
        track.Ride(20);
        Host.Frame();
        Assert.Equal("Speed: 60 Km/h", Shown("Speed"));
        Assert.Equal("Best Time: 01:15:03", Shown("Best Time"));
        Assert.Equal("Score: 12 points", Shown("Score"));
        Assert.Equal("Your Time: 00:00:00", Shown("Your Time"));

        Mouse(EventType.MouseDown, "Acc");
        Frames(101);
        Assert.Equal("Your Time: 00:02:00", Shown("Your Time"));
        Game.flagConcluido = true;
        Frames(50);
        Assert.Equal("Your Time: 00:02:00", Shown("Your Time"));
    }
}
