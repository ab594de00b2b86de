/*
 * Drives whole levels through the shared helpers: PlayLevel reaches the frozen objective screen,
 * ReadyLevel closes it and lets the truck settle, and Place drops collider objects on or away from
 * the truck to fire triggers. Timed steps bracket each delay with one run just short of it and one
 * just past it, so a change that comes too early or too late fails. Tests that check several
 * triggers start a fresh level for each, since a failed or completed level stays frozen.
 */
using UnityEngine;
using Xunit;

/// <summary>A level from its start to its end.</summary>
public class LevelTests : GameTest
{
    /// <summary>
    /// Frozen needs both the time scale near zero and the static timer paused, so a menu that stops
    /// only one of them fails the check.
    /// </summary>
    static bool Frozen() { return Time.timeScale < 0.001f && TimeManager.isTimerPaused; }

    /// <summary>
    /// The object stays inactive while the fields are set, so Unity runs the component's Awake and
    /// OnEnable only once they are filled; trigger picks a trigger or a solid collider, and both
    /// kinds must complete the level.
    /// </summary>
    static DestinationManager Destination(Vector3 at, bool trigger)
    {
        GameObject go = Place(at, "Untagged", trigger);
        go.SetActive(false);
        var destination = go.AddComponent<DestinationManager>();
        destination.fireWorks = new GameObject("Fireworks");
        destination.DestinationCamra = new GameObject("Destination camera");
        destination.carCamra = Find<TruckSwitchManager>().CarCam;
        destination.Tag = "Player";
        go.SetActive(true);
        return destination;
    }

    [Fact]
    public void LevelStartShowsTheLevelsObjectiveFrozenAndPlacesTheTruck()
    {
        // Index 2 is the third level, so the objective text, the time limit and the spawn point
        // all come from slot 2 of their arrays.
        GameManager game = PlayLevel(2);
        Assert.True(game.objectiveMenu.activeSelf);
        Assert.False(game.pauseMenu.activeSelf || game.levelFailedMenu.activeSelf || game.levelCompleteMenu.activeSelf || game.timesUp.activeSelf);
        Assert.Equal(game.mGameSim.levelObjectives[2], game.objText.text);
        Assert.True(Frozen());
        Assert.Same(game.bgMusic, game.mAudioSource.playing);
        Assert.Equal(game.mGameSim.levelTimes[2], TimeManager.maxTime);
        // Only the third level's item group may be active, holding exactly one pickup trigger.
        Assert.Equal("Level 3 items", Assert.Single(FindAll<PickTrigger>()).transform.parent.name);

        game.readForGame();
        // Three tenths of a second let the truck be moved to its spawn point before its position
        // is read.
        Engine.Run(0.3f);
        Assert.Equal(game.mPlayerPosManager.playerPositions[2].transform.position, Truck().position);
        Assert.Same(Truck().gameObject, game.mPlayerPosManager.miniMap.m_Target);
    }

    [Fact]
    public void ClosingTheObjectiveRunsTimeAndTheTimer()
    {
        GameManager game = PlayLevel(0);
        game.readForGame();
        Assert.False(game.objectiveMenu.activeSelf || TimeManager.isTimerPaused);
        Assert.Equal(1, Time.timeScale);
        // Level 0 allows 120 seconds: after 1.5 seconds, 118.5 remain, shown with the seconds
        // truncated as 00:01:58.
        Engine.Run(1.5f);
        Assert.Equal("00:01:58", game.mTimeManager.timeText.text);
    }

    [Fact]
    public void TimerRunningOutShowsTimesUpAndFreezes()
    {
        GameManager game = PlayLevel(0);
        game.readForGame();
        // Steps of 0.1 seconds bring the timer to about half a second left; one more second takes
        // it past zero.
        Engine.Run(119.5f, 0.1f);
        Assert.False(game.timesUp.activeSelf);
        Engine.Run(1, 0.1f);
        Assert.Equal("Time's UP", game.mTimeManager.timeText.text);
        Assert.True(game.timesUp.activeSelf && Frozen());
    }

