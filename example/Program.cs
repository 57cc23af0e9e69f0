// The start: does the Unity player's part and no more. It points the game's hosts at the API
// stand-in, builds the launch scene's objects and runs frames until the game quits or the frame
// count given on the command line has run.
// Usage: dotnet run --project example -- [frames] [api url]
using System;
using System.IO;
using DragonBones;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 300;
        string api = args.Length > 1 ? args[1] : "http://127.0.0.1:5080/";
        AppConst.ApiHost = api;
        AppConst.ApiEnglishHost = api;
        AppConst.CommonHost = api;
        Application.persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");

        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "LaunchScene")
                BuildLaunchScene();
        };
        Engine.Start("LaunchScene");
        string sceneShown = null;
        for (int i = 0; i < frames && !Application.isQuitting; i++)
        {
            Engine.Step();
            string scene = SceneManager.GetActiveScene().name;
            if (scene != sceneShown && GameObject.Find("GameManager") != null)
            {
                sceneShown = scene;
                Console.WriteLine("Frame " + Time.frameCount + ": scene " + scene + " with GameManager");
            }
        }
        Console.WriteLine("Stopped after frame " + Time.frameCount + " in scene " + SceneManager.GetActiveScene().name);
    }

    /// <summary>The launch scene's root objects, as the Unity player's scene data would make them.</summary>
    static void BuildLaunchScene()
    {
        GameObject eventSystem = new GameObject("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));
        GameObject earth = new GameObject("Earth");
        UnityArmatureComponent armature = earth.AddComponent<UnityArmatureComponent>();
        armature.AddEventListener(EventObject.START, (type, e) => Console.WriteLine("Splash: the earth armature plays " + e.animationState.name));
        GameObject launch = new GameObject("Launch");
        launch.SetActive(false);
        LaunchBehaviour behaviour = launch.AddComponent<LaunchBehaviour>();
        behaviour.armatureEarth = armature;
        behaviour.audioDub = launch.AddComponent<AudioSource>();
        launch.SetActive(true);
    }
}
