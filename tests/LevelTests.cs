using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    static string CarsLeft => Get<Text>("noOfCarsText").text;

    [Fact]
    public void BulletsDestroyTargetCarsUntilTheLevelIsComplete()
    {
        Do("load 2", "key LeftControl", "enter bullet(Clone) targetCar");
        Assert.Equal(2, myPlayController.no_of_cars);
        Assert.Null(GameObject.Find("bullet(Clone)"));
        Do("wait 0.5", "key LeftControl", "enter bullet(Clone) targetCar", "wait 0.5", "key LeftControl", "enter bullet(Clone) targetCar");
        Assert.Equal("0", CarsLeft);
        Assert.Null(GameObject.Find("targetCar"));
        Assert.True(myPlayController.isLevelComplete && Shown("levelCompleteDg"));
        Assert.True(Shown("Flight") && Shown("instruction"));
    }
}
