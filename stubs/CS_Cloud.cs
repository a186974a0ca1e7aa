// Stand-in for the cloud renderer package's CS_Cloud component, which can't be had here: it holds the
// values that the scripts set and draws nothing.
using UnityEngine;

public class CS_Cloud : MonoBehaviour {
	public float Fading { get; set; } = 1;
	public float ShadingGroupInfluence { get; set; } = 1;
}
