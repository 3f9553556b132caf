/*
 * Loads the scene named by the first argument, with any further arguments as KEY=N settings, then
 * reads standard input one line at a time and carries out the command named by the line's first
 * word. A failing command is caught for its line alone and printed, and the loop goes on until
 * input ends. Objects are named by path through Scenes.Find, and "show" prints one line describing
 * an object's transform, its Text, Image, BoxCollider2D and Camera, and its children.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// dotnet run --project example -- SCENE [KEY=N ...]: creates the scene (Title, Play or Shop), then
/// carries out one command a line from standard input until it ends.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument, args[0] throws before the loop starts, outside any try, so the program
        // ends.
        Scenes.Load(args[0], args.Skip(1).ToArray());
        string strLine;

        while ((strLine = Console.ReadLine()) != null)
        {
            try
            {
                // RemoveEmptyEntries drops the empty words that repeated spaces would give, and a
                // blank line becomes an empty array.
                Command(strLine.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // Script methods run through reflection in SendMessage, so their exceptions arrive
                // wrapped; the inner exception's message is the script's own.
                Console.WriteLine("can't carry out \"" + strLine + "\": " + (e.InnerException ?? e).Message);
            }
        }
    }

    static void Command(string[] arrWord)
    {
        // An empty word array maps to "", which the matching case ignores, so blank lines do
        // nothing.
        switch (arrWord.Length == 0 ? "" : arrWord[0])
        {
            case "press":
                Host.Press();
                break;
            case "release":
                Host.Release();
                break;
            case "wait":
                // A missing or non-numeric count throws, and Main prints that message for the
                // line.
                Scenes.Wait(int.Parse(arrWord[1]));
                break;
            case "send":
                Object(arrWord[1]).SendMessage(arrWord[2]);
                break;
            case "hit":
                Scenes.Hit(Object(arrWord[1]), Object(arrWord[2]));
                break;
            case "net":
                // Only the word "on" turns the network on; any other word turns it off.
                Host.SetNetwork(arrWord[1] == "on");
                break;
            case "show":
                Console.WriteLine(Show(Object(arrWord[1])));
                break;
            case "":
                break;
            default:
                throw new ArgumentException("unknown word " + arrWord[0]);
        }
    }

    /// <summary>
    /// Scenes.Find gives null for an unknown path; throwing here turns that into a printed "no
    /// object" message.
    /// </summary>
    static GameObject Object(string strPath)
    {
        GameObject obj = Scenes.Find(strPath);

        if (obj == null)
        {
            throw new ArgumentException("no object " + strPath);
        }

        return obj;
    }

    static string Show(GameObject obj)
    {
        Transform tr = obj.transform;
        string strShow = obj.name + (obj.activeSelf ? " active" : " inactive") + " position " + Format(tr.localPosition) + " scale " + Format(tr.localScale) + " angles " + Format(tr.localEulerAngles);
        Text text = obj.GetComponent<Text>();
        Image image = obj.GetComponent<Image>();
        BoxCollider2D box = obj.GetComponent<BoxCollider2D>();
        Camera camera = obj.GetComponent<Camera>();

        if (text != null)
        {
            strShow += " text \"" + text.text + "\"";
        }

        if (image != null)
        {
            strShow += " sprite " + (image.sprite == null ? "none" : image.sprite.name) + " alpha " + Format(image.color.a) + " fill " + Format(image.fillAmount);
        }

        if (box != null)
        {
            strShow += " box offset (" + Format(box.offset.x) + ", " + Format(box.offset.y) + ") size (" + Format(box.size.x) + ", " + Format(box.size.y) + ")" + (box.enabled ? " on" : " off");
        }

        if (camera != null)
        {
            strShow += " depth " + Format(camera.depth);
        }

        // Children are listed by name in the order their transform keeps them.
        return strShow + " children [" + string.Join(", ", tr.Cast<Transform>().Select(child => child.name)) + "]";
    }

    static string Format(Vector3 v)
    {
        return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
    }

    static string Format(float f)
    {
        // "0.##" gives at most two decimals and no trailing zeros: 0.5 prints "0.5", 1 prints "1"
        // and 0.333 prints "0.33". The invariant culture keeps the decimal point a dot whatever
        // the machine's locale.
        return f.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
