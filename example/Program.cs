// The host: does Unity's part for the scripts. It builds the scenes, runs frames of 1/30 s and takes the user's
// touches, cards and keys, one command a line from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    const int FramesPerSecond = 30;

    public static int Main(string[] args)
    {
        Screen.width = 1920;
        Screen.height = 1080;
        // A later --screen overrides an earlier one. A --screen with no size after it is ignored
        // because the loop needs a following argument.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] != "--screen") continue;
            string[] size = args[i + 1].Split('x');
            Screen.width = int.Parse(size[0]);
            Screen.height = int.Parse(size[1]);
        }
        // Only a 2048x1536 screen reports the iPhone platform. Every other size reports Android.
        Application.platform = Screen.width == 2048 && Screen.height == 1536 ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android;
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Player.SceneBuilder = Scenes.Build;
        Player.LoadScene("Tweens");
        string line;
        // Reading ends at end of input, on "quit", or once a scene has asked to quit.
        while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            bool known;
            try { known = Run(words); }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) { known = false; }
            if (!known) Console.WriteLine("unknown command: " + line.Trim());
        }
        return 0;
    }

    static bool Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Seconds become whole frames. "wait 0.5" gives 15 frames, and "wait 0.01" rounds
                // to 0 frames.
                Frames((int)Math.Round(Number(words[1]) * FramesPerSecond));
                return true;
            case "tap":
                // Exactly two words after "tap" are read as x y coordinates. Anything else is
                // joined back into an object name, so a two-word name is taken as coordinates.
                Vector2 point = words.Length == 3 ? At(Number(words[1]), Number(words[2])) : OnScreen(string.Join(" ", words, 1, words.Length - 1));
                // Began and Ended each get their own frame, then one idle frame follows.
                Touch(point, TouchPhase.Began);
                Touch(point, TouchPhase.Ended);
                Frames(1);
                return true;
            case "drag":
                Drag(At(Number(words[1]), Number(words[2])), At(Number(words[3]), Number(words[4])));
                return true;
            case "pinch":
                Pinch(Number(words[1]), Number(words[2]));
                return true;
            case "card":
                See(words.Length > 1 ? words[1] : null);
                return true;
            case "back":
                Input.SetKeyDown(KeyCode.Escape);
                Frames(1);
                return true;
            case "screen":
                Show();
                return true;
        }
        return false;
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same under any system locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    // GUI coordinates (origin top-left) to input coordinates (origin bottom-left).
    static Vector2 At(float x, float y) { return new Vector2(x, Screen.height - y); }

    static Vector2 OnScreen(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no object " + name);
            // An off-screen point lets the tap still run its frames after the message.
            return new Vector2(-1, -1);
        }
        BoxCollider box = target.GetComponent<BoxCollider>();
        // Aims at the box collider's centre when there is one, otherwise at the object's pivot.
        Vector3 world = box ? target.transform.TransformPoint(box.center) : target.transform.position;
        return Camera.main.WorldToScreenPoint(world);
    }

    static void Frames(int count)
    {
        // Stops early if a frame asked to quit.
        for (int i = 0; i < count && !Player.QuitRequested; i++) Player.Frame();
    }

    static void Touch(Vector2 point, TouchPhase phase)
    {
        Input.SetTouches(new Touch { position = point, phase = phase });
        Frames(1);
    }

    // Presses, holds past a long press, moves, lets go.
    static void Drag(Vector2 from, Vector2 to)
    {
        Touch(from, TouchPhase.Began);
        // Holds 15 frames (0.5 s) before moving. Then 15 Moved steps with t from 1/15 to 1, so the
        // last move lands on the end point.
        Frames(FramesPerSecond / 2);
        for (int i = 1; i <= FramesPerSecond / 2; i++)
        {
            float t = i / (FramesPerSecond / 2f);
            Touch(new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t), TouchPhase.Moved);
        }
        Touch(to, TouchPhase.Ended);
        Frames(1);
    }

    // Two fingers, one above and one below the middle of the screen, move from D1 to D2 pixels apart.
    static void Pinch(float from, float to)
    {
        int steps = FramesPerSecond / 2;
        // Step 0 is Began at the start distance, steps 1..15 are Moved, and step 16 is Ended. Min
        // keeps that last step at the end distance. From 100 to 400, step 5 is 100 + 300*5/15 =
        // 200 px.
        for (int i = 0; i <= steps + 1; i++)
        {
            float d = from + (to - from) * Math.Min(i, steps) / steps;
            TouchPhase phase = i == 0 ? TouchPhase.Began : i > steps ? TouchPhase.Ended : TouchPhase.Moved;
            Input.SetTouches(
                new Touch { fingerId = 0, position = new Vector2(Screen.width / 2f, Screen.height / 2f + d / 2), phase = phase },
                new Touch { fingerId = 1, position = new Vector2(Screen.width / 2f, Screen.height / 2f - d / 2), phase = phase });
            Frames(1);
        }
        Frames(1);
    }

    // The camera sees the card NAME, and loses the one it saw before.
    static void See(string name)
    {
        TrackableBehaviour seen = null;
        // Every other card is told NOT_FOUND, so "card" with no name loses them all.
        foreach (TrackableBehaviour card in UnityEngine.Object.FindObjectsOfType(typeof(TrackableBehaviour)))
        {
            if (card.name == name) seen = card;
            else card.OnTrackerUpdate(TrackableBehaviour.Status.NOT_FOUND);
        }
        if (seen != null) seen.OnTrackerUpdate(TrackableBehaviour.Status.TRACKED);
        else if (name != null) Console.WriteLine("no card " + name);
    }

    static void Show()
    {
        Console.WriteLine("screen " + Screen.width + "x" + Screen.height + " " + Application.loadedLevelName);
        foreach (string call in GUI.LastFrame) Console.WriteLine("  gui " + call);
        Camera camera = Camera.main;
        // Without a main camera only the GUI lines are printed.
        if (camera == null) return;
        foreach (Renderer renderer in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
        {
            if (!renderer.enabled) continue;
            Transform t = renderer.transform;
            Vector3 p = camera.WorldToScreenPoint(t.position);
            // Objects whose pivot projects outside the screen are left out. The y value is flipped
            // back to GUI coordinates below.
            if (p.x < 0 || p.x > Screen.width || p.y < 0 || p.y > Screen.height) continue;
            Material m = renderer.material;
            string line = string.Format("  object {0} at ({1:F0}, {2:F0}) rotation {3} scale {4}", t.path, p.x, Screen.height - p.y, t.rotation.eulerAngles, t.lossyScale);
            if (m.mainTexture) line += " texture " + m.mainTexture.name + " offset " + m.mainTextureOffset;
            Console.WriteLine(line);
        }
    }
}
