/*
 * Draws the home screen each frame in two layers. RenderTab first switches the UI panels and tab
 * buttons to match Game.currentTab, then issues immediate-mode GL quads: a background, and on tabs
 * 1 and 2 the selected car with its stat bars or the selected map, plus lock graphics while that
 * item is unavailable. RenderStats then draws a star icon and refreshes two text labels through
 * cached values. Every quad follows the same recipe: pick a material pass, fill the shared static
 * texCoords and vertices arrays, set the model matrix, then emit a four-vertex triangle strip, so
 * each draw overwrites the previous draw's setup. The title, tyre, shine and start-button
 * animations share renderAnimCounter, and within this class only RenderTyreAnim changes it.
 */
using UnityEngine;

/// <summary>
/// Has only static members, so all screen state lives in the static fields below and is shared by
/// every caller.
/// </summary>
internal class HomeNativeScreen
{
    public static int state = 0;
    /// <summary>
    /// RenderTab ends by drawing the background quad and the tab's own GL content, so the stats
    /// quad and labels are issued later in the same GL sequence.
    /// </summary>
    public static void Render()
    {

        RenderTab();
        RenderStats();


    }

    /// <summary>
    /// Frame counter for the title animations. RenderTyreAnim increments it once per call and sets
    /// it back to 0 once it passes 120. RenderStartButton and RenderShineAnim only read it.
    /// </summary>
    public static int renderAnimCounter = 0;

