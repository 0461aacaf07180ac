// Stand-in for the 2D Toolkit plug-in (tk2d): sprites with colour, scale and a sprite id from their own list of
// sprite names, text meshes that show their text once committed, and sprite animators that can be stopped.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public string[] spriteNames = new string[0];
	public int spriteId;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	public int GetSpriteIdByName(string name) => Array.IndexOf(spriteNames, name);
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public string shownText = "";

	public void Commit() => shownText = text;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool playing = true;

	public void Stop() => playing = false;
}
