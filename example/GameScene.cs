/*
 * Builds a play mode's scene without a scene file. It loads the mode's build index, adds the
 * mode's script to a root object and fills that script's fields by reflection, matching them by
 * type and name. Panels, tiles, texts, the sound object, the ads object and the retry button are
 * all made here, and the lists kept on the returned GameScene let a host tap tiles and read back
 * what shows. Load must run first; the other methods work on the objects it made. Visibility
 * follows activeInHierarchy, so anything under a closed panel counts as hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A play mode's scene, built as Unity loads it: the mode's script with every field it uses wired,
/// its tiles in the buttonsoff panel, its texts, panels, the sound helper and the ads driver.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Order matters: a mode's build index is its position plus one, so TimedGame loads index 1.
    /// </summary>
    public static readonly string[] Modes = { "TimedGame", "fivewl", "sixwl", "fivespelling", "spellinglvl" };

    /// <summary>
    /// Each entry gives the tile script type, the number of tiles, the slots in each letter row and
    /// the default space-separated answers.
    /// </summary>
    static readonly Dictionary<string, (Type tile, int tiles, int letters, string words)> layouts = new Dictionary<string, (Type, int, int, string)>
    {
        { "TimedGame", (typeof(ButtonScript), 4, 4, "word game play time fish moon star tree book frog lamp door") },
        { "fivewl", (typeof(fivewlbut), 5, 5, "apple bread chair dance eagle fruit grape house lemon music") },
        { "sixwl", (typeof(sixwlbut), 6, 6, "animal button castle garden jungle market orange planet silver window") },
        { "fivespelling", (typeof(fivesplbutt), 7, 5, "apple bread chair dance eagle fruit grape house lemon music") },
        { "spellinglvl", (typeof(spelling), 8, 6, "animal button castle garden jungle market orange planet silver window") },
    };

    /// <summary>
    /// DeclaredOnly leaves out inherited fields, so only the mode's own fields are wired.
    /// </summary>
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    // The ring's four colours, one unused, then a picked tile and an unpicked one.
    public static readonly Color[] Colors =
    {
        new Color(0f, 1f, 0f), new Color(1f, 1f, 0f), new Color(1f, 0.5f, 0f), new Color(1f, 0f, 0f),
        new Color(0f, 0f, 1f), new Color(0.5f, 0.5f, 0.5f), new Color(1f, 1f, 1f),
    };

    public MonoBehaviour mode;
    public readonly List<Button> tiles = new List<Button>();
    public Button retry;
    readonly List<GameObject> panels = new List<GameObject>();
    readonly List<Text> texts = new List<Text>();

    /// <summary>
    /// Loads the mode's scene; words, when given, replace its built-in list.
    /// </summary>
    public static GameScene Load(string name, params string[] words)
    {
        var layout = layouts[name];
        // LoadScene clears the player loop's object list, so it must run before any GameObject is
        // made, or the new objects would be dropped.
        SceneManager.LoadScene(Array.IndexOf(Modes, name) + 1);
        GameScene scene = new GameScene();
        GameObject root = new GameObject(name);
        // The class is found by the mode's name, so a name with no matching class leaves type null
        // and the next line fails.
        Type type = typeof(levels).Assembly.GetType(name);
        MonoBehaviour mode = scene.mode = (MonoBehaviour)root.AddComponent(type);
        // Sorting by metadata token gives a stable order, so the kth Image field and the kth tile
        // object pair with tile k.
        List<FieldInfo> fields = type.GetFields(Fields).OrderBy(f => f.MetadataToken).ToList();
        // butone, butwo and so on are the tiles' objects; every other GameObject field is a panel,
        // closed until the script opens it.
        Func<FieldInfo, bool> isTile = f => f.Name.StartsWith("but") && f.Name != "buttonsoff";
        foreach (FieldInfo field in fields.Where(f => f.FieldType == typeof(GameObject) && !isTile(f)))
        {
            GameObject panel = new GameObject(field.Name, root);
            panel.SetActive(false);
            scene.panels.Add(panel);
            field.SetValue(mode, panel);
        }
        // Panel uses First, so a mode with no timeup field makes Load throw.
        GameObject timeup = scene.Panel("timeup");

        List<FieldInfo> tileObjects = fields.Where(f => f.FieldType == typeof(GameObject) && isTile(f)).ToList();
        List<FieldInfo> tileImages = fields.Where(f => f.FieldType == typeof(Image) && f.Name != "fillcircle").ToList();
        Array scripts = Array.CreateInstance(layout.tile, layout.tiles);
        for (int k = 0; k < layout.tiles; k++)
        {
            GameObject tile = new GameObject("tile", scene.Panel("buttonsoff"));
            scene.tiles.Add(tile.AddComponent<Button>());
            // This needs at least as many Image fields, fillcircle aside, as the layout has tiles;
            // otherwise indexing throws.
            tileImages[k].SetValue(mode, tile.AddComponent<Image>());
            // A mode with fewer tile object fields than tiles leaves the extra tiles unbound.
            tileObjects.ElementAtOrDefault(k)?.SetValue(mode, tile);
            Component script = tile.AddComponent(layout.tile);
            Set(script, "ButtonID", k);
            Set(script, "ButtonName", tile.AddComponent<Text>());
            // The tile script must have a public field of the mode's type, or First throws.
            layout.tile.GetFields().First(f => f.FieldType == type).SetValue(script, mode);
            scripts.SetValue(script, k);
        }

        foreach (FieldInfo field in fields.Where(f => f.FieldType == typeof(Text)))
        {
            field.SetValue(mode, scene.AddText(field.Name, field.Name.StartsWith("finalscore") ? timeup : root));
        }
        foreach (FieldInfo field in fields.Where(f => f.FieldType == typeof(Text[]) && f.Name != "alphabets"))
        {
            GameObject parent = field.Name == "displayed" ? root : timeup;
            // Every slot shares the field's name, so Shown reads the whole row as one line.
            field.SetValue(mode, Enumerable.Range(0, layout.letters).Select(i => scene.AddText(field.Name, parent)).ToArray());
        }
        Set(mode, "fillcircle", new GameObject("fillcircle", root).AddComponent<Image>());
        Set(mode, "mycolors", Colors);
        Set(mode, "AllButtons", scripts);
        // Words given on the command line replace the defaults, so "cat dog" gives AllAnswers
        // {cat, dog}.
        Set(mode, "AllAnswers", words.Length > 0 ? words : layout.words.Split(' '));
        Set(mode, "alphabetx", "abcdefghijklmnopqrstuvwxyz");

        // It has no parent, so its Update keeps playing queued sounds whichever panels are closed.
        GameObject sound = new GameObject("levels");
        levels newlevels = sound.AddComponent<levels>();
        newlevels.clicksound = new GameObject("click", sound).AddComponent<AudioSource>();
        newlevels.winsound = new GameObject("win", sound).AddComponent<AudioSource>();
        newlevels.losesound = new GameObject("lose", sound).AddComponent<AudioSource>();
        Set(mode, "newlevels", newlevels);

        AdsCaller ads = new GameObject("AdsCaller").AddComponent<AdsCaller>();
        ads.bannerid = "banner-unit";
        ads.interstitialID = "interstitial-unit";
        ads.rewardVideoId = "reward-unit";

        // GetMethod finds only a public retryies; without one, retry stays null and Retry returns
        // false.
        MethodInfo retryies = type.GetMethod("retryies");
        if (retryies != null)
        {
            // Parented to timeup, the retry button can be tapped only while that panel is open.
            scene.retry = new GameObject("retry", timeup).AddComponent<Button>();
            scene.retry.onClick.AddListener(() => retryies.Invoke(mode, null));
        }
        return scene;
    }

    /// <summary>
    /// A field the target doesn't declare is skipped silently.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field, Fields)?.SetValue(target, value);

    GameObject Panel(string name) => panels.First(p => p.name == name);

    Text AddText(string name, GameObject parent)
    {
        Text text = new GameObject(name, parent).AddComponent<Text>();
        texts.Add(text);
        return text;
    }

    /// <summary>
    /// Taps a tile (0 is the first) or the retry button through its Button, only while it shows.
    /// </summary>
    public bool Tap(int tile) => tile >= 0 && tile < tiles.Count && Click(tiles[tile]);

    public bool Retry() => retry != null && Click(retry);

    static bool Click(Button button)
    {
        bool shown = button.gameObject.activeInHierarchy;
        if (shown)
        {
            // Run writes a listener's exception to the log instead of letting it stop the host.
            PlayerLoop.Run(button.onClick.Invoke);
        }
        return shown;
    }

    public bool IsOpen(string panel) => Panel(panel).activeInHierarchy;

    public string OpenPanels() => string.Join(" ", panels.Where(p => p.activeInHierarchy).Select(p => p.name));

    /// <summary>
    /// What a shown text, or a row of them such as the word's slots, reads; null while it is hidden.
    /// </summary>
    public string Shown(string name)
    {
        List<Text> shown = texts.Where(t => t.gameObject.name == name && t.gameObject.activeInHierarchy).ToList();
        // Blank slots show as _, so slots a, empty, c read "a _ c".
        return shown.Count == 0 ? null : string.Join(" ", shown.Select(t => t.text.Trim() == string.Empty ? "_" : t.text.Trim()));
    }

    /// <summary>
    /// The shown tiles, each as its number and letter, with * where it is coloured as picked.
    /// </summary>
    public string Tiles() => string.Join(" ", tiles.Select((b, k) => (b, k)).Where(t => t.b.gameObject.activeInHierarchy)
        .Select(t => t.k + 1 + ":" + t.b.GetComponent<Text>().text + (t.b.GetComponent<Image>().color.Equals(Colors[5]) ? "*" : "")));

    public string Screen()
    {
        // Names keep the order their first text was made; hidden names drop out, then the tiles
        // and open panels follow a ---- line.
        IEnumerable<string> lines = texts.Select(t => t.gameObject.name).Distinct().Select(n => (n, shown: Shown(n))).Where(t => t.shown != null).Select(t => t.n + ": " + t.shown);
        return string.Join(Environment.NewLine, lines.Append("tiles: " + Tiles()).Append("open: " + OpenPanels()).Prepend("----"));
    }
}
