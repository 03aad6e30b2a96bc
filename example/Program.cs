/*
 * Reads PlayerPrefs from the file named by the first argument (or prefs.txt), builds the scene,
 * then reads standard input a line at a time until it ends. Each line is split on spaces and
 * handed to Run. Run handles wait, throw, pref and show itself and treats anything else as an
 * object name and a method to call by reflection. Any exception a command throws is printed, and
 * the loop goes on with the next line.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: keeps PlayerPrefs in the file named by the first argument, builds the
/// level's scene and plays it from commands typed one a line (see README.md).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.Load(args.Length > 0 ? args[0] : "prefs.txt");
        Scene.Build();
        string Line;
        while ((Line = Console.ReadLine()) != null)
        {
            string[] Words = Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (Words.Length > 0)
                    Run(Words);
            }
            catch (Exception e)
            {
                // MethodInfo.Invoke wraps an exception thrown by the called method in a
                // TargetInvocationException, so the inner message is the one worth printing.
                Console.WriteLine((e.InnerException ?? e).Message);
            }
        }
    }

    static void Run(string[] Words)
    {
        // Every word after the first is parsed as an invariant-culture float, and anything
        // unparsable becomes 0, so "throw 1 x 2" throws to (1, 0, 2).
        float[] Numbers = Words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : 0).ToArray();
        // Commands match on both name and word count, so "wait 1 2" falls through to Call and
        // looks for an object named wait.
        if (Words[0] == "wait" && Words.Length == 2)
            Scene.Wait(Numbers[0]);
        else if (Words[0] == "throw" && Words.Length == 4)
            Scene.Throw(new Vector3(Numbers[0], Numbers[1], Numbers[2]));
        else if (Words[0] == "pref" && Words.Length == 2)
            Console.WriteLine(Words[1] + " = " + (PlayerPrefs.HasKey(Words[1]) ? PlayerPrefs.GetInt(Words[1]).ToString() : "(not saved)"));
        else if (Words[0] == "show" && Words.Length == 2)
            Show(Find(Words[1]));
        else if (Words.Length >= 2)
            Call(Find(Words[0]), Words[1], Words.Skip(2).ToArray());
        else
            Console.WriteLine("Unknown command: " + Words[0]);
    }

    // The active object of that name, as the engine finds it, or else an inactive one.
    static GameObject Find(string Name)
    {
        GameObject Found = GameObject.Find(Name) ?? Engine.Objects.FirstOrDefault(o => o.name == Name);
        if (Found == null)
            throw new ArgumentException("Unknown object: " + Name);
        return Found;
    }

    static void Call(GameObject Target, string Method, string[] Args)
    {
        foreach (Component c in Target.GetComponents<Component>())
        {
            // Components are tried in the order they were added, and only the method name and
            // parameter count are compared, so the first match wins even if its parameter types
            // cannot take the words.
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == Method && x.GetParameters().Length == Args.Length);
            if (m != null)
            {
                m.Invoke(c, m.GetParameters().Select((p, i) => Convert.ChangeType(Args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                return;
            }
        }
        Console.WriteLine("Unknown method: " + Target.name + " " + Method);
    }

    static void Show(GameObject Target)
    {
        Console.WriteLine(Target.name + (Target.activeInHierarchy ? " (active)" : " (inactive)"));
        foreach (Component c in Target.GetComponents<Component>())
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.Name != "name" && f.Name != "gameObject"))
            {
                object Value = f.GetValue(c);
                // Strings are enumerable too, so they are kept whole; other collections print as
                // [a, b] from each element's ToString, such as a bank's "Primary 12".
                if (Value is IEnumerable List && !(Value is string))
                    Value = "[" + string.Join(", ", List.Cast<object>()) + "]";
                Console.WriteLine("  " + c.GetType().Name + "." + f.Name + " = " + Value);
            }
    }
}
