/*
 * Drives the game from standard input. Build resets the engine and assembles the camera, the
 * canvas, the event system and one GameManager object carrying every manager, then opens the game
 * and select screens. Main reads lines until input ends or quit comes, printing Run's reply for
 * each line. Run chooses a command by its first word and word count, and runs frames after each
 * input so the game reacts before the reply. Show walks the canvas's active screens and lists
 * their texts and buttons by path.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;

/// <summary>
/// The start: builds the main scene as the game's scene holds it, then does the player's part, one typed
/// command a line (frames, click, slide, swipe, hit, leave, show, quit).
/// </summary>
public static class Start
{
    /// <summary>
    /// Set by Build and used by Run and Show to resolve paths and list screens, so Build must run
    /// before either.
    /// </summary>
    static Transform canvas;

    public static void Main()
    {
        Build();
        string line;
        // A null line means standard input has ended, which ends the loop just as quit does.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
            // The reply is printed before leaving, so quit still prints bye. "quit extra" is an
            // unknown command and does not stop the loop.
            if (line.Trim() == "quit") return;
        }
    }

    public static void Build()
    {
        Engine.Reset();
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject c = new GameObject("Canvas");
        c.AddComponent<Canvas>();
        c.AddComponent<CanvasScaler>();
        c.AddComponent<SetCanvas>();
        canvas = c.transform;
        new GameObject("EventSystem").AddComponent<EventSystem>();
        // All managers sit on this one object, so MonoSingleton's Instance finds each of them here
        // instead of creating a GameObject of its own.
        GameObject gm = new GameObject("GameManager");
        gm.AddComponent<SaveManager>();
        gm.AddComponent<DataManager>();
        gm.AddComponent<GameManager>();
        gm.AddComponent<UIManager>();
        gm.AddComponent<AudioManager>();
        gm.AddComponent<GameObjectPool>();
        gm.AddComponent<Purchaser>();
        gm.AddComponent<GoogleMobileAdsScript>();
        gm.AddComponent<GoogleMobileBannerScript>();
        gm.AddComponent<GoogleMobileInterstitialAdScript>();
        gm.AddComponent<NotifyManager>();
        MonoSingleton<UIManager>.Instance.ShowUI("GameView");
        MonoSingleton<UIManager>.Instance.ShowUI("SelectView");
        // One frame runs before the first command is read.
        Engine.Step();
    }

    public static string Run(string line)
    {
        // Null separators with RemoveEmptyEntries split on any whitespace and drop repeats, so
        // "click  a/b" gives two words. This also means a path cannot contain spaces.
        string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return "";
        try
        {
            // The key joins the word and the count, e.g. "slide X/y 0.5" gives "slide/3". A known
            // word with the wrong count falls through to unknown command.
            switch (a[0] + "/" + a.Length)
            {
                case "frames/2":
                    // int.Parse throws on a non-number, and the catch turns that into an error
                    // reply.
                    Engine.Step(int.Parse(a[1]));
                    return "ran " + a[1] + " frames";
                case "click/2":
                    {
                        Transform t = Engine.Lookup(canvas, a[1]);
                        if (t == null) return "no such path: " + a[1];
                        // A non-null result is the reason the click was refused; it is printed and
                        // no frame runs.
                        string why = Engine.Click(t.gameObject);
                        if (why != null) return a[1] + ": " + why;
                        Engine.Step();
                        return "clicked " + a[1];
                    }
                case "slide/3":
                    {
                        Transform t = Engine.Lookup(canvas, a[1]);
                        // A missing path and a path without a Slider give the same reply.
                        Slider s = t == null ? null : Engine.Peek<Slider>(t.gameObject);
                        if (s == null) return "no slider at " + a[1];
                        // The invariant culture makes "0.5" parse the same under any locale. The
                        // reply reads s.value back after the frame instead of echoing a[2].
                        s.value = float.Parse(a[2], CultureInfo.InvariantCulture);
                        Engine.Step();
                        return a[1] + " = " + s.value.ToString(CultureInfo.InvariantCulture);
                    }
                case "swipe/5":
                    {
                        float[] p = new float[4];
                        // The numbers are start x, start y, end x and end y. One bad number throws
                        // before any touch is sent.
                        for (int i = 0; i < 4; i++) p[i] = float.Parse(a[i + 1], CultureInfo.InvariantCulture);
                        // Each phase gets its own frame, so Began, Moved and Ended arrive in three
                        // successive frames, with Moved and Ended at the same end point.
                        Engine.Touch(TouchPhase.Began, new Vector2(p[0], p[1]));
                        Engine.Step();
                        Engine.Touch(TouchPhase.Moved, new Vector2(p[2], p[3]));
                        Engine.Step();
                        Engine.Touch(TouchPhase.Ended, new Vector2(p[2], p[3]));
                        Engine.Step();
                        return "swiped";
                    }
                case "hit/2":
                case "leave/2":
                    {
                        // A false result means no active object by that name; then no frame runs.
                        bool found = a[0] == "hit" ? Engine.Contact(a[1]) : Engine.Leave(a[1]);
                        if (!found) return "no active object " + a[1];
                        Engine.Step();
                        return a[0] + " " + a[1];
                    }
                case "show/1":
                    return Show();
                case "quit/1":
                    Engine.Quit();
                    return "bye";
            }
            return "unknown command: " + line.Trim();
        }
        catch (Exception e)
        {
            // Any exception from parsing or from the calls above becomes a one-line reply, so Main
            // keeps reading.
            return "error: " + e.GetType().Name + ": " + e.Message;
        }
    }

    /// <summary>
    /// Each open screen with its active texts (path = text) and its active, clickable buttons (paths).
    /// </summary>
    static string Show()
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < canvas.childCount; i++)
        {
            Transform screen = canvas.GetChild(i);
            // Only direct children of the canvas count as screens. An inactive one is skipped
            // along with everything under it.
            if (!screen.gameObject.activeSelf) continue;
            sb.AppendLine("[" + screen.name + "]");
            Walk(screen, screen.name, sb);
        }
        // TrimEnd drops the last line break; with no open screen the reply is empty.
        return sb.ToString().TrimEnd();
    }

    static void Walk(Transform t, string path, StringBuilder sb)
    {
        Text text = Engine.Peek<Text>(t.gameObject);
        // A Text is listed only when enabled and non-empty, e.g. "  Screen/Label = 12".
        if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) sb.AppendLine("  " + path + " = " + text.text);
        Button button = Engine.Peek<Button>(t.gameObject);
        // Buttons that are not interactable are left out.
        if (button != null && button.interactable) sb.AppendLine("  button " + path);
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            // Paths join names with slashes, so two active siblings with the same name print the
            // same path.
            if (child.gameObject.activeSelf) Walk(child, path + "/" + child.name, sb);
        }
    }
}
