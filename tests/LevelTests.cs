/*
 * Level-scene tests. Each one loads a scene, drives it with keys, taps, waits and trigger
 * messages, then reads the result back through Shown, Get and the controller's static flags. The
 * checks cover the timer, the car count, pause, the dialogs, ad counts and saved progress, all
 * read from the UI objects a player would see.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    static string CarsLeft => Get<Text>("noOfCarsText").text;
    static myPlayController Controller => Get<myPlayController>("controller");

    [Fact]
    public void LevelStartShowsTheSavedControlsAndResetsTheFlags()
    {
        PlayerPrefs.SetString("mode", "buttons");
        // Both flags are set before loading, so the asserts below prove that starting a level
        // clears them.
        myPlayController.isRaceBtn = myPlayController.isGameOver = true;
        // After 1.1 s the timer has ticked once, so the 60-second countdown reads 59.
        Do("load 3", "wait 1.1");
        Assert.True(Shown("buttonControls") && !Shown("steeringControls"));
        Assert.True(Shown("Flight") && !Shown("instruction") && !Shown("levelCompBtn"));
        Assert.True(Shown("car") && !Shown("airPlane") && myPlayController.isCar);
        Assert.False(myPlayController.isRaceBtn || myPlayController.isGameOver || Banner);
        Assert.Equal(("3", "59"), (CarsLeft, Get<Text>("timerText").text));
    }

    [Fact]
    public void FirstLevelHidesFlightAndTiltHidesBothControls()
    {
        PlayerPrefs.SetString("mode", "tilt");
        // Scene 2 is level 1, since MenuTests shows level3_Button loading scene 4. Tilt mode shows
        // neither on-screen control set.
        Do("load 2");
        Assert.False(Shown("Flight") || Shown("instruction") || Shown("steeringControls") || Shown("buttonControls"));
    }

    [Fact]
    public void TimeRunningOutWithCarsLeftShowsGameOverOnce()
    {
        Do("load 3");
        // With a 2-second countdown, the timer reads 1 after 1.1 s and reaches zero one second
        // later, with cars still left.
        Controller.levelTime = 2;
        int ads = InterstitialAd.shown;
        Do("wait 1.1");
        Assert.Equal("1", Get<Text>("timerText").text);
        Do("wait 1");
        Assert.True(myPlayController.isGameOver && Shown("gameOverDg") && !Shown("controllerDg") && Banner);
        Assert.Equal(0f, Time.timeScale);
        // The interstitial is counted only after a further second, not at the moment game over
        // appears.
        Do("wait 1");
        Assert.Equal(ads + 1, InterstitialAd.shown);
    }

    [Fact]
    public void TimeRunningOutWithNoCarsLeftWinsTheLevel()
    {
        Do("load 3");
        Controller.levelTime = 1;
        myPlayController.no_of_cars = 0;
        // dec is sent directly instead of waiting. This one call runs the out-of-time check with
        // no cars left, so it must take the win branch.
        Controller.gameObject.SendMessage("dec");
        Assert.True(myPlayController.isLevelComplete && !myPlayController.isGameOver);
    }

    [Fact]
    public void DShowsTheLevelCompleteDialogOnce()
    {
        Do("load 3");
        int ads = InterstitialAd.shown;
        // D completes the level at once. The check after one second expects exactly one
        // interstitial and a frozen game.
        Do("key D", "wait 1");
        Assert.True(Shown("levelCompleteDg") && !Shown("controllerDg") && Banner);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(ads + 1, InterstitialAd.shown);
    }

    [Fact]
    public void PauseFreezesTheTimerUntilResumed()
    {
        // Two paused seconds leave levelTime at 60. After resuming, one second drops it to 59, and
        // a second pause holds it there.
        Do("load 3", "tap controller pauseButton", "wait 2");
        Assert.True(Shown("pauseDg") && !Shown("controllerDg"));
        Assert.Equal(60, Controller.levelTime);
        Do("key Escape", "wait 1");
        Assert.True(Shown("controllerDg") && !Shown("pauseDg"));
        Assert.Equal(59, Controller.levelTime);
        Do("key Escape", "wait 2");
        Assert.True(Shown("pauseDg") && Banner);
        Assert.Equal(59, Controller.levelTime);
        Do("key Escape");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartHomeAndNextLevel()
    {
        PlayerPrefs.SetInt("levelComplete2", 2);
        // Restarting after two seconds reloads scene 3 with a fresh 60-second timer.
        Do("load 3", "wait 2", "tap controller restartButton");
        Assert.Equal((3, 60), (Application.loadedLevel, Controller.levelTime));
        // After both calls, scene 5 is loaded and the saved progress has risen from 2 to 3.
        Do("tap controller nextButtonMethod", "tap controller loadeNextLevel");
        Assert.Equal((5, 3), (Application.loadedLevel, PlayerPrefs.GetInt("levelComplete2")));
        // Advancing from scene 2 leaves the saved value at 3, so progress is never lowered here.
        Do("load 2", "tap controller loadeNextLevel");
        Assert.Equal(3, PlayerPrefs.GetInt("levelComplete2"));
        Do("tap controller homeButton");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(!Shown("lock4") && Shown("lock5"));
    }

    [Fact]
    public void FlightTurnsTheCarIntoAPlaneAndBack()
    {
        // G swaps the car for the plane at a fixed spawn point and shows the level-complete
        // button.
        Do("load 2", "key G");
        Assert.True(Shown("airPlane") && !Shown("car") && !myPlayController.isCar);
        Assert.Equal(new Vector3(0, 0.627f, 0.53f), Get<Transform>("airPlane").position);
        Assert.True(Shown("levelCompBtn"));
        Do("tap controller changeMode");
        Assert.True(Shown("car") && !Shown("airPlane") && myPlayController.isCar);
    }

    [Fact]
    public void OnScreenButtonsSetTheDrivingFlags()
    {
        Do("load 3");
        foreach (var button in new[] { "raceBtn", "reverseBtn", "brakeBtn", "leftSteerBtn" }) Do("tap controller " + button + "Down");
        // rightSteerDown is tapped on its own because its Down handler has no Btn in its name,
        // unlike the Up handler below.
        Do("tap controller rightSteerDown");
        Assert.True(myPlayController.isRaceBtn && myPlayController.isReverseBtn && myPlayController.isBrakeBtn && myPlayController.isLeftBtn && myPlayController.isRightBtn);
        foreach (var button in new[] { "raceBtn", "reverseBtn", "brakeBtn", "leftSteerBtn", "rightSteerBtn" }) Do("tap controller " + button + "Up");
        Assert.False(myPlayController.isRaceBtn || myPlayController.isReverseBtn || myPlayController.isBrakeBtn || myPlayController.isLeftBtn || myPlayController.isRightBtn);
    }

    [Fact]
    public void BulletsDestroyTargetCarsUntilTheLevelIsComplete()
    {
        // Each LeftControl shot is fed into targetCar by an enter trigger. One hit leaves 2 cars
        // and removes the bullet.
        Do("load 2", "key LeftControl", "enter bullet(Clone) targetCar");
        Assert.Equal(2, myPlayController.no_of_cars);
        Assert.Null(GameObject.Find("bullet(Clone)"));
        // The half-second waits let the fire rate allow the next shot. Three hits bring the count
        // to 0, remove the target and complete the level.
        Do("wait 0.5", "key LeftControl", "enter bullet(Clone) targetCar", "wait 0.5", "key LeftControl", "enter bullet(Clone) targetCar");
        Assert.Equal("0", CarsLeft);
        Assert.Null(GameObject.Find("targetCar"));
        Assert.True(myPlayController.isLevelComplete && Shown("levelCompleteDg"));
        // Flight and instruction are hidden when scene 2 starts, and they appear once the level is
        // complete.
        Assert.True(Shown("Flight") && Shown("instruction"));
    }
}
