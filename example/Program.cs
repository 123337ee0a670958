/*
 * The start: does the engine's part. It builds the scene, wakes it, runs frames of a fixed step and
 * takes typed commands: click NAME [N], key escape, wait SECONDS, show, quit.
 */
using System;
using UnityEngine;

namespace Clicker.Example
{
    public static class Program
    {
        const float step = 0.05f;

        public static void Main()
        {
            var root = SceneBuilder.Build();
            root.SetActive(true);
            Host.Frame(step);
            Console.WriteLine("Commands: click NAME [N], key escape, wait SECONDS, show, quit");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                try
                {
                    switch (words[0])
                    {
                        case "quit":
                            return;
                        case "click":
                            var button = SceneBuilder.FindButton(root, words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                            if (button == null)
                                Console.WriteLine("No active button " + words[1]);
                            else if (button.interactable)
                                button.onClick.Invoke();
                            Host.Frame(step);
                            break;
                        case "key":
                            Host.Frame(step, KeyCode.Escape);
                            break;
                        case "wait":
                            for (float t = 0; t < float.Parse(words[1]); t += step)
                                Host.Frame(step);
                            break;
                        case "show":
                            Console.WriteLine(SceneBuilder.Describe(root));
                            break;
                        default:
                            Console.WriteLine("Unknown command " + words[0]);
                            break;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error: " + e.Message);
                }
            }
        }
    }
}
