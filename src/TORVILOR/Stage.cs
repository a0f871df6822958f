using System;

namespace TORVILOR
{
	public delegate void EventStage(Stage stage);

	/*
	 * One state of a StagePerformer; the performer raises its events on enter, update and exit.
	*/
	public class Stage
	{
		/// <summary>
		/// Name under which the performer holds this stage.
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Name of the stage left for this one, "None" if there was none.
		/// </summary>
		public string LastStage { get; set; }
		/// <summary>
		/// Seconds since the stage was entered.
		/// </summary>
		public float TickTime { get; set; }
		/// <summary>
		/// While false, the performer ignores every SetNextStage.
		/// </summary>
		public bool AllowSwitchStage { get; set; }
		public StagePerformer Performer { get; set; }

		public event EventStage OnEnter;
		public event EventStage OnUpdate;
		public event EventStage OnExit;

		public Stage() {
			AllowSwitchStage = true;
		}

		public virtual void OnNotifyEnter() {
			if (OnEnter != null)
				OnEnter (this);
		}

		public virtual void OnNotifyUpdate() {
			if (OnUpdate != null)
				OnUpdate (this);
		}

		public virtual void OnNotifyExit() {
			if (OnExit != null)
				OnExit (this);
		}
	}
}
