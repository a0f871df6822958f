using System;
using System.Collections.Generic;


namespace TORVILOR
{

	/*
	 * Stage performer is a very simple state machine.
	 * it will manage Stages's transformation and update.
	*/
	public class StagePerformer
	{

		/// <summary>
		/// Current stage instance.
		/// </summary>
		protected Stage mCurStage = null;
		/// <summary>
		/// Next stage's name want to switch.
		/// </summary>
		protected string mNextStage = "None";

		/// <summary>
		/// The map contains all stages.
		/// </summary>
		protected Dictionary<string, Stage> mStages = new Dictionary<string, Stage>();

		public StagePerformer() {
		}

		/// <summary>
		/// Clear all stage.
		/// </summary>
		public void Clear() {
			// No OnNotifyExit is called here, and a pending mNextStage is kept.
			mCurStage = null;
			mStages.Clear();
		}

		/// <summary>
		/// The update. Maybe invoked by a MonoBehaviour.
		/// </summary>
		public void Update(float deltaTime) {

			//Stage switch.
			//If user want to switch stage, this will be delivered
			if (mNextStage != "None") {

				//tell the stage's last stage name. 
				mStages [mNextStage].LastStage = mCurStage == null?"None":mCurStage.Name;
              
                // "None" is reserved to mean no stage. A switch takes effect on the Update after
                // SetNextStage, and that call runs no OnNotifyUpdate. An unregistered name throws
                // KeyNotFoundException.
                mStages[mNextStage].TickTime = 0;

				//before switching, these stage's last should notify exit. this is against implicit transformations
				//First gather the stage we want to switch
				String targetName = mNextStage;

				// The exit handler may call SetNextStage and overwrite mNextStage, so the saved
				// target is restored afterwards.
				if (mCurStage != null)
					mCurStage.OnNotifyExit ();

                //Second: restore the target stage name
                mNextStage = targetName;
				mCurStage = mStages [mNextStage];

				//third ,reset back the stage we want to switch
				mNextStage = "None";

				//forth: notify the stage that has entered.
				mCurStage.OnNotifyEnter ();
			}


			//Update
			else if (mCurStage != null) {
                // TickTime counts seconds since the stage was entered.
                mCurStage.TickTime += deltaTime;
                mCurStage.OnNotifyUpdate ();
			}

		}

		/// <summary>
		/// Add a new stage
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="stage">Stage.</param>
		public Stage Add(string name, Stage stage) {
			stage.Name = name;
			stage.Performer = this;
			// Dictionary.Add throws on a duplicate name.
			mStages.Add (name, stage);
			return stage;
		}

		/// <summary>
		/// Add the specified name, onEnter, onUpdate and onExit.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="onEnter">On enter.</param>
		/// <param name="onUpdate">On update.</param>
		/// <param name="onExit">On exit.</param>
		public Stage Add (string name, EventStage onEnter, EventStage onUpdate, EventStage onExit) 
		{
			Stage stage = new Stage ();
			stage.OnEnter += onEnter;
			stage.OnUpdate += onUpdate;
			stage.OnExit += onExit;
			return Add (name, stage);
		}

		/// <summary>
		/// Remove the specifier stage.
		/// </summary>
		/// <param name="name">Name.</param>
		public void Remove(string name) {
			// Removing the current stage leaves mCurStage pointing at it.
			mStages.Remove (name);
		}

		/// <summary>
		/// Gets the current stage's name.
		/// </summary>
		/// <returns>The current stage's name.</returns>
		public string GetCurStage() {
			return mCurStage == null ? "None" : mCurStage.Name;
		}

		public Stage GetCurStageInstance() {
			return mCurStage;
		}

		/// <summary>
		/// Sets the next stage.
		/// </summary>
		/// <param name="name">Name.</param>
		public void SetNextStage(string name) { 
			// A stage that disallows switching ignores every request, including "None".
			if (mCurStage != null && mCurStage.AllowSwitchStage == false)
				return; 
			// Asking for the current stage does nothing. Among several requests before the next
			// Update, the last one wins.
			if (name != GetCurStage()) {
				mNextStage = name;
				// "None" exits at once instead of waiting for Update.
				if (mNextStage == "None") {
					if (mCurStage != null)
						mCurStage.OnNotifyExit ();
					mNextStage = "None";
					mCurStage = null;
				}
			}
		}
	}
}
