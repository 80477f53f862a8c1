/*
 * Checks two classes outside any scene: frame stepping in AnimationTransition and byte order in
 * ByteArray.
 */
using UnityEngine;
using Xunit;

public class PlainClassTests
{
	[Fact]
	public void AnimationTransition_StepsOneFramePerIntervalTowardTheFrameForT()
	{
		AnimationTransition transition = new AnimationTransition();
		AnimationSequence frames = transition.g_commonWallAniSeq;
		for (int i = 0; i < 5; i++)
			frames.frames.Add(new Texture());
		// Half of the interval: 2 s over 5 frames is 0.4 s a frame.
		Time.deltaTime = 0.2f;
		// At 0.2 s a call, one frame step takes two calls, so the index climbs 0, 1, 1, 2, 2 and
		// holds at 2 for t 0.5; two calls at t 0 then step back once to 1.
		int[] expected = { 0, 1, 1, 2, 2, 2 };
		foreach (int index in expected)
		{
			transition.TransitionForward(null, 0.5, 2.0);
			Assert.Equal(index, frames.GetCurrAnimationIndex());
		}
		transition.TransitionForward(null, 0.0, 2.0);
		transition.TransitionForward(null, 0.0, 2.0);
		Assert.Equal(1, frames.GetCurrAnimationIndex());
	}

	[Fact]
	public void ByteArray_GivesTheBytesBackInOrderAndAppendsAfterARead()
	{
		ByteArray bytes = new ByteArray();
		bytes.writeByte(1);
		bytes.writeByte(2);
		Assert.Equal(new byte[] { 1, 2 }, bytes.GetAllBytes());
		// A write after a read still appends to the end.
		bytes.writeByte(3);
		Assert.Equal(new byte[] { 1, 2, 3 }, bytes.GetAllBytes());
	}
}
