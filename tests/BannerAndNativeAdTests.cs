/*
 * Plays the menu, play and snake scenes with stocked ads and checks the printed log for when
 * banner, rectangle and native ads are shown, hidden or removed, and what the screen listings
 * hold. Each test hands Scene.Play a scene name and lines in the host's command language, then
 * matches the returned output. Bracketed times are frames of 0.02 s, and an inventory answer lands
 * one frame after its request.
 */
using Xunit;

public class BannerAndNativeAdTests
{
    const string FanBanner = "FAN BANNER_HEIGHT_50 YOUR_FAN_BANNER_PLACEMENT_ID";
    /// <summary>
    /// Matches the description that CreateAdBanner builds for the first banner it makes, which has
    /// id 1.
    /// </summary>
    const string AdMobBanner = "AdMob SMART_BANNER banner 1 (YOUR_ADMOB_BANNER_UNIT_ID) at LowerCenter";

    [Fact]
    public void BannerAd_replaces_FAN_banners_every_FanTimer_seconds_then_gives_AdMob_its_turn()
    {
        string output = Scene.Play("menu",
            "stock YOUR_FAN_BANNER_PLACEMENT_ID f1", "stock YOUR_FAN_BANNER_PLACEMENT_ID f2",
            "stock YOUR_FAN_BANNER_PLACEMENT_ID f3", "stock YOUR_FAN_BANNER_PLACEMENT_ID f4",
            "stock YOUR_FAN_BANNER_PLACEMENT_ID f5", "stock YOUR_ADMOB_BANNER_UNIT_ID a1",
            "wait 122", "hide Ads");

        // 1.52s is frame 76, one frame after a load made on frame 75.
        Assert.Contains($"[1.52s] {FanBanner} shows at BOTTOM: f1", output);
        Assert.Contains($"[21.50s] {FanBanner} removed", output);
        Assert.Contains($"[23.52s] {FanBanner} shows at BOTTOM: f2", output);
        Assert.Contains($"[46.52s] {FanBanner} shows at BOTTOM: f3", output);
        Assert.Contains($"[70.52s] {FanBanner} shows at BOTTOM: f4", output);
        Assert.Contains($"[95.52s] {FanBanner} shows at BOTTOM: f5", output);
        Assert.Contains($"[119.50s] {FanBanner} removed", output);
        Assert.Contains($"[121.52s] {AdMobBanner} shows: a1", output);
        // hide Ads runs right after the 122 s wait, at frame 6100, and removes the AdMob banner
        // that is still showing.
        Assert.Contains($"[122.00s] {AdMobBanner} removed", output);
    }

    [Fact]
    public void BannerAd_shows_the_one_AdMob_banner_again_each_time_FAN_has_no_fill()
    {
        string output = Scene.Play("menu", "stock YOUR_ADMOB_BANNER_UNIT_ID a1", "stock YOUR_ADMOB_BANNER_UNIT_ID a2", "wait 24");

        // 1.54s is one frame later than a FAN show: one frame goes to FAN's no-fill answer and one
        // more to the AdMob load.
        Assert.Contains($"[1.54s] {AdMobBanner} shows: a1", output);
        Assert.Contains($"[21.50s] {AdMobBanner} hidden", output);
        Assert.Contains($"[23.52s] {AdMobBanner} shows: a1", output);
        // CreateAdBanner numbers banners from 1, so the absence of "banner 2" means only one AdMob
        // banner was created and a1 is shown again rather than a2.
        Assert.DoesNotContain("banner 2", output);
    }

    [Fact]
    public void BannerAdSnake_shows_its_FAN_banner_and_disposes_it_on_disable()
    {
        string output = Scene.Play("snake", "stock YOUR_FAN_SNAKE_BANNER_PLACEMENT_ID s1", "wait 2", "hide Ads");

        Assert.Contains("[1.52s] FAN BANNER_HEIGHT_50 YOUR_FAN_SNAKE_BANNER_PLACEMENT_ID shows at BOTTOM: s1", output);
        Assert.Contains("[2.00s] FAN BANNER_HEIGHT_50 YOUR_FAN_SNAKE_BANNER_PLACEMENT_ID removed", output);
    }

    [Theory]
    [InlineData("menu", "RectangleAd", "YOUR_FAN_RECTANGLE_PLACEMENT_ID", 200, "HotAd")]
    [InlineData("play", "RectangleAdPlay", "YOUR_FAN_RECTANGLE_PLACEMENT_ID", 200, "HotAdPlay")]
    [InlineData("snake", "RectangleAd_Snake", "YOUR_FAN_SNAKE_RECTANGLE_PLACEMENT_ID", 190, "HotAd_Snake")]
    public void Rectangle_ad_shows_while_enabled_and_falls_back_to_its_panel_without_fill(
        string scene, string holder, string placement, int y, string fallback)
    {
        string output = Scene.Play(scene, $"stock {placement} r1",
            $"show {holder}", "wait 0.1", $"hide {holder}", $"show {holder}", "wait 0.1", "screen", $"hide {holder}", "screen");

        // The holder's load goes out during frame 0, and the ad shows on frame 1, at 0.02s.
        Assert.Contains($"[0.02s] FAN RECTANGLE_HEIGHT_250 {placement} shows at y {y}: r1", output);
        Assert.Contains($"[0.10s] FAN RECTANGLE_HEIGHT_250 {placement} removed", output);
        var screens = Scene.Screens(output);
        Assert.Contains("Canvas/" + fallback, screens[0]);
        Assert.DoesNotContain("Canvas/" + fallback, screens[1]);
    }

    [Fact]
    public void NativeAdsPlay_fills_its_panel_from_the_loaded_ad_and_clears_it_on_disable()
    {
        // The stocked text splits at the bars into title, social context and call to action.
        string output = Scene.Play("play", "stock YOUR_FAN_NATIVE_PLACEMENT_ID Dice Duel|Played by 3 friends|Install",
            "show NativeAds", "wait 0.1", "screen", "hide NativeAds", "screen");

        var screens = Scene.Screens(output);
        Assert.Contains("Canvas/NativeAdPlay/Title \"Dice Duel\"", screens[0]);
        Assert.Contains("Canvas/NativeAdPlay/SocialContext \"Played by 3 friends\"", screens[0]);
        Assert.Contains("Canvas/NativeAdPlay/CallToAction \"Install\"", screens[0]);
        Assert.Contains("Canvas/NativeAdPlay/CoverImage [YOUR_FAN_NATIVE_PLACEMENT_ID/cover.png]", screens[0]);
        Assert.Contains("Canvas/NativeAdPlay/IconImage [YOUR_FAN_NATIVE_PLACEMENT_ID/icon.png]", screens[0]);
        Assert.Contains("Canvas/NativeAdPlay/AdChoices [YOUR_FAN_NATIVE_PLACEMENT_ID/adchoices.png]", screens[0]);
        Assert.Contains("[0.10s] FAN native ad YOUR_FAN_NATIVE_PLACEMENT_ID removed", output);
        // After hiding, the listing shows neither the panel's lines nor the HotAdPlay fallback.
        Assert.DoesNotContain(screens[1], line => line.StartsWith("Canvas/NativeAdPlay") || line == "Canvas/HotAdPlay");
    }

    [Fact]
    public void NativeAdsPlay_swaps_its_panel_for_HotAdPlay_without_fill()
    {
        var screen = Scene.Screens(Scene.Play("play", "show NativeAds", "wait 0.1", "screen"))[0];

        Assert.Contains("Canvas/HotAdPlay", screen);
        Assert.DoesNotContain("Canvas/NativeAdPlay", screen);
    }
}
