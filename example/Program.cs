// The start: does Unity's part for the scripts in src/. It builds scene menu, play or snake in
// code, as a scene load would, then plays the commands that it reads from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using AudienceNetwork;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set by Load and read by the show, hide and screen commands, which all work on paths under
    /// this root.
    /// </summary>
    static GameObject canvas;
    /// <summary>
    /// The one QuickLinks component that the click command invokes methods on.
    /// </summary>
    static QuickLinks quickLinks;

    public static int Main(string[] args)
    {
        // Exactly one argument naming a known scene is required; anything else exits with code 1
        // before any input is read.
        if (args.Length != 1 || !new[] { "menu", "play", "snake" }.Contains(args[0]))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- menu|play|snake < commands");
            return 1;
        }
        // Stock lines before the first other command are in place before the scene awakes.
        string line;
        while ((line = Console.ReadLine()) != null && line.StartsWith("stock "))
            Play(line);
        Load(args[0]);
        // Continues from the line that ended the stock loop, so the first other command is still
        // played; if input ran out while stocking, line is null and only the scene load happens.
        for (; line != null; line = Console.ReadLine())
            Play(line);
        return 0;
    }

    // Builds every object and inspector field under inactive roots, then activates them.
    static void Load(string scene)
    {
        canvas = new GameObject("Canvas");
        // While the roots stay inactive, AddComponent sends no Awake or OnEnable, so every script
        // wakes with its fields already set below.
        canvas.SetActive(false);
        var sound = new GameObject("SoundManager");
        sound.SetActive(false);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();

        quickLinks = Child(canvas, "QuickLinks").AddComponent<QuickLinks>();
        quickLinks.sharePromoIMAGE = new Texture2D(1, 1) { name = "sharePromoIMAGE" };
        Child(quickLinks.gameObject, "RateApp", false);
        Child(quickLinks.gameObject, "MoreApp", false);
        var ads = Child(canvas, "Ads");
        if (scene == "menu")
        {
            var adsCB = Child(canvas, "AdsCB");
            foreach (var button in new[] { "TryHotGame_M", "HotGamePromos_L", "TrendingGame_R" })
                Child(adsCB, button, false);
            Child(canvas, "HotAd", false);
            // The ad holders start inactive, so their scripts wake only when a show command
            // activates them.
            Child(canvas, "RectangleAd", false).AddComponent<RectangleAd>();
            ads.AddComponent<BannerAd>();
            ads.AddComponent<INTAd_Menu>();
        }
        else if (scene == "play")
        {
            var panel = Child(canvas, "NativeAdPlay", false);
            var nativeAds = Child(canvas, "NativeAds", false).AddComponent<NativeAdsPlay>();
            nativeAds.title = Child(panel, "Title").AddComponent<Text>();
            nativeAds.socialContext = Child(panel, "SocialContext").AddComponent<Text>();
            nativeAds.status = Child(panel, "Status").AddComponent<Text>();
            nativeAds.coverImage = Child(panel, "CoverImage").AddComponent<Image>();
            nativeAds.iconImage = Child(panel, "IconImage").AddComponent<Image>();
            var callToAction = Child(panel, "CallToAction");
            nativeAds.callToAction = callToAction.AddComponent<Text>();
            nativeAds.callToActionButton = callToAction.AddComponent<Button>();
            var adChoices = Child(panel, "AdChoices");
            adChoices.AddComponent<Image>();
            // The private serialized field, set as Unity's loader sets it.
            typeof(NativeAdsPlay).GetField("adChoices", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(nativeAds, adChoices.AddComponent<AdChoices>());
            Child(canvas, "HotAdPlay", false);
            Child(canvas, "RectangleAdPlay", false).AddComponent<RectangleAdPlay>();
        }
        else
        {
            var hotAd = Child(canvas, "HotAd_Snake", false);
            Child(canvas, "RectangleAd_Snake", false).AddComponent<RectangleAd_Snake>().HotAd_Snake = hotAd;
            ads.AddComponent<BannerAdSnake>();
            ads.AddComponent<INTAd_Start_Snake>();
        }
        // SoundManager is activated first so its Awake stores the AudioSource before any canvas
        // script wakes; activating the canvas then wakes its active children, each object before
        // its children and each object's scripts in the order they were added.
        sound.SetActive(true);
        canvas.SetActive(true);
    }

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        // The child starts as a root and is then reparented and set active or not; an inactive
        // child stays asleep when its parent is activated.
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.SetActive(active);
        return child;
    }

    static void Play(string line)
    {
        // Splitting into at most two parts keeps the rest of the line whole: "stock ID Dice
        // Duel|Install" gives the command and "ID Dice Duel|Install", and the stock case splits
        // that once more into the key and the ad text.
        var words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "":
                break;
            case "stock":
                var ad = argument.Split(' ', 2);
                AdInventory.Stock(ad[0], ad.Length > 1 ? ad[1] : "");
                break;
            case "wait":
                // Seconds are parsed with the invariant culture and run as whole 0.02 s frames, so
                // wait 0.1 runs 5 frames.
                Host.Run(double.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "key":
                var key = argument.Split(' ');
                // "key Escape 0.5" holds the key for 25 frames and GetKeyDown reports it only on
                // the first of them; without a duration the key is held for one frame.
                Host.HoldKey(Enum.Parse<KeyCode>(key[0]), key.Length > 1 ? double.Parse(key[1], CultureInfo.InvariantCulture) : Host.FrameTime);
                break;
            case "click":
                // As its Button would: the Button parameter of the link buttons is left unset.
                var method = typeof(QuickLinks).GetMethod(argument);
                // Every parameter gets null, and DoNotWrapExceptions lets an exception from the
                // link method surface as itself rather than as a TargetInvocationException.
                method.Invoke(quickLinks, BindingFlags.DoNotWrapExceptions, null, new object[method.GetParameters().Length], null);
                break;
            case "show":
            case "hide":
                // The argument is a path of names under Canvas and is found even when inactive; a
                // name that matches nothing gives null and the command throws.
                canvas.transform.Find(argument).gameObject.SetActive(words[0] == "show");
                break;
            case "screen":
                // This log line carries the game time, and the listing that follows is printed
                // without one.
                Debug.Log("screen:");
                Screen(canvas.transform, "Canvas");
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // Prints the active objects under Canvas, with their texts and sprite names.
    static void Screen(Transform parent, string path)
    {
        foreach (Transform child in parent)
        {
            // An inactive object is skipped along with its whole subtree, even children that are
            // active themselves.
            if (!child.gameObject.activeSelf)
                continue;
            string childPath = path + "/" + child.gameObject.name;
            var text = child.GetComponent<Text>();
            var image = child.GetComponent<Image>();
            // Each line is indented two spaces, as in "  Canvas/NativeAdPlay/CoverImage
            // [id/cover.png]", and has the Text in quotes and the sprite name in brackets when
            // present.
            Console.WriteLine("  " + childPath + (text != null ? $" \"{text.text}\"" : "")
                + (image?.sprite != null ? $" [{image.sprite.name}]" : ""));
            Screen(child, childPath);
        }
    }
}
