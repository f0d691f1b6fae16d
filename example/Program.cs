// The start: does Unity's part and no more. Loads the "UI" scene, then reads lines from standard
// input: "Type.Method [arg]" calls that method on the object of that type in the scene (or a static
// one on the type), as a button, a trigger or another script would; "wait SECONDS" runs frames.
// After each line it prints the active scene and what the screen shows.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Start();
		Console.WriteLine(Screen());
		for(string line; (line = Console.ReadLine()) != null;)
		{
			if(line.Trim().Length == 0)
				continue;
			try
			{
				Do(line);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
			}
			Console.WriteLine(Screen());
		}
	}

	/// <summary>
	/// A new run: nothing left of an earlier one, then the "UI" scene loaded and its first frame run.
	/// </summary>
	public static void Start()
	{
		Host.Reset();
		Host.BuildScene = Scenes.Build;
		SceneManager.LoadScene("UI");
		Host.Frame();
	}

	/// <summary>
	/// One typed line; a call is followed by one frame, as a click is.
	/// </summary>
	public static void Do(string line)
	{
		var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if(words[0] == "wait")
		{
			Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			return;
		}
		int dot = words[0].LastIndexOf('.');
		var type = dot < 0 ? null : new[] {typeof(UIManager).Assembly, typeof(Host).Assembly}
			.Select(a => a.GetType(words[0].Substring(0, dot))).FirstOrDefault(t => t != null);
		var method = type?.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
			.FirstOrDefault(m => m.Name == words[0].Substring(dot + 1) && m.GetParameters().Count(p => !p.IsOptional) <= words.Length - 1 && m.GetParameters().Length >= words.Length - 1);
		if(method == null)
		{
			Console.WriteLine("Unknown " + (type == null ? "type" : "method") + ": " + words[0]);
			return;
		}
		var target = method.IsStatic ? null : Find(type);
		if(!method.IsStatic && !target)
		{
			Console.WriteLine("No " + type.Name + " in the scene");
			return;
		}
		var args = method.GetParameters().Select((p, i) => i < words.Length - 1 ? System.ComponentModel.TypeDescriptor.GetConverter(p.ParameterType).ConvertFromInvariantString(words[1]) : p.DefaultValue).ToArray();
		var result = method.Invoke(target, args);
		if(result is IEnumerator routine)
			((MonoBehaviour)target).StartCoroutine(routine);
		else if(result != null)
			Console.WriteLine("= " + result);
		// The frame in which the click or trigger came.
		Host.Frame();
	}

	/// <summary>
	/// The object of that type in the scene, an active one first.
	/// </summary>
	public static Component Find(Type type)
	{
		return Host.objects.OrderBy(o => !o.activeInHierarchy).Select(o => o.GetComponent(type)).FirstOrDefault(c => c);
	}

	public static T Find<T>() where T : Component
	{
		return (T)Find(typeof(T));
	}

	/// <summary>
	/// The active scene and the canvas's open pages, then what each page shows: its plain objects
	/// (buttons, locks, popups) by path, its texts and its bars.
	/// </summary>
	public static string Screen()
	{
		var screen = new StringBuilder("[" + SceneManager.GetActiveScene().name + "] open:");
		var details = new StringBuilder();
		var canvas = Find<UIManager>();
		foreach(Transform page in canvas ? canvas.transform : new Transform())
		{
			if(!page.gameObject.activeSelf)
				continue;
			screen.Append(" " + page.name);
			var shown = new StringBuilder();
			Describe(page, "", shown, details);
			if(shown.Length > 0)
				details.Append("\n  " + page.name + ":" + shown);
		}
		return screen.Append(details).ToString();
	}

	static void Describe(Transform parent, string path, StringBuilder shown, StringBuilder details)
	{
		foreach(Transform child in parent)
		{
			if(!child.gameObject.activeSelf)
				continue;
			string name = path + child.name;
			var text = child.GetComponent<Text>();
			var bar = child.GetComponent<Image>();
			if(text && text.text.Length > 0)
				details.Append("\n  " + parent.name + "/" + child.name + ": " + text.text.Replace("\n", " "));
			else if(bar)
				details.Append("\n  " + parent.name + "/" + child.name + ": " + bar.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			else if(!text && !child.GetComponent<MonoBehaviour>())
				shown.Append(" " + name);
			Describe(child, name + "/", shown, details);
		}
	}
}
