/*
 * Drives each play mode the way the host example does: GameScene.Load builds a scene,
 * PlayerLoop.Frame is stepped by hand instead of on a clock, and taps go through scene.Tap.
 * Debug.Log writes to standard error, so each test sends that stream into its own StringWriter and
 * checks sounds, vibration and ads by counting lines in it. PlayerPrefs lives in a file and levels
 * and AdsCaller keep static flags, so every test first resets what it depends on.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game and the engine keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game through the scenes the host example loads, tapping tiles as a player does.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Receives everything the game logs during one test, since Debug.Log, Sound and Vibrate all
    /// write to standard error.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Console.SetError(log);
        // The best scores live in a file beside the program, so without this one test's best score
        // would show up in the next.
        PlayerPrefs.DeleteAll();
        levels.sounders = 0;
    }

    static GameScene Load(string mode, params string[] words)
    {
        GameScene scene = GameScene.Load(mode, words);
        // A zero-length first frame runs Awake and Start on the new components before any tap, as
        // the host does before reading input.
        PlayerLoop.Frame(0f);
        return scene;
    }

    static void Wait(float seconds)
    {
        // Steps frames of 0.1 s each, so Wait(4f) runs 40 frames and moves the game clock, Invokes
        // and coroutine waits on by 4 seconds.
        for (int i = 0; i < seconds * 10; i++)
        {
            PlayerLoop.Frame(0.1f);
        }
    }

    static string Letter(GameScene scene, int tile) => scene.tiles[tile].GetComponent<UnityEngine.UI.Text>().text;

    /// <summary>
    /// Compares letters as a multiset regardless of order, for example "apple" becomes "AELPP", so
    /// a shuffled deal still matches its word.
    /// </summary>
    static string Sorted(string letters) => new string(letters.ToUpper().OrderBy(c => c).ToArray());

    static string TileLetters(GameScene scene) => string.Concat(scene.tiles.Select((t, k) => Letter(scene, k)));

    // Taps, for each letter of the word in turn, a shown tile with that letter not tapped yet.
    static void Spell(GameScene scene, string word)
    {
        bool[] tapped = new bool[scene.tiles.Count];
        foreach (char c in word.ToUpper())
        {
            // First throws when no shown, untapped tile has the letter, which fails the test as
            // surely as a false Tap would.
            int tile = Enumerable.Range(0, tapped.Length).First(k => !tapped[k] && Letter(scene, k) == c.ToString() && scene.tiles[k].gameObject.activeInHierarchy);
            tapped[tile] = true;
            Assert.True(scene.Tap(tile));
        }
    }

    static void RetryStartsAtZero(GameScene scene)
    {
        Assert.True(scene.Retry());
        PlayerLoop.Frame(0.1f);
        Assert.False(scene.IsOpen("timeup"));
        Assert.Equal("0", scene.Shown("scores"));
    }

    /// <summary>
    /// Counts substring matches: Split leaves one more piece than there are matches, so "x a x"
    /// split on "x" gives 3 pieces and a count of 2.
    /// </summary>
    int Count(string line) => log.ToString().Split(line).Length - 1;

    [Fact]
    public void Ads_BannerAndInterstitialAtStart_ShowInterstitialLoadsAnother_WatchSetsWatched()
    {
        // The flag is static and outlives earlier tests, so it is cleared before the watch step
        // checks that it becomes true.
        AdsCaller.watched = false;
        Load("fivewl", "apple");
        Assert.Equal(1, Count("BannerView shown: banner-unit"));
        Assert.Equal(1, Count("HandleInterstitialLoaded"));

        AdsCaller.showInterstitial = true;
        // Setting showInterstitial only asks for the ad; it is shown on the next frame's Update,
        // and the second HandleInterstitialLoaded line shows another ad was loaded after the first
        // was used up.
        PlayerLoop.Frame(0.1f);
        Assert.Equal(1, Count("InterstitialAd shown: interstitial-unit"));
        Assert.Equal(2, Count("HandleInterstitialLoaded"));
        Assert.False(AdsCaller.showInterstitial);

        AdsCaller.watch = true;
        PlayerLoop.Frame(0.1f);
        Assert.Equal(1, Count("Unity Ads shown: rewardedVideo"));
        Assert.True(AdsCaller.watched);
        Assert.False(AdsCaller.watch);
    }

    [Fact]
    public void Levels_PlaysEachRequestedSoundOnce_AndVibrates()
    {
        fivewl mode = (fivewl)Load("fivewl", "apple").mode;
        levels.isClkOn = levels.uWinOn = levels.uLoseOn = true;
        PlayerLoop.Frame(0.1f);
        // The second frame proves each flag was cleared after playing, since every sound is still
        // counted exactly once.
        PlayerLoop.Frame(0.1f);
        Assert.Equal(1, Count("Sound: click"));
        Assert.Equal(1, Count("Sound: win"));
        Assert.Equal(1, Count("Sound: lose"));
        Assert.False(levels.isClkOn || levels.uWinOn || levels.uLoseOn);

        mode.newlevels.vibrateing();
        Assert.Equal(1, Count("Vibrate"));
    }

    [Theory]
    [InlineData("fivewl", "apple", 3)]
    [InlineData("sixwl", "planet", 5)]
    public void Unscramble_WinScoresAndDeals_WrongReshuffles_TimeUpShowsFinalScoreAndAnswer_RetryStartsAtZero(string mode, string word, int points)
    {
        GameScene scene = Load(mode, word);
        Spell(scene, word);
        Assert.True(scene.IsOpen("youwin") && scene.IsOpen("animround"));
        Wait(1.1f);
        Assert.Contains("Sound: win", log.ToString());
        Assert.False(scene.IsOpen("youwin"));
        Assert.Equal(points.ToString(), scene.Shown("scores"));
        Assert.Equal(Sorted(word), Sorted(TileLetters(scene)));
        Assert.DoesNotContain("*", scene.Tiles());

        // The reversed word has the same letters in the wrong order, so every tile gets tapped but
        // the guess is lost.
        Spell(scene, new string(word.Reverse().ToArray()));
        Assert.True(scene.IsOpen("lost"));
        Assert.Contains("Vibrate", log.ToString());
        Wait(1.1f);
        Assert.False(scene.IsOpen("lost"));
        // After a loss the guess display is blank again: one underscore per letter, separated by
        // spaces, such as "_ _ _ _ _" for "apple".
        Assert.Equal(string.Join(" ", word.Select(c => "_")), scene.Shown("displayed"));
        Assert.Equal(points.ToString(), scene.Shown("scores"));

        // Runs frames until the clock enters its danger stretch, so that the next win can be
        // checked to close that panel.
        while (!scene.IsOpen("danger"))
        {
            PlayerLoop.Frame(0.1f);
        }
        Spell(scene, word);
        Wait(1.1f);
        Assert.False(scene.IsOpen("danger"));

        // Fifty seconds is enough to run out the clock; the final score counts both wins and the
        // answer is shown spaced, such as "a p p l e".
        Wait(50f);
        Assert.True(scene.IsOpen("timeup"));
        Assert.False(scene.IsOpen("buttonsoff"));
        Assert.Equal("00:00", scene.Shown("timeText"));
        Assert.Equal((2 * points).ToString(), scene.Shown("finalscore" + word.Length));
        Assert.Equal(string.Join(" ", word.ToCharArray()), scene.Shown(mode == "fivewl" ? "fivesres" : "sixres"));

        RetryStartsAtZero(scene);
        Assert.Equal((2 * points).ToString(), scene.Shown("Bestes"));
    }

    [Theory]
    [InlineData("fivespelling", "bread", 3, 1)]
    [InlineData("spellinglvl", "planet", 4, 3)]
    public void FillIn_RightPicksScore_WrongPicksCostLives_NoLivesShowsFinalScore_RetryStartsAtZero(string mode, string word, int lives, int points)
    {
        GameScene scene = Load(mode, word);
        Assert.Equal(lives.ToString(), scene.Shown("Life"));
        Assert.Equal(2, scene.Shown("displayed").Count(c => c == '_'));
        // Exactly two tiles carry a letter of the word, one for each blank in the display.
        int[] right = Enumerable.Range(0, scene.tiles.Count).Where(k => word.ToUpper().Contains(Letter(scene, k))).ToArray();
        Assert.Equal(2, right.Length);
        scene.Tap(right[0]);
        Assert.Equal(1, scene.Shown("displayed").Count(c => c == '_'));
        // Tiles() lists each shown tile as its 1-based number and a colon, so a picked right tile
        // no longer appears.
        Assert.DoesNotContain(right[0] + 1 + ":", scene.Tiles());
        scene.Tap(right[1]);
        Assert.Equal(word, scene.Shown("displayed").Replace(" ", ""));
        Assert.True(scene.IsOpen("youwin"));
        Wait(1.1f);
        Assert.Equal(points.ToString(), scene.Shown("scores"));
        Assert.Equal(2, scene.Shown("displayed").Count(c => c == '_'));

        int[] wrong = Enumerable.Range(0, scene.tiles.Count).Where(k => !word.ToUpper().Contains(Letter(scene, k))).ToArray();
        scene.Tap(wrong[0]);
        // The lost life shows on screen only after a frame has run.
        PlayerLoop.Frame(0f);
        Assert.Equal((lives - 1).ToString(), scene.Shown("Life"));
        // The first wrong tap plus lives - 1 more uses up every life, for example 3 in all for
        // "bread".
        foreach (int tile in wrong.Skip(1).Take(lives - 1))
        {
            scene.Tap(tile);
        }
        Assert.True(scene.IsOpen("lost"));
        Assert.Contains("Vibrate", log.ToString());
        Wait(1.1f);
        Assert.True(scene.IsOpen("timeup"));
        Assert.Equal(points.ToString(), scene.Shown(mode == "fivespelling" ? "finalscore5s" : "finalscore6s"));

        RetryStartsAtZero(scene);
        Assert.Equal(lives.ToString(), scene.Shown("Life"));
    }

    [Fact]
    public void Spellinglvl_AShorterWordLeavesNoLetterOfTheLongerOne()
    {
        GameScene scene = Load("spellinglvl", "planet", "sock");
        for (int i = 0; i < 40; i++)
        {
            // "sock" and "planet" share no letter, so one letter from "sock" in the display tells
            // which word was dealt.
            string word = scene.Shown("displayed").Any(c => "sock".Contains(c)) ? "sock" : "planet";
            Assert.All(scene.Shown("displayed").Split(' ').Skip(word.Length), slot => Assert.Equal("_", slot));
            Spell(scene, Missing(scene, word));
            Wait(1.1f);
        }
    }

    [Fact]
    public void TimedGame_WinScoresAndDealsTheNextWord_WrongShowsLost_TimeUpClosesTheTiles()
    {
        GameScene scene = Load("TimedGame", "word", "game");
        Spell(scene, "word");
        Assert.True(scene.IsOpen("youwin"));
        Wait(1.1f);
        Assert.False(scene.IsOpen("youwin"));
        Assert.Equal("1", scene.Shown("scores"));
        Assert.Equal(Sorted("game"), Sorted(TileLetters(scene)));
        Assert.DoesNotContain("*", scene.Tiles());

        Spell(scene, "emag");
        Assert.True(scene.IsOpen("lost"));
        Wait(1.1f);
        Assert.False(scene.IsOpen("lost"));
        // The wrong guess stays picked until the player taps its tiles again.
        Spell(scene, "emag");

        // Together the waits pass 25 seconds after the second guess: no danger after the first 4,
        // danger after 21 more.
        Wait(4f);
        Assert.False(scene.IsOpen("danger"));
        Wait(21f);
        Assert.True(scene.IsOpen("danger"));
        // After the last word the list starts again, and the win's 4 seconds end the danger.
        Spell(scene, "game");
        Wait(1.1f);
        Assert.Equal(Sorted("word"), Sorted(TileLetters(scene)));
        Assert.False(scene.IsOpen("danger"));
        // The remaining seconds after the win run out the clock, and the tile panels close with
        // it.
        Wait(6f);
        Assert.True(scene.IsOpen("timeup"));
        Assert.False(scene.IsOpen("buttonsoff") || scene.IsOpen("danger"));
        Assert.Equal("00:00", scene.Shown("timeText"));
    }

    // The missing letters' tiles of a fill-in mode, in the word's order.
    static string Missing(GameScene scene, string word) => string.Concat(word.Distinct().Where(c => TileLetters(scene).Contains(char.ToUpper(c))));

    [Fact]
    public void Modes_AskForSoundsAndAdsByTheirRules()
    {
        GameScene scene = Load("fivewl", "apple");
        // With sounders set to 1 the tap must not ask for the click; 0 turns sound back on.
        levels.sounders = 1;
        scene.Tap(0);
        Wait(0.2f);
        Assert.Equal(0, Count("Sound: click"));
        levels.sounders = 0;
        scene.Tap(0);
        Wait(0.2f);
        Assert.Equal(1, Count("Sound: click"));
        // Two clock run-outs, each followed by a retry, show no interstitial; the third run-out
        // shows the first one.
        for (int i = 0; i < 2; i++)
        {
            Wait(50f);
            scene.Retry();
        }
        Assert.Equal(0, Count("InterstitialAd shown"));
        Wait(50f);
        Assert.Equal(1, Count("InterstitialAd shown"));

        scene = Load("fivespelling", "bread");
        for (int i = 0; i < 16; i++)
        {
            Spell(scene, Missing(scene, "bread"));
            Wait(1.1f);
            // No rewarded ad is shown for the first 14 wins; the 15th shows one, and the 16th
            // shows no other.
            Assert.Equal(i < 14 ? 0 : 1, Count("Unity Ads shown"));
        }
        // Three wrong taps from the first seven tiles use up the three lives and end the game,
        // which shows a second interstitial.
        foreach (int tile in Enumerable.Range(0, 7).Where(k => !"BREAD".Contains(Letter(scene, k))).Take(3))
        {
            scene.Tap(tile);
        }
        Wait(1.1f);
        Assert.Equal(2, Count("InterstitialAd shown"));
    }

    [Fact]
    public void BestScore_IsKeptPerMode()
    {
        (string mode, string word, int points)[] modes = { ("fivewl", "apple", 3), ("sixwl", "planet", 5), ("fivespelling", "bread", 1), ("spellinglvl", "garden", 3) };
        foreach (var (mode, word, points) in modes)
        {
            GameScene scene = Load(mode, word);
            Spell(scene, mode.Contains("spell") ? Missing(scene, word) : word);
            Wait(1.1f);
        }
        foreach (var (mode, word, points) in modes)
        {
            // Loading the mode again reads the best score back from PlayerPrefs, so each mode
            // keeps its own.
            Assert.Equal(points.ToString(), Load(mode, word).Shown("Bestes"));
        }
    }

    [Fact]
    public void Fivewl_DealsTheLastWordOfTheList()
    {
        GameScene scene = Load("fivewl", "apple", "grape");
        string[] dealt = new string[20];
        for (int i = 0; i < dealt.Length; i++)
        {
            // Works out which word was dealt from the tile letters, since the deal is shuffled.
            dealt[i] = new[] { "apple", "grape" }.First(w => Sorted(w) == Sorted(TileLetters(scene)));
            Spell(scene, dealt[i]);
            Wait(1.1f);
        }
        Assert.Contains("grape", dealt);
        Assert.Contains("apple", dealt);
    }

    [Fact]
    public void TimedGame_ShufflesItsTiles()
    {
        // A single shuffle may leave the letters in order, so twenty deals are loaded and at least
        // one must differ from "WORD".
        Assert.Contains(Enumerable.Range(0, 20).Select(i => TileLetters(Load("TimedGame", "word"))), l => l != "WORD");
    }

    [Fact]
    public void Fivewl_RetryUnpicksTileFive()
    {
        GameScene scene = Load("fivewl", "apple");
        scene.Tap(4);
        // A picked tile is listed with a star after its letter, as in "5:A*".
        Assert.Contains("5:" + Letter(scene, 4) + "*", scene.Tiles());
        Wait(50f);
        scene.Retry();
        Assert.DoesNotContain("*", scene.Tiles());
    }
}
