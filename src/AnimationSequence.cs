using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The frames that AnimationTransition steps through.
/// </summary>
public class AnimationSequence
{
	public List<Texture> frames = new List<Texture>();
	private int currIndex;
	private bool animatingForward = true;
	private double interval;
	private double elapsed;

	public void SetAnimatingForward(bool forward)
	{
		animatingForward = forward;
	}

	public void SetAnimationInterval(double seconds)
	{
		interval = seconds;
	}

	public int GetNumAnimationFrames()
	{
		return frames.Count;
	}

	public int GetCurrAnimationIndex()
	{
		return currIndex;
	}

	/// <summary>
	/// Steps one frame in the current direction each time a whole interval has passed, never past
	/// the first or the last frame.
	/// </summary>
	public void Update(double seconds)
	{
		elapsed += seconds;
		while (interval > 0 && elapsed >= interval)
		{
			elapsed -= interval;
			currIndex = System.Math.Max(0, System.Math.Min(frames.Count - 1, currIndex + (animatingForward ? 1 : -1)));
		}
	}
}