    [Fact]
    public void PauseResumeAndRestart()
    {
        GameManager game = PlayLevel(0);
        game.readForGame();
        // Pausing shows an ad, seen only as the console output that Printed captures.
        Assert.Contains("Ad shown", Printed(game.pauseGame));
        Assert.True(game.pauseMenu.activeSelf && Frozen());
        game.resumeGame();
        Assert.False(game.pauseMenu.activeSelf || TimeManager.isTimerPaused);
        Assert.Equal(1, Time.timeScale);

        game.restartGame();
        // The restart goes through the loading scene and builds a new GameManager, so the old
        // reference must not be reused.
        Engine.Frame();
        Assert.Equal("loading", Engine.scene);
        Engine.Run(1);
        Assert.NotSame(game, GameManager.instance);
        Assert.True(GameManager.instance.objectiveMenu.activeSelf);
    }

    [Fact]
    public void FallingCargoWaterAndDeadZonesFailTheLevel()
    {
        GameManager game = ReadyLevel();
        // A fall checker placed over the truck fails the level on the first frame.
        Place(Truck().position).AddComponent<PlayerFallChecker>();
        Engine.Frame();
        Assert.True(game.levelFailedMenu.activeSelf && Frozen());

        game = ReadyLevel();
        // The cargo checker and a solid object tagged cargo share a point far from the truck, so
        // the failure comes from the cargo alone.
        Place(new Vector3(500, 0, 500)).AddComponent<CargoFallChecker>();
        Place(new Vector3(500, 0, 500), "cargo", false);
        Engine.Frame();
        Assert.True(game.levelFailedMenu.activeSelf);

        game = ReadyLevel();
        Place(Truck().position).AddComponent<WaterTrigger>();
        // Water fails the level only after about two seconds in it: not at 1.9, but by 2.1.
        Engine.Run(1.9f);
        Assert.False(game.levelFailedMenu.activeSelf);
        Engine.Run(0.2f);
        Assert.True(game.levelFailedMenu.activeSelf);

        game = ReadyLevel();
        // A solid object tagged DeadZone carries no script; the tag alone fails the level.
        Place(Truck().position, "DeadZone", false);
        Engine.Frame();
        Assert.True(game.levelFailedMenu.activeSelf);
    }

    [Fact]
    public void ReachingAFinishCompletesTheLevelWithCashAndTheNextKey()
    {
        GameManager game = ReadyLevel();
        // Cash is set once the level is ready, so the reward is checked from a known 500: a reward
        // of 1000, 1500 or 2000 gives the three accepted totals.
        PlayerPrefs.SetInt("Cash", 500);
        Place(Truck().position).AddComponent<FinishPoint>();
        Engine.Frame();
        Assert.True(game.levelCompleteMenu.activeSelf && Frozen());
        Assert.Contains(PlayerPrefs.GetInt("Cash"), new[] { 1500, 2000, 2500 });
        Assert.Equal(1, PlayerPrefs.GetInt("levelTwo"));

        game = ReadyLevel();
        Place(Truck().position, "Finish");
        Engine.Frame();
        Assert.True(game.levelCompleteMenu.activeSelf);
    }

    [Fact]
    public void DestinationCelebratesStopsTheTruckAndCompletes()
    {
        GameManager game = ReadyLevel();
        DestinationManager destination = Destination(Truck().position, true);
        Engine.Frame();
        Assert.True(destination.fireWorks.activeSelf && destination.DestinationCamra.activeSelf);
        Assert.False(destination.carCamra.activeSelf);
        Assert.Same(game.levelCompleteSound, game.mAudioSource.playing);
        Engine.Run(1.1f);
        // About a second after arrival the truck's body turns kinematic, so it stops where it is.
        Assert.True(Truck().GetComponent<Rigidbody>().isKinematic);
        // The menu comes about seven seconds after arrival: absent at 6.9, shown by 7.1.
        Engine.Run(5.8f);
        Assert.False(game.levelCompleteMenu.activeSelf);
        Engine.Run(0.2f);
        Assert.True(game.levelCompleteMenu.activeSelf);

        game = ReadyLevel();
        Destination(Truck().position, false);
        Engine.Frame();
        Assert.True(game.levelCompleteMenu.activeSelf);
    }

