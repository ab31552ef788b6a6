/*
 * Works like RectangleAd, but uses the inspector-assigned HotAd_Snake as its fallback instead of a
 * path lookup, and passes 190 to Show.
 */
using UnityEngine;
using AudienceNetwork;

public class RectangleAd_Snake : MonoBehaviour
{
    AdView RectangleAdObj;
    AdPosition currentAdViewPosition;
    /// <summary>
    /// Must be assigned in the inspector. Both the failure handler and OnDisable dereference it.
    /// </summary>
    public GameObject HotAd_Snake;

    void OnDisable()
    {
        FAN_RectangleAd_Hide();
    }
    void OnEnable()
    {
        FAN_RectangleAd_Show();
    }
    void FAN_RectangleAd_Show()
    {

        RectangleAdObj = new AdView("YOUR_FAN_SNAKE_RECTANGLE_PLACEMENT_ID", AdSize.RECTANGLE_HEIGHT_250);
        RectangleAdObj.Register(this.gameObject);
        currentAdViewPosition = AdPosition.CUSTOM;
        RectangleAdObj.Show(190);
        RectangleAdObj.LoadAd();
        RectangleAdObj.AdViewDidFailWithError = delegate (string error)
        {
            HotAd_Snake.SetActive(true);
        };

    }

    void FAN_RectangleAd_Hide()
    {
        if (RectangleAdObj)
            RectangleAdObj.Dispose();
        // Hidden on every disable, so the fallback never stays visible after this object turns
        // off.
        HotAd_Snake.SetActive(false);
    }
}
