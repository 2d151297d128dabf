using UnityEngine;

/// <summary>
/// Marks the device as high end when it has more than 2048 MB of memory; WaterManager reads it.
/// </summary>
public class RamManager : MonoBehaviour {

	public static int highEnd;

	void Awake () {
		if (SystemInfo.systemMemorySize > 2048) {
			highEnd = 1;
		} else {
			highEnd = 0;
		}
	}
}
