// Does Unity's part on the stand-ins in stubs/: builds the skins-menu scene, fills the inspector's
// texture arrays with blank placeholders, runs the frames and presses the buttons that the words name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Program
{
    /// <summary>
    /// Build the skins-menu scene that TexAnimHandler looks up, and return the player's handler
    /// </summary>
    public static TexAnimHandler BuildScene()
    {
        // Clears earlier objects and coroutines and resets the clock, so repeated calls, one per
        // test or loop pass, start from an empty scene; PlayerPrefs are kept.
        Engine.NewScene();
        new GameObject("Main Camera").AddComponent<Animator>();
        new GameObject("Main Menu").AddComponent<Button>().enabled = false;
        new GameObject("PowerUpTxt").AddComponent<Text>();
        new GameObject("Bubble Text").AddComponent<Text>();
        var cubePanel = new GameObject("Cube Panel");
        cubePanel.AddComponent<Animator>();
        // Lock sits under Buble under Cube Panel; Transform.Find looks only at direct children, so
        // Show and the tests walk this path one level at a time.
        Child(Child(cubePanel, "Buble"), "Lock");
        var textName = new GameObject("TextName");
        Child(Child(textName, "Change"), "Text").AddComponent<Text>();
        Child(textName, "Select").SetActive(false);
        // Made last: AddComponent runs a handler's Awake at once, after the objects above exist
        // but before Character fills the texture arrays.
        return Character("Player");
    }

    /// <summary>
    /// Instantiate the Shot prefab, as Unity names its clone
    /// </summary>
    public static TexAnimHandler Shoot()
    {
        // The clone has its own renderer and like-named placeholder textures, so it can match the
        // player's texture only by name.
        return Character("Shot(Clone)");
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static TexAnimHandler Character(string name)
    {
        var character = new GameObject(name);
        character.AddComponent<MeshRenderer>();
        var handler = character.AddComponent<TexAnimHandler>();
        // Frames per skin, in CharacterSelect order: 3, 5, 7, 2, 6, 2 and 2.
        handler.Robot = Placeholders("Robot", 3);
        handler.EvilRobot = Placeholders("EvilRobot", 5);
        handler.EyeTexures = Placeholders("EyeTexures", 7);
        handler.SmileTexures = Placeholders("SmileTexures", 2);
        handler.Alein = Placeholders("Alein", 6);
        handler.EvilSkull = Placeholders("EvilSkull", 2);
        handler.Zombie = Placeholders("Zombie", 2);
        return handler;
    }

    static Texture2D[] Placeholders(string name, int count)
    {
        // Placeholders("Zombie", 2) gives textures named "Zombie 0" and "Zombie 1"; these names
        // are all that RunFrames and the tests have to tell skins and frames apart.
        return Enumerable.Range(0, count).Select(i => new Texture2D(1, 1) { name = name + " " + i }).ToArray();
    }

    static void Main(string[] args)
    {
        var player = BuildScene();
        Show("start", player);
        foreach (var word in args)
        {
            try
            {
                switch (word)
                {
                    case "next": player.NextSkin(); break;
                    case "previous": player.PreviousSkin(); break;
                    case "select": player.SelectSkin(); break;
                    case "shoot": Shoot(); break;
                    // continue skips Show, so an unknown word prints no readout.
                    default: Console.WriteLine("unknown: " + word); continue;
                }
            }
            catch (Exception e)
            {
                // The press then still falls through to Show, so the state after a failed press is
                // printed too.
                Console.WriteLine(word + ": " + e.Message);   //Unity logs the exception and runs on
            }
            Show(word, player);
        }
    }

    /// <summary>
    /// Run frames of 0.02 seconds for the given time, and return the textures that the player showed, repeats collapsed
    /// </summary>
    public static List<string> RunFrames(TexAnimHandler player, float seconds)
    {
        var shown = new List<string>();
        // Two seconds give 100 frames; rounding keeps a float quotient such as 0.8 / 0.02 at 40
        // even if it lands just off.
        for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
        {
            Engine.Frame(0.02f);
            var texture = player.GetComponent<MeshRenderer>().material.mainTexture;
            // LastOrDefault gives null on an empty list, so the first texture is always kept; only
            // back-to-back repeats collapse, so A, A, B, A gives A, B, A.
            if (texture != null && texture.name != shown.LastOrDefault())
                shown.Add(texture.name);
        }
        return shown;
    }

    /// <summary>
    /// Run two seconds of frames and print what the scene shows
    /// </summary>
    static void Show(string word, TexAnimHandler player)
    {
        var shown = RunFrames(player, 2f);
        var textName = GameObject.Find("TextName").transform;
        // Null until the first shoot, so the Shot line prints only after one; with several clones
        // Find returns the first one made.
        var shot = GameObject.Find("Shot(Clone)");
        Console.WriteLine("== " + word);
        Console.WriteLine("CharacterSelect: " + PlayerPrefs.GetInt("CharacterSelect"));
        Console.WriteLine("textures: " + string.Join(", ", shown));
        // One digit per entry, e.g. only the second power true prints 0100000 for seven entries.
        Console.WriteLine("Powers: " + string.Concat(player.Powers.Select(power => power ? 1 : 0)));
        Console.WriteLine("PowerUpTxt: " + GameObject.Find("PowerUpTxt").GetComponent<Text>().text);
        // Newlines are escaped so a two-line bubble text stays on one output line.
        Console.WriteLine("Bubble Text: " + GameObject.Find("Bubble Text").GetComponent<Text>().text.Replace("\n", "\\n"));
        Console.WriteLine("Change: " + textName.Find("Change").Find("Text").GetComponent<Text>().text
            + " | Lock shown: " + GameObject.Find("Cube Panel").transform.Find("Buble").Find("Lock").gameObject.activeSelf);
        Console.WriteLine("SkinsOff: " + GameObject.Find("Main Camera").GetComponent<Animator>().GetBool("SkinsOff")
            + " | Next: " + GameObject.Find("Cube Panel").GetComponent<Animator>().GetBool("Next")
            + " | Select shown: " + textName.Find("Select").gameObject.activeSelf
            + " | Change shown: " + textName.Find("Change").gameObject.activeSelf
            + " | Main Menu enabled: " + GameObject.Find("Main Menu").GetComponent<Button>().enabled);
        if (shot != null)
            Console.WriteLine("Shot: " + shot.GetComponent<MeshRenderer>().material.mainTexture?.name);
    }
}
