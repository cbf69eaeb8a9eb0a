/*
 * Tests the sign-in, leaderboard and cloud-save flow of the IdnetSample1 component on id_plugin,
 * from the main menu and from the arena's death screen. The idnet command names who will sign in;
 * clicking 1300 460 on the menu opens the login form, which then logs in that user, or closes
 * unanswered when no name was given. Results are read from Idnet.User, from labels drawn and from
 * Engine.Logs, where the plugin's messages and leaderboard listings land.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IdnetTests
{
    static IdnetSample1 Plugin { get { return Play.Get<IdnetSample1>("id_plugin"); } }

    static void LogIn(string name) { Play.Run("idnet " + name, "click 1300 460", "frames 2"); }

    [Fact]
    public void LoginShowsTheWelcome()
    {
        Play.Menu();
        LogIn("Ann");
        Assert.True(Idnet.User.LoggedIn());
        Assert.True(Play.Drawn("Ann!") && Play.Drawn("Welcome,\n\n\n"));
        Assert.False(Play.Drawn("button_login"));
    }

    [Fact]
    public void ClosingTheLoginFormChangesNothing()
    {
        Play.Menu();
        Play.Run("click 1300 460", "frames 1");
        Assert.False(Idnet.User.LoggedIn());
        Assert.True(Play.Logged("User decided not to login."));
        Assert.True(Play.Drawn("button_login"));
        // A tap at the same point counts again, as Input.Tap also presses mouse0, so the refusal
        // is logged twice.
        Play.Run("tap 1300 460");
        Assert.Equal(2, Engine.Logs.Count(l => l == "User decided not to login."));
    }

    [Fact]
    public void HighscoreShowsTheLeaderboardBestFirst()
    {
        Play.Menu();
        LogIn("Ann");
        // Scores are posted 3 then 9, yet the listing puts 9 first; it is second to last because
        // the close message is logged after it.
        Play.Run("send id_plugin PostScoreExampleCode 3", "send id_plugin PostScoreExampleCode 9", "click 1300 404.7");
        Assert.Equal("Leaderboard: 1. Ann 9, 2. Ann 3", Engine.Logs[Engine.Logs.Count - 2]);
        Assert.True(Play.Logged("User has seen and closed Leaderboard."));
    }

    /// <summary>
    /// 100 damage is all of the player's starting 100 health.
    /// </summary>
    static void Die()
    {
        Play.Run("send Player applyDamage 100", "frames 1");
    }

    [Fact]
    public void DeathWithoutLoginShowsTheBoardThenAsksForLoginAndPosts()
    {
        Play.Arena();
        Die();
        // Dying without login adds a Rigidbody to the camera, opens the end menu with submit,
        // leaderboard and replay but no settings, and lists the board once without posting.
        Assert.NotNull(Camera.main.GetComponent<Rigidbody>());
        Assert.True(GameObject.Find("end_menu").activeSelf);
        Play.Run("frames 20");
        Assert.True(Play.Drawn("button_submit") && Play.Drawn("button_leaderboard") && Play.Drawn("button_replay"));
        Assert.Null(GameObject.Find("button_settings"));
        Assert.Equal(385, Engine.Drawn.Single(d => d.what == "button_menu").rect.y, 0);
        Assert.Equal(1, Engine.Logs.Count(l => l.StartsWith("Leaderboard:")));
        Assert.False(Play.Logged("Posted highscore successfully: 0"));
        // Tapping 1300 500 opens the board again.
        Play.Run("tap 1300 500");
        Assert.Equal(2, Engine.Logs.Count(l => l.StartsWith("Leaderboard:")));

        // Submitting after naming Zed signs in, posts the score of 0 kills and then opens the
        // board.
        Play.Run("idnet Zed", "click 1300 340", "frames 5");
        Assert.True(Play.Logged("Posted highscore successfully: 0"));
        Play.Run("frames 170");
        Assert.True(Play.Logged("Leaderboard: 1. Zed 0"));

        // Replay at 180 330 restores full health and takes the camera's Rigidbody off.
        Play.Run("click 180 330", "frames 1");
        Assert.Equal(100, Play.Get<weapon_controller>("Player").hp);
        Assert.Null(Camera.main.GetComponent<Rigidbody>());
    }

    [Fact]
    public void DeathWhenLoggedInPostsTheKillsAndOpensTheBoard()
    {
        Play.Menu();
        LogIn("Ann");
        Play.Run("click 180 330", "frames 40");
        var prefab = Play.Get<zombie_spawner>("zombie_spawner").zombie;
        Object.Instantiate(prefab, new Vector3(0, 0, 4), Quaternion.identity);
        // The one kill before death is the posted score; the board opens 19 frames after death,
        // not before.
        Play.Run("frames 1", "click 750 450", "frames 2");
        Die();
        Assert.True(Play.Logged("Posted highscore successfully: 1"));
        Play.Run("frames 18");
        Assert.False(Play.Logged("open_leaderboard"));
        Play.Run("frames 1");
        Assert.True(Play.Logged("open_leaderboard"));
        Assert.True(Play.Logged("Leaderboard: 1. Ann 1"));
    }

    [Fact]
    public void RememberedSessionLogsInAndStateReachesTheButtons()
    {
        Play.Menu();
        // With no session remembered yet, the automatic login on the first menu is cancelled.
        Assert.True(Play.Logged("User cancelled AutoLogin."));
        LogIn("Ann");
        // After Restart the login made before is used automatically, and the arena HUD puts the
        // name before the health.
        Play.Restart();
        Assert.True(Play.Logged("Auto login success. Nickname: Ann Email: ann@example.com"));
        Assert.True(Play.Drawn("Ann!"));
        Play.Run("click 180 330", "frames 3");
        Assert.True(Play.Drawn("Ann:100hp"));
        // Holding f10, d and s together for one frame logs out, after which the HUD shows health
        // alone.
        Play.Run("hold f10+d+s 1");
        Assert.False(Idnet.User.LoggedIn());
        Assert.True(Play.Logged("User logged out successfully."));
        Play.Run("frames 2");
        Assert.True(Play.Drawn("100hp"));
    }

    [Fact]
    public void CloudDataKeepsTheBestAndLoadsBack()
    {
        Play.Menu();
        LogIn("Ann");
        // Stars for levels 0 to 20, clear level 4 and last completed 4 are the local state to
        // upload.
        for (int i = 0; i < 21; i++) PlayerPrefs.SetString("star_level" + i, "1");
        PlayerPrefs.SetString("level_clear", "4");
        PlayerPrefs.SetString("last_completed", "4");
        var plugin = Plugin;
        plugin.rewrite_data();
        // Saving keeps the best: level 3 rises from 1 to 2.5, level 4 stays at 1 though 0.5 was
        // saved, and progress 3 leaves level_clear at 4 yet sets last_completed to 3.
        plugin.save_score(new Vector2(3, 2.5f));
        plugin.save_score(new Vector2(4, 0.5f));
        plugin.save_progress(3);
        // Local prefs are wiped so that everything read back comes from the cloud data.
        PlayerPrefs.DeleteAll();
        plugin.load_my_data();
        Assert.Equal(new[] { "2.5", "1", "1", "4", "3" }, new[] { "star_level3", "star_level4", "star_level20", "level_clear", "last_completed" }.Select(PlayerPrefs.GetString));
        // Progress 5 is above the saved clear level, so both values become 5.
        plugin.save_progress(5);
        plugin.load_my_data();
        Assert.Equal(("5", "5"), (PlayerPrefs.GetString("level_clear"), PlayerPrefs.GetString("last_completed")));
    }

    [Fact]
    public void CloudDataWithoutLoginLogsEachFailure()
    {
        Play.Menu();
        Plugin.load_my_data();
        // 23 failures are one per key read: 21 star levels, level_clear and last_completed.
        Assert.Equal(23, Engine.Logs.Count(l => l.StartsWith("error: Get failed for '")));
        Assert.True(Play.Logged("error: Get failed for 'last_completed'"));
        Plugin.PostScoreExampleCode(7);
        Assert.True(Play.Logged("Posting highscore failed."));
    }
}
