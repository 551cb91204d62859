// Stand-in for UnityEngine's ParticleSystem (the engine is not rebuilt): plays from creation with Unity's defaults and is
// alive while looping or until duration + delay + lifetime (scaled by simulation speed) have passed; nothing is drawn.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		float start = Time.time, stop = -1f, simulationSpeed = 1f;

		public bool loop { get; set; } = true;
		public float duration { get; internal set; } = 5f;
		public float startDelay { get; set; }
		public float startLifetime { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public MainModule main => new MainModule(this);

		public void Play()
		{
			start = Time.time;
			stop = -1f;
		}

		public void Stop() => stop = Time.time;

		public bool IsAlive()
		{
			if (stop >= 0f)
				return (Time.time - stop) * simulationSpeed < startLifetime;
			return loop || (Time.time - start) * simulationSpeed < duration + startDelay + startLifetime;
		}

		public struct MainModule
		{
			readonly ParticleSystem ps;

			internal MainModule(ParticleSystem ps) { this.ps = ps; }

			public float simulationSpeed { get => ps.simulationSpeed; set => ps.simulationSpeed = value; }
		}
	}
}