    public static void RenderTab()
    {
        // Valid tabs are 1 to 5. Any other value changes no panel, but the background quad below
        // is still drawn.
        switch (Game.currentTab)
        {
            case 1:
                // The layout below runs only on the frame the car panel goes from inactive to
                // active. While the panel stays active, later frames skip this block, so the
                // positions set here hold until the tab is entered again.
                if (!RenderingEngine.rdrEngine.carTab.activeSelf)
                {
                    // Positions use a 320 by 480 reference layout scaled to the real screen. On a
                    // 640 by 960 screen, x = 40 * 640 / 320 = 80 and y = 368 * 960 / 480 = 736.
                    // The selected tab button sits at reference y 368 with a vertical factor of
                    // 0.5, and unselected buttons sit at 380.5 with 0.25.
                    RenderingEngine.rdrEngine.carTabButton.transform.position = new Vector3(40f * Screen.width / 320f, 368 * Screen.height / 480, 0);

                    RenderingEngine.rdrEngine.carTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.5f * Screen.height / 480f, 1f);

                    // tabSprites holds a pair for each tab button: car 0/1, map 2/3, store 4/5,
                    // rank 6/7. The even index is used on the selected tab and the odd one
                    // otherwise, as every case below shows.
                    RenderingEngine.rdrEngine.carTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[0];

                    RenderingEngine.rdrEngine.mapTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[3];

                    RenderingEngine.rdrEngine.storeTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[5];

                    RenderingEngine.rdrEngine.rankTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[7];

                    RenderingEngine.rdrEngine.mapTabButton.transform.position = new Vector3(120f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.mapTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.storeTabButton.transform.position = new Vector3(200f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.storeTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.rankTabButton.transform.position = new Vector3(280f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.rankTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);



                    // The panel is switched on before its arrow buttons are placed. The arrows are
                    // only moved and scaled here, not activated.
                    RenderingEngine.rdrEngine.carTab.SetActive(true);

                    // Unlike the tab buttons, these positions use integer arithmetic and truncate.
                    // On a 1080-wide screen, 277 * 1080 / 320 gives 934 rather than 934.875.
                    RenderingEngine.rdrEngine.homeScreenCarTabLeftArrowButton.transform.position = new Vector3(40 * Screen.width / 320, 245 * Screen.height / 480, 0);

                    RenderingEngine.rdrEngine.homeScreenCarTabLeftArrowButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.5f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.5f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.homeScreenCarTabRightArrowButton.transform.position = new Vector3(277 * Screen.width / 320, 245 * Screen.height / 480, 0);

                    RenderingEngine.rdrEngine.homeScreenCarTabRightArrowButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.5f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.5f * Screen.height / 480f, 1f);
                }
                // if its new car and locked
                if ((Game.currentCar == 10 && Game.car1 == false) || (Game.currentCar == 11 && Game.car2 == false))
                {
                    // Only cars 10 and 11 get the buy button, and only while car1 or car2
                    // respectively is false. The button is placed and scaled only on the frame it
                    // is switched on.
                    if (RenderingEngine.rdrEngine.homeScreenCarTabBuyButton.gameObject.activeSelf == false)
                    {
                        RenderingEngine.rdrEngine.homeScreenCarTabBuyButton.gameObject.SetActive(true);

                        RenderingEngine.rdrEngine.homeScreenCarTabBuyButton.transform.position = new Vector3(144.6f * Screen.width / 320f, 205 * Screen.height / 480, 0);

                        RenderingEngine.rdrEngine.homeScreenCarTabBuyButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.6f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.3f * Screen.height / 480f, 1f);
                    }
                }
                else // otherwise
                {
                    // if buy button is actives make is inactive
                    if (RenderingEngine.rdrEngine.homeScreenCarTabBuyButton.gameObject.activeSelf == true)
                    {
                        // Any other car, or car 10 or 11 once its flag is true, hides the button.
                        // The activeSelf check skips the SetActive call on frames where the button
                        // is already hidden.
                        RenderingEngine.rdrEngine.homeScreenCarTabBuyButton.gameObject.SetActive(false);
                    }
                }


                // check if other tabs are active, remove that
                if (RenderingEngine.rdrEngine.mapTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.mapTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.storeTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.storeTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.settingTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.settingTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.rankTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.rankTab.SetActive(false);
                }
                break;
            // On the map tab, the car panel is hidden first. The map panel is then switched on and
            // the buttons are laid out with the map button raised. Store, setting and rank panels
            // are hidden afterwards.
            case 2:
                if (RenderingEngine.rdrEngine.carTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.carTab.SetActive(false);
                }
                if (!RenderingEngine.rdrEngine.mapTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.mapTab.SetActive(true);

                    RenderingEngine.rdrEngine.carTabButton.transform.position = new Vector3(40f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.carTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.carTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[1];

                    RenderingEngine.rdrEngine.mapTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[2];

                    RenderingEngine.rdrEngine.storeTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[5];

                    RenderingEngine.rdrEngine.rankTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[7];

                    RenderingEngine.rdrEngine.mapTabButton.transform.position = new Vector3(120f * Screen.width / 320f, 368f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.mapTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.5f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.storeTabButton.transform.position = new Vector3(200f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.storeTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.rankTabButton.transform.position = new Vector3(280f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.rankTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    // The map arrows use the same reference slots as the car arrows, (40, 245) and
                    // (277, 245), with the same integer truncation.
                    RenderingEngine.rdrEngine.homeScreenMapTabLeftArrowButton.transform.position = new Vector3(40 * Screen.width / 320, 245 * Screen.height / 480, 0);

                    RenderingEngine.rdrEngine.homeScreenMapTabLeftArrowButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.5f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.5f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.homeScreenMapTabRightArrowButton.transform.position = new Vector3(277 * Screen.width / 320, 245 * Screen.height / 480, 0);

                    RenderingEngine.rdrEngine.homeScreenMapTabRightArrowButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.5f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.5f * Screen.height / 480f, 1f);
                }
                // check if other tabs are active, remove that
                if (RenderingEngine.rdrEngine.storeTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.storeTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.settingTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.settingTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.rankTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.rankTab.SetActive(false);
                }
                break;
            // On the store tab, car and map panels are hidden before the store panel is switched
            // on. Its buttons are laid out only on that first frame.
            case 3:
                if (RenderingEngine.rdrEngine.carTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.carTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.mapTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.mapTab.SetActive(false);
                }
                if (!RenderingEngine.rdrEngine.storeTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.storeTab.SetActive(true);

                    RenderingEngine.rdrEngine.carTabButton.transform.position = new Vector3(40f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.carTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.carTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[1];

                    RenderingEngine.rdrEngine.mapTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[3];

                    RenderingEngine.rdrEngine.storeTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[4];

                    RenderingEngine.rdrEngine.rankTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[7];

                    RenderingEngine.rdrEngine.mapTabButton.transform.position = new Vector3(120f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.mapTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.storeTabButton.transform.position = new Vector3(200f * Screen.width / 320f, 368f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.storeTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.5f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.rankTabButton.transform.position = new Vector3(280f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.rankTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    // All store buttons share x 160 and step down by 50 reference units: 317.5,
                    // 267.5 and 217.5, then 167.5 for remove-ads and 117.5 for restore. A
                    // horizontal factor of 2 makes them much wider than the 0.8 tab buttons.
                    RenderingEngine.rdrEngine.homeScreenStoreBuyStar3Button.transform.position = new Vector3(160 * Screen.width / 320, 317.5f * Screen.height / 480, 0);

                    RenderingEngine.rdrEngine.homeScreenStoreBuyStar3Button.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 2f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.homeScreenStoreBuyStar8Button.transform.position = new Vector3(160 * Screen.width / 320, 267.5f * Screen.height / 480, 0);

                    RenderingEngine.rdrEngine.homeScreenStoreBuyStar8Button.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 2f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.homeScreenStoreBuyStar15Button.transform.position = new Vector3(160 * Screen.width / 320, 217.5f * Screen.height / 480, 0);

                    RenderingEngine.rdrEngine.homeScreenStoreBuyStar15Button.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 2f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    // Any adsRemoved value other than 0 deactivates the remove-ads button instead
                    // of placing it, and this method does not reactivate it. The restore button
                    // keeps its 117.5 slot either way, so the 167.5 slot is left empty.
                    if (Game.adsRemoved == 0)
                    {
                        RenderingEngine.rdrEngine.homeScreenStoreRemoveAdsButton.transform.position = new Vector3(160 * Screen.width / 320, 167.5f * Screen.height / 480, 0);

                        RenderingEngine.rdrEngine.homeScreenStoreRemoveAdsButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 2f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);
                    }
                    else
                    {
                        RenderingEngine.rdrEngine.homeScreenStoreRemoveAdsButton.gameObject.SetActive(false);
                    }
                    RenderingEngine.rdrEngine.homeScreenStoreRestoreButton.transform.position = new Vector3(160 * Screen.width / 320, 117.5f * Screen.height / 480, 0);

                    RenderingEngine.rdrEngine.homeScreenStoreRestoreButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 2f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);
                }
                // check if other tabs are active, remove that

                if (RenderingEngine.rdrEngine.settingTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.settingTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.rankTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.rankTab.SetActive(false);
                }
                break;
            // On the rank tab, all four other panels are hidden first. Unlike the other tabs, the
            // rank panel itself is then moved and scaled before being switched on.
            case 4:
                if (RenderingEngine.rdrEngine.carTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.carTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.mapTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.mapTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.storeTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.storeTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.settingTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.settingTab.SetActive(false);
                }
                if (!RenderingEngine.rdrEngine.rankTab.activeSelf)
                {

                    RenderingEngine.rdrEngine.carTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[1];

                    RenderingEngine.rdrEngine.mapTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[3];

                    RenderingEngine.rdrEngine.storeTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[5];

                    RenderingEngine.rdrEngine.rankTabButton.transform.GetComponent<UnityEngine.UI.Image>().sprite = RenderingEngine.rdrEngine.tabSprites[6];
                    // The rank panel is centred at reference x 158 of 320 and y 223.7 of 480.
                    RenderingEngine.rdrEngine.rankTab.transform.position = new Vector3(158f * Screen.width / 320f, 223.7f * Screen.height / 480, 0);
                    // The size works out to the parent scale times 260/320 times Screen.width/320
                    // across, and 255/480 times Screen.height/480 up. The division by the
                    // reference size is applied twice.
                    RenderingEngine.rdrEngine.rankTab.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 260 * Screen.width / 320 / 320, RenderingEngine.parentScaleY * 255 * Screen.height / 480 / 480, 1f);
                    RenderingEngine.rdrEngine.rankTab.SetActive(true);

                    RenderingEngine.rdrEngine.carTabButton.transform.position = new Vector3(40f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.carTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.mapTabButton.transform.position = new Vector3(120f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.mapTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.storeTabButton.transform.position = new Vector3(200f * Screen.width / 320f, 380.5f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.storeTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.25f * Screen.height / 480f, 1f);

                    RenderingEngine.rdrEngine.rankTabButton.transform.position = new Vector3(280f * Screen.width / 320f, 368f * Screen.height / 480f, 0);

                    RenderingEngine.rdrEngine.rankTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.8f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.5f * Screen.height / 480f, 1f);
                }
                break;
            // The settings tab leaves the tab button sprites and positions as they were. Its
            // controls are laid out against a 480 by 320 reference instead of the 320 by 480 used
            // elsewhere.
            case 5:
                if (RenderingEngine.rdrEngine.carTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.carTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.mapTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.mapTab.SetActive(false);
                }
                if (RenderingEngine.rdrEngine.storeTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.storeTab.SetActive(false);
                }
                if (!RenderingEngine.rdrEngine.settingTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.settingTab.SetActive(true);

                    // music button
                    if (Game.musicMuted == 1)
                    {
                        // A musicMuted of exactly 1 shows homeScreenSettingSoundButtonOn and hides
                        // the Off one. Any other value, including 0, shows Off. After this block
                        // exactly one of the pair is active.
                        RenderingEngine.rdrEngine.homeScreenSettingSoundButtonOn.gameObject.SetActive(true);
                        RenderingEngine.rdrEngine.homeScreenSettingSoundButtonOff.gameObject.SetActive(false);
                    }
                    else
                    {
                        RenderingEngine.rdrEngine.homeScreenSettingSoundButtonOff.gameObject.SetActive(true);
                        RenderingEngine.rdrEngine.homeScreenSettingSoundButtonOn.gameObject.SetActive(false);
                    }


                    // tutorial button
                    if (Game.tutorialOn)
                    {
                        // Only the tutorial button being shown is placed; the hidden one keeps its
                        // old transform. Both use the same slot, reference (224, 173), with x in
                        // integer arithmetic and y in float.
                        RenderingEngine.rdrEngine.homeScreenSettingTutorialButtonOn.gameObject.SetActive(true);

                        RenderingEngine.rdrEngine.homeScreenSettingTutorialButtonOn.transform.position = new Vector3(224 * Screen.width / 480, 173f * Screen.height / 320f, 0);

                        RenderingEngine.rdrEngine.homeScreenSettingTutorialButtonOn.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.7f * Screen.width / 480f, RenderingEngine.parentScaleY * 0.34f * Screen.height / 320f, 1f);

                        RenderingEngine.rdrEngine.homeScreenSettingTutorialButtonOFF.gameObject.SetActive(false);
                    }
                    else
                    {
                        RenderingEngine.rdrEngine.homeScreenSettingTutorialButtonOFF.gameObject.SetActive(true);

                        RenderingEngine.rdrEngine.homeScreenSettingTutorialButtonOFF.transform.position = new Vector3(224 * Screen.width / 480, 173f * Screen.height / 320f, 0);

                        RenderingEngine.rdrEngine.homeScreenSettingTutorialButtonOFF.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.7f * Screen.width / 480f, RenderingEngine.parentScaleY * 0.34f * Screen.height / 320f, 1f);

                        RenderingEngine.rdrEngine.homeScreenSettingTutorialButtonOn.gameObject.SetActive(false);
                    }

                    // rate now button
                    RenderingEngine.rdrEngine.homeScreenSettingRateNowButton.transform.position = new Vector3(225.5f * Screen.width / 480f, 117 * Screen.height / 320f, 0);

                    // The rate-now, more-games and like buttons share reference y 117 and sit at x
                    // 225.5, 329 and 129. They are laid out only when the settings panel is
                    // switched on, and are not activated here.
                    RenderingEngine.rdrEngine.homeScreenSettingRateNowButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.65f * Screen.width / 480f, RenderingEngine.parentScaleY * 0.3f * Screen.height / 320f, 1f);

                    // more games button
                    RenderingEngine.rdrEngine.homeScreenSettingMoreGamesButton.transform.position = new Vector3(329 * Screen.width / 480, 117 * Screen.height / 320f, 0);

                    RenderingEngine.rdrEngine.homeScreenSettingMoreGamesButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.6f * Screen.width / 480f, RenderingEngine.parentScaleY * 0.3f * Screen.height / 320f, 1f);

                    // facebook button
                    RenderingEngine.rdrEngine.homeScreenSettingFacebookLikeButton.transform.position = new Vector3(129 * Screen.width / 480, 117 * Screen.height / 320f, 0);

                    RenderingEngine.rdrEngine.homeScreenSettingFacebookLikeButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.6f * Screen.width / 480f, RenderingEngine.parentScaleY * 0.3f * Screen.height / 320f, 1f);
                }
                // check if other tabs are active, remove that

                if (RenderingEngine.rdrEngine.rankTab.activeSelf)
                {
                    RenderingEngine.rdrEngine.rankTab.SetActive(false);
                }
                break;
        }

