/*
 * Works like RectangleAd, but its fallback panel is the Canvas child HotAdPlay. Each enable
 * creates, shows and loads a new FAN rectangle AdView. A load failure activates HotAdPlay, and a
 * disable disposes the AdView and hides that panel.
 */
using UnityEngine;
using AudienceNetwork;
using UnityEngine.Advertisements;

public class RectangleAdPlay : MonoBehaviour
{
    AdView RectangleAdObj;
    private AdPosition currentAdViewPosition;

    void OnDisable()
    {
        FAN_RectangleAd_Hide();
    }

    void OnEnable()
    {
        FAN_RectangleAd_Show();
    }

    //***********This method is used to Show RectangleAd FAN
    void FAN_RectangleAd_Show()
    {

        RectangleAdObj = new AdView("YOUR_FAN_RECTANGLE_PLACEMENT_ID", AdSize.RECTANGLE_HEIGHT_250);
        RectangleAdObj.Register(this.gameObject);
        currentAdViewPosition = AdPosition.CUSTOM;
        RectangleAdObj.Show(200);
        RectangleAdObj.LoadAd();
        RectangleAdObj.AdViewDidFailWithError = delegate (string error)
        {
            // Needs a root object named Canvas with a direct child HotAdPlay, or this lookup
            // throws.
            GameObject.Find("Canvas").transform.Find("HotAdPlay").gameObject.SetActive(true);
        };

    }
    //***********This method is used to Hide RectangleAd FAN
    void FAN_RectangleAd_Hide()
    {
        if (RectangleAdObj)
            RectangleAdObj.Dispose();
        // HotAdPlay is hidden on every disable, even if loading succeeded.
        GameObject.Find("Canvas").transform.Find("HotAdPlay").gameObject.SetActive(false);
    }
}
