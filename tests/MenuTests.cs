/*
 * Exercises each menu scene from the splash onward, checking Engine.scene one frame after a
 * change, since a load takes effect on the next frame. With PlayerPrefs emptied, Hauler starts
 * owned and only the first level starts unlocked.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Splash, start menu, shop, level select and loading.</summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Single throws unless exactly one vehicle model is active, so this also checks that the shop
    /// hides the rest.
    /// </summary>
    static string Shown(vehicleLockManager shop) { return shop.cars.Single(car => car.CarObject.activeSelf).Name; }

    [Fact]
    public void SplashOpensTheStartMenuAfterFiveSecondsAndKeepsTheAdManager()
    {
        AdManager ads = AdManager.instance;
        // The splash waits five seconds: it is still shown at 4.9, and the start menu is up by
        // 5.1.
        Engine.Run(4.9f);
        Assert.Equal("splash", Engine.scene);
        Engine.Run(0.2f);
        Assert.Equal("startMenu", Engine.scene);
        // The AdManager from the splash survives the scene change as the same object; != uses
        // Unity's null check, which also counts destroyed objects as null.
        Assert.Same(ads, AdManager.instance);
        Assert.True(ads != null);
    }

    [Fact]
    public void StartMenuShowsAnAdResetsTimeAndItsButtonsWork()
    {
        // The time scale is skewed first, so the start menu's reset to 1 can be seen.
        Time.timeScale = 0.5f;
        Assert.Contains("Ad shown: video", Printed(() => Open("startMenu")));
        Assert.Equal(1, Time.timeScale);
        var menu = Find<SocailManager>();
        Assert.Contains("Opened https://example.com", Printed(() => menu.openThisLink("https://example.com")));
        menu.getUserName();
        // The stored name is empty rather than the null fallback, so getUserName writes the key.
        Assert.Equal("", PlayerPrefs.GetString("playerName", null));
        menu.quitGame();
        Assert.True(Engine.quit);
        menu.gotoLevel("shop");
        Engine.Frame();
        Assert.Equal("shop", Engine.scene);
    }

    [Fact]
    public void ShopShowsOneVehicleAtATimeAndWrapsRoundBothEnds()
    {
        Open("shop");
        var shop = Find<vehicleLockManager>();
        Assert.Equal("Hauler", Shown(shop));
        Assert.True(shop.playBTN.activeSelf);
        Assert.False(shop.buyBTN.activeSelf || shop.priceTextHolder.activeSelf);
        Assert.Equal(new[] { 0.6f, 0.5f, 0.7f }, new[] { shop.speedSlider.value, shop.powerSlider.value, shop.handlingSlider.value });
        // Moving left from the first vehicle wraps round to the last, Tanker, which is not owned
        // and so shows its price and buy button.
        shop.moveLeft();
        Assert.Equal("Tanker", Shown(shop));
        Assert.Equal("12000", shop.priceText.text);
        Assert.True(shop.buyBTN.activeSelf && shop.priceTextHolder.activeSelf);
        Assert.False(shop.playBTN.activeSelf);
        shop.moveRight();
        Assert.Equal("Hauler", Shown(shop));
        shop.moveRight();
        Assert.Equal("Tipper", Shown(shop));
    }

    [Fact]
    public void ShopBuysOnlyWithCashOfAtLeastThePrice()
    {
        Open("shop");
        var shop = Find<vehicleLockManager>();
        shop.moveRight();
        // Tipper costs 5000: 4999 is refused and shows the out-of-cash panel, while exactly 5000
        // buys it and leaves 0.
        PlayerPrefs.SetInt("Cash", 4999);
        shop.buyVehicle();
        Assert.True(shop.outOfCash.activeSelf);
        Assert.False(shop.truckHolder.activeSelf);
        shop.backToSelection();
        Assert.True(shop.truckHolder.activeSelf);
        Assert.False(shop.outOfCash.activeSelf);

        PlayerPrefs.SetInt("Cash", 5000);
        shop.buyVehicle();
        // After a frame the manager is looked up afresh, and the cash it shows has fallen to 0.
        Engine.Frame();
        shop = Find<vehicleLockManager>();
        Assert.Equal("0", shop.plyerCash.text);
        shop.moveRight();
        Assert.True(shop.playBTN.activeSelf);
        shop.backToMain();
        Engine.Frame();
        Assert.Equal("startMenu", Engine.scene);
    }

    [Fact]
    public void PlayKeepsTheChosenTruckAndHandsItControlAndTheCamera()
    {
        // Tipper is owned through the key named after it set to 1; the level then holds one truck,
        // named Truck 2.
        PlayerPrefs.SetInt("Tipper", 1);
        Open("shop");
        Find<vehicleLockManager>().moveRight();
        Find<vehicleLockManager>().playGame();
        Engine.Frame();
        Assert.Equal("levelSelect", Engine.scene);

        PlayLevel(0);
        var truck = Assert.Single(FindAll<RCC_CarControllerV3>());
        Assert.Equal("Truck 2", truck.name);
        var switcher = Find<TruckSwitchManager>();
        switcher.DisableControls();
        Assert.False(truck.canControl || switcher.CarCam.activeSelf);
        switcher.EnableControls();
        Assert.True(truck.canControl && switcher.CarCam.activeSelf);
        Assert.Same(truck.gameObject, switcher.CarCam.GetComponent<RCC_Camera>().playerCar);
    }

    [Fact]
    public void LevelSelectLocksLevelsTwoToTenAndNavigates()
    {
        Open("levelSelect");
        var select = Find<LevelLockManager>();
        // There are ten level buttons, and with nothing stored only the first is interactable.
        Assert.Equal(new[] { true, false, false, false, false, false, false, false, false, false }, Unlocked(select));
        Assert.Equal(Unlocked(select).Select(open => !open), select.buttons.Select(b => b.transform.GetChild(0).gameObject.activeSelf));
        // Ten moves overshoot, so the slider clamps at 1 going right and at 0 coming back.
        for (int i = 0; i < 10; i++) select.moveRight();
        Assert.Equal(1, select.moveSlider.value);
        for (int i = 0; i < 10; i++) select.moveLeft();
        Assert.Equal(0, select.moveSlider.value);

        select.startLevel(4);
        Engine.Frame();
        Assert.Equal(4, PlayerPositionManager.currentLevel);
        Assert.Equal("loading", Engine.scene);
        Open("levelSelect");
        Assert.Contains("Ad shown", Printed(Find<LevelLockManager>().backToMain));
        Engine.Frame();
        Assert.Equal("startMenu", Engine.scene);
        Open("levelSelect");
        Find<LevelLockManager>().backToShop();
        Engine.Frame();
        Assert.Equal("shop", Engine.scene);
    }

    [Fact]
    public void FinishedRewardedVideosUnlockTheNextLockedLevelsInOrder()
    {
        Open("levelSelect");
        Find<LevelLockManager>().ShowRewardedAd();
        Engine.Frame();
        // Each finished rewarded video unlocks the next locked level, so two videos open the
        // second and the third.
        Find<LevelLockManager>().ShowRewardedAd();
        Engine.Frame();
        Assert.Equal(new[] { true, true, true, false, false, false, false, false, false, false }, Unlocked(Find<LevelLockManager>()));
    }

    [Fact]
    public void LoadingFollowsTheProgressAndOpensTheLevel()
    {
        Open("levelSelect");
        Find<LevelLockManager>().startLevel(0);
        Engine.Frame();
        var loading = Find<LoadingManager>();
        var progress = new List<float>();
        // Samples the slider once per frame, for at most 20 frames, while loading lasts; the text
        // reads Get Ready! exactly when progress is above 0.8.
        for (int i = 0; i < 20 && Engine.scene == "loading"; i++)
        {
            progress.Add(loading.loadingSlider.value);
            Assert.Equal(loading.loadingSlider.value > 0.8f, loading.loadingText.text == "Get Ready!");
            Engine.Frame();
        }
        Assert.Equal("level", Engine.scene);
        // Progress never goes backwards, and the level opens only after more than three frames,
        // once progress has passed 0.8.
        Assert.Equal(progress.OrderBy(p => p), progress);
        Assert.True(progress.Count > 3 && progress.Last() > 0.8f);
    }
}
