// Stand-in for 2D Toolkit (tk2d): sprites, sprite animators and buttons, with only the members
// that the game calls. Nothing is drawn; an animator only keeps the time of its clip.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color;
	public int spriteId;
	public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData ();

	public void SetSprite (int newSpriteId)
	{
		spriteId = newSpriteId;
	}
}

public class tk2dSpriteCollectionData
{
	public string[] spriteNames = new string[0];

	public int GetSpriteIdByName (string name)
	{
		return Array.IndexOf (spriteNames, name);
	}
}

public class tk2dSpriteAnimationClip
{
	public float length = 1;
	public bool loop = true;
}

/// <summary>
/// Plays its one clip; when a one-shot clip ends, AnimationCompleted is called.
/// </summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip ();
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public bool Playing { get; private set; }
	private float time;

	public void Play ()
	{
		Playing = true;
		time = 0;
	}

	public void Stop ()
	{
		Playing = false;
	}

	public void StopAndResetFrame ()
	{
		Playing = false;
		time = 0;
	}

	private void Update ()
	{
		if (!Playing) {
			return;
		}
		time += Time.deltaTime;
		if (!clip.loop && time >= clip.length) {
			Playing = false;
			if (AnimationCompleted != null) {
				AnimationCompleted (this, clip);
			}
		}
	}
}

/// <summary>
/// When its object is clicked and it is enabled, sends its message to the target object.
/// </summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	public object messageArgument;

	private void OnMouseUp ()
	{
		if (enabled) {
			targetObject.SendMessage (messageName, messageArgument);
		}
	}
}
