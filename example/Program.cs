// The start: builds the scene from the game's classes and plays it from typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the current scene's key objects in static fields, which Build reassigns on every scene
/// load and Do and the tests read.
/// </summary>
public static class Program {
    public static Cat[] cats;
    public static Mimimeter meter;
    public static Menu menu;
    public static GameObject pause;
    public static Slider slider;

    /// <summary>
    /// Subscribing Build first means loading scene 0 fires sceneLoaded and builds the scene; any
    /// later load rebuilds it the same way.
    /// </summary>
    static Program() {
        SceneManager.sceneLoaded += Build;
        SceneManager.LoadScene(0);
    }

    public static void Main() {
        // Quitting ends the process; otherwise each typed line is run through Do and its report
        // printed, until input ends.
        Application.quitting += () => Environment.Exit(0);
        while (Console.ReadLine() is { } line) Console.WriteLine(Do(line));
    }

    static T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new() {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject.AddComponent<T>();
    }

    static void Build(int scene) {
        // One Balance instance is shared by every cat, paw, the godhand and the meter, so a change
        // to it reaches all of them.
        var balance = new Balance { catLimit = 2 };
        Add<Camera>("Camera", 0, 5, -10);
        Add<BoxCollider>("Ground");
        // Each spot is paired with the tower top on its own side, the spot at x -7 with the tower
        // at (-4, 6).
        Add<JumpSpot>("LeftSpot", -7).towerTop = Add<BoxCollider>("LeftTower", -4, 6);
        Add<JumpSpot>("RightSpot", 7).towerTop = Add<BoxCollider>("RightTower", 4, 6);

        Cat AddCat(string name, float x) {
            var cat = Add<Cat>(name, x, 7);
            var gameObject = cat.gameObject;
            gameObject.layer = Layers.Cat;
            cat.balance = balance;
            cat.isMidair = true;
            cat.body = gameObject.AddComponent<Rigidbody>();
            // Added before the claw sensor, so GetComponent<Collider>, as the touch command uses
            // it, finds this body collider.
            gameObject.AddComponent<BoxCollider>();
            var sfx = cat.sfx = gameObject.AddComponent<CatSfx>();
            sfx.sfxSource = gameObject.AddComponent<AudioSource>();
            sfx.angrySfx = new AudioClip { name = "angry meow" };
            var paw = gameObject.AddComponent<Paw>();
            paw.balance = balance;
            paw.cat = cat;
            paw.clawSensor = gameObject.AddComponent<BoxCollider>();
            cat.paws = new[] { paw };
            return cat;
        }
        cats = new[] { AddCat("Tom", -4), AddCat("Kit", 4) };

        var godhand = Add<Godhand>("Godhand");
        godhand.balance = balance;
        godhand.catPrefab = cats[0];
        godhand.body = godhand.gameObject.AddComponent<Rigidbody>();
        godhand.grabJoint = godhand.gameObject.AddComponent<SpringJoint>();
        godhand.targetingCursor = new Texture2D { name = "targeting" };
        godhand.draggingCursor = new Texture2D { name = "dragging" };

        meter = Add<Mimimeter>("Mimimeter");
        meter.balance = balance;
        meter.needle = new GameObject("Needle").transform;
        meter.sfxSource = meter.gameObject.AddComponent<AudioSource>();
        meter.levelSfx = new AudioClip { name = "level up" };
        var breaking = new GameObject("Breaking");
        // The breaking effect starts inactive; it is listed as the only effect of the second
        // level.
        breaking.SetActive(false);
        breaking.AddComponent<Shake>();
        // Level 0 has no effects; level 1 is the breaking level, with angle -145.
        meter.levels = new[] {
            new Mimimeter.Level { effects = new GameObject[0] },
            new Mimimeter.Level { effects = new[] { breaking }, breaking = true, angle = -145 },
        };

        menu = Add<Menu>("Menu");
        pause = new GameObject("Pause");
        pause.SetActive(false);
        pause.AddComponent<Pause>();
        Add<PauseHotkey>("PauseHotkey").pauseObject = pause;
        Add<VolumeManager>("VolumeManager");
        slider = Add<Slider>("Volume");
        slider.gameObject.AddComponent<VolumeControl>();
    }

    /// <summary>
    /// Sets input state from one command, runs the engine for some 0.02 s frames, then reports the
    /// scene; an unknown command returns help text without running any frame.
    /// </summary>
    public static string Do(string command) {
        var words = command.Split(' ');
        var frames = 1;
        switch (words[0]) {
            // Button and key flags last one frame, as Engine.Step clears them after it; the mouse
            // position stays until the next mouse command.
            case "mouse": Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0); break;
            case "down": Input.mouseButtonDown = true; break;
            case "up": Input.mouseButtonUp = true; break;
            case "key": Input.keyDown = Enum.Parse<KeyCode>(words[1]); break;
            // Seconds become 0.02 s frames: wait 0.06 gives 3 frames, wait 0.2 gives 10, and wait
            // 0 runs none.
            case "wait": frames = (int)MathF.Round(float.Parse(words[1]) / 0.02f); break;
            // Sends OnTriggerEnter to every component of A, passing the first collider on B.
            case "touch": GameObject.Find(words[1]).SendMessage("OnTriggerEnter", GameObject.Find(words[2]).GetComponent<Collider>()); break;
            case "volume": slider.value = float.Parse(words[1]); break;
            case "Play": menu.Play(); break;
            case "Restart": menu.Restart(); break;
            case "Exit": menu.Exit(); break;
            default: return "commands: mouse X Y, down, up, key Escape, wait SECONDS, touch A B, volume V, Play, Restart, Exit";
        }
        for (var i = 0; i < frames; i++) Engine.Step(0.02f);
        return string.Join(" | ", cats.Select(c => $"{c.gameObject.name} {c.position} midair {c.isMidair} in fortress {c.isInFortress}"))
            + $" | meter level {meter.shownLevel} | camera {Camera.main.transform.position} | time scale {Time.timeScale}"
            + $" | menu {menu.gameObject.activeSelf} | pause {pause.activeSelf} | volume {AudioListener.volume}";
    }
}
