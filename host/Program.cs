// The start: it does Unity's part. It builds the scenes (Scenes.cs), loads "Load", runs frames in
// real time and plays the typed commands, one a line:
//   tap NAME          OnMouseDown and OnMouseUpAsButton to the object's scripts, then its Button
//                     (NAME is a path A/B/C: A is found among active objects, the rest below it)
//   swipe NAME DX DY  the same press and release with the pointer moved by DX, DY
//   key Escape        the key is released in the next frame
//   wait SECONDS      frames go on for that long before the next command
//   pause SECONDS     OnApplicationPause(true), no frames for that long, then OnApplicationPause(false)
//   show              every active Text, the Images' sprites, the Buttons not interactable, the
//                     objects scaled (the map's zoom) or moved off x = 0 (slides), the money
//   quit              saves and ends (so does the end of the input)
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        const double FrameSeconds = 1.0 / 30;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double waitUntil;

        public static void Main() => Run(Console.In);

        public static void Run(TextReader input)
        {
            Scenes.Register();
            SceneManager.LoadScene("Load");
            Engine.Frame();
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                for (var line = input.ReadLine(); line != null; line = input.ReadLine()) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            while (true)
            {
                var frameStart = clock.Elapsed.TotalSeconds;
                // The Load scene is a loading screen: commands wait until the game's scene is up.
                if (frameStart >= waitUntil && Engine.Scene != "Load")
                {
                    if (lines.TryTake(out var line))
                    {
                        if (!Execute(line)) break;
                    }
                    else if (lines.IsCompleted) break;
                }
                Engine.Frame();
                var rest = FrameSeconds - (clock.Elapsed.TotalSeconds - frameStart);
                if (rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
            }
            PlayerPrefs.Save();
        }

        static bool Execute(string line)
        {
            var words = line.Trim().Split(' ');
            var argument = string.Join(" ", words.Skip(1));
            if (words[0].Length > 0) Console.WriteLine("> " + line.Trim());
            switch (words[0])
            {
                case "": break;
                case "tap":
                    Press(argument, 0, 0);
                    break;
                case "swipe":
                    Press(string.Join(" ", words.Skip(1).SkipLast(2)), Number(words[^2]), Number(words[^1]));
                    break;
                case "key":
                    Input.Deliver(Enum.Parse<KeyCode>(argument));
                    break;
                case "wait":
                    waitUntil = clock.Elapsed.TotalSeconds + Number(argument);
                    break;
                case "pause":
                    Engine.Broadcast("OnApplicationPause", true);
                    Thread.Sleep(TimeSpan.FromSeconds(Number(argument)));
                    Engine.Broadcast("OnApplicationPause", false);
                    break;
                case "show":
                    Show();
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
            return true;
        }

        static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

        /// <summary>A tap is a swipe of no length; a Button answers only a tap.</summary>
        static void Press(string path, float dx, float dy)
        {
            var target = Locate(path);
            if (target == null)
            {
                Console.WriteLine("nothing active at " + path);
                return;
            }
            Input.mousePosition = new Vector3(500, 500, 0);
            Engine.Send(target, "OnMouseDown");
            Input.mousePosition = new Vector3(500 + dx, 500 + dy, 0);
            Engine.Send(target, "OnMouseUpAsButton");
            var button = target.GetComponents<Button>().FirstOrDefault();
            if (dx == 0 && dy == 0 && button != null && button.interactable) button.onClick.Invoke();
        }

        static GameObject Locate(string path)
        {
            var names = path.Split('/');
            var found = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.gameObject.name == names[0]);
            foreach (var name in names.Skip(1))
            {
                found = found?.Cast<Transform>().FirstOrDefault(t => t.gameObject.name == name);
            }
            return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
        }

        static void Show()
        {
            foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
                Console.WriteLine(PathOf(text.transform) + ": " + text.text.Replace("\n", "\\n"));
            foreach (var image in UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.sprite != null))
                Console.WriteLine(PathOf(image.transform) + " [" + image.sprite.name + "]");
            foreach (var button in UnityEngine.Object.FindObjectsOfType<Button>().Where(b => !b.interactable))
                Console.WriteLine(PathOf(button.transform) + " (not interactable)");
            foreach (var scaled in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.localScale.x != 1))
                Console.WriteLine(PathOf(scaled) + " (scale " + scaled.localScale.x.ToString("0.0", CultureInfo.InvariantCulture) + ")");
            foreach (var moved in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.position.x != 0))
                Console.WriteLine(PathOf(moved) + " (x " + moved.position.x.ToString("0.00", CultureInfo.InvariantCulture) + ")");
            Console.WriteLine("money: " + World.money.ToString("0.##", CultureInfo.InvariantCulture));
        }

        static string PathOf(Transform transform) =>
            transform.parent == null ? transform.gameObject.name : PathOf(transform.parent) + "/" + transform.gameObject.name;
    }
}
