// Stand-in for the native share plug-in on the game-over screen's share button, which GameManager sends shareImage:
// it only reports that an image share was asked for.
using UnityEngine;

public class SharePlugin : MonoBehaviour
{
	public void shareImage() => Player.Report("share image");
}
