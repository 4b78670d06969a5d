/*
 * Drives the fuel pump panel of a LevelScene through its buttons and checks the coin total, the
 * saved fuel and the gauge. The tests step simulated time with Engine.Run. They press buttons
 * through LevelScene.Press, which fails unless the button is interactable and active in the
 * hierarchy. Ad outcomes are preset with the ad stubs' test hooks before a video button is
 * pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using Xunit;
using static LevelScene;

public class FuelTests : EngineTest
{
    /// <summary>
    /// Car 0 keeps its fuel under PPFuelCar_1 and any other car under PPFuelCar_3; the tests use
    /// cars 0 and 2.
    /// </summary>
    static string Fuel(int car) { return car == 0 ? PPs.PPFuelCar_1 : PPs.PPFuelCar_3; }

    /// <summary>
    /// Saves the coins and a tank of 30 before the panel is activated, for the scene's car, since
    /// the LevelScene constructor already set selectWeapon.
    /// </summary>
    static UI_FuelPurchase Open(int coins, LevelScene s = null)
    {
        s = s ?? new LevelScene(0);
        PlayerPrefs.SetInt(PPs.TOTAL_COIN, coins);
        PlayerPrefs.SetFloat(Fuel(UIWeaponSelection.selectWeapon), 30f);
        s.pump.gameObject.SetActive(true);
        return s.pump;
    }

    /// <summary>
    /// Car 0 pays 40 for a 100 tank and car 2 pays 60 for a 150 tank, so the gauge starts at 0.3 or
    /// 0.2 and 100 coins become 60 or 40.
    /// </summary>
    [Theory]
    [InlineData(0, 40, 100f)]
    [InlineData(2, 60, 150f)]
    public void BuyingFillsTankAndGaugeThenCloses(int car, int price, float tank)
    {
        LevelScene s = new LevelScene(car);
        UI_FuelPurchase u = Open(100, s);
        Assert.Equal(30f / tank, u.img_fuel.fillAmount, 4);
        Assert.Equal("Purchase Fuel  " + price + "/-", u.txtNeedInvestCoin.text);
        // Just after opening, the offer, the car, crash handling and controls are all off; the
        // first press waits 2.5 s.
        Assert.False(u.start_panel.activeSelf || s.car.enabled || s.gameOver.enabled || s.controls.activeSelf);
        Engine.Run(2.5f);
        Press(u.btnCoin);
        Press(u.Conform_, "yes");
        Assert.Equal(100 - price, Coins);
        Assert.Equal(tank, PlayerPrefs.GetFloat(Fuel(car)));
        Engine.Run(5.5f);
        Assert.Equal(1f, u.img_fuel.fillAmount);
        Assert.True(u.gameObject.activeSelf);
        Engine.Run(6f);
        Assert.False(u.gameObject.activeSelf);
        Assert.True(s.car.enabled && s.controls.activeSelf);
    }

    /// <summary>
    /// At 40 coins against a price of 40 the button stays off: the player needs more coins than the
    /// price.
    /// </summary>
    [Theory]
    [InlineData(40, false)]
    [InlineData(41, true)]
    public void OnlyMoreCoinsThanThePriceOfferTheCoinButton(int coins, bool on)
    {
        Assert.Equal(on, Open(coins).btnCoin.interactable);
    }

    [Theory]
    [InlineData(ShowResult.Finished, true)]
    [InlineData(ShowResult.Skipped, false)]
    [InlineData(ShowResult.Failed, false)]
    [InlineData(null, false)]
    public void OnlyAFinishedAdFillsTheTankForFree(ShowResult? ad, bool filled)
    {
        UI_FuelPurchase u = Open(10);
        Engine.Run(2.5f);
        Advertisement.ReadyForTest(ad);
        Press(u.btn_Vid);
        // The loading text shows only when no ad is ready (null).
        Assert.Equal(ad == null, u.txt_VidLoad.activeSelf && u.txt_VidLoad.GetComponent<Text>().enabled);
        Engine.Run(3.5f);
        Assert.Equal(filled ? 100f : 30f, PlayerPrefs.GetFloat(PPs.PPFuelCar_1));
        Assert.Equal(filled ? 1f : 0.3f, u.img_fuel.fillAmount, 4);
        Assert.Equal(10, Coins);
    }

    [Theory]
    [InlineData(true, 1f)]
    [InlineData(false, 0.3f)]
    public void AnAdMobRewardFillsTheTank(bool rewarding, float gauge)
    {
        UI_FuelPurchase u = Open(10);
        Engine.Run(2.5f);
        RewardBasedVideoAd.Instance.LoadedForTest(rewarding);
        Press(u.start_panel, "video2");
        Engine.Run(3.5f);
        Assert.Equal(gauge, u.img_fuel.fillAmount, 4);
        Assert.Equal(10, Coins);
    }

    [Fact]
    public void OfflineTheVideoButtonIsOff()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        UI_FuelPurchase u = Open(10);
        Assert.True(u.txt_Internet.activeSelf);
        Assert.False(u.btn_Vid.interactable);
    }

    [Fact]
    public void DeclineThenCloseFreesTheCarUncharged()
    {
        PlayerPrefs.SetInt(PPs.PPCAM_TOGGLE, 1);
        LevelScene s = new LevelScene(0);
        UI_FuelPurchase u = Open(100, s);
        // While the panel is open the car body is frozen; the constraints are cleared only after
        // close.
        Assert.NotEqual(RigidbodyConstraints.None, s.body.constraints);
        Vector3 t1 = s.traffic[1].transform.position;
        Engine.Run(2.5f);
        Press(u.btnCoin);
        Press(u.Conform_, "no");
        Assert.False(u.Conform_.activeSelf);
        Press(u.start_panel, "close");
        Assert.Equal(t1, s.traffic[1].transform.position);
        Engine.Run(0.5f);
        Assert.NotEqual(t1, s.traffic[1].transform.position);
        Assert.False(u.gameObject.activeSelf || u.Cam_Ps.enabled);
        Assert.Equal(RigidbodyConstraints.None, s.body.constraints);
        Assert.True(s.car.enabled && s.gameOver.enabled && s.controls.activeSelf && s.cams[1].enabled);
        Assert.Equal(100, Coins);
        Assert.Equal(30f, PlayerPrefs.GetFloat(PPs.PPFuelCar_1));
    }
}
