// Starts the game as the engine would and plays it once through as a player, in simulated time,
// printing what the screen shows after each step. A click is a call of the method the button names.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Scenes.Register();
        // Empties all stored values, so Cash and levelTwo read 0 until a script sets them.
        PlayerPrefs.DeleteAll();
        // Builds scene 0, splash, at time 0 and wakes its active scripts; their Start waits for
        // the first frame.
        Engine.Start();
        Show("Game started");
        // 5.1 / 0.02 gives Ceiling(255 - 0.001) = 255 frames; the 0.001 keeps float error from
        // adding a 256th.
        Engine.Run(5.1f);
        Show("Five seconds later");

        Object.FindObjectOfType<SocailManager>().gotoLevel("shop");
        // A requested scene switch happens only at the start of the next frame, which also runs
        // the new scene's Start.
        Engine.Frame();
        var shop = Object.FindObjectOfType<vehicleLockManager>();
        Show("Shop");
        shop.moveRight();
        Show("Right");
        shop.buyVehicle();
        Show("Buy");
        shop.backToSelection();
        shop.moveLeft();
        shop.moveLeft();
        Show("Back, left twice");
        shop.moveRight();
        shop.playGame();
        Engine.Frame();
        Show("Play with the first truck");

        Object.FindObjectOfType<LevelLockManager>().startLevel(0);
        Engine.Frame();
        Show("Level 1");
        Engine.Run(1);
        Show("Loaded");
        GameManager.instance.readForGame();
        Engine.Run(3);
        Show("Ready, three seconds later");

        Transform truck = Object.FindObjectOfType<RCC_CarControllerV3>().transform;
        // Colliders touch when every axis differs by less than 1, so this exact placement gives
        // one trigger enter on the next frame.
        truck.position = Object.FindObjectOfType<PickTrigger>().transform.position;
        Engine.Frame();
        Show("Onto the pick-up point");
        Engine.Run(6);
        Show("Six seconds later");
        truck.position = Object.FindObjectOfType<DropTrigger>().transform.position;
        Engine.Frame();
        Show("Onto the drop point");
        Engine.Run(5);
        Show("Five seconds later", "; level 2 unlocked: " + (PlayerPrefs.GetInt("levelTwo") == 1));

        GameManager.instance.nextLevel();
        Engine.Run(1);
        Show("Next level");
        GameManager.instance.readForGame();
        GameManager.instance.pauseGame();
        Show("Ready, pause");
        GameManager.instance.resumeGame();
        // Ceiling(1310 - 0.001) = 1310 frames of 0.1 s, one second past the 130 listed for level 2
        // in GameSimStudio.levelTimes.
        Engine.Run(131, 0.1f);
        Show("Resume, 131 seconds later");
        GameManager.instance.backToMain();
        Engine.Frame();
        Show("Back to the start menu");
    }

    static void Show(string step, string more = "")
    {
        string texts = string.Join(", ", Object.FindObjectsOfType<Text>().Where(t => t.text != "").Select(t => t.name + " \"" + t.text + "\""));
        string menus = string.Join(", ", Object.FindObjectsOfType<Transform>().Where(t => t.name.EndsWith("menu")).Select(t => t.name));
        // Buttons are named "Level N" in Scenes, so "Level 3" gives "3".
        string locked = string.Join(" ", Object.FindObjectsOfType<Button>().Where(b => !b.interactable).Select(b => b.name.Split(' ')[1]));
        System.Console.WriteLine("> " + step + ": [" + Engine.scene + "] " + texts + (menus == "" ? "" : "; shown: " + menus)
            + "; Cash " + PlayerPrefs.GetInt("Cash") + (locked == "" ? "" : "; locked levels: " + locked) + more);
    }
}