        // The background is drawn on every call whatever the tab value. It covers 0 to 320 by 0 to
        // 480 in drawing units with the whole texture of pass 34.
        RenderingEngine.rdrEngine.setMaterialPass(34);

        // Corners go bottom-left, bottom-right, top-left, top-right, so the triangle strip forms
        // triangles (0,1,2) and (1,2,3), which together cover the rectangle. Every quad in this
        // class uses this order for both arrays.
        texCoords[0] = 0; texCoords[1] = 0;
        texCoords[2] = 1; texCoords[3] = 0;
        texCoords[4] = 0; texCoords[5] = 1;
        texCoords[6] = 1; texCoords[7] = 1;

        // note pVertices[0]... is bottom left of texture
        vertices[0].x = 0; vertices[0].y = 0;
        vertices[1].x = 320; vertices[1].y = 0;
        vertices[2].x = 0; vertices[2].y = 480;
        vertices[3].x = 320; vertices[3].y = 480;

        // An identity model matrix makes the vertices count as absolute positions. GL.MultMatrix
        // replaces the current model matrix, so a translation or rotation left by an earlier quad
        // does not carry over.
        Matrix4x4 m = Matrix4x4.TRS(
                Vector3.zero,
                Quaternion.identity,
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();

        // Only tabs 1 and 2 draw extra GL content over the background. Store, rank and settings
        // draw nothing more here.
        switch (Game.currentTab)
        {
            case 1:
                RenderCar();
                break;
            case 2:
                RenderMap();
                break;
        }
    }

