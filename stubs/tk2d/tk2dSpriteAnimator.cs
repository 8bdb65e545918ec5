// Stand-in for 2D Toolkit sprite animation: clips of sprite names played in scaled time.
using UnityEngine;

[System.Serializable]
public class tk2dSpriteAnimationClip
{
	public string name;
	public string[] frames = new string[0];
	public float fps = 30;
	public bool loop = true;
}

public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		foreach (tk2dSpriteAnimationClip c in clips)
			if (c != null && c.name == name) return c;
		return null;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	float time;

	public tk2dSpriteAnimationClip CurrentClip { get; private set; }
	public int CurrentFrame { get; private set; }
	public bool Playing { get; private set; }

	public void Play(string name)
	{
		tk2dSpriteAnimationClip clip = Library ? Library.GetClipByName(name) : null;
		if (clip == null) {
			Debug.LogWarning("tk2dSpriteAnimator: no clip " + name);
			return;
		}
		if (clip == CurrentClip && Playing) return;
		CurrentClip = clip;
		Playing = clip.frames.Length > 0;
		time = 0;
		CurrentFrame = 0;
		if (Playing) Show(0);
	}

	/// <summary>
	/// Frames are names looked up in the sprite's current collection, and a missing one is skipped;
	/// 2D Toolkit frames carry their own collection and sprite id.
	/// </summary>
	void Show(int frame)
	{
		CurrentFrame = frame;
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		if (sprite && sprite.collection && sprite.collection.GetSpriteDefinition(CurrentClip.frames[frame]) != null)
			sprite.SetSprite(CurrentClip.frames[frame]);
	}

	void Update()
	{
		if (!Playing) return;
		time += Time.deltaTime;
		int n = CurrentClip.frames.Length, f = (int)(time * CurrentClip.fps);
		if (CurrentClip.loop) f %= n;
		else if (f >= n) { f = n - 1; Playing = false; }
		if (f != CurrentFrame) Show(f);
	}
}
