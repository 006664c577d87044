/*
 * Drives the game host from typed commands. The constructor resets the static Host, opens the
 * preferences file, sets the platform and the random seed, registers the scene builders and then
 * loads scene 1 and runs its first frame. Run splits each line into words and dispatches on the
 * first word to a tap, a press, a key, a joystick move, an aim, a wait or a screen dump. It then
 * runs more frames while a scene loaded on the current frame is still on that frame, and puts the
 * host's queued events ahead of its own replies. The session keeps no fields of its own: all
 * shared state lives in Host and the engine statics.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for a player: opens scene 1, turns each typed command into taps, keys,
/// thumb moves and waits, and tells what the player then sees and hears.
/// </summary>
public class GameSession
{
    /// <summary>
    /// Order matters: Host.Reset clears state before anything else, and Scenes.Register must fill
    /// Host.Scenes before LoadScene(1) builds the menu. The closing Frame runs that scene's first
    /// frame, so its start-up events are queued before the first command is read.
    /// </summary>
    public GameSession(string prefsFile = null, RuntimePlatform platform = RuntimePlatform.Android, int seed = 0)
    {
        Host.Reset();
        PlayerPrefs.Open(prefsFile);
        Application.platform = platform;
        UnityEngine.Random.InitState(seed);
        Scenes.Register();
        Host.LoadScene(1);
        Host.Frame();
    }

    /// <summary>
    /// Once the host reports a quit, the caller's read loop stops.
    /// </summary>
    public bool Ended { get { return Host.HasQuit; } }

    /// <summary>Runs one command; returns what happened, a line each.</summary>
    public string Run(string line)
    {
        // Runs of spaces and tabs count as one separator, so "  click  Canvas  Foo" gives three
        // words. Arguments are read by position, so a command with too few words raises an
        // exception from the array index.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        var said = new List<string>();
        // An empty line returns before any frame runs, so queued host events wait for the next
        // command.
        if (words.Length == 0) return "";
        switch (words[0])
        {
            case "click":
                // Tap returns null on success, which the final filter drops, so a successful click
                // prints nothing of its own.
                said.Add(Tap(words[1], words[2]));
                Host.Frame();
                break;
            case "press":
            case "release":
                said.Add(Press(words[1], words[0] == "press"));
                Host.Frame();
                break;
            case "key":
                // The word must match a KeyCode name exactly, as in "Space"; any other word makes
                // Enum.Parse throw.
                Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Host.Frame();
                break;
            case "joy":
                // Takes the first Joystick in Host.SceneObjects order, or null when no object in
                // the scene has one.
                Joystick joy = Host.SceneObjects.Select(g => g.GetComponent<Joystick>()).FirstOrDefault(j => j != null);
                if (joy == null) said.Add("no joystick here");
                else joy.position = new Vector2(Number(words[1]), Number(words[2]));
                Host.Frame();
                break;
            case "aim":
                said.Add(Aim(words.Length > 1 ? words[1] : null));
                Host.Frame();
                break;
            case "wait":
                // Unlike the other commands, wait and show do not call Host.Frame here.
                Host.Wait(Number(words[1]));
                break;
            case "show":
                said.Add(Screen());
                break;
            default:
                said.Add("unknown command: " + words[0]);
                break;
        }
        // A player sees a newly loaded scene once its first frame has run.
        while (Host.LoadedAtFrame == Host.FrameCount && !Host.HasQuit) Host.Frame();
        // Engine events from the frames just run come before the command's own replies.
        said.InsertRange(0, Host.Events);
        // Cleared so the next Run does not repeat them.
        Host.Events.Clear();
        // A successful click with no events gives "": null replies are dropped before joining.
        return string.Join("\n", said.Where(s => s != null));
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Stops at the first component for which Host.Call reports true, so a method present on two
    /// components runs only on the earlier one in component order.
    /// </summary>
    static string Tap(string objectName, string method)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null) return "no active " + objectName;
        foreach (Component c in target.GetComponents<Component>())
            if (Host.Call(c, method)) return null;
        return objectName + " has no " + method;
    }

    /// <summary>
    /// Unlike Tap, every component receives OnPress and the matching pointer handler. For any
    /// object that is found, the result is always null.
    /// </summary>
    static string Press(string objectName, bool down)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null) return "no active " + objectName;
        foreach (Component c in target.GetComponents<Component>())
        {
            Host.Call(c, "OnPress", down);
            if (down && c is IPointerDownHandler d) d.OnPointerDown(new PointerEventData());
            if (!down && c is IPointerUpHandler u) u.OnPointerUp(new PointerEventData());
        }
        return null;
    }

    /// <summary>The thumb on the screen: turns the player until the centre of the view is on the nearest
    /// collider whose root is tagged Enemy or MediKit, or the nearest collider tagged <paramref name="tag"/>.</summary>
    static string Aim(string tag)
    {
        GameObject player = GameObject.Find("Player");
        // With the player's input script disabled, nothing is turned.
        if (player == null || !player.GetComponent<FPSInputController>().enabled) return "input is off";
        Vector3 eye = Camera.main.transform.position;
        // With no tag, a collider qualifies when its root object is tagged Enemy or MediKit. With
        // a tag, the collider's own object must carry it. Triggers are skipped, and the nearest
        // collider is chosen by the distance from its transform to the camera.
        Collider target = Host.SceneObjects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<Collider>())
            .Where(c => !c.isTrigger && (tag == null ? c.transform.root.tag == "Enemy" || c.transform.root.tag == "MediKit" : c.tag == tag))
            .OrderBy(c => Vector3.Distance(c.transform.position, eye)).FirstOrDefault();
        if (target == null) return "nothing to aim at";
        Vector3 to = target.transform.position - eye, playerForward = player.transform.forward, view = Camera.main.transform.forward;
        // Atan2(x, z) measures heading clockwise from +z, so yaw is the turn from the player's
        // heading to the target's heading, in degrees.
        float yaw = Degrees(Math.Atan2(to.x, to.z)) - Degrees(Math.Atan2(playerForward.x, playerForward.z));
        // Wraps yaw into [-180, 180) so the player takes the short way round: 270 gives (270 +
        // 540) % 360 - 180 = -90, and -190 gives (-190 + 540) % 360 - 180 = 170.
        yaw = ((yaw % 360) + 540) % 360 - 180;
        // Elevation of the target, negated so that a target above the eye gives a negative pitch.
        float pitch = Degrees(-Math.Atan2(to.y, Math.Sqrt(to.x * to.x + to.z * to.z)));
        // The y value is the current view pitch minus the target's pitch. A view looking 30° down
        // has view.y = -0.5, so -asin gives 30; for a target level with the eye the value is then
        // 30 - 0 = 30.
        player.GetComponent<FPSController>().Aim(new Vector2(yaw, Degrees(-Math.Asin(view.y)) - pitch));
        // The name comes from the root object, and the metres are the straight-line distance from
        // the camera, to one decimal place.
        return string.Format(CultureInfo.InvariantCulture, "aimed at {0} ({1:F1} m)", target.transform.root.name, to.magnitude);
    }

    static float Degrees(double radians) { return (float)(radians * 180 / Math.PI); }

    /// <summary>The screen: scene, time, volume, each active object under the Canvas with its text or
    /// fill, the sounds playing, the enemies left.</summary>
    static string Screen()
    {
        var screen = new StringBuilder();
        // Line one: build index of the loaded scene, time scale and listener volume.
        screen.AppendFormat(CultureInfo.InvariantCulture, "scene {0}, timeScale {1}, volume {2}", Application.loadedLevel, Time.timeScale, AudioListener.volume);
        // Only a root object named Canvas is walked, so a Canvas nested under another object is
        // ignored.
        GameObject canvas = Host.SceneObjects.FirstOrDefault(g => g.name == "Canvas" && g.transform.parent == null);
        if (canvas != null) Describe(canvas.transform, "", screen);
        // Only the first AudioSource of each active object is checked. A sound is listed only
        // while it plays, its own volume is above zero, it is unmuted and the listener volume is
        // above zero.
        foreach (AudioSource source in Host.SceneObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<AudioSource>()))
            if (source != null && source.isPlaying && source.volume > 0 && !source.mute && AudioListener.volume > 0)
                screen.Append("\nplaying: " + source.clip.name);
        // Counts every object tagged Enemy, so the decorative menu zombies of scene 1 are counted
        // too.
        screen.Append("\nenemies left: " + GameObject.FindGameObjectsWithTag("Enemy").Length);
        return screen.ToString();
    }

    /// <summary>
    /// Depth-first in child order, indenting two more spaces per level. An inactive child is
    /// skipped together with its whole subtree.
    /// </summary>
    static void Describe(Transform t, string indent, StringBuilder screen)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf) continue;
            screen.Append("\n" + indent + child.name);
            Text text = child.GetComponent<Text>();
            Image image = child.GetComponent<Image>();
            if (text != null) screen.Append(" \"" + text.text + "\"");
            // Fill is printed only when below 1, so a full bar shows nothing and 0.75 shows " fill
            // 0.75".
            if (image != null && image.fillAmount < 1) screen.AppendFormat(CultureInfo.InvariantCulture, " fill {0:F2}", image.fillAmount);
            Describe(child, indent + "  ", screen);
        }
    }
}