    /// <summary>
    /// Twelve rows of three numbers, the same shape as carProperties below but on a scale up to 12.
    /// </summary>
    public static float[,] carProperties1 = new float[,]
	{
		{6,4,0}, // Where from              0
		{7.5f,5,1.0f}, // Moon Ride                1.05
		{8.5f,6,2.0f}, // UFO Liftoff              1.10
		{7,7,3.0f}, // Watermelon Delight       1.15
		{8.5f,8,4.0f}, // Turkish Taxation         1.20
		{9,8.5f,5},    // Hammer Halo              1.30
		{9.5f,8,6.0f}, // Spike Time               1.40
		{8,8,9.0f}, // Unicornicopia            1.50
		{9.5f,9,10.0f}, // Crossy Rainbow          1.75
		{6,5,0}, // black                 2
		{11,12,12}, // Hoppy Hunt White      1000
		{12,11,12}, // Death Valley          1000
	};

    /// <summary>
    /// The row index is Game.currentCar (0 to 11), and the columns feed the three stat bars in
    /// RenderCar from top to bottom. Each value is a 0 to 1 fraction multiplied by 130 to give a
    /// bar width: car 10's row {1, 0.8, 0.95} gives widths 130, 104 and 123.5. A car index outside
    /// 0 to 11 throws when read.
    /// </summary>
    public static float[,] carProperties = new float[,]
    {
        {0.5f,0.5f,0},
        {0.6f,0.4f,0.05f},
        {0.65f,0.45f,0.1f},
        {0.65f,0.5f,0.15f},
        {0.6f,0.5f,0.2f},
        {0.7f,0.5f,0.3f},
        {0.75f,0.45f,0.4f},
        {0.75f,0.6f,0.5f},
        {0.8f,0.75f,0.6f},
        {0.8f,0.8f,0.7f},
        {1f,0.8f,0.95f},
        {0.8f,1f,0.95f},
    };

