// A small working replacement for the iTween path library, which no registry here serves: only the
// members that the game calls, written from their callers, with straight segments between the nodes.
using System.Collections.Generic;
using UnityEngine;

public class iTween {
	public static float PathLength (Vector3[] path) {
		float length = 0;
		for (int i = 1; i < path.Length; i++)
			length += Vector3.Distance (path [i - 1], path [i]);
		return length;
	}

	/// <summary>The point that fraction of the way along the path, percent held to 0..1.</summary>
	public static Vector3 PointOnPath (Vector3[] path, float percent) {
		float left = Mathf.Clamp01 (percent) * PathLength (path);
		for (int i = 1; i < path.Length; i++) {
			float segment = Vector3.Distance (path [i - 1], path [i]);
			if (left <= segment && segment > 0)
				return Vector3.Lerp (path [i - 1], path [i], left / segment);
			left -= segment;
		}
		return path [path.Length - 1];
	}

	public static void PutOnPath (GameObject target, Vector3[] path, float percent) {
		target.transform.position = PointOnPath (path, percent);
	}
}

/// <summary>A named path of nodes, registered under its name when enabled.</summary>
public class iTweenPath : MonoBehaviour {
	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath> ();
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3> ();

	void OnEnable () {
		paths [pathName] = this;
	}

	/// <summary>The named path's nodes, null where there is none.</summary>
	public static Vector3[] GetPath (string requestedName) {
		return paths.TryGetValue (requestedName, out iTweenPath path) ? path.nodes.ToArray () : null;
	}
}
