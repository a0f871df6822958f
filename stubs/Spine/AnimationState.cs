// Stand-in for the Spine runtime's AnimationState: raises Complete when its animation ends
namespace Spine
{
	public class AnimationState
	{
		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

		public event CompleteDelegate Complete;

		internal void RaiseComplete()
		{
			if (Complete != null) Complete(this, 0, 1);
		}
	}
}
