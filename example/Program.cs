using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This console program does the host's part: it builds the dice scene and plays it from typed keys
/// </summary>
public static class Program
{
    /// <summary>
    /// The text that the value script writes
    /// </summary>
    static Text Value;

    /// <summary>
    /// Builds the scene anew, and returns its text
    /// </summary>
    public static Text LoadScene()
    {
        Scene.Objects.Clear();
        // The ground, at a height of 0
        new GameObject { tag = "Ground" }.AddComponent<Collider>();
        // The dice prefab: an asset above the ground, not in the scene
        var prefab = new GameObject { tag = "Dice" };
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<Roll>();
        prefab.transform.position = new Vector3(0, 2, 0);
        Scene.Objects.Remove(prefab);
        // The controller, whose prefab field is set as Unity's scene loader sets it
        var controller = new GameObject().AddComponent<DiceExistenceController>();
        typeof(DiceExistenceController).GetField("DicePrefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, prefab);
        // The value: a text, and the script that writes it
        var value = new GameObject();
        value.AddComponent<DiceValueController>();
        return Value = value.AddComponent<Text>();
    }

    /// <summary>
    /// Types the key that the line names, plays until every die lies still, and returns the text
    /// </summary>
    public static string Type(string line)
    {
        var name = Enum.GetNames<KeyCode>().FirstOrDefault(key => key.Equals(line, StringComparison.OrdinalIgnoreCase));
        if (name == null)
            return "Type a key: Plus, Minus, Space, Escape, KeypadPlus or KeypadMinus";
        var key = Enum.Parse<KeyCode>(name);
        Scene.Frame(down: key);
        Scene.Frame(up: key);
        for (int frame = 0; frame < 1000 && !UnityEngine.Object.FindObjectsByType<Rigidbody>(FindObjectsSortMode.None).All(body => body.IsSleeping()); frame++)
            Scene.Frame();
        return Value.text;
    }

    static void Main()
    {
        // Quitting ends the program, at Escape or at the end of input
        Application.quitting += () => Environment.Exit(0);
        LoadScene();
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Type(line));
        Application.Quit();
    }
}
