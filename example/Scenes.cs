// Stand-in for the Unity scene files: the menu and the level, built in code.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Load(int sceneBuildIndex)
    {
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
        PlayerCam playerCam = Add<PlayerCam>("Player Camera", new Vector3(0, 2, -5));
        Set(playerCam, "player", player);
        Set(player.AddComponent<PlayerController>(), "jumpForce", 5f, "cameraFocus", playerCam.transform);
        List<Camera> cameras = new() { playerCam.gameObject.AddComponent<Camera>() };
        Set(sceneManager, "player", player, "cameras", cameras);
        sceneManager.spawnTrans = new();

        for (int i = 0; i < 2; i++)
        {
            Vector3 at = new Vector3(2 - 12 * i, 0, 6);
            GameObject car = Add<Rigidbody>("Car " + i, at).gameObject;
            car.GetComponent<Rigidbody>().mass = 1000;
            CarController carController = car.AddComponent<CarController>();
            carController.vehIndex = i;
            List<WheelCollider> wheels = new();
            List<Transform> wheelMeshes = new();
            for (int w = 0; w < 4; w++)
            {
                Vector3 wheelAt = at + new Vector3(w % 2 * 2 - 1, 0.4f, w < 2 ? -1.5f : 1.5f);
                wheels.Add(Add<WheelCollider>("Wheel", wheelAt, car));
                wheelMeshes.Add(Add<Transform>("Wheel Mesh", wheelAt, car));
            }
            Set(carController, "horsePower", 1500f, "maxTurnAngle", 30f, "brakePower", 3000f,
                "runinWheels", wheels.GetRange(0, 2), "turninWheels", wheels.GetRange(2, 2), "wheelTrans", wheelMeshes);
            Collider trigger = Add<Collider>("Door", at, car);
            trigger.gameObject.tag = "Vehicle";
            trigger.isTrigger = true;
            trigger.radius = 3;
            sceneManager.spawnTrans.Add(Add<Transform>("Exit Point", at + new Vector3(-2, 1, 0), car));

            Vector3 offset = new Vector3(0, 3, -8);
            VehicleFollow follow = Add<VehicleFollow>("Car Camera " + i, at + offset);
            Set(follow, "vehicle", car.transform, "offset", offset, "t", 0.1f);
            cameras.Add(follow.gameObject.AddComponent<Camera>());
            follow.gameObject.SetActive(false);
        }

        Set(Add<rotate>("Marker", new Vector3(0, 3, 20)), "reff", player);
    }

    static T Add<T>(string name, Vector3 position = default, GameObject parent = null) where T : Component, new()
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.position = position;
        return made.GetComponent<T>() ?? made.AddComponent<T>();
    }

    static void Set(object behaviour, params object[] fieldsAndValues)
    {
        for (int i = 0; i < fieldsAndValues.Length; i += 2)
            behaviour.GetType().GetField((string)fieldsAndValues[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(behaviour, fieldsAndValues[i + 1]);
    }
}
