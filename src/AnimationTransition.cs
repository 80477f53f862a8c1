/*
 * Turns a normalised progress value into a target frame of a shared animation sequence and
 * advances that sequence one frame's worth of time toward it. The direction comes from whether the
 * target frame is above or below the current one.
 */
using UnityEngine;

public class AnimationTransition
{
	public enum TRANSITION_FLAGS
	{
		NONE,
		T_FORWARD,
		T_BACKWARD
	};
	
	public AnimationSequence g_commonWallAniSeq = new AnimationSequence();
	public double m_myCurrentTime;
	public TRANSITION_FLAGS m_myTransitionFlag;
	
	public void TransitionForward(GameObject _obj, double _t, double _transitionTime)
	{
		// The value _t is scaled over the last frame index and truncated. With 5 frames, _t 0.6
		// gives (int)(0.6*4) = 2, and _t 1 reaches index 4.
		int animationPart = (int)(_t * (g_commonWallAniSeq.GetNumAnimationFrames() - 1));
		if (animationPart == g_commonWallAniSeq.GetCurrAnimationIndex())
			return;	
		
		if (animationPart >= g_commonWallAniSeq.GetCurrAnimationIndex())
			g_commonWallAniSeq.SetAnimatingForward(true);
		else
			g_commonWallAniSeq.SetAnimatingForward(false);
		
		// Spreads the whole transition time evenly over all frames. A 2 second transition over 5
		// frames gives 0.4 seconds per frame.
		g_commonWallAniSeq.SetAnimationInterval(_transitionTime / g_commonWallAniSeq.GetNumAnimationFrames());
		
		g_commonWallAniSeq.Update(Time.deltaTime);
	}	
}
