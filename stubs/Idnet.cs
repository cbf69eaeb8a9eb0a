// Stand-in for the id.net sign-in, cloud-data and leaderboard service: a plain replacement kept in
// memory that answers every call at once. Its windows close at once; the login form is answered
// by what the host says the player typed (FormAnswer), and a session is remembered in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Idnet
{
    public static Idnet I { get; private set; } = new Idnet();

    /// <summary>Host: what the player types into the login form; null closes the form.</summary>
    public static string FormAnswer;

    const string SessionKey = "idnet.session";
    readonly Dictionary<string, Dictionary<string, object>> accounts = new Dictionary<string, Dictionary<string, object>>();
    readonly List<KeyValuePair<string, int>> board = new List<KeyValuePair<string, int>>();

    public class User
    {
        internal static User current = new User();
        internal static bool loggedIn;
        public string Nickname = "", Email = "", SessionToken = "";

        public static User Current { get { return current; } }
        public static bool LoggedIn() { return loggedIn; }
    }

    /// <summary>Host: a service with no accounts, nobody logged in and no form answer.</summary>
    public static void Reset()
    {
        I = new Idnet();
        FormAnswer = null;
        User.current = new User();
        User.loggedIn = false;
    }

    public void Initialize(string appId, bool showSignInAtBeginning) { }

    public bool IsShowingGui() { return false; }

    void SignIn(string nickname)
    {
        User.current = new User { Nickname = nickname, Email = nickname.ToLowerInvariant() + "@example.com", SessionToken = Guid.NewGuid().ToString("N") };
        User.loggedIn = true;
        PlayerPrefs.SetString(SessionKey, nickname);
    }

    Exception NotLoggedIn() { return new InvalidOperationException("Not logged in."); }

    Dictionary<string, object> Data()
    {
        if (!accounts.TryGetValue(User.current.Nickname, out var d)) accounts[User.current.Nickname] = d = new Dictionary<string, object>();
        return d;
    }

    public void LoginRegister(Action<Exception> callback)
    {
        if (FormAnswer != null) SignIn(FormAnswer);
        callback(null);
    }

    public void AutoLogin(Action<User, Exception> callback, object options)
    {
        string session = PlayerPrefs.GetString(SessionKey);
        if (session == "") { callback(null, null); return; }
        SignIn(session);
        callback(User.current, null);
    }

    public void Logout(Action<Exception> callback)
    {
        User.current = new User();
        User.loggedIn = false;
        PlayerPrefs.DeleteKey(SessionKey);
        callback(null);
    }

    public void Profile(Action<Exception> callback) { callback(User.loggedIn ? null : NotLoggedIn()); }

    public void Post<T>(string key, T value, Action<T, Exception> callback)
    {
        if (!User.loggedIn) { callback(value, NotLoggedIn()); return; }
        Data()[key] = value;
        callback(value, null);
    }

    public void Get<T>(string key, Action<KeyValuePair<string, T>, Exception> callback)
    {
        if (!User.loggedIn) { callback(new KeyValuePair<string, T>(key, default(T)), NotLoggedIn()); return; }
        if (!Data().TryGetValue(key, out var value)) { callback(new KeyValuePair<string, T>(key, default(T)), new KeyNotFoundException("No data under '" + key + "'.")); return; }
        callback(new KeyValuePair<string, T>(key, (T)value), null);
    }

    public void DeleteKey(string key, Action<string, Exception> callback)
    {
        if (!User.loggedIn) { callback(key, NotLoggedIn()); return; }
        callback(key, Data().Remove(key) ? null : new KeyNotFoundException("No data under '" + key + "'."));
    }

    public void PostHighscore(int score, Action<int, Exception> callback)
    {
        if (!User.loggedIn) { callback(score, NotLoggedIn()); return; }
        board.Add(new KeyValuePair<string, int>(User.current.Nickname, score));
        callback(score, null);
    }

    /// <summary>Shows the table, best first, then calls back with it.</summary>
    public void Leaderboard(Action<List<KeyValuePair<string, int>>, Exception> callback, string table, string page, string limit)
    {
        var rows = board.OrderByDescending(r => r.Value).ToList();
        Debug.Log("Leaderboard: " + (rows.Count == 0 ? "no scores" : string.Join(", ", rows.Select((r, i) => (i + 1) + ". " + r.Key + " " + r.Value))));
        callback(rows, null);
    }
}
