// Stand-in for the 2D Toolkit plug-in (tk2dSprite, tk2dSpriteAnimator, tk2dCamera). No art: a sprite is its name
// and id, an animation its clip's name.
using UnityEngine;

public class tk2dSprite : Behaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public bool FlipX;
	// The name set by SetSprite; setting an id by number leaves only the number.
	public string spriteName;
	int id;

	public int spriteId
	{
		get { return id; }
		set { id = value; spriteName = null; }
	}

	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dSpriteAnimator : Behaviour
{
	public const float DefaultFps = 15f;
	public string clipName;
	public int frame;
	public bool Playing;
	public float ClipFps = DefaultFps;

	// Starts a clip; the clip already playing goes on.
	public void Play(string name)
	{
		if (Playing && clipName == name) return;
		clipName = name;
		ClipFps = DefaultFps;
		PlayFromFrame(0);
	}

	public void PlayFromFrame(int frame)
	{
		this.frame = frame;
		Playing = true;
	}

	public bool IsPlaying(string name) { return Playing && clipName == name; }
}

public class tk2dCameraSettings
{
	public float orthographicSize = 14f;
}

public class tk2dCamera : Behaviour
{
	public tk2dCameraSettings CameraSettings = new tk2dCameraSettings();
}
