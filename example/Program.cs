using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;

/// <summary>
/// The start: plays the engine's part for the race scene, build index 3. It builds the scene's
/// objects as the scene file would hold them, weaves the player's car past the traffic with the
/// on-screen Dpad, and prints the HUD once a second of game time until a panel shows.
/// Arguments: the mode (0 the timed run, 1 the race against the rival), then the car index.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int mode = args.Length > 0 ? int.Parse(args[0]) : 0;
        int car = args.Length > 1 ? int.Parse(args[1]) : 0;
        SceneManager.LoadScene(3);
        var hud = BuildRaceScene(mode, car, 2000);
        var traffic = Traffic(2000);
        var dpad = GameObject.Find("Dpad").GetComponent<Dpad>();
        var player = GameObject.FindGameObjectWithTag("Player").transform;
        int held = 0;
        int second = 1;
        do
        {
            // Steer beside the next car ahead, close enough for a near miss, else back to the lane's middle.
            var next = traffic.Where(c => c && c.transform.position.z > player.position.z - 2).OrderBy(c => c.transform.position.z).FirstOrDefault();
            float target = next != null && next.transform.position.z - player.position.z < 60 ? next.transform.position.x * 0.6f : 0f;
            float gap = target - player.position.x;
            int press = Mathf.Abs(gap) <= withoutPhyScript.maxSpeed * Time.fixedDeltaTime / 2 ? 0 : (int)Mathf.Sign(gap);
            if (press != held)
            {
                if (held != 0) dpad.OnPointerUp(Pointer(held));
                if (press != 0) dpad.OnPointerDown(Pointer(press));
                held = press;
            }
            Engine.Run(1);
            if (Time.time >= second)
            {
                Console.WriteLine($"{second++,3} s  timer {hud.TimerText.text}  health {withoutPhyScript.PlayerHealth:F2}  distance {hud.MAXDISTANCEtxt.text}  near misses {hud.NEARMISStxt.text}  coins {hud.COINStxt.text}");
            }
        }
        while (Time.time < 120 && !hud.WinPanel.activeSelf && !hud.LosePanel.activeSelf);
        Console.WriteLine((hud.WinPanel.activeSelf ? "The win panel shows" : hud.LosePanel.activeSelf ? "The lose panel shows" : "No panel shows") + $", coins {hud.COINStxt.text}.");
    }

    static PointerEventData Pointer(int side)
    {
        return new PointerEventData { position = new Vector2(side < 0 ? 60 : 180, 60) };
    }

    /// <summary>
    /// The race scene without its traffic: the player's car, the walls, the finish at the given
    /// distance, the rival, the camera, the coins text, the HUD and the Dpad. Mode and car are saved
    /// as the route and car screens save them.
    /// </summary>
    public static MiscManager BuildRaceScene(int mode, int car, float finishDistance)
    {
        PlayerPrefs.SetInt("Mode", mode);
        PlayerPrefs.SetInt("MyCar", car);
        var player = Box("Player", "Player", new Vector3(0, 1, 0), new Vector3(2, 1, 4));
        player.AddComponent<withoutPhyScript>();
        foreach (var ray in new MonoBehaviour[] { new GameObject("LeftSideRay").AddComponent<LeftSideRay>(), new GameObject("RightSideRay").AddComponent<RightSideRay>() })
        {
            ray.transform.parent = player.transform;
            ray.transform.localPosition = Vector3.zero;
        }
        Box("LeftWall", "LeftWall", new Vector3(-12, 1, 3000), new Vector3(1, 2, 6000));
        Box("RightWall", "RightWall", new Vector3(12, 1, 3000), new Vector3(1, 2, 6000));
        var finish = Box("Finish", "Untagged", new Vector3(0, 1, finishDistance), new Vector3(30, 4, 2));
        finish.GetComponent<BoxCollider>().isTrigger = true;
        finish.AddComponent<RouteTriggerGOScript>();
        var rival = Box("Rival", "Xcar", new Vector3(8, 1, 0), new Vector3(2, 1, 4));
        var opponent = rival.AddComponent<OpponentCarRaceScript>();
        opponent.ForeplayTimer = new GameObject("Countdown");
        opponent.Target = finish.transform;
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().gameObject.AddComponent<SmoothFollow>();
        new GameObject("Coins3DText").AddComponent<TextMesh>();
        var hud = Fill(new GameObject("HUD").AddComponent<MiscManager>());
        hud.XOpponentEnable = rival;
        var dpad = new GameObject("Dpad").AddComponent<Dpad>();
        dpad.DpadAxis = new[] { DpadButton(dpad, "Left", -1, 60), DpadButton(dpad, "Right", 1, 180) };
        return hud;
    }

    /// <summary>
    /// Cars tagged AICAR every 150 units up to the finish, in the left and right lanes by turns.
    /// </summary>
    static List<GameObject> Traffic(float finishDistance)
    {
        var cars = new List<GameObject>();
        for (int z = 150; z < finishDistance; z += 150)
        {
            cars.Add(Box("Traffic", "AICAR", new Vector3(z % 300 == 0 ? 4 : -4, 1, z), new Vector3(2, 1, 4)));
        }
        return cars;
    }

    public static GameObject Box(string name, string tag, Vector3 position, Vector3 size)
    {
        var box = new GameObject(name) { tag = tag };
        box.transform.position = position;
        box.AddComponent<BoxCollider>().size = size;
        return box;
    }

    static DpadAxis DpadButton(Dpad dpad, string name, float multiplier, float x)
    {
        var button = new GameObject(name);
        var rect = button.AddComponent<RectTransform>();
        rect.position = new Vector3(x, 60);
        rect.sizeDelta = new Vector2(100, 100);
        rect.SetParent(dpad.transform);
        var axis = button.AddComponent<DpadAxis>();
        axis.AxisName = "Horizontal";
        axis.AxisMultiplier = multiplier;
        return axis;
    }

    /// <summary>
    /// Gives each empty object field of a script, public or [SerializeField], an object of its own
    /// named after the field, as the scene file links them.
    /// </summary>
    public static T Fill<T>(T script) where T : MonoBehaviour
    {
        foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (field.GetValue(script) != null || !(field.IsPublic || field.IsDefined(typeof(SerializeField)))) continue;
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, new GameObject(field.Name));
            else if (field.FieldType.IsSubclassOf(typeof(Component))) field.SetValue(script, new GameObject(field.Name).AddComponent(field.FieldType));
        }
        return script;
    }
}
