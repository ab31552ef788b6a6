/*
 * Checks the menu's quick-link buttons through the host's printed output: the share sheet's
 * caption, text and image, the store URLs opened by the rate and more-apps links, the panels that
 * open and close, and the scene change. Most clicks also play a sound, and the tests count those
 * lines.
 */
using System.Linq;
using Xunit;

public class QuickLinksTests
{
    /// <summary>
    /// Printed once per click sound, so counting it checks that each button plays exactly one.
    /// </summary>
    const string Click = "[0.00s] sound plays from SoundManager";

    [Fact]
    public void SharePROMO_hands_the_caption_the_whole_promo_text_and_the_image_to_the_share_sheet()
    {
        string output = Scene.Play("menu", "click SharePROMO");

        // The click sound is printed before the share sheet.
        Assert.StartsWith(Click + "\n[0.00s] share sheet \"Send Game Link to Friend!\"", output);
        Assert.Contains("image sharePromoIMAGE (1x1):\n", output);
        Assert.Contains("\n - OFFLINE. No Internet Required.\n - FREE.\n", output);
        Assert.EndsWith("\nRATE, SHARE & COMMENT.!!\n", output);
    }

    [Fact]
    public void Rate_and_more_apps_links_open_four_store_pages_with_a_click_each()
    {
        string output = Scene.Play("menu", "click RateNOW", "click MoreAds_Link1", "click MoreAds_Link2",
            "click MoreAds_Link3", "click SharePROMO");

        var urls = output.Split('\n').Where(line => line.StartsWith("[0.00s] open URL https://play.google.com/store/apps/details?id="))
            .Select(line => line.Substring("[0.00s] open URL ".Length)).ToArray();
        // RateNOW and the three MoreAds links each open a different store page, while SharePROMO's
        // click is the fifth sound but opens no URL.
        Assert.Equal(4, urls.Distinct().Count());
        Assert.Equal(5, output.Split('\n').Count(line => line == Click));
        // RateNOW opens the store page that the share text links to.
        Assert.Contains("* Download LINK: \n" + urls[0] + " ", output);
    }

    [Fact]
    public void RateApp_and_MoreApp_open_their_panels_and_CloseMenu_hides_QuickLinks()
    {
        string output = Scene.Play("menu", "click RateApp", "click MoreApp", "screen", "click CloseMenu", "screen");

        var screens = Scene.Screens(output);
        Assert.Contains("Canvas/QuickLinks/RateApp", screens[0]);
        Assert.Contains("Canvas/QuickLinks/MoreApp", screens[0]);
        Assert.DoesNotContain(screens[1], line => line.StartsWith("Canvas/QuickLinks"));
        // Three clicks give three sounds, and the two screen commands play none.
        Assert.Equal(3, output.Split('\n').Count(line => line == Click));
    }

    [Fact]
    public void SnakeMenu_loads_the_snake_menu_scene_without_a_click()
    {
        // The load line is the whole output, so SnakeMenu plays no click sound.
        Assert.Equal("[0.00s] load scene 00_Snake_MainMenu\n", Scene.Play("menu", "click SnakeMenu"));
    }
}
