// Stand-in for the MobileMovieTexture plug-in: Play plays a blank movie of one second, then raises onFinished
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture : MonoBehaviour
	{
		public delegate void OnFinished(MobileMovieTexture sender);

		public event OnFinished onFinished;
		bool mPlaying;
		float mTime;

		public void Play()
		{
			mPlaying = true;
			mTime = 0;
		}

		void Update()
		{
			if (!mPlaying) return;
			mTime += Time.deltaTime;
			if (mTime < 1) return;
			mPlaying = false;
			if (onFinished != null) onFinished(this);
		}
	}
}
