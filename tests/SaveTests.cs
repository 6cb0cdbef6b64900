/*
 * Checks that the XML save handler writes the game's static progress fields to disk and reads them
 * back. Values are set on Game, saved, overwritten, then loaded and compared. The written file is
 * searched for tags named after the fields. A load with no prior save must leave the current
 * values untouched.
 */
using System.IO;
using GlobalNameSpace;
using Xunit;
using static Play;

public class SaveTests
{
    [Fact]
    public void A_saved_run_is_restored_after_the_state_changed()
    {
        Fresh();
        Game.savedProgress_Fase = 4;
        Game.bicicleta = 2;
        Game.pontos = 321;
        Game.faseX_besttime[3] = 31.5f;
        Game.bike2_unlocked = true;
        _GameSaveLoad_Handler.Instance.mySaveToXML();

        // Every saved field is changed before the load, so each assertion can pass only if the
        // load restored it.
        Game.savedProgress_Fase = 1;
        Game.bicicleta = 1;
        Game.pontos = 0;
        Game.faseX_besttime[3] = 0;
        Game.bike2_unlocked = false;
        _GameSaveLoad_Handler.Instance.myLoadFromXML();

        Assert.Equal(4, Game.savedProgress_Fase);
        Assert.Equal(2, Game.bicicleta);
        Assert.Equal(321, Game.pontos);
        Assert.Equal(31.5f, Game.faseX_besttime[3]);
        Assert.True(Game.bike2_unlocked);
    }

    [Fact]
    public void The_file_tags_are_the_field_names()
    {
        string file = Fresh();
        Game.faseX_besttime[3] = 31.5f;
        _GameSaveLoad_Handler.Instance.mySaveToXML();
        string xml = File.ReadAllText(file);
        Assert.Contains("<fase3_besttime>31.5</fase3_besttime>", xml);
        Assert.Contains("<UserCurrentFase>1</UserCurrentFase>", xml);
    }

    [Fact]
    public void A_load_with_no_file_keeps_the_defaults()
    {
        Fresh();
        Game.pontos = 7;
        _GameSaveLoad_Handler.Instance.myLoadFromXML();
        Assert.Equal(7, Game.pontos);
        // The level stays at its starting value 1 because nothing was saved to replace it.
        Assert.Equal(1, Game.savedProgress_Fase);
    }
}
