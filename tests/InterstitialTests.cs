/*
 * Drives the example host through Scene.Play with scripted commands (stock an ad, wait, click,
 * key, screen) and checks its timestamped output for which interstitial shows, when, and which
 * Chartboost buttons are active. Each test gets its own host process, so stocked ads and the clock
 * never carry over between tests.
 */
using Xunit;

public class InterstitialTests
{
    /// <summary>
    /// Shared start of the AdMob show line; the tests add ": " and the ad's name, as in "shows:
    /// i1".
    /// </summary>
    const string AdMob = "AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shows";

    [Fact]
    public void Menu_shows_the_AdMob_interstitial_once_loaded_and_caches_Chartboost()
    {
        string output = Scene.Play("menu", "stock YOUR_ADMOB_INTERSTITIAL_UNIT_ID i1", "stock Default d1",
            "wait 0.1", "click CB_CALL_Default");

        // The AdMob ad shows at 0.02s, before the 0.1 s wait ends, so the menu shows it without
        // any click.
        Assert.Contains($"[0.02s] {AdMob}: i1", output);
        Assert.Contains("[0.10s] Chartboost interstitial at Default shows: d1", output);
    }

    [Fact]
    public void Menu_shows_each_Chartboost_button_exactly_while_its_location_has_an_ad()
    {
        string output = Scene.Play("menu", "stock TryHotGame t1", "stock HotGamePromos h1",
            "wait 0.1", "screen", "click CB_CALL_TryHotGame", "wait 0.1", "screen",
            "stock TrendingGame r1", "wait 0.1", "screen");

        var screens = Scene.Screens(output);
        // First screen: only the two stocked locations have buttons, and TrendingGame has none
        // yet.
        Assert.Equal(new[] { "Canvas/AdsCB/TryHotGame_M", "Canvas/AdsCB/HotGamePromos_L" }, ButtonsOn(screens[0]));
        // Clicking TryHotGame shows its ad and so uses it up, which hides its button.
        Assert.Equal(new[] { "Canvas/AdsCB/HotGamePromos_L" }, ButtonsOn(screens[1]));
        // Stocking TrendingGame brings its button up within the next 0.1 s wait.
        Assert.Equal(new[] { "Canvas/AdsCB/HotGamePromos_L", "Canvas/AdsCB/TrendingGame_R" }, ButtonsOn(screens[2]));
    }

    static string[] ButtonsOn(string[] screen) => System.Array.FindAll(screen, line => line.StartsWith("Canvas/AdsCB/"));

    [Theory]
    [InlineData("CB_CALL_Default", "Default")]
    [InlineData("CB_CALL_TryHotGame", "TryHotGame")]
    [InlineData("CB_CALL_TrendingGame", "TrendingGame")]
    [InlineData("CB_CALL_HotGamePromos", "HotGamePromos")]
    public void Chartboost_button_only_starts_caching_when_nothing_is_cached(string button, string location)
    {
        string output = Scene.Play("play", $"stock {location} c1", $"click {button}", "wait 0.1", $"click {button}");

        // The first click only starts caching, so nothing shows at 0.00s; the second, made after
        // the ad is cached, shows it at 0.10s.
        Assert.DoesNotContain("[0.00s]", output);
        Assert.Contains($"[0.10s] Chartboost interstitial at {location} shows: c1", output);
    }

    [Fact]
    public void Snake_start_shows_the_FAN_interstitial_when_it_has_loaded()
    {
        string output = Scene.Play("snake", "stock YOUR_FAN_INTERSTITIAL_PLACEMENT_ID f1",
            "stock YOUR_ADMOB_INTERSTITIAL_UNIT_ID a1", "wait 2");

        // FAN wins at the snake start even though an AdMob ad is stocked too.
        Assert.Contains("[1.36s] FAN interstitial YOUR_FAN_INTERSTITIAL_PLACEMENT_ID shows: f1", output);
        Assert.DoesNotContain(AdMob, output);
    }

    [Fact]
    public void Snake_start_shows_AdMob_without_FAN_and_requests_another_AdMob_ad_5_s_later()
    {
        string output = Scene.Play("snake", "stock YOUR_ADMOB_INTERSTITIAL_UNIT_ID a1", "wait 2",
            "stock YOUR_ADMOB_INTERSTITIAL_UNIT_ID a2", "wait 5", "key Escape");

        Assert.Contains($"[1.36s] {AdMob}: a1", output);
        // a2 is stocked at 2.00s, and after the 5 s wait it shows at 7.00s on Escape.
        Assert.Contains($"[7.00s] {AdMob}: a2", output);
    }

    [Fact]
    public void Snake_back_key_shows_AdMob_once_then_falls_back_to_TryHotGame_then_TrendingGame()
    {
        string output = Scene.Play("snake", "stock YOUR_FAN_INTERSTITIAL_PLACEMENT_ID f1",
            "stock YOUR_ADMOB_INTERSTITIAL_UNIT_ID a1", "wait 2", "key Escape",
            "stock TryHotGame t1", "key Escape", "stock TrendingGame r1", "wait 0.1",
            "key Escape", "key Escape", "wait 0.1", "key Escape");

        // The first Escape shows AdMob; later presses fall back to TryHotGame and then
        // TrendingGame, each once its ad is stocked.
        Assert.Contains($"[2.00s] {AdMob}: a1", output);
        Assert.Contains("[2.14s] Chartboost interstitial at TryHotGame shows: t1", output);
        Assert.Contains("[2.28s] Chartboost interstitial at TrendingGame shows: r1", output);
    }

    [Fact]
    public void Snake_back_key_held_for_several_frames_counts_as_one_press()
    {
        string output = Scene.Play("snake", "stock YOUR_FAN_INTERSTITIAL_PLACEMENT_ID f1",
            "stock YOUR_ADMOB_INTERSTITIAL_UNIT_ID a1", "wait 2", "stock YOUR_ADMOB_INTERSTITIAL_UNIT_ID a2",
            "key Escape 0.1");

        Assert.Contains($"[2.00s] {AdMob}: a1", output);
        // Holding Escape for 0.1 s still shows only a1, since a second AdMob show would print a2.
        Assert.DoesNotContain("a2", output);
    }
}
