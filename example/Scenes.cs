// Stand-in for the Unity scene files.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Load(int sceneBuildIndex)
    {
        // Index 0 builds the menu and index 1 the level; LoadScene clears the object list before
        // calling one.
        SceneManager.scenes = new() { Menu, Level };
        SceneManager.LoadScene(sceneBuildIndex);
    }

    static void Menu() => Set(Add<MenuManager>("Menu Manager"), "playButton", Add<Button>("Play"));

    static void Level()
    {
        SceneManagerD sceneManager = Add<SceneManagerD>("Scene Manager");
        Add<Collider>("Floor").gameObject.tag = "floor";
        GameObject pauseMenu = new GameObject("Pause Menu");
        pauseMenu.SetActive(false);
        Set(Add<GameManager>("Game Manager"), "pauseMenuParent", pauseMenu);
        GameObject player = Add<Rigidbody>("Player").gameObject;
        Camera playerCamera = Add<Camera>("Player Camera", new Vector3(0, 2, -5));
        Set(playerCamera.gameObject.AddComponent<PlayerCam>(), "player", player);
        Set(player.AddComponent<PlayerController>(), "jumpForce", 5f, "cameraFocus", playerCamera.transform);
        List<Camera> cameras = new() { playerCamera };
        // The list is stored by reference, so car cameras added below join the field after the
        // player camera at index 0.
        Set(sceneManager, "player", player, "cameras", cameras);
        // Exit point i is added in the same pass as car i, so its spawnTrans index matches
        // vehIndex.
        sceneManager.spawnTrans = new();

        for (int i = 0; i < 2; i++)
        {
            Vector3 at = new Vector3(2 - 12 * i, 0, 6);
            Rigidbody car = Add<Rigidbody>("Car " + i, at);
            car.mass = 1000;
            List<WheelCollider> wheels = new();
            List<Transform> meshes = new();
            for (int w = 0; w < 4; w++)
            {
                wheels.Add(Add<WheelCollider>("Wheel", at, car));
                meshes.Add(Add<Transform>("Wheel Mesh", at, car));
            }
            CarController carController = car.gameObject.AddComponent<CarController>();
            carController.vehIndex = i;
            // The first two wheels of each car go to runinWheels and the last two to turninWheels;
            // meshes are in the same order as wheels.
            Set(carController, "horsePower", 1500f, "maxTurnAngle", 30f, "brakePower", 3000f,
                "runinWheels", wheels.GetRange(0, 2), "turninWheels", wheels.GetRange(2, 2), "wheelTrans", meshes);
            Collider trigger = Add<Collider>("Door", at, car);
            trigger.gameObject.tag = "Vehicle";
            trigger.isTrigger = true;
            trigger.radius = 3;
            sceneManager.spawnTrans.Add(Add<Transform>("Exit Point", at + new Vector3(-2, 1, 0), car));
            Camera carCamera = Add<Camera>("Car Camera " + i, at + new Vector3(0, 3, -8));
            Set(carCamera.gameObject.AddComponent<VehicleFollow>(), "vehicle", car.transform, "offset", new Vector3(0, 3, -8), "t", 0.1f);
            cameras.Add(carCamera);
            // Car cameras start inactive, so their behaviours take no part in frames until
            // activated.
            carCamera.gameObject.SetActive(false);
        }

        Set(Add<rotate>("Marker", new Vector3(0, 3, 20)), "reff", player);
    }

    static T Add<T>(string name, Vector3 position = default, Component parent = null) where T : Component, new()
    {
        GameObject made = new GameObject(name);
        // Setting the parent first makes the position setter store a local offset, e.g. local (-2,
        // 1, 0) for Exit Point under its car.
        made.transform.parent = parent?.transform;
        made.transform.position = position;
        // Reusing an existing component matters for Transform, which every GameObject already has,
        // so Add<Transform> returns that one.
        return made.GetComponent<T>() ?? made.AddComponent<T>();
    }

    /// <summary>
    /// Sets non-public instance fields from name-value pairs by reflection; a public or unknown
    /// name gives GetField null and throws.
    /// </summary>
    static void Set(object behaviour, params object[] fieldsAndValues)
    {
        for (int i = 0; i < fieldsAndValues.Length; i += 2)
            behaviour.GetType().GetField((string)fieldsAndValues[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(behaviour, fieldsAndValues[i + 1]);
    }
}
