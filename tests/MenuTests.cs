/*
 * Drives the menu the way a player would, using Play's command strings: clicks and taps at screen
 * coordinates, frame advances, key presses and messages sent to named objects. After each step,
 * the tests check PlayerPrefs, AudioListener volume, the loaded level, tagged objects, and what
 * Engine recorded as drawn or opened. Every test begins with Play.Menu, which clears PlayerPrefs
 * before booting, so no stored state carries over between tests. The "frames" steps give spawned
 * panels and fades time to appear before the next click.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayLoadsTheArenaAndSoundStartsOn()
    {
        Play.Menu();
        // A first start stores sound as on, both as the string "1" under sound1 and as the int 1
        // under sound.
        Assert.Equal(("1", 1), (PlayerPrefs.GetString("sound1"), PlayerPrefs.GetInt("sound")));
        Play.Run("click 180 330");
        Assert.Equal("zm_arena", Application.loadedLevelName);
    }

    [Fact]
    public void AStoredSoundOffStartsTheMenuMuted()
    {
        Play.Menu();
        // The sound toggle writes 0 to PlayerPrefs, and Restart keeps PlayerPrefs, so the next
        // boot reads it and starts muted.
        Play.Run("click 180 440", "frames 5", "click 750 408");
        Play.Restart();
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void SettingsPanelTogglesAndBlocksTheMenu()
    {
        Play.Menu();
        // A second click on the settings button leaves exactly one panel, not two.
        Play.Run("click 180 440", "frames 5", "click 180 440");
        Assert.Single(GameObject.FindGameObjectsWithTag("tag_settings"));
        Assert.Equal("setting_set(Clone)", GameObject.FindGameObjectWithTag("tag_settings").name);

        // While the panel is open, the play button underneath does not load the arena.
        Play.Run("click 180 330");
        Assert.Equal("zm_menu", Application.loadedLevelName);

        Play.Run("click 750 300");
        Assert.True(Screen.fullScreen);
        // One frame lets the sound button redraw, where half alpha marks sound as off.
        Play.Run("click 750 408", "frames 1");
        Assert.Equal((0f, 0), (AudioListener.volume, PlayerPrefs.GetInt("sound")));
        Assert.Equal(0.5f, Engine.Drawn.Single(d => d.what == "button_sound").color.a);
        Play.Run("click 750 408");
        Assert.Equal((1f, 1), (AudioListener.volume, PlayerPrefs.GetInt("sound")));

        // The close button removes the panel after a frame.
        Play.Run("click 750 516", "frames 1");
        Assert.Null(GameObject.FindGameObjectWithTag("tag_settings"));

        // A tap presses once, and only the button drawn under it.
        Play.Run("tap 180 440", "frames 5", "tap 750 400");
        Assert.Equal(0f, AudioListener.volume);
        // This tap closes the panel without also toggling sound, so volume stays at 0.
        Play.Run("tap 750 480", "frames 1");
        Assert.Null(GameObject.FindGameObjectWithTag("tag_settings"));
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void AuthorsSplashFadesAndGoes()
    {
        Play.Menu();
        // The splash is fully opaque after 90 frames, has faded into the 0.7 to 0.95 range 20
        // frames later, and is gone after another 90.
        Play.Run("click 180 550", "frames 90");
        Assert.Equal(1f, Engine.Drawn.Single(d => d.what == "author").color.a);
        Play.Run("frames 20");
        Assert.InRange(Engine.Drawn.Single(d => d.what == "author").color.a, 0.7f, 0.95f);
        Play.Run("frames 90");
        Assert.Null(GameObject.Find("author(Clone)"));
        Assert.False(Play.Drawn("author"));
        // Tapping again spawns exactly one new splash.
        Play.Run("tap 180 590", "frames 1");
        Assert.Single(Engine.Drawn, d => d.what == "author");
    }

    [Fact]
    public void PortalLinksOpen()
    {
        Play.Menu("http://example.org/games/zombies");
        Play.Run("click 150 780", "click 1300 660", "send WebCheckGameObject ClickedLogo", "send WebCheckGameObject ClickedPreLoader");
        Assert.Equal(new[]
        {
            "http://www.y8.com/?utm_source=example.org&utm_medium=g_moregames&utm_campaign=",
            "http://www.id.net",
            "http://www.y8.com/?utm_source=example.org&utm_medium=g_menulogo&utm_campaign=",
            "http://www.y8.com/?utm_source=example.org&utm_medium=g_prelogo&utm_campaign=",
        }, Engine.OpenedUrls);
        // A tap opens exactly one more link, taking the count from 4 to 5.
        Play.Run("tap 150 780");
        Assert.Equal(5, Engine.OpenedUrls.Count);
    }

    [Fact]
    public void AnIgnoredDomainHidesMoreGamesAndOpensNoPortalLink()
    {
        // On this domain, the more-games and logo actions open nothing, and only the other link
        // opens.
        Play.Menu("https://www.y8.com/games/zombies");
        Play.Run("click 150 780", "send WebCheckGameObject ClickedMoreGames", "send WebCheckGameObject ClickedLogo", "click 1300 660");
        Assert.Equal(new[] { "http://www.id.net" }, Engine.OpenedUrls);
        Assert.False(Play.Drawn("new_games"));
        Assert.True(Play.Drawn("y8_logo"));
        // DomainName keeps only the host, without scheme or path.
        Assert.Equal("www.y8.com", Play.Get<WebCheckGameObject>("WebCheckGameObject").DomainName);
    }

    [Fact]
    public void TitleAndThePersistingObjectsSurviveTheArenaWithoutCopies()
    {
        Play.Menu();
        Assert.True(Play.Drawn("title"));
        var plugin = GameObject.Find("id_plugin");
        // The object must be the same instance in the arena, not a copy.
        Play.Run("click 180 330", "frames 5");
        Assert.Same(plugin, GameObject.Find("id_plugin"));
        Assert.NotNull(GameObject.Find("WebCheckGameObject"));
        // After returning to the menu, each persisting tag still matches exactly one object.
        Play.Run("key p", "frames 10", "click 180 520", "frames 2");
        Assert.Equal("zm_menu", Application.loadedLevelName);
        Assert.Single(GameObject.FindGameObjectsWithTag("tag_idplugin"));
        Assert.Single(GameObject.FindGameObjectsWithTag("tag_web_check"));
        Assert.Same(plugin, GameObject.Find("id_plugin"));
    }
}
