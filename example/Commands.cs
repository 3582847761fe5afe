using System;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands that stand in for the touch screen, the keys and the buttons.
/// </summary>
public static class Commands
{
    public static void Do(string line)
    {
        // Repeated spaces give no empty words, so a blank or all-space line does nothing.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        string rest = string.Join(" ", word.Skip(1));
        switch (word[0])
        {
            case "wait":
                // Counts frames, not game seconds: "wait 0.5" gives 0.5 / (1/32) = 16 frames,
                // which advance 0.5 game seconds only at time scale 1.
                for (int frames = (int)Math.Round(float.Parse(word[1]) / Engine.step); frames > 0 && !Engine.quit; frames--)
                    Engine.Frame();
                break;
            case "key":
                Engine.Press(Enum.Parse<KeyCode>(word[1]));
                Engine.Frame();
                break;
            case "tap":
                // Two words with a number first are screen coordinates; otherwise all words form a
                // name, as in "tap Audio Source1", whose world position is projected to the
                // screen.
                Engine.Touch(word.Length == 3 && float.TryParse(word[1], out float x) ? new Vector2(x, float.Parse(word[2]))
                    : Camera.main.WorldToScreenPoint(Find(rest).transform.position));
                Engine.Frame();
                break;
            case "aim":
                Camera.main.transform.LookAt(Find(rest).transform.position);
                break;
            case "slide":
                // The last word is the value and the words between it and the command make the
                // name, as in "slide ZoomSlider 2".
                Slider slider = Find(string.Join(" ", word[1..^1])).GetComponent<Slider>();
                slider.value = float.Parse(word[^1]);
                slider.onValueChanged?.Invoke(slider.value);
                Engine.Frame();
                break;
            case "send":
                string arg = string.Join(" ", word.Skip(3));
                // The rest goes as an int when it parses, otherwise as one string, and as null
                // when absent; "send Level3 SelectLevel 3" in the Level Select scene passes the
                // int 3.
                Find(word[1]).SendMessage(word[2], word.Length < 4 ? null : int.TryParse(arg, out int number) ? number : arg);
                Engine.Frame();
                break;
            case "pref":
                string value = string.Join(" ", word.Skip(2));
                // Prints the string value when it is not empty, else the int; integer values are
                // stored with SetInt, so GetInt readers such as LevelSelect see them.
                if (word.Length == 2) Console.WriteLine("pref " + word[1] + " " + (PlayerPrefs.GetString(word[1]) != "" ? PlayerPrefs.GetString(word[1]) : PlayerPrefs.GetInt(word[1])));
                else if (int.TryParse(value, out int n)) PlayerPrefs.SetInt(word[1], n);
                else PlayerPrefs.SetString(word[1], value);
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("no such command: " + word[0]);
        }
    }

    static GameObject Find(string name)
    {
        // Only objects active in the hierarchy are found, and with duplicate names such as
        // Waypoint the first one created wins.
        return GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
    }

    static void Show()
    {
        Console.WriteLine("screen: scene " + Application.loadedLevel + " " + Engine.scenes[Application.loadedLevel].name
            + ", time scale " + Time.timeScale + (Camera.main ? ", field of view " + Camera.main.fieldOfView : ""));
        foreach (GameObject go in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            string line = "  " + go.name;
            if (go.tag == "Enemy") line += " at " + go.transform.position;
            if (go.transform.forward != Vector3.forward) line += " facing " + go.transform.forward;
            if (go.GetComponent<Animation>() != null) line += " playing " + go.GetComponent<Animation>().clip;
            if (go.GetComponent<Text>() != null) line += " text \"" + go.GetComponent<Text>().text + "\"";
            if (go.GetComponent<Slider>() != null) line += " value " + go.GetComponent<Slider>().value;
            if (go.GetComponent<Image>() != null) line += " colour " + go.GetComponent<Image>().color;
            if (go.GetComponent<MadSprite>() != null) line += " fill " + go.GetComponent<MadSprite>().fillValue;
            Console.WriteLine(line);
        }
        // These are the labels drawn by the last frame's OnGUI; a fresh load leaves none.
        foreach (var label in GUI.labels) Console.WriteLine("  label \"" + label.text + "\" at " + label.position);
    }
}
