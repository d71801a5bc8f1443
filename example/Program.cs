using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

// Does the host's part: builds the scene, runs the frame loop and turns typed lines into keys,
// clicks, contacts and touches.
public static class Program
{
    static bool quit;

    public static void Main()
    {
        Application.quitting += () => quit = true;
        SceneManager.sceneLoaded += index => Scene.Build();
        Scene.Build();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                Do(words);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    static GameObject Find(string[] words, int from, int to)
    {
        var name = string.Join(" ", words[from..to]);
        return Scene.objects.TryGetValue(name, out var found) ? found : throw new ArgumentException("no object named " + name);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Do(string[] words)
    {
        int n = words.Length;
        switch (n == 0 ? "" : words[0])
        {
            case "":
                break;
            case "press":
                Input.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "release":
                Input.Release(Enum.Parse<KeyCode>(words[1]));
                break;
            case "wait":
                Engine.Run(Number(words[1]));
                break;
            case "click":
                Find(words, 1, n - 1).SendMessage(words[n - 1], null);
                break;
            case "contact":
                int at = Array.FindIndex(words, w => w.StartsWith("On"));
                var target = Find(words, 1, at);
                var other = Find(words, at + 1, n).GetComponent<Collider2D>();
                if (target.activeSelf && other.gameObject.activeSelf && target.GetComponent<Collider2D>().enabled)
                {
                    target.SendMessage(words[at], words[at].StartsWith("OnTrigger") ? other : new Collision2D { collider = other });
                }
                break;
            case "move":
                Find(words, 1, n - 2).transform.position = new Vector3(Number(words[n - 2]), Number(words[n - 1]), 0);
                break;
            case "screen":
                Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]));
                break;
            case "finger":
                var finger = new PointerEventData { position = new Vector2(Number(words[n - 2]), Number(words[n - 1])) };
                var stick = Find(words, 1, n - 3);
                if (words[n - 3] == "down") stick.GetComponent<IPointerDownHandler>().OnPointerDown(finger);
                if (words[n - 3] == "drag") stick.GetComponent<IDragHandler>().OnDrag(finger);
                if (words[n - 3] == "up") stick.GetComponent<IPointerUpHandler>().OnPointerUp(finger);
                break;
            case "show":
                var shown = Find(words, 1, n);
                Console.WriteLine($"{shown.name}: active {shown.activeSelf}, position {shown.transform.position}");
                foreach (var component in shown.GetComponents<Component>())
                {
                    var type = component.GetType();
                    var values = type.GetFields().Select(f => f.Name + " = " + Text(f.GetValue(component)))
                        .Concat(type.GetProperties().Where(p => p.DeclaringType != typeof(Component)).Select(p => p.Name + " = " + Text(p.GetValue(component))));
                    Console.WriteLine($"  {type.Name}: {string.Join(", ", values)}");
                }
                break;
            default:
                Console.WriteLine("no command " + words[0]);
                break;
        }
    }

    static string Text(object value)
    {
        return value is Array array ? "[" + string.Join(" ", array.Cast<object>().Where(v => !(v is float x && x == 0))) + "]" : value?.ToString() ?? "null";
    }
}
