/*
 * Builds the menu and arena scenes in code, each as a method that Host.Boot registers with the
 * engine; the engine runs one on load and then awakens the root objects it added. Obj makes every
 * object and parents it before placing it. Tex records each texture in Assets so Host.Send can
 * hand one on by name. Engine.Prefab turns a finished object tree into a template that scene
 * searches skip. Arena wires the weapon controller, GUI and spawner to these templates and
 * objects, and deactivates the end menu and Menu last so they are not awakened with the rest.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The two scenes, built in code as the engine would load them: names, tags, layers, prefabs and
/// the fields that the scripts read. Art and sounds are blank placeholders with a name.
/// </summary>
public static class Scenes
{
    /// <summary>The placeholder assets by name, as a wired UI button would hand them on.</summary>
    public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
    /// <summary>
    /// Copied into the menu scene's WebCheckGameObject when Menu runs, so Host.Boot sets it before
    /// loading zm_menu; a later change reaches only scenes built afterwards.
    /// </summary>
    public static bool CheckSiteURL;

    static Texture2D Tex(string name)
    {
        var t = new Texture2D(64, 64) { name = name };
        // A later texture of the same name replaces the entry, so names built more than once here
        // (black, button_settings, button_replay, id_logo) resolve to the most recent one.
        Assets[name] = t;
        return t;
    }

    /// <summary>
    /// One sample, one channel at 44100 Hz, not streamed: just enough for a named clip.
    /// </summary>
    static AudioClip Clip(string name) { return AudioClip.Create(name, 1, 1, 44100, false); }

    static GameObject Obj(string name, string tag = "Untagged", Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name) { tag = tag };
        // The constructor makes the object a scene root; SetParent moves it under parent, and the
        // position is set only afterwards, so x, y and z are local to that parent, or world
        // coordinates when there is none.
        if (parent != null) g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static BoxCollider Box(GameObject g, float x, float y, float z)
    {
        var b = g.AddComponent<BoxCollider>();
        b.size = new Vector3(x, y, z);
        return b;
    }

    public static void Menu()
    {
        var cam = Obj("Camera", "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioListener>();
        Obj("id_plugin", "tag_idplugin").AddComponent<IdnetSample1>();
        // The flag is read at build time, so it is true only when Host.Boot was given a URL.
        Obj("WebCheckGameObject", "tag_web_check").AddComponent<WebCheckGameObject>().CheckSiteURL = CheckSiteURL;
        Obj("title").AddComponent<title_s>().button_image = Tex("title");
        var play = Obj("button_play").AddComponent<button_play_s>();
        play.button_image = Tex("button_play");
        play.replay_image = Tex("button_replay");
        var settings = Obj("button_settings").AddComponent<button_settings_s>();
        settings.button_image = Tex("button_settings");
        settings.settings = SettingSet();
        var authors = Obj("button_authors").AddComponent<button_authors_s>();
        authors.button_image = Tex("button_authors");
        var author = Obj("author");
        author.AddComponent<author_s>().button_image = Tex("author");
        // The author object is taken out of the scene once built, so button_authors_s holds a
        // template rather than a live object.
        authors.author = Engine.Prefab(author);
        var login = Obj("button_login").AddComponent<button_login_s>();
        login.button_image = Tex("button_login");
        login.empty = Tex("empty");
        login.font = new GUIStyle();
        login.font_shadow = new GUIStyle();
        login.font2 = new GUIStyle();
        login.font_shadow2 = new GUIStyle();
        Obj("highscore").AddComponent<highscore_s>().button_image = Tex("highscore");
        // Here the logo and more-games objects stay in the scene; Arena calls the same builders
        // with true to get templates instead.
        Logo(false);
        Obj("id_logo").AddComponent<button_id_logo_s>().button_image = Tex("id_logo");
        NewGames(false);
    }

    static GameObject Logo(bool prefab)
    {
        var g = Obj("y8_logo", "MoreGames");
        g.AddComponent<y8_logo_s>().button_image = Tex("y8_logo");
        return prefab ? Engine.Prefab(g) : g;
    }

    static GameObject NewGames(bool prefab)
    {
        var g = Obj("new_games", "MoreGames");
        g.AddComponent<new_games_s>().button_image = Tex("new_games");
        return prefab ? Engine.Prefab(g) : g;
    }

    /// <summary>
    /// Each call builds a fresh set with its three buttons as children, so the menu's settings
    /// button and the pause menu's each hold their own template; prefabbing the root hides the
    /// children too, since scene searches walk down from roots.
    /// </summary>
    static GameObject SettingSet()
    {
        var set = Obj("setting_set", "tag_settings");
        var full = Obj("button_fullscreen", parent: set.transform).AddComponent<button_fullscreen_s>();
        full.button_image = Tex("button_fullscreen");
        full.black = Tex("black");
        Obj("button_sound", parent: set.transform).AddComponent<button_sound_s>().button_image = Tex("button_sound");
        Obj("button_close", parent: set.transform).AddComponent<button_close_s>().button_image = Tex("button_close");
        return Engine.Prefab(set);
    }

    /// <summary>
    /// Reuses button_play_s with a resume texture and gets its own settings set; Arena gives this
    /// one template to both the weapon controller and the GUI.
    /// </summary>
    static GameObject PauseMenu()
    {
        var menu = Obj("my_menu2", "tag_pause_menu");
        var play = Obj("button_play", parent: menu.transform).AddComponent<button_play_s>();
        play.button_image = Tex("button_resume");
        play.replay_image = Tex("button_replay");
        var settings = Obj("button_settings", parent: menu.transform).AddComponent<button_settings_s>();
        settings.button_image = Tex("button_settings");
        settings.settings = SettingSet();
        var back = Obj("button_menu", parent: menu.transform).AddComponent<button_menu_s>();
        back.button_image = Tex("button_menu");
        back.black = Tex("black");
        back.exit_image = Tex("button_exit");
        return Engine.Prefab(menu);
    }

    /// <summary>
    /// Builds one weapon: a holder under the weapon camera with a muzzle point, an animator
    /// template whose states run behaviours named after the weapon, and, for a weapon with a price,
    /// a shop item placed by angle.
    /// </summary>
    static weapon_controller.Weapon Gun(Transform weaponCamera, GameObject muzzle, string name, weapon_controller.weaponType type,
        float damage, float fireRate, int clipSize, int clips, int bullets, float radius, int cost, float angle)
    {
        var pos = Obj(name + "_position", parent: weaponCamera, x: 0.3f, y: -0.3f, z: 0.5f);
        pos.AddComponent<AudioSource>();
        var model = Obj(name);
        var anim = model.AddComponent<Animator>();
        // Each behaviour is a class looked up by name, so m1911 needs classes m1911_ready,
        // m1911_fire and m1911_add_clips; Ready_go and Fire go to Idle when they end.
        anim.AddState("Ready_go", 0.5f, null, null, Behaviour(name + "_ready"));
        anim.AddState("Fire", 0.2f, null, null, Behaviour(name + "_fire"));
        if (type == weapon_controller.weaponType.shotgun)
        {
            // A shotgun reloads in steps: Reload lasts 0.3 s and, while the animator bool reload
            // is true, re-enters itself and runs sg_add_clips again; once it is false it moves on
            // to Reloaded, which runs sg_ready. Other weapons get one 1 s Reload that then returns
            // to Idle.
            anim.AddState("Reload", 0.3f, "Reloaded", "reload", Behaviour(name + "_add_clips"));
            anim.AddState("Reloaded", 0.3f, null, null, Behaviour(name + "_ready"));
        }
        else anim.AddState("Reload", 1f, null, null, Behaviour(name + "_add_clips"));
        // Spare ammo may grow to twice the starting stock and a refill costs a fifth of the price
        // plus 50 in integer division: mp5 has clips 90, maxClips 180, ammoCost 500/5+50 = 150;
        // the free m1911 gets ammoCost 50 and is the only one starting enabled and current.
        var w = new weapon_controller.Weapon
        {
            name = name, type = type, damage = damage, fireRate = fireRate, bulletsPerShot = bullets, fireRadius = radius,
            clipSize = clipSize, maxClipSize = clipSize, clips = clips, maxClips = clips * 2, cost = cost, ammoCost = cost / 5 + 50,
            model = Engine.Prefab(model), muzzle = muzzle, position = pos.transform, parent = weaponCamera, backKick = 1,
            muzzlePosition = Obj(name + "_muzzle", parent: pos.transform, z: 0.4f).transform,
            fireSound = Clip(name + "_fire"), reloadSound = Clip(name + "_reload"), readySound = Clip(name + "_ready"),
            tagName = name + "_shop", enabled = cost == 0, current = cost == 0
        };
        // Only weapons with a price get a shop item, tagged with the weapon's tagName, name_shop.
        if (cost > 0)
        {
            Box(Shop(name + "_shop", w.tagName, angle), 0.4f, 0.4f, 0.4f);
        }
        return w;
    }

    /// <summary>An item 1.5 m from the player's eyes, angle degrees to the right of straight ahead.</summary>
    static GameObject Shop(string name, string tag, float angle)
    {
        // Angle 0 points along +z and positive angles turn toward +x: mp5 at 60 degrees stands at
        // x = 1.5 sin 60° ≈ 1.30, z = 1.5 cos 60° = 0.75, and sniper at -90 at x = -1.5, z ≈ 0,
        // all at height 1.8, the eye height of the Player placed at the origin.
        double a = angle * System.Math.PI / 180;
        return Obj(name, tag, x: 1.5f * (float)System.Math.Sin(a), y: 1.8f, z: 1.5f * (float)System.Math.Cos(a));
    }

    static StateMachineBehaviour Behaviour(string type)
    {
        // The name must match a StateMachineBehaviour class in weapon_controller's assembly;
        // otherwise GetType yields null and CreateInstance throws, and building the arena stops
        // there.
        return (StateMachineBehaviour)System.Activator.CreateInstance(typeof(weapon_controller).Assembly.GetType(type));
    }

    /// <summary>
    /// A barricade of three logs on the NPCs layer at the given z: log_case_control gets the log
    /// template and, for each slot, a fixed position and the log placed there, at heights 0.3, 0.7
    /// and 1.1.
    /// </summary>
    static void Door(string name, float z, GameObject log)
    {
        var door = Obj(name, "LogCase", z: z);
        door.layer = LayerMask.NameToLayer("NPCs");
        // The 3 x 3 collider is lifted by half its height so it stands on the ground top at y 0.
        Box(door, 3, 3, 0.3f).center = new Vector3(0, 1.5f, 0);
        var lc = door.AddComponent<log_case_control>();
        lc.logInst = log;
        lc.logPos = new Transform[3];
        lc.logs = new log_control[3];
        for (int i = 0; i < 3; i++)
        {
            lc.logPos[i] = Obj("pos" + i, parent: door.transform, y: 0.3f + 0.4f * i).transform;
            var l = Obj("log" + i, "Log", door.transform, y: 0.3f + 0.4f * i);
            Box(l, 3, 0.3f, 0.3f);
            lc.logs[i] = l.AddComponent<log_control>();
        }
    }

    /// <summary>
    /// The spawner's zombie template: a NavMeshAgent walking at 1.5 and stopping 1 m short of its
    /// goal, legacy clips attack, walk and idle, a body capsule, and a tagged box with a Rigidbody
    /// for each body part.
    /// </summary>
    static GameObject Zombie()
    {
        var z = Obj("zombie", "zombie");
        z.layer = LayerMask.NameToLayer("NPCs");
        var zc = z.AddComponent<zombie_controller>();
        zc.hit = Clip("zombie_hit");
        zc.rush = Clip("zombie_rush");
        zc.death = Clip("zombie_death");
        zc.woodHit = Clip("wood_hit");
        z.AddComponent<zombie_move>();
        var agent = z.AddComponent<NavMeshAgent>();
        agent.speed = 1.5f;
        agent.stoppingDistance = 1;
        var anim = z.AddComponent<Animation>();
        foreach (var clip in new[] { "attack", "walk", "idle" }) anim.AddClip(new AnimationClip { name = clip }, clip);
        z.AddComponent<AudioSource>();
        var capsule = z.AddComponent<CapsuleCollider>();
        capsule.center = new Vector3(0, 1, 0);
        capsule.radius = 0.35f;
        var parts = new[]
        {
            ("mesh_Head", "zm_head", 0f, 1.7f, 0.3f), ("mesh_Body", "zm_body", 0f, 1.2f, 0.5f), ("mesh_Legs", "zm_leg", 0f, 0.45f, 0.8f),
            ("mesh_L_UpperArm", "zm_lefthand", -0.35f, 1.35f, 0.2f), ("mesh_L_Forearm", "zm_lefthand", -0.35f, 1.1f, 0.2f), ("mesh_L_Hand", "zm_lefthand", -0.35f, 0.9f, 0.15f),
            ("mesh_R_UpperArm", "zm_righthand", 0.35f, 1.35f, 0.2f), ("mesh_R_Forearm", "zm_righthand", 0.35f, 1.1f, 0.2f), ("mesh_R_Hand", "zm_righthand", 0.35f, 0.9f, 0.15f),
        };
        foreach (var (name, tag, x, y, h) in parts)
        {
            var p = Obj(name, tag, z.transform, x, y);
            // Head and arm parts are 0.25 wide, body and legs 0.45; h is the box height, centred
            // on the part's y, so the legs span 0.05 to 0.85.
            Box(p, name == "mesh_Head" || tag == "zm_lefthand" || tag == "zm_righthand" ? 0.25f : 0.45f, h, 0.3f);
            p.AddComponent<Rigidbody>();
        }
        Obj("sound", parent: z.transform).AddComponent<AudioSource>();
        return Engine.Prefab(z);
    }

    public static void Arena()
    {
        var player = Obj("Player", "Player");
        player.AddComponent<FirstPersonController>();
        var wc = player.AddComponent<weapon_controller>();
        var eye = Obj("FirstPersonCharacter", "MainCamera", player.transform, y: 1.8f);
        eye.AddComponent<Camera>();
        eye.AddComponent<AudioListener>();
        eye.AddComponent<TiltShift>().enabled = false;
        var ray = eye.AddComponent<cam_ray_s>();
        ray.button = Tex("button");
        ray.font = new GUIStyle();
        ray.font_shadow = new GUIStyle();
        var weaponCamera = Obj("WeaponCamera", "WeaponCamera", eye.transform);
        weaponCamera.AddComponent<Camera>();

        var muzzle = Engine.Prefab(Obj("muzzle_flash"));
        var pistol = weapon_controller.weaponType.pistol;
        var rifle = weapon_controller.weaponType.rifle;
        // The array order is the weapons' order in weapon_controller; the five paid ones sit at
        // shop angles 60, 90, 120, -60 and -90, from mp5 at 500 to the sniper at 3000.
        wc.weapons = new[]
        {
            Gun(weaponCamera.transform, muzzle, "m1911", pistol, 25, 0.3f, 7, 35, 1, 0, 0, 0),
            Gun(weaponCamera.transform, muzzle, "mp5", rifle, 15, 0.1f, 30, 90, 1, 10, 500, 60),
            Gun(weaponCamera.transform, muzzle, "ak47", rifle, 25, 0.1f, 30, 90, 1, 10, 1000, 90),
            Gun(weaponCamera.transform, muzzle, "m4", rifle, 18, 0.1f, 30, 90, 1, 10, 1500, 120),
            Gun(weaponCamera.transform, muzzle, "sg", weapon_controller.weaponType.shotgun, 12, 0.8f, 6, 24, 6, 30, 2000, -60),
            Gun(weaponCamera.transform, muzzle, "sniper", weapon_controller.weaponType.sniper, 100, 1.5f, 5, 20, 1, 0, 3000, -90),
        };
        // Find sees only active scene objects; this works because Gun left the mp5 shop item as an
        // active root, which it creates only while the mp5 has a price.
        GameObject.Find("mp5_shop").AddComponent<material_animator>().materials = new[] { new Material("shop_glow") };
        var kit = Shop("kit", "Untagged", -120);
        kit.AddComponent<kit_s>();
        kit.AddComponent<Renderer>().sharedMaterial = new Material("kit");
        Box(kit, 0.4f, 0.4f, 0.4f);

        wc.font = new GUIStyle();
        wc.font_shadow = new GUIStyle();
        wc.pause_menu = PauseMenu();
        wc.clipsRound = Tex("clips_round");
        wc.button = Tex("button");
        wc.crosshair = Tex("crosshair");
        wc.bloodEffect = Engine.Prefab(Obj("blood"));
        wc.dirtEffect = Engine.Prefab(Obj("dirt"));
        // Every layer but NPCs and Ignore Raycast: with NPCs at 8, as Host.Boot names it, and
        // Ignore Raycast at 2, this is ~(256 | 4) = ~260, all bits set except 2 and 8.
        wc.rayMask = ~((1 << LayerMask.NameToLayer("NPCs")) | (1 << LayerMask.NameToLayer("Ignore Raycast")));
        wc.ammoPickup = Clip("ammo_pickup");
        wc.coinsTex = Tex("coins");
        wc.hitSound = Clip("player_hit");
        wc.deathSound = Clip("player_death");
        wc.sniperScope = Tex("sniper_scope");
        wc.buyClip = Clip("buy");
        wc.blood = Tex("screen_blood");
        wc.woodRepair = Clip("wood_repair");
        wc.endMenu = Obj("end_menu");

        var gui = Obj("my_gui").AddComponent<my_gui_s>();
        gui.ammo_font = new GUIStyle();
        gui.ammo_font_shadow = new GUIStyle();
        gui.button_image = Tex("ammo_panel");
        gui.aim = Tex("aim");
        gui.coin_image = Tex("coin");
        gui.hp_bar_back = Tex("hp_bar_back");
        gui.hp_bar_scale = Tex("hp_bar_scale");
        gui.blick = Tex("blick");
        gui.pause_menu = wc.pause_menu;
        gui.logo = Logo(true);
        gui.new_game = NewGames(true);
        var score = Obj("score_text").AddComponent<score_text_s>();
        score.font = new GUIStyle();
        score.font_shadow = new GUIStyle();
        score.font2 = new GUIStyle();
        score.font2_shadow = new GUIStyle();
        var submit = Obj("button_submit").AddComponent<button_submit_s>();
        submit.button_image = Tex("button_submit");
        submit.new_games = gui.new_game;
        submit.y8_logo = gui.logo;
        var idLogo = Obj("id_logo");
        idLogo.AddComponent<button_id_logo_s>().button_image = Tex("id_logo");
        submit.id_logo = Engine.Prefab(idLogo);
        Obj("button_leaderboard").AddComponent<button_leaderboard_s>().button_image = Tex("button_leaderboard");

        var spawnerObject = Obj("zombie_spawner");
        var spawner = spawnerObject.AddComponent<zombie_spawner>();
        spawner.zmMultiplayer = 2;
        spawner.maxSpawnSpeed = 50;
        spawner.speedDecrement = 5;
        spawner.waitTime = 10;
        // Zombies enter 15 m out on both sides, beyond the barricades at z = 6 and -6 and inside
        // the walls at 20 and -20.
        spawner.spawnPoints = new[] { Obj("spawn_a", z: 15).transform, Obj("spawn_b", z: -15).transform };
        spawner.zombie = Zombie();
        spawner.lvlSound = Clip("level");
        spawnerObject.AddComponent<dm_identifier>().levelStick = Tex("level_stick");
        var log = Obj("log", "Log");
        Box(log, 3, 0.3f, 0.3f);
        log.AddComponent<log_control>();
        Engine.Prefab(log);
        Door("LogCase", 6, log);
        Door("LogCase (1)", -6, log);
        // A 60 x 60 slab whose top is at y 0, ringed by four 5 m high walls 40 m long.
        Box(Obj("ground", y: -0.5f), 60, 1, 60);
        foreach (var (name, x, z, w, d) in new[] { ("wall_n", 0f, 20f, 40f, 1f), ("wall_s", 0f, -20f, 40f, 1f), ("wall_e", 20f, 0f, 1f, 40f), ("wall_w", -20f, 0f, 1f, 40f) })
            Box(Obj(name, x: x, z: z), w, 5, d);

        var menu = Obj("Menu", "Menu");
        var events = menu.AddComponent<map00_events>();
        events.toggleLow = Obj("Low", parent: menu.transform).AddComponent<Toggle>();
        events.toggleGood = Obj("Good", parent: menu.transform).AddComponent<Toggle>();
        events.toggleBest = Obj("Best", parent: menu.transform).AddComponent<Toggle>();
        Obj("snd", parent: menu.transform).AddComponent<AudioSource>().clip = Clip("click");
        // Created with typeof(RectTransform) so its transform is a RectTransform, which the cast
        // below needs; 750, 450 is the middle of the 1500 x 900 screen.
        var wnd = new GameObject("wnd", typeof(RectTransform));
        wnd.transform.SetParent(menu.transform);
        wnd.transform.localPosition = new Vector3(750, 450, 0);
        wnd.AddComponent<map00_wnd_drag>().trn = (RectTransform)wnd.transform;
        // Registered only in Assets, so Host.Send can pass it by name.
        Tex("fade_black");
        Obj("menuControl").AddComponent<menu_control>().menu = menu;
        // Runs while menuControl is still active, since Find skips inactive objects.
        wc.menuControl = GameObject.Find("menuControl");
        wc.endMenu.SetActive(false);
        // Deactivated before the engine awakens the new roots, so the end menu and Menu, with
        // their children, get no Awake until they are turned on.
        menu.SetActive(false);
    }
}
