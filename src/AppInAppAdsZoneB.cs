using UnityEngine;

/// <summary>
/// Held by FullScreen only; it has no members.
/// </summary>
public class AppInAppAdsZoneB : MonoBehaviour {
}
