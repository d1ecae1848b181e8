/*
 * Runs a list of steps in order, each with optional start, per-frame and finish callbacks. Start
 * resets to the first step. Each Update runs the current step's update action, adds elapsed time
 * and decides whether the step has ended. NextStep then starts the following step, until the index
 * reaches the step count.
 */
using System;
using System.Collections.Generic;

namespace PixelEngine {
  public class SequenceStep {
    #region Public Members
    public Action StartAction {
      get {
        return startAction;
      }
      set {
        startAction = value;
      }
    }
    /// <summary>
    /// If you supply a value greater than zero steps that have a length, step ends
    /// when the length is reached.
    /// </summary>
    public float StepLengthSeconds {
      get {
        return stepLengthSeconds;
      }
      set {
        stepLengthSeconds = value;
      }
    }
    public FinishCheck FinishCheck {
      get {
        return finishCheck;
      }
      set {
        finishCheck = value;
      }
    }
    public UpdateAction UpdateAction {
      get {
        return updateAction;
      }
      set {
        updateAction = value;
      }
    }
    #endregion

    #region Private Members
    private float stepLengthSeconds = 0f;
    private Action startAction;
    private FinishCheck finishCheck;
    private UpdateAction updateAction;
    #endregion
  }

  public class ScriptedSequence : PixObject {
    #region Public Members
    public IList<SequenceStep> Steps {
      get {
        return steps;
      }
      set {
        steps = value;
      }
    }
    public float StepSeconds {
      get {
        return stepSeconds;
      }
    }
    public bool Finished {
      get {
        return currentStep == steps.Count;
      }
    }
    public bool RemoveFromSceneOnFinish {get; set;}
    #endregion

    #region Private Members
    private float stepSeconds = 0f;
    private int currentStep = 0;
    private IList<SequenceStep> steps;
    #endregion

    #region Constructor
    public ScriptedSequence() {}
    #endregion

    /// <summary>
    /// Indexes steps[0], so Steps must be set and non-empty before this is called.
    /// </summary>
    public virtual void Start() {
      currentStep = 0;
      StartStep();
    }

    private void StartStep() {
      stepSeconds = 0f;
      if(steps[currentStep].StartAction != null) steps[currentStep].StartAction();
    }

    public override void Update(float secondsElapsed) {
      if(currentStep == steps.Count) {
        // Once finished, removal is requested on every Update for as long as this flag is set.
        if(RemoveFromSceneOnFinish) {
          scene.RemoveObject(this);
        }
      }
      else {
        if(steps[currentStep].UpdateAction != null) steps[currentStep].UpdateAction(secondsElapsed);
        stepSeconds += secondsElapsed;
        bool finished = false;
        if(steps[currentStep].FinishCheck != null) {
          finished = steps[currentStep].FinishCheck(this);
        }

        // Time decides when there is no finish check or a positive length is set. With length 1.5
        // and 0.5-second frames the step ends on the fourth update, because the test is strictly
        // greater. A step with neither ends on its first update with positive time, and a step
        // with a check and zero length waits on the check alone.
        if(!finished && ((steps[currentStep].FinishCheck == null) || (steps[currentStep].StepLengthSeconds > 0))) {
          finished = stepSeconds > steps[currentStep].StepLengthSeconds;
        }

        if(finished) {
          NextStep();
        }
      }
    }

    public void NextStep() {
      currentStep++;
      if(currentStep < steps.Count) StartStep();
    }
  }
}
