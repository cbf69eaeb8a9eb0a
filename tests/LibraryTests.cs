/*
 * Checks library types directly, without running the game: PlayerAward parsing, Hashtable
 * conversion, the exception types and the State callbacks. The assembly attribute below runs all
 * tests one at a time, since the game tests share static state such as Input, PlayerPrefs and
 * Engine.Logs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LibraryTests
{
    [Fact]
    public void PlayerAwardConvertsDateAndAwardedAndKeepsTheRest()
    {
        var award = new PlayerAward(new Dictionary<string, object>
        {
            { "date", 86400.0 }, { "awarded", new Dictionary<string, object> { { "name", "first blood" } } },
            { "playerid", "p1" }, { "playername", "Ann" }, { "source", "web" }, { "awards", 3 },
            { "fields", new Dictionary<string, object> { { "level", 2 } } },
        });
        // 86400 seconds is one day past the Unix epoch, which is what the test expects as the
        // date.
        Assert.Equal(new DateTime(1970, 1, 2), award.date);
        Assert.Equal("first blood", award.awarded["name"]);
        // awards arrives as an int 3 but compares equal to 3L, so it is converted to long, while
        // date must already be a double.
        Assert.Equal(("p1", "Ann", "web", 3L), (award.playerid, award.playername, award.source, award.awards));
        Assert.Equal(2, award.fields["level"]);
    }

    [Fact]
    public void PlayerAwardWithAWrongDateTypeThrows()
    {
        // An int 86400 fails, as unboxing needs the exact type double.
        Assert.Throws<InvalidCastException>(() => new PlayerAward(new Dictionary<string, object> { { "date", 86400 } }));
    }

    [Fact]
    public void HashtableToDictionaryCopiesAndRejectsOtherTypes()
    {
        // The copy must match key for key; a key or value of another type throws
        // InvalidCastException instead of being converted.
        var copy = PlaytomicLegacyUtil.HashtableToDictionary<string, int>(new Hashtable { { "a", 1 }, { "b", 2 } });
        Assert.Equal(new Dictionary<string, int> { { "a", 1 }, { "b", 2 } }, copy);
        Assert.Throws<InvalidCastException>(() => PlaytomicLegacyUtil.HashtableToDictionary<string, int>(new Hashtable { { "a", "1" } }));
        Assert.Throws<InvalidCastException>(() => PlaytomicLegacyUtil.HashtableToDictionary<string, int>(new Hashtable { { 1, 1 } }));
    }

    [Fact]
    public void ServiceExceptionsAreCaughtAsWhatTheyAre()
    {
        // A PlaytomicException is caught by a ServerException handler and keeps its message and
        // inner exception; ApiException with no arguments has an empty message.
        try { throw new PlaytomicException("down", new TimeoutException()); }
        catch (ServerException e) { Assert.Equal(("down", typeof(TimeoutException)), (e.Message, e.InnerException.GetType())); }
        try { throw new ApiException(); }
        catch (ApiException e) { Assert.Equal("", e.Message); }
    }

    class Logged : State
    {
        public readonly List<string> Log;
        /// <summary>
        /// Records the actions passed to the base constructor and the overrides in one list, so
        /// their order can be compared.
        /// </summary>
        public Logged(List<string> log) : base(() => log.Add("enter action"), () => log.Add("update action"), () => log.Add("exit action")) { Log = log; }
        protected override void Enter() { Log.Add("enter"); }
        protected override void Update() { Log.Add("update"); }
        protected override void Exit() { Log.Add("exit"); }
    }

    [Fact]
    public void StateRunsThePassedActionThenItsOwnOverride()
    {
        var s = new Logged(new List<string>());
        s.StateEnter();
        s.StateUpdate();
        s.StateExit();
        Assert.Equal(new[] { "enter action", "enter", "update action", "update", "exit action", "exit" }, s.Log);
    }
}
