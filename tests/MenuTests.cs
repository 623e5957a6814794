/*
 * Menu-scene tests that start from scene 1 with prefs cleared by Play. They check how saved prefs
 * are shown, and how menu taps change panels, sound, control highlights, store links, ads and
 * level loading. The last test calls the AdsManager singleton directly and checks that it survives
 * a reload of the menu.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartShowsTheSavedState()
    {
        PlayerPrefs.SetInt("volume", 1);
        PlayerPrefs.SetString("mode", "buttons");
        // Saved progress 3 removes lock4 but keeps lock5.
        PlayerPrefs.SetInt("levelComplete2", 3);
        Do("load 1");
        Assert.True(Banner);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.True(Shown("playbtnpannel") && !Shown("levelSelectionDg") && !Shown("quitDg"));
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("soundOn") && !Shown("soundOff"));
        // The saved mode's button is green and the others stay white.
        Assert.Equal(Color.green, Get<Image>("buttonsBtn").color);
        Assert.Equal(Color.white, Get<Image>("steeringBtn").color);
        Assert.False(Shown("lock4"));
        Assert.True(Shown("lock5"));
    }

    [Fact]
    public void PanelsOpenAndClose()
    {
        Do("tap menu playButton");
        Assert.True(Shown("levelSelectionDg") && !Shown("playbtnpannel"));
        Do("tap menu backbtn");
        Assert.True(Shown("playbtnpannel") && !Shown("levelSelectionDg"));
        Do("tap menu settingButton");
        Assert.True(Shown("settingDg"));
        Do("tap menu helpButton");
        // Opening help hides the banner. Going back to the main page closes help and settings and
        // shows the banner again.
        Assert.True(Shown("helpDg") && !Banner);
        Do("tap menu gotoMainPage");
        Assert.True(!Shown("helpDg") && !Shown("settingDg") && Banner);
    }

    [Fact]
    public void SoundIconsMuteAndUnmute()
    {
        // Tapping soundOffButton turns sound on, saving 1 and showing soundOn. soundOnButton does
        // the reverse and saves 0.
        Do("tap menu soundOffButton");
        Assert.Equal((1f, 1), (AudioListener.volume, PlayerPrefs.GetInt("volume")));
        Assert.True(Shown("soundOn") && !Shown("soundOff"));
        Do("tap menu soundOnButton");
        Assert.Equal((0f, 0), (AudioListener.volume, PlayerPrefs.GetInt("volume")));
        Assert.True(Shown("soundOff") && !Shown("soundOn"));
    }

    [Fact]
    public void ChosenControlModeIsSavedHighlightedAndUsed()
    {
        // Only the last tapped mode is kept. Steering replaces tilt in prefs and in the highlight,
        // and the level loaded next shows the steering controls.
        Do("tap menu settingButton", "tap menu tiltButton", "tap menu steeringButton");
        Assert.Equal("steering", PlayerPrefs.GetString("mode"));
        Assert.Equal(Color.green, Get<Image>("steeringBtn").color);
        Assert.Equal(Color.white, Get<Image>("tiltBtn").color);
        Do("tap menu level1_Button");
        Assert.True(Shown("steeringControls") && !Shown("buttonControls"));
    }

    [Fact]
    public void BackShowsTheQuitDialogThenReturns()
    {
        int ads = InterstitialAd.shown;
        // Escape toggles the quit dialog, and opening it shows one interstitial. A third Escape
        // followed by yes quits.
        Do("key Escape");
        Assert.True(Shown("quitDg"));
        Assert.Equal(ads + 1, InterstitialAd.shown);
        Do("key Escape");
        Assert.False(Shown("quitDg"));
        Do("key Escape", "tap menu yesButton");
        Assert.True(Engine.Quitted);
    }

    [Fact]
    public void StoreLinksOpenTheirPages()
    {
        // Six pages open in order: more, the four menu games, then the controller's FlyingCar in
        // scene 2. So entries 4 and 5 match, and five pages are distinct.
        Do("tap menu moreButton", "tap menu Dirtcar", "tap menu Gunship", "tap menu Aeroplane", "tap menu FlyingCar", "load 2", "tap controller FlyingCar");
        Assert.Equal(5, Engine.Opened.Distinct().Count());
        Assert.Equal(Engine.Opened[4], Engine.Opened[5]);
        Assert.All(Engine.Opened, url => Assert.StartsWith("https://play.google.com/store/apps/", url));
    }

    [Fact]
    public void LevelButtonShowsAnAdAndLoadsItsLevel()
    {
        int ads = InterstitialAd.shown;
        // The message goes straight to the menu object. The loading image and the interstitial
        // appear at once and the banner hides, but the scene changes only on the next frame.
        GameObject.Find("menu").SendMessage("level3_Button");
        Assert.True(Shown("loadingImage"));
        Assert.Equal(ads + 1, InterstitialAd.shown);
        Assert.False(Banner);
        Engine.Frame();
        // level3_Button loads scene 4, so level N is scene N plus 1.
        Assert.Equal(4, Application.loadedLevel);
        Assert.True(Shown("controller") && !Shown("menu"));
    }

    [Fact]
    public void AdsManagerShowsBannerAndInterstitials()
    {
        var ads = AdsManager.Instance;
        int shown = InterstitialAd.shown;
        ads.hideBanner();
        Assert.False(Banner);
        ads.showBanner();
        Assert.True(Banner);
        // Five ad calls, each expected to show one interstitial, and an interstitial is loaded
        // again afterwards.
        ads.ShowInterstitail();
        ads.Levelquit();
        ads.levelfailed();
        ads.Levelcomplete();
        ads.Levelpaused();
        Assert.Equal(shown + 5, InterstitialAd.shown);
        Assert.True(ads.interstitial.IsLoaded());
        // Reloading the menu must keep the same AdsManager and leave only one of them in the
        // scene.
        Do("load 1");
        Assert.Same(ads, AdsManager.Instance);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<AdsManager>());
    }
}