    [Fact]
    public void PickingUpHoldsTheTruckForTheAnimationThenGivesItBack()
    {
        ReadyLevel();
        Transform truck = Truck();
        PickTrigger pick = Find<PickTrigger>();
        PickupAnim anim = pick.pickup.GetComponent<PickupAnim>();
        Canvas mapCanvas = anim.map.GetComponentInChildren<Canvas>();
        truck.position = pick.transform.position;
        Engine.Frame();
        Assert.Equal(RigidbodyConstraints.FreezeAll, truck.GetComponent<Rigidbody>().constraints);
        Assert.False(truck.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.Empty(FindAll<bl_MiniMapItem>());
        Assert.True(pick.blackout.activeSelf && pick.pickup.activeSelf && pick.dropPoint.activeSelf);
        Assert.Equal(truck.position, pick.pickup.transform.position);
        Assert.False(anim.RCCCam.activeSelf || anim.uiCanvas.activeSelf || anim.RCCCanvas.activeSelf || mapCanvas.enabled);
        Pickup cargo = Find<Pickup>();
        // The cargo must move closer to its target during the first second of the animation.
        float distance = (cargo.transform.position - cargo.target.position).magnitude;
        Engine.Run(1);
        Assert.True((cargo.transform.position - cargo.target.position).magnitude < distance);

        // About six seconds after pickup, everything that was hidden is shown again and the truck
        // is released.
        Engine.Run(5.1f);
        Assert.False(pick.pickup.activeSelf || pick.blackout.activeSelf);
        Assert.True(anim.RCCCam.activeSelf && anim.uiCanvas.activeSelf && anim.RCCCanvas.activeSelf && mapCanvas.enabled);
        Assert.Equal(RigidbodyConstraints.None, truck.GetComponent<Rigidbody>().constraints);
        Assert.True(truck.GetComponent<RCC_CarControllerV3>().canControl);
    }

    [Fact]
    public void DroppingPlaysTheDropAnimationThenCompletes()
    {
        GameManager game = ReadyLevel();
        Transform truck = Truck();
        truck.position = Find<PickTrigger>().transform.position;
        // 6.1 seconds let the pickup sequence end before the truck is moved to the drop point.
        Engine.Run(6.1f);
        DropTrigger drop = Find<DropTrigger>();
        DropAnim anim = drop.dropAnim.GetComponent<DropAnim>();
        truck.position = drop.transform.position;
        Engine.Frame();
        Assert.True(drop.dropAnim.activeSelf);
        Assert.Equal(truck.position, drop.dropAnim.transform.position);
        Assert.Equal(RigidbodyConstraints.FreezeAll, truck.GetComponent<Rigidbody>().constraints);
        Assert.False(truck.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.False(anim.RCCCam.activeSelf || anim.map.activeSelf);
        Engine.Run(4.9f);
        Assert.False(game.levelCompleteMenu.activeSelf);
        Engine.Run(0.2f);
        Assert.True(anim.RCCCam.activeSelf && game.levelCompleteMenu.activeSelf);
        Assert.False(drop.dropAnim.activeSelf);
    }

    [Fact]
    public void NextLevelAndBackToTheStartMenu()
    {
        // nextLevel stores the unlock key at once, before the loading frame.
        PlayLevel(0).nextLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("levelTwo"));
        Engine.Frame();
        Assert.Equal("loading", Engine.scene);
        Engine.Run(1);
        GameManager game = GameManager.instance;
        Assert.Equal(game.mGameSim.levelObjectives[1], game.objText.text);
        Assert.Contains("Ad shown", Printed(game.backToMain));
        Engine.Frame();
        // Going back to the main menu loads the scene at build index 1.
        Assert.Equal(1, Application.loadedLevel);
    }
}
