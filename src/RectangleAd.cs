/*
 * While this object is enabled, shows a FAN rectangle ad 250 high, registered to this object.
 * Enabling creates, shows and loads a new AdView. If loading fails, the Canvas child HotAd is
 * activated instead. Disabling disposes the AdView and hides HotAd.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using AudienceNetwork;

public class RectangleAd : MonoBehaviour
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
        // Show gets 200 here, while RectangleAd_Snake passes 190.
        RectangleAdObj.Show(200);
        RectangleAdObj.LoadAd();
        RectangleAdObj.AdViewDidFailWithError = delegate (string error)
        {
            // Needs a root object named Canvas with a direct child HotAd, or this lookup throws.
            GameObject.Find("Canvas").transform.Find("HotAd").gameObject.SetActive(true);
        };

    }
    //***********This method is used to Hide RectangleAd FAN
    void FAN_RectangleAd_Hide()
    {
        if (RectangleAdObj)
            RectangleAdObj.Dispose();
        // HotAd is hidden on every disable, whether or not loading failed.
        GameObject.Find("Canvas").transform.Find("HotAd").gameObject.SetActive(false);
    }
}
