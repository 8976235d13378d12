using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's typed commands, in place of taps, driving and the inspector.
/// </summary>
public static class Commands
{
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		if (w[0] == "wait") { Engine.Wait(float.Parse(w[1])); return; }
		if (w[0] == "show") { Show(); return; }
		GameObject target = GameObject.Find(w.Length > 1 ? w[1] : "");
		if (target == null) { Console.WriteLine("No active object named " + (w.Length > 1 ? w[1] : "")); return; }
		if (w[0] == "tap")
		{
			int number;
			if (w.Length < 4) target.SendMessage(w[2]);
			else if (int.TryParse(w[3], out number)) target.SendMessage(w[2], number);
			else target.SendMessage(w[2], w[3]);
		}
		else if (w[0] == "set")
		{
			foreach (MonoBehaviour b in target.GetComponentsInChildren<MonoBehaviour>())
			{
				FieldInfo f = b.GetType().GetField(w[2]);
				if (f != null && b.gameObject == target) f.SetValue(b, Convert.ChangeType(w[3], f.FieldType));
			}
		}
		else if (w[0] == "enter" || w[0] == "stay" || w[0] == "exit")
		{
			// The bus is driven to the object, and each of its colliders is reported to it.
			GameObject bus = GameObject.FindGameObjectWithTag("PlayerCar");
			bus.transform.position = target.transform.position;
			Collider trigger = target.GetComponent<Collider>();
			foreach (Collider c in bus.GetComponentsInChildren<Collider>())
				if (c.enabled && (trigger == null || trigger.enabled))
					target.SendMessage("OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1), c);
		}
		else
		{
			Console.WriteLine("Unknown command " + w[0]);
			return;
		}
		Engine.Frame();
	}

	/// <summary>
	/// The scene's name, then each active object with its text, image colour or material colour.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("Scene " + Engine.SceneName);
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.activeInHierarchy) continue;
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			Renderer renderer = go.GetComponent<Renderer>();
			string what = text ? " \"" + text.text + "\"" : image ? " " + image.color : renderer && renderer.enabled ? " " + renderer.material.color : "";
			Console.WriteLine("  " + go.name + what);
		}
	}
}
