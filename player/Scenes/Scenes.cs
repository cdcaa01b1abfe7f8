// Stands in for the engine's scene files: each public static method of Scenes (in this folder) builds the scene of its
// name in code, with the objects, names, children and field links that its scripts look up.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Public | BindingFlags.Static))
			if (m.Name != "Register" && m.GetParameters().Length == 0)
			{
				MethodInfo scene = m;
				Engine.scenes[m.Name] = () => scene.Invoke(null, null);
			}
	}
}