    /// <summary>
    /// Draws the car tab's GL layer in order: the panel, the selected car from a sprite strip,
    /// three stat bars, then lock graphics if the car is unavailable. Each quad's setup directly
    /// precedes its GL calls because the arrays are shared.
    /// </summary>
    public static void RenderCar()
    {
        // The panel uses the whole pass 36 texture, stretched to 230 by 120 units at 45..275 by
        // 250..370.
        RenderingEngine.rdrEngine.setMaterialPass(36);
        float w = 256f;
        float h = 128f;

        texCoords[0] = 0; texCoords[1] = 0;
        texCoords[2] = 1; texCoords[3] = 0;
        texCoords[4] = 0; texCoords[5] = 1;
        texCoords[6] = 1; texCoords[7] = 1;

        // note pVertices[0]... is bottom left of texture
        vertices[0].x = 45; vertices[0].y = 250;
        vertices[1].x = 275; vertices[1].y = 250;
        vertices[2].x = 45; vertices[2].y = 370;
        vertices[3].x = 275; vertices[3].y = 370;

        Matrix4x4 m = Matrix4x4.TRS(
                new Vector3(0, 0, 0),
                Quaternion.identity,
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();

        RenderingEngine.rdrEngine.setMaterialPass(35);

        //// render player
        w = 256f;
        h = 1024f;

        // Pass 35's texture is treated as 1024 pixels tall, with an 85.33-pixel band per car
        // counted from the top. Car n spans v = (1024 - 85.33(n+1))/1024 up to (1024 -
        // 85.33n)/1024; for car 2 that is 768.01/1024 = 0.750 up to 853.34/1024 = 0.833. Twelve
        // bands fill 1023.96 pixels, covering cars 0 to 11. The u range 0 to 256/256 uses the full
        // width.
        texCoords[0] = 0; texCoords[1] = ((h - 85.33f * (Game.currentCar + 1)) / h);
        texCoords[2] = (256f / w); texCoords[3] = ((h - 85.33f * (Game.currentCar + 1)) / h);
        texCoords[4] = 0; texCoords[5] = ((h - 85.33f * (Game.currentCar + 0)) / h);
        texCoords[6] = (256f / w); texCoords[7] = ((h - 85.33f * (Game.currentCar + 0)) / h);


        // The car sprite is drawn 180 by 67 units inside the panel, with its bottom edge 2 units
        // below the panel's.
        vertices[0].x = 70; vertices[0].y = 248;
        vertices[1].x = 250; vertices[1].y = 248;
        vertices[2].x = 70; vertices[2].y = 315;
        vertices[3].x = 250; vertices[3].y = 315;

        m = Matrix4x4.TRS(
                new Vector3(0, 0, 0),
        Quaternion.identity,
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();


        // Each stat row is a 200 by 20 background from pass 37, 38 or 39 at x 60, followed by a
        // fill from pass 40 at x 100. The fill's top is one unit lower and it is 18 high, so it
        // sits inside the background. Row tops are 190, 160 and 130, for carProperties columns 0,
        // 1 and 2.
        RenderCarPropertyElement(0, 0, 512, 32, 60, 190, 200, 20, 37);
        RenderCarPropertyElement(0, 0, 256, 32, 100, 189, (carProperties[Game.currentCar, 0] * 130), 18, 40);

        RenderCarPropertyElement(0, 0, 512, 32, 60, 160, 200, 20, 38);
        RenderCarPropertyElement(0, 0, 256, 32, 100, 159, (carProperties[Game.currentCar, 1] * 130), 18, 40);

        RenderCarPropertyElement(0, 0, 512, 32, 60, 130, 200, 20, 39);
        RenderCarPropertyElement(0, 0, 256, 32, 100, 129, (carProperties[Game.currentCar, 2] * 130), 18, 40);

        // Cars 0 to 9 are locked by star count. When total_flag() is below carStarsRequired for
        // the car, both the message and the lock image are drawn. The currentCar <= 9 test comes
        // first, so carStarsRequired is not indexed with 10 or 11.
        if (Game.currentCar <= 9 && Game.total_flag() < Game.carStarsRequired[Game.currentCar])
        {
            RenderLockMsg(0);
            RenderLockOrCheckImg(0);
        }
        // Cars 10 and 11 are locked by the car1 and car2 flags instead, and get only the lock
        // image, with no star message. These are the same conditions under which RenderTab shows
        // the buy button.
        if (Game.currentCar == 10 && Game.car1 == false)
        {
            RenderLockOrCheckImg(0);
        }
        if (Game.currentCar == 11 && Game.car2 == false)
        {
            RenderLockOrCheckImg(0);
        }
    }

    /// <summary>
    /// Scratch UV buffer shared by every draw in this class, holding four (u, v) pairs in strip
    /// order. Every method writes all eight entries before drawing, so no value survives from one
    /// quad to the next.
    /// </summary>
    private static float[] texCoords = new float[8];
    /// <summary>
    /// Scratch corner buffer shared the same way. Only x and y are written, and every GL.Vertex3
    /// call passes a literal 0 for z.
    /// </summary>
    private static Vector3[] vertices = new Vector3[4]
        {
        new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, 0, 0)
        };

    /// <summary>
    /// Draws the selected map's preview from a horizontal strip. If total_flag() is too low, the
    /// star message and lock image are added on top.
    /// </summary>
    public static void RenderMap()
    {
        RenderingEngine.rdrEngine.setMaterialPass(41);
        float w = 512;
        float h = 256;

        // Pass 41's texture is treated as 512 wide, with one 170-pixel column per map at full
        // height. Map 1 spans u = 170/512 = 0.332 to 340/512 = 0.664. Maps 0 to 2 fit in 510
        // pixels; a higher index gives u values above 1.
        texCoords[0] = ((170f * Game.currentMap) / w); texCoords[1] = 0;
        texCoords[2] = ((170f * (Game.currentMap + 1)) / w); texCoords[3] = 0;
        texCoords[4] = ((170f * Game.currentMap) / w); texCoords[5] = 1f;
        texCoords[6] = ((170f * (Game.currentMap + 1)) / w); texCoords[7] = 1f;

        // note pVertices[0]... is bottom left of texture
        vertices[0].x = 85; vertices[0].y = 131;
        // The preview is stretched to 150 by 199 units at 85..235 by 131..330.
        vertices[1].x = 235; vertices[1].y = 131;
        vertices[2].x = 85; vertices[2].y = 330;
        vertices[3].x = 235; vertices[3].y = 330;

        Matrix4x4 m = Matrix4x4.TRS(
                new Vector3(0, 0, 0),
                Quaternion.identity,
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();

        // Unlike the car check, every map index is compared against mapStarsRequired. A locked map
        // gets both the star message and the lock image.
        if (Game.total_flag() < Game.mapStarsRequired[Game.currentMap])
        {
            RenderLockMsg(1);
            RenderLockOrCheckImg(1);
        }
    }

    /// <summary>
    /// Draws one textured rectangle. The source is given in texture pixels measured from the
    /// top-left, and the destination by left edge, top edge, width and height in drawing units. The
    /// texture is taken as 512 by 32, or 256 by 32 when texNum is 40.
    /// </summary>
    public static void RenderCarPropertyElement(float texLeft, float texTop, float texW, float texH, float posLeft, float posTop, float posW, float posH, int texNum)
    {
        RenderingEngine.rdrEngine.setMaterialPass(texNum);
        float w = 512;
        float h = 32;

        if (texNum == 40) w = 256f;

        // Pixel rows are flipped because v runs upward, so the bottom edge is v = (32 - (texTop +
        // texH)) / 32. With texTop 0 and texH 32 as in every call in RenderCar, v runs 0 to 1 and
        // the full height is used.
        texCoords[0] = (texLeft / w); texCoords[1] = ((h - (texTop + texH)) / h);
        texCoords[2] = ((texLeft + texW) / w); texCoords[3] = ((h - (texTop + texH)) / h);
        texCoords[4] = (texLeft / w); texCoords[5] = ((h - (texTop)) / h);
        texCoords[6] = ((texLeft + texW) / w); texCoords[7] = ((h - (texTop)) / h);


        // note pVertices[0]... is bottom left of texture
        vertices[0].x = (posLeft); vertices[0].y = ((posTop - posH));
        // posTop is the upper edge, so the quad spans posTop - posH to posTop. The call (0, 0,
        // 512, 32, 60, 190, 200, 20, 37) yields x 60..260 and y 170..190. The source width is
        // mapped onto posW whatever its value, so a short fill bar squeezes the image rather than
        // cropping it.
        vertices[1].x = ((posLeft) + (posW)); vertices[1].y = ((posTop - posH));
        vertices[2].x = (posLeft); vertices[2].y = ((posTop));
        vertices[3].x = ((posLeft) + (posW)); vertices[3].y = ((posTop));

        Matrix4x4 m = Matrix4x4.TRS(
                Vector3.zero,
                Quaternion.identity,
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();
    }



    /// <summary>
    /// Draws the whole pass 42 texture at 130..180 by 335..365. The position does not depend on
    /// type, so the car and map tabs place it in the same spot.
    /// </summary>
    public static void RenderLockOrCheckImg(int type)
    {
        RenderingEngine.rdrEngine.setMaterialPass(42);

        texCoords[0] = 0; texCoords[1] = 0;
        texCoords[2] = 1; texCoords[3] = 0;
        texCoords[4] = 0; texCoords[5] = 1;
        texCoords[6] = 1; texCoords[7] = 1;

        // note pVertices[0]... is bottom left of texture
        vertices[0].x = 130; vertices[0].y = 335;
        vertices[1].x = 180; vertices[1].y = 335;
        vertices[2].x = 130; vertices[2].y = 365;
        vertices[3].x = 180; vertices[3].y = 365;

        Matrix4x4 m = Matrix4x4.TRS(
                new Vector3(0, 0, 0),
                Quaternion.identity,
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();
    }

    /// <summary>
    /// The image and its position follow Game.currentTab: 1 gives pass 43 at y 195..225, and any
    /// other tab gives pass 44 at y 100..130. The number shown follows type. RenderCar passes 0 and
    /// RenderMap passes 1, and RenderTab calls them only on tabs 1 and 2, so both choices agree.
    /// </summary>
    public static void RenderLockMsg(int type)
    {

        if (Game.currentTab == 1)
        {
            RenderingEngine.rdrEngine.setMaterialPass(43);
        }
        else
        {
            RenderingEngine.rdrEngine.setMaterialPass(44);
        }
        texCoords[0] = 0; texCoords[1] = 0;
        texCoords[2] = 1; texCoords[3] = 0;
        texCoords[4] = 0; texCoords[5] = 1;
        texCoords[6] = 1; texCoords[7] = 1;

        if (Game.currentTab == 1)
        {
            // note pVertices[0]... is bottom left of texture
            vertices[0].x = 100; vertices[0].y = 195;
            vertices[1].x = 225; vertices[1].y = 195;
            vertices[2].x = 100; vertices[2].y = 225;
            vertices[3].x = 225; vertices[3].y = 225;
        }
        else
        {
            vertices[0].x = 100; vertices[0].y = 100;
            vertices[1].x = 225; vertices[1].y = 100;
            vertices[2].x = 100; vertices[2].y = 130;
            vertices[3].x = 225; vertices[3].y = 130;
        }
        Matrix4x4 m = Matrix4x4.TRS(
                Vector3.zero,
                Quaternion.identity,
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();

        // Type 0 reads carStarsRequired at the current car; any other value reads mapStarsRequired
        // at the current map. The text is rewritten on every frame the lock is drawn. This method
        // sets only the text and transform of textCanvas[11] and does not show or hide it.
        RenderingEngine.rdrEngine.textCanvas[11].text = (type == 0) ? Game.carStarsRequired[Game.currentCar].ToString() : Game.mapStarsRequired[Game.currentMap].ToString();

        if (Game.currentTab == 1)
        {
            // The screen position is computed in integer arithmetic and truncates. The
            // two-argument Vector3 leaves z at 0. The y of 205 or 110 follows the same tab test as
            // the quad above.
            RenderingEngine.rdrEngine.textCanvas[11].transform.position = new Vector3((90 * Screen.width) / 320, (205 * Screen.height) / 480);
        }
        else
        {
            RenderingEngine.rdrEngine.textCanvas[11].transform.position = new Vector3((90 * Screen.width) / 320, (110 * Screen.height) / 480);
        }
        RenderingEngine.rdrEngine.textCanvas[11].transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.5f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.5f * Screen.height / 480f, 1f);
    }

    /// <summary>
    /// The body is empty, so calling it draws nothing.
    /// </summary>
    public static void RenderBackground()
    {
    }

    public static int lastTotalStars = -1;
    public static string lastTotalStarsStr = "";
    /// <summary>
    /// Caches for RenderStats. lastBestScore holds the total_flag() value last written to
    /// textCanvas[13], and lastCurrentScore holds Game.bestScore * 100 truncated to int for
    /// textCanvas[12]. Starting at -1 makes the first comparison differ for any non-negative value,
    /// so the first call writes both texts.
    /// </summary>
    public static int lastBestScore = -1;
    public static string lastBestScoreStr = "";
    public static int lastCurrentScore = -1;
    public static string lastCurrentScoreStr = "";

    /// <summary>
    /// Draws the star icon, then places both stat labels every frame. Each label's text is
    /// re-formatted only when its cached value differs.
    /// </summary>
    public static void RenderStats()
    {
        RenderingEngine.rdrEngine.setMaterialPass(4);
        float w = 1024;
        float h = 1024;

        // star icon in score box
        texCoords[0] = 102f / w; texCoords[1] = (1024 - 169f) / h;
        // Pass 4 is used as a 1024 by 1024 atlas, with regions given in pixels from the top-left
        // and then flipped. The star icon covers x 102..144 and rows 118..169, so v runs from
        // 855/1024 = 0.835 to 906/1024 = 0.885.
        texCoords[2] = 144f / w; texCoords[3] = (1024 - 169f) / h;
        texCoords[4] = 102f / w; texCoords[5] = (1024 - 118f) / h;
        texCoords[6] = 144f / w; texCoords[7] = (1024 - 118f) / h;

        // note pVertices[0]... is bottom left of texture
        vertices[0].x = -7; vertices[0].y = -7;
        // The quad is a 14 by 14 square centred on the origin, and the model matrix moves it to
        // (440, 312). Most quads here instead use absolute vertices with an identity matrix.
        vertices[1].x = 7; vertices[1].y = -7;
        vertices[2].x = -7; vertices[2].y = 7;
        vertices[3].x = 7; vertices[3].y = 7;

        Matrix4x4 m = Matrix4x4.TRS(
                new Vector3(440, 312, 0),
                Quaternion.identity,
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();

        // Positions use integer arithmetic and scales use float. Both are reapplied every frame
        // even when the text is unchanged.
        RenderingEngine.rdrEngine.textCanvas[12].transform.position = new Vector3((55 * Screen.width) / 320, (407 * Screen.height) / 480);
        RenderingEngine.rdrEngine.textCanvas[12].transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.5f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.55f * Screen.height / 480f, 1f);

        // The comparison works in hundredths while the text shows tenths: bestScore 12.345 gives
        // key 1234 and the text 12.3m. Formatting and assignment happen only when the key changes,
        // so an unchanged score builds no new string.
        if (lastCurrentScore != (int)(Game.bestScore * 100))
        {
            lastCurrentScoreStr = Game.bestScore.ToString("0.0") + "m";
            lastCurrentScore = (int)(Game.bestScore * 100);

            RenderingEngine.rdrEngine.textCanvas[12].text = lastCurrentScoreStr;
        }

        RenderingEngine.rdrEngine.textCanvas[13].transform.position = new Vector3((289.1f * Screen.width) / 320, (406f * Screen.height) / 480);
        RenderingEngine.rdrEngine.textCanvas[13].transform.localScale = new Vector3(RenderingEngine.parentScaleX * 0.5f * Screen.width / 320f, RenderingEngine.parentScaleY * 0.55f * Screen.height / 480f, 1f);

        // total_flag() is called three times on a frame where the value changed and once
        // otherwise.
        if (lastBestScore != Game.total_flag())
        {
            lastBestScoreStr = Game.total_flag().ToString();
            lastBestScore = Game.total_flag();

            RenderingEngine.rdrEngine.textCanvas[13].text = lastBestScoreStr;
        }
    }

    /// <summary>
    /// Draws the start button and a tilting label from the pass 4 atlas. The tilt is read from
    /// renderAnimCounter, which in this class only RenderTyreAnim changes.
    /// </summary>
    public static void RenderStartButton()
    {
        RenderingEngine.rdrEngine.setMaterialPass(4);
        float w = 1024;
        float h = 1024;

        // The button image is atlas x 415..511 with rows 2..106, drawn with an identity matrix at
        // 368..459 by 49..138.
        texCoords[0] = 415f / w; texCoords[1] = (h - 106f) / h;
        texCoords[2] = 511f / w; texCoords[3] = (h - 106f) / h;
        texCoords[4] = 415f / w; texCoords[5] = (h - 2f) / h;
        texCoords[6] = 511f / w; texCoords[7] = (h - 2f) / h;

        // note pVertices[0]... is bottom left of texture
        vertices[0].x = 368; vertices[0].y = 49;
        vertices[1].x = 459; vertices[1].y = 49;
        vertices[2].x = 368; vertices[2].y = 138;
        vertices[3].x = 459; vertices[3].y = 138;

        Matrix4x4 m = Matrix4x4.TRS(
                new Vector3(0, 0, 0),
                Quaternion.identity,
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();

        // wobble of the start label
        float angle = 15f;
        float step = 2f;
        // The angle stays at 15 except while the counter is between 20 and 39, when it rocks
        // 15 to 25, back to 5 and up to 15. For example, counter 22 gives 21, counter 27 gives
        // 19, counter 32 gives 9, and counter 37 gives 11.
        if (renderAnimCounter >= 20 && renderAnimCounter < 25)
        {
            angle = 15f + step * (renderAnimCounter - 19);
        }
        if (renderAnimCounter >= 25 && renderAnimCounter < 30)
        {
            angle = 25f - step * (renderAnimCounter - 24);
        }
        if (renderAnimCounter >= 30 && renderAnimCounter < 35)
        {
            angle = 15f - step * (renderAnimCounter - 29);
        }
        if (renderAnimCounter >= 35 && renderAnimCounter < 40)
        {
            angle = 5f + step * (renderAnimCounter - 34);
        }

        RenderingEngine.rdrEngine.setMaterialPass(4);

        // The label is atlas x 279..402 with rows 1..44, drawn as an 82 by 30 quad. TRS applies
        // rotation before translation and the quad is centred on the origin, so it turns about its
        // own centre at (412, 92).
        texCoords[0] = 279f / w; texCoords[1] = (h - 44f) / h;
        texCoords[2] = 402f / w; texCoords[3] = (h - 44f) / h;
        texCoords[4] = 279f / w; texCoords[5] = (h - 1f) / h;
        texCoords[6] = 402f / w; texCoords[7] = (h - 1f) / h;

        vertices[0].x = -41; vertices[0].y = -15;
        vertices[1].x = 41; vertices[1].y = -15;
        vertices[2].x = -41; vertices[2].y = 15;
        vertices[3].x = 41; vertices[3].y = 15;

        m = Matrix4x4.TRS(
                new Vector3(412, 92, 0),
                Quaternion.Euler(0, 0, angle),
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();
    }

    /// <summary>
    /// Draws the title image (atlas x 271..506, rows 107..206) at 50..193 by 238..298, then the
    /// tyre animation.
    /// </summary>
    public static void RenderTitle()
    {
        RenderingEngine.rdrEngine.setMaterialPass(4);
        float w = 1024;
        float h = 1024;

        texCoords[0] = 271f / w; texCoords[1] = (h - 206f) / h;
        texCoords[2] = 506f / w; texCoords[3] = (h - 206f) / h;
        texCoords[4] = 271f / w; texCoords[5] = (h - 107f) / h;
        texCoords[6] = 506f / w; texCoords[7] = (h - 107f) / h;

        // note pVertices[0]... is bottom left of texture
        vertices[0].x = 50; vertices[0].y = 238;
        vertices[1].x = 193; vertices[1].y = 238;
        vertices[2].x = 50; vertices[2].y = 298;
        vertices[3].x = 193; vertices[3].y = 298;

        Matrix4x4 m = Matrix4x4.TRS(
                new Vector3(0, 0, 0),
                Quaternion.identity,
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();

        // Each title draw advances the shared counter once through this call, so the animations
        // step one frame per RenderTitle.
        RenderTyreAnim();
    }

    /// <summary>
    /// Advances the counter, derives a spin angle from it in three phases, and draws two 12 by 12
    /// tyre sprites rotated by that same angle at (108, 280) and (134, 284). One cycle covers
    /// counter values 1 to 121 before the reset.
    /// </summary>
    public static void RenderTyreAnim()
    {
        int size = 6;
        // The counter is incremented before use, so the first call after a reset sees 1, not 0.
        renderAnimCounter++;

        float angle;
        if (renderAnimCounter <= 60)
        {
            // All operands are int, so counter / 10 truncates and the product is an integer.
            // Counters 1 to 9 give 1 degree, counter 25 gives 25 * 2 * 8 + 1 = 401, and counter 60
            // gives 2881. The multiplier steps up every 10 frames, so the per-frame change in
            // angle grows in jumps.
            angle = renderAnimCounter * (renderAnimCounter / 10) * 8 + 1;
        }
        else if (renderAnimCounter > 60 && renderAnimCounter <= 80)
        {
            // Counters 61 to 80 turn 15 degrees per frame. The shine is drawn here, before both
            // tyres.
            angle = renderAnimCounter * 15;
            RenderShineAnim();
        }
        else
        {
            // Integer division truncates toward zero, so (counter - 100) / 10 is -1 for counters
            // 81 to 90, 0 for 91 to 109, and 1 or 2 after that. Counter 81 gives 81 * 6 * 20 =
            // 9720, counter 110 gives 110 * 4 * 20 = 8800, and counter 121 gives 121 * 3 * 20 =
            // 7260.
            angle = renderAnimCounter * (5 - (renderAnimCounter - 100) / 10) * 20;
            // The reset comes after the angle for 121 is computed, so that frame still draws at
            // 7260 and the next call restarts at 1.
            if (renderAnimCounter > 120)
            {
                renderAnimCounter = 0;
            }
        }

        RenderingEngine.rdrEngine.setMaterialPass(4);
        float w = 1024;
        float h = 1024;

        // The tyre image is atlas x 0..30 with rows 119..149, drawn at 12 by 12 units.
        texCoords[0] = 0f / w; texCoords[1] = (h - 149f) / h;
        texCoords[2] = 30f / w; texCoords[3] = (h - 149f) / h;
        texCoords[4] = 0f / w; texCoords[5] = (h - 119f) / h;
        texCoords[6] = 30f / w; texCoords[7] = (h - 119f) / h;

        // note pVertices[0]... is bottom left of texture
        vertices[0].x = -size; vertices[0].y = -size;
        vertices[1].x = size; vertices[1].y = -size;
        vertices[2].x = -size; vertices[2].y = size;
        vertices[3].x = size; vertices[3].y = size;

        // back tyre
        Matrix4x4 m = Matrix4x4.TRS(
                new Vector3(108, 280, 0),
                Quaternion.Euler(0, 0, angle),
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();

        // front tyre
        m = Matrix4x4.TRS(
                new Vector3(134, 284, 0),
                Quaternion.Euler(0, 0, angle),
                new Vector3(1, 1, 1));

        // The front tyre reuses the back tyre's UV and vertex values; only the translation
        // differs, and the angle is the same.
        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();
    }

    /// <summary>
    /// Called from RenderTyreAnim only while the counter is 61 to 80. Draws a 14 by 14 sparkle that
    /// moves right and up, spins and shrinks over those 20 frames.
    /// </summary>
    public static void RenderShineAnim()
    {
        int size = 7;
        // progress runs from 0.5 to 10 in steps of 0.5, so posX runs from 61.75 at counter 61 to
        // 190 at counter 80.
        float progress = (renderAnimCounter - 60) / 2f;
        float posX = 55f + 13.5f * progress;
        float posY;
        // Below x 120, y climbs in a straight line from 270 at x 55 to 298 at x 120. Counter 64
        // gives posX 82 and posY 270 + 28 * (1 - 38/65) = 281.6. From counter 70, where posX is
        // 122.5, y holds at 298.
        if (posX < 120f)
        {
            posY = 270f + 28f * (1f - (120f - posX) / 65f);
        }
        else
        {
            posY = 298f;
        }
        // The scale falls by 0.02 per frame, from 1.48 at counter 61 to 1.1 at counter 80.
        float scale = 1.5f - (renderAnimCounter - 60) / 50f;

        RenderingEngine.rdrEngine.setMaterialPass(4);
        float w = 1024;
        float h = 1024;

        texCoords[0] = 34f / w; texCoords[1] = (h - 149f) / h;
        texCoords[2] = 66f / w; texCoords[3] = (h - 149f) / h;
        texCoords[4] = 34f / w; texCoords[5] = (h - 117f) / h;
        texCoords[6] = 66f / w; texCoords[7] = (h - 117f) / h;

        // note pVertices[0]... is bottom left of texture
        vertices[0].x = -size; vertices[0].y = -size;
        vertices[1].x = size; vertices[1].y = -size;
        vertices[2].x = -size; vertices[2].y = size;
        vertices[3].x = size; vertices[3].y = size;

        // The rotation of (counter - 60) * 18 degrees reaches 360 at counter 80, one full turn
        // over the phase.
        Matrix4x4 m = Matrix4x4.TRS(
                new Vector3(posX, posY, 0),
                Quaternion.Euler(0, 0, (renderAnimCounter - 60) * 18),
                new Vector3(scale, scale, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();
    }

    /// <summary>
    /// Stretches the left half of the atlas, u 0 to 0.5 over rows 214..254, into a 520 by 45 band
    /// from x -20 to 500 and y 50 to 95.
    /// </summary>
    public static void RenderChecker()
    {
        RenderingEngine.rdrEngine.setMaterialPass(4);
        float w = 1024;
        float h = 1024;

        texCoords[0] = 0; texCoords[1] = (h - 254f) / h;
        texCoords[2] = 0.5f; texCoords[3] = (h - 254f) / h;
        texCoords[4] = 0; texCoords[5] = (h - 214f) / h;
        texCoords[6] = 0.5f; texCoords[7] = (h - 214f) / h;

        // note pVertices[0]... is bottom left of texture
        vertices[0].x = -20; vertices[0].y = 50;
        vertices[1].x = 500; vertices[1].y = 50;
        vertices[2].x = -20; vertices[2].y = 95;
        vertices[3].x = 500; vertices[3].y = 95;

        Matrix4x4 m = Matrix4x4.TRS(
                new Vector3(0, 0, 0),
                Quaternion.identity,
                new Vector3(1, 1, 1));

        GL.MultMatrix(m);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(Color.white);

        GL.TexCoord2(texCoords[0], texCoords[1]);

        GL.Vertex3(vertices[0].x, vertices[0].y, 0);

        GL.TexCoord2(texCoords[2], texCoords[3]);

        GL.Vertex3(vertices[1].x, vertices[1].y, 0);

        GL.TexCoord2(texCoords[4], texCoords[5]);

        GL.Vertex3(vertices[2].x, vertices[2].y, 0);

        GL.TexCoord2(texCoords[6], texCoords[7]);

        GL.Vertex3(vertices[3].x, vertices[3].y, 0);

        GL.End();
    }
}
