/*
 * Drives the zombie arena game through the Play helper and checks the results. Each test loads the
 * menu or the arena and feeds scripted input and frame counts through Play.Run, which runs its
 * commands in the order given. It then reads component fields, Engine.Drawn, Engine.Logs and
 * Play.Drawn. The waits between commands matter: tests wait 40 frames after drawing a weapon
 * before firing, and waves, countdowns and fades are checked by counting frames. The helpers below
 * pick out the player, pitch its camera, unlock weapon slots and place a zombie. The point 750 450
 * is the centre of the stub's 1500 by 900 screen.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class ArenaTests
{
    /// <summary>
    /// Looked up on each use rather than cached, so it reads whatever Play.Get finds at that
    /// moment, also after a level load.
    /// </summary>
    static weapon_controller Player { get { return Play.Get<weapon_controller>("Player"); } }

    /// <summary>
    /// Sets only the camera's pitch, in degrees; a positive angle tips the view downwards, so 8.5,
    /// 9.9 and 18.6 aim ever lower at the zombie from ZombieAt(4).
    /// </summary>
    static void Aim(float down) { GameObject.Find("FirstPersonCharacter").transform.localRotation = Quaternion.Euler(down, 0, 0); }

    /// <summary>
    /// Enables the weapon at each index; the tests then draw it with the key one above the index,
    /// so Own(1) goes with key 2 (the mp5) and Own(4, 5) with keys 5 and 6.
    /// </summary>
    static void Own(params int[] guns) { foreach (var i in guns) Player.weapons[i].enabled = true; }

    /// <summary>
    /// Instantiates the spawner's own zombie prefab at (0, 0, z), outside the wave timing, and runs
    /// one frame so the new zombie has been through a frame before the test reads or changes it.
    /// </summary>
    static zombie_controller ZombieAt(float z)
    {
        var prefab = Play.Get<zombie_spawner>("zombie_spawner").zombie;
        var zombie = (GameObject)Object.Instantiate(prefab, new Vector3(0, 0, z), Quaternion.identity);
        Play.Run("frames 1");
        return zombie.GetComponent<zombie_controller>();
    }

    [Fact]
    public void PistolIsReadyFiresAndReloads()
    {
        Play.Menu();
        // From the menu, a click at 180 330 starts the arena; right after, the pistol is still
        // playing Ready_go and canChange is false.
        Play.Run("click 180 330", "frames 2");
        var wc = Player;
        Assert.Equal(("m1911", "Ready_go", false), (wc.currentWeapon.name, wc.currentModel.GetComponent<Animator>().CurrentState, wc.canChange));
        // After 40 frames the first shot fires: 7 rounds become 6, a muzzle flash appears and the
        // HUD shows clip over reserve as 6/35.
        Play.Run("frames 40", "click 750 450", "frames 1");
        Assert.Equal(6, wc.currentWeapon.clipSize);
        Assert.NotNull(GameObject.Find("muzzle_flash(Clone)"));
        Assert.True(Play.Drawn("6/35"));
        // Six more shots 15 frames apart empty the clip; in the 70 frames after, the empty pistol
        // reloads by itself, 7 from the reserve of 35 leaving 28.
        for (int i = 0; i < 6; i++) Play.Run("frames 15", "click 750 450");
        Play.Run("frames 70");
        Assert.Equal((7, 28), (wc.currentWeapon.clipSize, wc.currentWeapon.clips));
        // One shot and a manual reload top the clip up from 6 to 7 and take only the one round
        // used: 28 becomes 27.
        Play.Run("click 750 450", "frames 15", "key r", "frames 60");
        Assert.Equal((7, 27, true), (wc.currentWeapon.clipSize, wc.currentWeapon.clips, wc.canChange));
        // Slot 1 was never enabled in this test, so key 2 leaves the pistol in hand.
        Play.Run("key 2", "frames 40");
        Assert.Equal("m1911", wc.currentWeapon.name);
        // With no reserve left, reloading does nothing: the clip stays at 6 and canChange comes
        // back true.
        wc.currentWeapon.clips = 0;
        Play.Run("click 750 450", "frames 15", "key r", "frames 60");
        Assert.Equal((6, true), (wc.currentWeapon.clipSize, wc.canChange));
    }

    [Fact]
    public void RifleShotgunAndSniperEachFireTheirWay()
    {
        Play.Arena();
        Own(1, 4, 5);
        // Holding mouse0 for 35 frames keeps the mp5 firing; the range allows for the exact number
        // of shots that fit in those frames.
        Play.Run("key 2", "frames 40", "hold mouse0 35");
        Assert.Equal("mp5", Player.currentWeapon.name);
        Assert.InRange(Player.currentWeapon.clipSize, 25, 27);

        // Key 5 draws the weapon at index 4; four shots 15 frames apart leave 2 rounds.
        Play.Run("frames 20", "key 5", "frames 40");
        for (int i = 0; i < 4; i++) Play.Run("click 750 450", "frames 15");
        Assert.Equal(2, Player.currentWeapon.clipSize);
        // This reload adds rounds one at a time: 20 frames bring 2 up to 3.
        Play.Run("key r", "frames 20");
        Assert.Equal(3, Player.currentWeapon.clipSize);
        // After a further click and 60 frames the clip reads 4 with 22 in reserve, and weapons may
        // be changed again.
        Play.Run("click 750 450", "frames 60");
        Assert.Equal((4, 22, true), (Player.currentWeapon.clipSize, Player.currentWeapon.clips, Player.canChange));

        // Holding mouse1 with the index-5 gun scopes in: the field of view drops under 16,
        // TiltShift comes on, the weapon camera goes off and the scope overlay is drawn.
        Play.Run("key 6", "frames 40", "hold mouse1 10");
        Assert.True(Camera.main.fieldOfView < 16);
        Assert.True(Camera.main.GetComponent<TiltShift>().enabled);
        Assert.False(GameObject.Find("WeaponCamera").GetComponent<Camera>().enabled);
        Assert.True(Play.Drawn("sniper_scope"));
        // Ten frames after mouse1 is released each of these is undone.
        Play.Run("frames 10");
        Assert.True(Camera.main.fieldOfView > 59);
        Assert.False(Camera.main.GetComponent<TiltShift>().enabled);
        Assert.True(GameObject.Find("WeaponCamera").GetComponent<Camera>().enabled);
        // Scoping again and pressing 1 while mouse1 is still held switches to the pistol, which
        // must restore field of view 60, TiltShift off and the weapon camera on, and remove the
        // scope overlay.
        Play.Run("hold mouse1 10", "hold mouse1+1 1");
        Assert.Equal(("m1911", 60f, false, true), (Player.currentWeapon.name, Camera.main.fieldOfView, Camera.main.GetComponent<TiltShift>().enabled, GameObject.Find("WeaponCamera").GetComponent<Camera>().enabled));
        Assert.False(Play.Drawn("sniper_scope"));
    }

    [Fact]
    public void HitsDealDamageByBodyPart()
    {
        Play.Arena();
        var zc = ZombieAt(4);
        // Health far above the 101 of a first-wave zombie keeps it alive, so each drop in health
        // is one hit's damage.
        zc.health = 10000;
        // A level shot at screen centre does 250 (10000 to 9750) and leaves blood; the next test
        // shows that this aim reaches the head.
        Play.Run("click 750 450", "frames 15");
        Assert.Equal(9750, zc.health);
        Assert.NotNull(GameObject.Find("blood(Clone)"));
        // Pitched 8.5 degrees down the hit does 50, and at 18.6 degrees only 25.
        Aim(8.5f);
        Play.Run("click 750 450", "frames 15");
        Assert.Equal(9700, zc.health);
        Aim(18.6f);
        Play.Run("click 750 450", "frames 15");
        Assert.Equal(9675, zc.health);
        Aim(9.9f);
        // Pitch 9.9 and a turn of 5 reach the right hand, which takes 12 (9675 to 9663); the
        // pistol severs nothing, so hand and head stay active.
        Play.Run("turn 5", "click 750 450", "frames 15");
        Assert.Equal(9663, zc.health);
        Assert.True(zc.rightHand.activeSelf && zc.head.activeSelf);
    }

    [Fact]
    public void StrongGunsSeverAndMissesLeaveDirt()
    {
        Play.Arena();
        var zc = ZombieAt(4);
        zc.health = 10000;
        Own(2);
        // Key 3 draws the gun at index 2; its level shot hides the head instead of only hurting
        // it, and the head stays on the NPCs layer.
        Play.Run("key 3", "frames 40", "click 750 450", "frames 15");
        Assert.False(zc.head.activeSelf);
        Assert.Equal(LayerMask.NameToLayer("NPCs"), zc.head.layer);
        Aim(9.9f);
        // The same aim at the right hand that the pistol only hurt now severs it.
        Play.Run("turn 5", "click 750 450", "frames 15");
        Assert.False(zc.rightHand.activeSelf);
        // No dirt exists until a shot misses; turning a further 25 sends the shot past the zombie,
        // which leaves dirt.
        Assert.Null(GameObject.Find("dirt(Clone)"));
        Play.Run("turn 25", "click 750 450", "frames 15");
        Assert.NotNull(GameObject.Find("dirt(Clone)"));
    }

    [Fact]
    public void ZombiesComeInGrowingWavesBreakTheLogsAndAttack()
    {
        Play.Arena();
        var spawner = Play.Get<zombie_spawner>("zombie_spawner");
        // At the stub's default step of 0.02 s, 480 frames are 9.6 s of game time; by then the
        // first wave of two zombies stands at a |z| of 14 to 15, each with 101 health.
        Play.Run("frames 480");
        var first = GameObject.FindGameObjectsWithTag("zombie");
        Assert.Equal(2, first.Length);
        Assert.All(first, z => Assert.InRange(System.Math.Abs(z.transform.position.z), 14, 15));
        Assert.All(first, z => Assert.Equal(101, z.GetComponent<zombie_controller>().health));
        // 250 frames later they have walked to a |z| of 8.5 to 9.5, and 100 frames of attack there
        // take the first log down from 100 to 75.
        Play.Run("frames 250");
        Assert.All(first, z => Assert.InRange(System.Math.Abs(z.transform.position.z), 8.5f, 9.5f));
        Play.Run("frames 100");
        var log = GameObject.Find("LogCase").GetComponent<log_case_control>().logs[0];
        Assert.Equal(75, log.hp);
        // The second wave again brings two, each with 102 health, one more than the first; 120
        // frames on the spawner's level is 4.
        Play.Run("frames 300");
        var second = GameObject.FindGameObjectsWithTag("zombie").Except(first).ToList();
        Assert.Equal(2, second.Count);
        Assert.All(second, z => Assert.Equal(102, z.GetComponent<zombie_controller>().health));
        Play.Run("frames 120");
        Assert.Equal(4, spawner.spawnLevel);
        // Within 800 more frames no object tagged Log is left, and 300 frames later the player has
        // lost health in steps of 10.
        Play.Run("frames 800");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Log"));
        Play.Run("frames 300");
        Assert.True(Player.hp < 100 && Player.hp % 10 == 0);
    }

    [Fact]
    public void AKilledZombieScoresGoesLimpAndIsRemoved()
    {
        Play.Arena();
        var zc = ZombieAt(4);
        // One level pistol shot (250 damage) kills an unaltered zombie: the kill is counted and
        // pays 25 coins.
        Play.Run("click 750 450", "frames 2");
        Assert.True(Play.Drawn("Kills: 1"));
        Assert.Equal(25, Player.coins);
        // Death turns the body into a ragdoll: movement and animation stop, the body's Rigidbody
        // is no longer kinematic and the CapsuleCollider is removed.
        Assert.False(zc.GetComponent<zombie_move>().enabled);
        Assert.Null(zc.GetComponent<Animation>().Playing);
        Assert.False(zc.transform.FindChild("mesh_Body").GetComponent<Rigidbody>().isKinematic);
        Assert.Null(zc.GetComponent<CapsuleCollider>());
        Play.Run("frames 500");
        // Compared with == rather than Assert.Null, as Unity's Object equality treats a destroyed
        // object as null; after 500 frames the corpse is gone.
        Assert.True(zc == null);
    }

    [Fact]
    public void ShopSellsGunsAmmoRepairsAndTheKit()
    {
        Play.Arena();
        var wc = Player;
        wc.coins = 600;
        // Turning 60 degrees faces the mp5 stand and shows its price; buying takes 500 of the 600
        // coins and draws the mp5.
        Play.Run("turn 60", "frames 1");
        Assert.True(Play.Drawn("Press E to buy\n500$"));
        Play.Run("key e", "frames 40");
        Assert.Equal(("mp5", 100), (wc.currentWeapon.name, wc.coins));
        // A second press at the stand gives ammo: 90 rounds, with the coins still at 100.
        Play.Run("key e");
        Assert.Equal((90, 100), (wc.currentWeapon.clips, wc.coins));
        wc.coins = 1000;
        wc.currentWeapon.clips = 170;
        // Ammo is capped at 180: from 170 the press adds only 10, and 150 coins go (1000 to 850).
        Play.Run("key e");
        Assert.Equal((180, 850), (wc.currentWeapon.clips, wc.coins));

        var door = GameObject.Find("LogCase").GetComponent<log_case_control>();
        // Two logs take 100 damage each, their full health; facing the door and walking 4.5 units
        // brings up the 100$ repair, which sets every log to 100 and costs 100.
        door.logs[0].applyDamage(100);
        door.logs[2].applyDamage(100);
        Play.Run("turn -60", "walk 4.5", "frames 2");
        Assert.True(Play.Drawn("Press E to buy\n100$"));
        Play.Run("key e", "frames 1");
        Assert.All(door.logs, l => Assert.True(l != null && l.hp == 100));
        Assert.Equal(750, wc.coins);

        Play.Run("walk -4.5", "turn -120", "frames 1");
        wc.hp = 50;
        wc.coins = 499;
        // The kit needs its full 500: with 499 nothing changes, with 500 health goes from 50 to
        // 100 and every coin is spent.
        Play.Run("frames 1", "key e");
        Assert.Equal((50, 499), (wc.hp, wc.coins));
        wc.coins = 500;
        Play.Run("frames 1", "key e");
        Assert.Equal((100, 0), (wc.hp, wc.coins));
    }

    [Fact]
    public void HudShowsAmmoCoinsHealthDoorsCountdownAndKills()
    {
        Play.Arena();
        // At the start the HUD shows pistol ammo, coins, health, a countdown from 10, kills and
        // both door labels, and draws three health bars.
        foreach (var label in new[] { "7/35", "0$", "100hp", "10", "Kills: 0", "door A", "door B" }) Assert.True(Play.Drawn(label), label);
        Assert.Equal(3, Engine.Drawn.Count(d => d.what == "hp_bar_scale"));
        // Damage to a log makes a blick flash; two frames later the second blick drawn has faded
        // only a little, to an alpha of 0.8 to 0.95.
        GameObject.Find("LogCase (1)").GetComponent<log_case_control>().logs[1].applyDamage(25);
        Play.Run("frames 2");
        Assert.InRange(Engine.Drawn.Where(d => d.what == "blick").ElementAt(1).color.a, 0.8f, 0.95f);
        Play.Run("frames 60");
        // 62 frames at 0.02 s are 1.24 s, so the countdown has dropped from 10 to 9.
        Assert.True(Play.Drawn("9"));
        Play.Run("frames 900");
        // Once the zombies arrive the aim mark is hidden for a time and is back 200 frames later;
        // turning 60 degrees, toward the mp5 stand, hides it again and turning back shows it.
        Assert.True(Play.Drawn("Zombies have arrived for you!"));
        Assert.False(Play.Drawn("aim"));
        Play.Run("frames 200");
        Assert.True(Play.Drawn("aim"));
        Play.Run("turn 60", "frames 2");
        Assert.False(Play.Drawn("aim"));
        Play.Run("turn -60", "frames 2");
        Assert.True(Play.Drawn("aim"));
    }

    [Fact]
    public void PauseMenuStopsTheGameAndResumeUndoesIt()
    {
        Play.Arena();
        // Pausing stops time, frees and shows the cursor, disables the first-person controller and
        // builds the pause menu objects.
        Play.Run("key p", "frames 10");
        Assert.Equal((0f, true, CursorLockMode.None), (Time.timeScale, Cursor.visible, Cursor.lockState));
        Assert.False(Play.Get<FirstPersonController>("Player").enabled);
        foreach (var name in new[] { "my_menu2(Clone)", "button_play", "button_settings", "button_menu", "y8_logo(Clone)", "new_games(Clone)" })
            Assert.NotNull(GameObject.Find(name));
        // The point 180 330 resumes: time runs again, the cursor is locked and hidden, and the
        // menu and the extra links are gone.
        Play.Run("click 180 330", "frames 1");
        Assert.Equal((1f, false, CursorLockMode.Locked), (Time.timeScale, Cursor.visible, Cursor.lockState));
        Assert.True(Play.Get<FirstPersonController>("Player").enabled);
        Assert.Null(GameObject.FindGameObjectWithTag("tag_pause_menu"));
        Assert.Null(GameObject.FindGameObjectWithTag("MoreGames"));
        // Escape also opens the pause menu; the point 180 520 leads back to the zm_menu level.
        Play.Run("key escape", "frames 10", "click 180 520", "frames 1");
        Assert.Equal("zm_menu", Application.loadedLevelName);
    }

    [Fact]
    public void InGameMenuTogglesSetsQualityDragsAndFadesToALevel()
    {
        Play.Arena();
        // Here escape shows the object named Menu, and each send command names an object, a method
        // and its argument.
        Play.Run("key escape", "frames 1");
        Assert.True(GameObject.Find("Menu").activeSelf);
        // Quality follows the toggle turned on last: Best then Low leaves level 0, and Good gives
        // 1.
        Play.Run("send Best set_isOn true", "send Low set_isOn true");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Play.Run("send Good set_isOn true");
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Play.Run("send Menu click");
        Assert.True(GameObject.Find("snd").GetComponent<AudioSource>().isPlaying);
        Play.Run("send Menu disableWnd wnd");
        Assert.Null(GameObject.Find("wnd"));
        // Dragging moves the window with the mouse: from 700 400 to 800 300 it ends at 850 550,
        // and moving the mouse to 0 0 after stopDrag must not move it.
        Play.Run("send Menu enableWnd wnd", "mouse 700 400", "send wnd startDrag", "mouse 800 300", "send wnd stopDrag", "mouse 0 0");
        Assert.Equal((850f, 550f), (GameObject.Find("wnd").transform.position.x, GameObject.Find("wnd").transform.position.y));
        // Resume removes every object tagged Menu and sets the time scale back to 1.
        Play.Run("send Menu resume", "frames 1");
        Assert.Equal((false, 1f), (GameObject.FindGameObjectsWithTag("Menu").Any(), Time.timeScale));

        // The level and the texture are set before fadeLevel starts the fade; the click at 180 330
        // then closes the pause menu that escape opened.
        Play.Run("key escape", "frames 1", "send Menu setLevel zm_menu", "send Menu setTexture fade_black", "send Menu fadeLevel");
        Play.Run("frames 10", "click 180 330", "frames 100");
        // 100 frames in, the black overlay is about half opaque, and 101 frames later the level
        // has loaded, so the fade takes about 200 frames, 4 s at 0.02 s each.
        Assert.InRange(Engine.Drawn.Single(d => d.what == "fade_black").color.a, 0.45f, 0.55f);
        Play.Run("frames 101");
        Assert.Equal("zm_menu", Application.loadedLevelName);
    }

    [Fact]
    public void InGameMenuLoadsAndQuits()
    {
        Play.Arena();
        // One frame after loadLevel the new level is in place.
        Play.Run("key escape", "frames 1", "send Menu loadLevel zm_menu", "frames 1");
        Assert.Equal("zm_menu", Application.loadedLevelName);
        // In the loaded menu level the game is started again before quit is sent.
        Play.Run("frames 40", "click 180 330", "frames 5", "key escape", "frames 1", "send Menu quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void LooksPulseWithoutErrors()
    {
        Play.Arena();
        var glow = GameObject.Find("mp5_shop").GetComponent<material_animator>().materials[0];
        var kit = GameObject.Find("kit").GetComponent<Renderer>().material;
        // Between frames 20 and 40 both the shop glow's emission and the kit's colour grow redder
        // from a value above zero, and the run must log no error or exception.
        Play.Run("frames 20");
        var glow1 = glow.GetColor("_EmissionColor");
        var kit1 = kit.GetColor("_Color");
        Play.Run("frames 20");
        Assert.True(glow.GetColor("_EmissionColor").r > glow1.r && glow1.r > 0);
        Assert.True(kit.GetColor("_Color").r > kit1.r && kit1.r > 0);
        Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("exception") || l.StartsWith("error"));
    }
}
