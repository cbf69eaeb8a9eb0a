/*
 * Keeps one persistent object that initializes the Idnet.I plugin, tries an automatic login at
 * start, and relays login state and nickname to UI objects in the menu and arena scenes. Update
 * copies the current nickname into user_name, and FixedUpdate forwards it with was_login through
 * SendMessage, so the scene objects are driven by this object's fields. Game progress is kept in
 * PlayerPrefs as strings under the keys star_level0 to star_level20, level_clear and
 * last_completed. load_my_data copies server values into PlayerPrefs, and rewrite_data pushes
 * PlayerPrefs values to the server. save_score and save_progress compare a new value with the
 * PlayerPrefs copy before posting. Each *ExampleCode method wraps one plugin call and logs its
 * outcome, some also updating was_login.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class IdnetSample1 : MonoBehaviour
{
    /// <summary>
    /// Set to 1 only by the successful branch of the AutoLogin callback and never reset in this
    /// class.
    /// </summary>
    public int was_autologin;
    /// <summary>
    /// Login flag, 1 or 0, sent to UI objects each fixed step; the AutoLogin and LoginRegister
    /// callbacks and FixedUpdate raise it, and only a successful Logout callback clears it.
    /// </summary>
    public int was_login;
    /// <summary>
    /// Overwritten every frame by Update with the current nickname.
    /// </summary>
    public string user_name;
    public int was_submit;
    /// <summary>
    /// Layout sizes used by OnGUI8; BORDER_X2 is twice BORDER so an area inset by BORDER on both
    /// sides shrinks by BORDER_X2.
    /// </summary>
    private const int BORDER = 10;
    private const int BORDER_X2 = 20;
    private const int BOX_WIDTH = 300;
    private const int BOX_HEIGHT_SMALL = 110;
    private const float BUTTON_HEIGHT = 30;

    /// <summary>
    /// Toggled in OnGUI8; when true, the enable expressions for the buttons become true whatever
    /// the login state is.
    /// </summary>
    private bool _allowErroneousApiCalls;
    /// <summary>
    /// Public field reused as the loop counter by rewrite_data and load_my_data, so both loops
    /// leave it at 21.
    /// </summary>
    public int i;
    /// <summary>
    /// Scratch copies of the parsed PlayerPrefs values, used only for comparisons in save_score and
    /// save_progress.
    /// </summary>
    private float old_score;
    private float old_level_clear;
    /// <summary>
    /// Counts Get callbacks from load_my_data, success or failure alike; it reaches 23 once all 21
    /// star keys and the two progress keys have answered.
    /// </summary>
    private int load_count;
    /// <summary>
    /// Same counting for the 23 Post callbacks started by rewrite_data.
    /// </summary>
    private int rewrite_count;

    private void Awake()
    {
        // Called before the duplicate check, so every copy is marked persistent and a surplus copy
        // is destroyed right after.
        DontDestroyOnLoad(gameObject);
        // The count includes this object, so more than one means an earlier copy already survived
        // a scene load.
        if (GameObject.FindGameObjectsWithTag("tag_idplugin").Length > 1)
        {
            // prevent duplicate objects of this type if coming back to start menu
            Destroy(gameObject);
        }
        else
        {
            // Call Initialize before any other methods
            Idnet.I.Initialize("YOUR_IDNET_APP_ID", /*showSignInAtBeginning*/ false);

            AutoLoginExampleCode();
        }
    }

    /// <summary>
    /// Clears was_submit; the flag is public, so other objects can read and reset it.
    /// </summary>
    public void reset_var()
    {
        was_submit = 0;
    }

    /// <summary>
    /// Runs each physics step and pushes state to named scene objects rather than having them poll
    /// the plugin.
    /// </summary>
    void FixedUpdate()
    {
        // This only raises the flag; logging out elsewhere leaves it at 1 until the Logout
        // callback clears it.
        if (Idnet.User.LoggedIn())
        {
            was_login = 1;
        }
        
        // Each scene must contain objects with these exact names, because GameObject.Find returns
        // null when none matches.
        if (Application.loadedLevelName == "zm_menu")
        {
            GameObject.Find("button_login").SendMessage("was_login", was_login);
            GameObject.Find("button_login").SendMessage("user_name", user_name);
        }

        if (Application.loadedLevelName == "zm_arena")
        {
            GameObject.Find("button_submit").SendMessage("was_login", was_login);
            GameObject.Find("score_text").SendMessage("set_username", user_name);
            GameObject.Find("score_text").SendMessage("was_login", was_login);
        }
        
        // GetKey stays true while keys are held, so holding F10, D and S together calls
        // LogoutExampleCode on every fixed step until one is released.
        if (Input.GetKey("f10")  && (Input.GetKey ("d")) && (Input.GetKey ("s"))) 
        {
            LogoutExampleCode();
        }
        
        if (Input.GetKeyDown("f11"))
        {
        }
    }

    /// <summary>
    /// The callback has three outcomes: an exception, a logged-in user, or no exception and no
    /// login, which is logged as a cancel.
    /// </summary>
    private void AutoLoginExampleCode()
    {
        // Call AutoLogin, in your callback check to see if User.LoggedIn is true.
        Idnet.I.AutoLogin((user, autoLoginException) =>
                          {
            if (autoLoginException != null)
            {
                Debug.LogError("Auto login failed.");
                Debug.LogException(autoLoginException);
            }
            else if (Idnet.User.LoggedIn())
            {
                Debug.Log("Auto login success. Nickname: " + Idnet.User.Current.Nickname + " Email: " + Idnet.User.Current.Email);
                // Both flags are set here so the UI sees a login on the next FixedUpdate.
                was_autologin = 1;
                was_login = 1;
            }
            else
            {
                Debug.Log("User cancelled AutoLogin.");
            }
        }, null);
    }

    /// <summary>
    /// Failure and the user declining both leave was_login unchanged; only a logged-in result sets
    /// it.
    /// </summary>
    private void LoginRegisterExampleCode()
    {
        // Call LoginRegister, user will be shown login / register form and
        // session token will be set.

        Idnet.I.LoginRegister(loginRegisterException =>
                              {
            if (loginRegisterException != null)
            {
                Debug.LogError("Login / Register failed.");
                Debug.LogException(loginRegisterException);
            }
            else
            {
                if (Idnet.User.LoggedIn())
                {
                    Debug.Log("User logged in: " + DisplayUser());
                    
                    was_login = 1;
                }
                else
                {
                    Debug.Log("User decided not to login.");
                }
            }
        });
    }

    private void ProfileExampleCode()
    {
        // Call Profile (you must be logged in), user will be shown their profile.
        // Returns exception (optional) or null on SUCCESS.
        Idnet.I.Profile(profileException =>
                        {
            if (profileException != null)
            {
                Debug.LogError("Unable to display IDNET Profile.");
                Debug.LogException(profileException);
            }
            else
            {
                Debug.Log("User closed the IDNET Profile window after viewing.");
            }
        });
    }

    /// <summary>
    /// was_login is cleared only when the callback reports no exception, so a failed logout keeps
    /// the UI showing the user as logged in.
    /// </summary>
    private void LogoutExampleCode()
    {
        // Call Logout. Login is optional afterwards.
        // Returns exception (optional) or null on SUCCESS.
        
        Idnet.I.Logout(logoutException =>
                       {
            if (logoutException != null)
            {
                Debug.LogError("Something went wrong when logging out.");
                Debug.LogException(logoutException);
            }
            else
            {
                Debug.Log("User logged out successfully.");
                was_login = 0;
            }
        });
    }

    /// <summary>
    /// On failure keyValuePair.Key is still read for the error message.
    /// </summary>
    private void GetUserDataExampleCode()
    {
        // Call Get method (you must be logged in), a KeyValuePair or Exception
        // on error is returned.
        Idnet.I.Get<string>("MessageOfTheDay", (keyValuePair, getException) =>
                               {
            if (getException != null)
            {
                Debug.LogError("Get failed for '" + keyValuePair.Key + "'");
                Debug.LogException(getException);
            }
            else
            {
                Debug.Log("Retrieved '" + keyValuePair.Key + "' with value '" + keyValuePair.Value + "'.");
            }
        });
    }

    private void DeleteUserDataExampleCode()
    {
        // Call DeleteKey method (you must be logged in), key will be deleted
        // from remote data.
        
        // Returns exception (optional) or null on SUCCESS.

        Idnet.I.DeleteKey("MessageOfTheDay", (key, deleteKeyException) =>
                          {
            if (deleteKeyException != null)
            {
                Debug.Log("Delete operation on '" + key + "' failed.");
                Debug.LogException(deleteKeyException);
            }
            else
            {
                Debug.Log("'" + key + "' key deleted from server.");
            }
        });
    }

    /// <summary>
    /// Starts 23 posts, one for each star_level key from 0 to 20 plus level_clear and
    /// last_completed, each sending the string stored in PlayerPrefs under the same key.
    /// </summary>
    public void rewrite_data()
    {
        rewrite_count = 0;

        for (i = 0; i < 21; i++)
        {
            // The key string is built before the callback is created, and the callbacks never read
            // i, so they are not affected by the shared field moving on to 21.
            Idnet.I.Post("star_level" + i.ToString(), PlayerPrefs.GetString("star_level" + i.ToString()), (value, postException) =>
                                  {
                // Both branches count, so rewrite_count measures completed posts, not successful
                // ones.
                if (postException != null)
                {
                    rewrite_count++;
                }
                else
                {
                    rewrite_count++;
                }
            });
        }
        
        Idnet.I.Post("level_clear", PlayerPrefs.GetString("level_clear"), (value, postException) =>
                              {
            if (postException != null)
            {
                rewrite_count++;
            }
            else
            {
                rewrite_count++;
            }
        });
        
        Idnet.I.Post("last_completed", PlayerPrefs.GetString("last_completed"), (value, postException) =>
                              {
            if (postException != null)
            {
                rewrite_count++;
            }
            else
            {
                rewrite_count++;
            }
        });
    }

    /// <summary>
    /// x holds the level index and y the score; for (3, 2.5) with "2" stored under star_level3, 2
    /// &lt; 2.5, so "2.5" is posted under star_level3.
    /// </summary>
    public void save_score(Vector2 save_value)
    {
        // float.Parse throws if the stored string is missing or not a number, and then nothing is
        // posted.
        old_score = float.Parse(PlayerPrefs.GetString("star_level" + save_value.x.ToString()));

        if(old_score < save_value.y)
        {
            // Only the server value is posted; the PlayerPrefs copy is left as it was, so the next
            // comparison still uses the old local value until load_my_data overwrites it.
            Idnet.I.Post("star_level" + save_value.x.ToString(), save_value.y.ToString(), (value, postException) =>
                              {
            });
        }
    }

    /// <summary>
    /// With "4" stored under level_clear, passing 5 posts both level_clear and last_completed as
    /// "5", while passing 3 posts only last_completed as "3".
    /// </summary>
    public void save_progress(float value_next_level)
    {
        old_level_clear = float.Parse(PlayerPrefs.GetString("level_clear"));

        if ((value_next_level > old_level_clear))
        {
            // save the next level
            Idnet.I.Post("level_clear", value_next_level.ToString(), (value, postException) =>
                              {
            });
        }
        
        // last_completed is posted on every call, whether or not the level beats level_clear.
        Idnet.I.Post("last_completed", value_next_level.ToString(), (value, postException) =>
                              {
        });
    }

    /// <summary>
    /// Starts 23 Gets for the same keys that rewrite_data posts and copies each value that arrives
    /// into PlayerPrefs.
    /// </summary>
    public void load_my_data()
    {
        load_count = 0;

        for (i = 0; i < 21; i++)
        {
            // Each callback takes its key from keyValuePair.Key, so it stores the value under the
            // right key even though i has moved on.
            Idnet.I.Get<string>("star_level" + i.ToString(), (keyValuePair, getException) =>
                                   {
                if (getException != null)
                {
                    Debug.LogError("Get failed for '" + keyValuePair.Key + "'");
                    
                    load_count++;

                }
                else
                {
                    load_count++;
                    
                    // The server value replaces the local one, so local progress saved after the
                    // last upload is lost once this callback runs.
                    PlayerPrefs.SetString(keyValuePair.Key, keyValuePair.Value);                          
                }
            });
        }
        
        Idnet.I.Get<string>("level_clear", (keyValuePair, getException) =>
                               {
            if (getException != null)
            {
                load_count++;

                Debug.LogError("Get failed for '" + keyValuePair.Key + "'");

            }
            else
            {
                load_count++;

                PlayerPrefs.SetString(keyValuePair.Key, keyValuePair.Value);   
            }
        });
        
        Idnet.I.Get<string>("last_completed", (keyValuePair, getException) =>
                                  {
            if (getException != null)
            {
                load_count++;

                Debug.LogError("Get failed for '" + keyValuePair.Key + "'");

            }
            else
            {
                load_count++;

                PlayerPrefs.SetString(keyValuePair.Key, keyValuePair.Value);   
            }
        });
    }


    /// <summary>
    /// The generic argument fixes the value type as string, the same type that Get&lt;string&gt;
    /// reads back for this key.
    /// </summary>
    private void SaveUserDataExampleCode()
    {
        // Call Post method (you must be logged in).
        
        // Returns exception (optional) or null on SUCCESS.

        Idnet.I.Post<string>("MessageOfTheDay", "Hello World", (value, postException) =>
                              {
            if (postException != null)
            {
                Debug.LogError("Posting '" + value + "' failed.");
                Debug.LogException(postException);
                
            }
            else
            {
                Debug.Log("Posting '" + value + "' succeeded.");
            }
        });
    }

    /// <summary>
    /// Public entry point for posting a score, which other objects can call with an int.
    /// </summary>
    public void PostScoreExampleCode(int value)
    {
        // Post the score of a completed game to the leaderboards.
        Idnet.I.PostHighscore(value, (score, postHighscoreException) =>
                              {
            if (postHighscoreException != null)
            {
                Debug.Log("Posting highscore failed.");
                Debug.LogException(postHighscoreException);
            }
            else
            {
                Debug.Log("Posted highscore successfully: " + score);
                // The submit button is notified only on success and only while the arena scene is
                // loaded, because GameObject.Find would find nothing elsewhere.
                if(Application.loadedLevelName == "zm_arena")
                {
                    GameObject.Find("button_submit").SendMessage("was_submit");                
                }
            }
        });
    }

    /// <summary>
    /// The three trailing nulls are passed as they stand; the callback cannot tell a closed
    /// leaderboard from one that was never opened.
    /// </summary>
    private void LeaderboardExampleCode()
    {
        Idnet.I.Leaderboard((leaderboard, leaderboardException) =>
                            {
            if (leaderboardException != null)
            {
                Debug.LogError("Leaderboard was unable to load.");
                Debug.LogException(leaderboardException);
            }
            else
            {
                Debug.Log("User has seen and closed Leaderboard."); // payload == leaderboard
            }
        }, null, null, null);
    }

    /// <summary>
    /// Reads the nickname every frame even when logged out, so user_name may come from the cached
    /// user.
    /// </summary>
    void Update()
    {
        user_name = Idnet.User.Current.Nickname;
    }

    /// <summary>
    /// Builds a debug panel with immediate-mode GUI calls that must be made in a GUI event; every
    /// BeginArea is matched by the EndArea at the end.
    /// </summary>
    private void OnGUI8()
    {
        // The panel is 300 wide and the screen height less 20 tall, placed 10 from the top-left;
        // while plugin content is shown it shrinks to 110 tall so it does not cover it.
        var rect = new Rect(BORDER, BORDER, BOX_WIDTH, Screen.height - BORDER_X2);
        if (Idnet.I.IsShowingGui())
            rect.height = BOX_HEIGHT_SMALL;
        
        GUI.Box(rect, "IDNET");
        GUILayout.BeginArea(new Rect(rect.x + BORDER, rect.y + BORDER, 
                                     rect.width - BORDER_X2, rect.height - BORDER_X2));
        GUILayout.Space(BORDER_X2);

        var labelStyle = new GUIStyle
        {
            fontSize = BORDER,
            wordWrap = true
        };
        // The label names the source of the shown properties: a live session, or values cached in
        // PlayerPrefs.
        GUILayout.Label((Idnet.User.LoggedIn() ? "LOGGED IN User" : "CACHED (PlayerPrefs) User") + " Properties", labelStyle);
        GUILayout.Label("Nickname: " + Idnet.User.Current.Nickname, labelStyle);
        GUILayout.Label("Email: " + Idnet.User.Current.Email, labelStyle);
        GUILayout.Label("Session Token: " + Idnet.User.Current.SessionToken, labelStyle);

        GUILayout.FlexibleSpace();
        _allowErroneousApiCalls = GUILayout.Toggle(_allowErroneousApiCalls, "Allow erroneous Api calls");
        GUILayout.FlexibleSpace();

        if (Idnet.I.IsShowingGui())
        {
            GUILayout.Label(" Viewing IDNET content...");
        }
        else
        {
            // User Authentication
            GUI.color = Color.cyan;
            GUILayout.Label("Users (Authentication)");

            GUI.enabled = _allowErroneousApiCalls;
            GUI.enabled = true;

            if (GUILayout.Button("AutoLogin", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                AutoLoginExampleCode();
            
            // Login is enabled only while logged out, unless erroneous calls are allowed.
            GUI.enabled = _allowErroneousApiCalls || !Idnet.User.LoggedIn();
            if (GUILayout.Button("Login / Register", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                LoginRegisterExampleCode();

            // With the toggle off this is the negation of the Login state, so it equals LoggedIn
            // and enables Logout and Profile only for a logged-in user.
            GUI.enabled = _allowErroneousApiCalls || !GUI.enabled; // if loggedIn then enable !loggedIn Profile button
            if (GUILayout.Button("Logout", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                LogoutExampleCode();

            if (GUILayout.Button("User Profile", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                ProfileExampleCode();

            GUILayout.FlexibleSpace();

            // User Data
            GUI.color = Color.yellow;
            GUI.enabled = true;
            GUILayout.Label("User (Data)");

            // The data buttons require a login unless the toggle allows calls that are expected to
            // fail.
            GUI.enabled = _allowErroneousApiCalls || Idnet.User.LoggedIn();
            
            if (GUILayout.Button("Save Data to IDNET'S Server", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                SaveUserDataExampleCode();

            if (GUILayout.Button("Get Data from IDNET's Server", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                GetUserDataExampleCode();

            if (GUILayout.Button("Delete data from IDNET's Server", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                DeleteUserDataExampleCode();

            GUILayout.FlexibleSpace();

            // Leaderboards
            GUI.color = Color.green;
            GUI.enabled = true;
            GUILayout.Label("Leaderboards / Scores");

            GUI.enabled = _allowErroneousApiCalls || Idnet.User.LoggedIn();

            if (GUILayout.Button("Post Score to IDNET's Leaderboard", GUILayout.MaxHeight(BUTTON_HEIGHT)))
            {
            }

            GUI.enabled = true; // can open leaderboard without logging in, but anonymous entries will be blocked on server

            if (GUILayout.Button("Show IDNET'S Leaderboard", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                LeaderboardExampleCode();
        }
        GUILayout.EndArea();
    }
    /// <summary>
    /// Builds the one-line user summary that the LoginRegister callback logs.
    /// </summary>
    private static string DisplayUser()
    {
        return "Nickname: " + Idnet.User.Current.Nickname + " Email: " + Idnet.User.Current.Email + " Logged In: " + Idnet.User.LoggedIn();
    }
}
