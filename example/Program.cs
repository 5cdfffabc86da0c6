// The example player: does the engine's part (scenes, frames, input) and reads typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Runs until Host reports a quit or standard input ends, then saves PlayerPrefs and returns 0,
	/// however many commands failed.
	/// </summary>
	static int Main(string[] args)
	{
		GameManager.GameType type;
		// The first argument picks the game type if Enum.TryParse accepts it, and a missing or
		// unknown name passes null. TryParse is case-sensitive and also takes a bare number, so
		// "7" gives type 7 even if no member has that value.
		Scenes.Start(args.Length > 0 && Enum.TryParse(args[0], out type) ? type : (GameManager.GameType?)null);
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Text after # is dropped, so "wait 2 # settle" runs as "wait 2", and a line that
			// holds only a comment is skipped just below.
			line = line.Split('#')[0].Trim();
			if (line.Length == 0) continue;
			// Commands read from a file or pipe are echoed, so the printed output shows each
			// command before its results.
			if (Console.IsInputRedirected) Host.Print("> " + line);
			// Any failure prints its message after "? " and the loop goes on with the next line.
			// Failures include a missing word (index out of range) and an unknown object.
			try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Host.Print("? " + e.Message); }
		}
		PlayerPrefs.Save(); // the engine writes them as the player closes, on quit or end of input
		return 0;
	}

	/// <summary>
	/// Parses in the invariant culture, so "0.5" reads the same on every locale. Bad text throws,
	/// and Main prints it as a "? " line.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Run(string[] w)
	{
		switch (w[0])
		{
			// The form is send NAME MESSAGE [ARG]. The optional argument goes through Arg, so
			// "send Player SetSpeed 2" passes the int 2.
			case "send": Find(w[1]).SendMessage(w[2], w.Length > 3 ? Arg(w[3]) : null); break;
			case "touch": UICamera.currentTouch.pos = new Vector2(Number(w[1]), Number(w[2])); break;
			// Key names ignore case, and any last word other than "down" releases the key.
			case "key": Host.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true), w[2] == "down"); break;
			case "axis": Host.SetAxis(w[1], Number(w[2])); break;
			case "wait": Host.Run(Number(w[1])); break;
			case "answer":
				if (!AndroidPopUp.Answer((AndroidDialogResult)Enum.Parse(typeof(AndroidDialogResult), w[1], true))) Host.Print("? no popup is open");
				break;
			case "show":
				// With a name, the whole subtree is printed, inactive children too. Without one,
				// only active root objects and their active children are printed.
				if (w.Length > 1) Show(Find(w[1]), 0, false);
				else foreach (GameObject go in Host.Objects.Where(o => o.transform.parent == null && o.activeSelf)) Show(go, 0, true);
				break;
			default: Host.Print("? commands: send, touch, key, axis, wait, answer, show"); break;
		}
	}

	/// <summary>
	/// Turns a send argument into a value. "true" or "false" gives a bool. A number with a dot
	/// gives a float, and one without gives an int cut toward zero, so "2.0" is 2f, "7" is 7 and
	/// "5e-1" is 0. Anything else must name a live object, or Find throws.
	/// </summary>
	static object Arg(string s)
	{
		float f;
		if (s == "true" || s == "false") return s == "true";
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return s.Contains('.') ? (object)f : (int)f;
		return Find(s);
	}

	/// <summary>The live object of that name, the active one first.</summary>
	static GameObject Find(string name)
	{
		// OrderBy is stable, so active objects come first, in Host.Objects order. An inactive
		// object is used only when no active one has the name.
		GameObject go = Host.Objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == name);
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	/// <summary>Prints an object and its children: what a player would see of each.</summary>
	static void Show(GameObject go, int depth, bool activeOnly)
	{
		// Indents two spaces per level of depth.
		StringBuilder s = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
		if (!go.activeSelf) s.Append(" (inactive)");
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UILabel) s.Append(" \"").Append(((UILabel)c).text).Append('"');
			if (c is UISprite && ((UISprite)c).enabled) s.Append(" [").Append(((UISprite)c).spriteName).Append(']');
			// Labels and sprites are widgets too, so one component can add its text, its sprite
			// and its alpha. Alpha is printed only when it is below 1.
			if (c is UIWidget && ((UIWidget)c).alpha < 1f) s.Append(" alpha=").Append(((UIWidget)c).alpha);
			if (c is UIToggle) s.Append(((UIToggle)c).value ? " (on)" : " (off)");
			if (c is UICustomKnob) s.Append(" value=").Append(((UICustomKnob)c).value.ToString("F2"));
			if (c is Camera) s.Append(" fov=").Append(((Camera)c).fieldOfView.ToString("F1"));
			if (c is Renderer && ((Renderer)c).material != null) s.Append(" material=").Append(((Renderer)c).material.name);
			if (c is UITexture && ((UITexture)c).mainTexture != null) s.Append(" texture=").Append(((UITexture)c).mainTexture.name);
		}
		if (go.transform.position.magnitude > 0f) s.Append(" at ").Append(go.transform.position);
		if (go.transform.eulerAngles.magnitude > 0f) s.Append(" turned ").Append(go.transform.eulerAngles);
		// Only the x scale is checked and printed; y and z are ignored.
		if (go.transform.localScale.x != 1f) s.Append(" scale ").Append(go.transform.localScale.x.ToString("F2"));
		Host.Print(s.ToString());
		foreach (Transform child in go.transform)
			if (!activeOnly || child.gameObject.activeSelf) Show(child.gameObject, depth + 1, activeOnly);
	}
}
