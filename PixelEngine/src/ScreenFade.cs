/*
 * Draws a full-screen overlay whose strength moves between clear and solid FadeColor over a set
 * time. A Fade call stores the duration, easing and direction, resets the timer and evaluates
 * once. Each Update then turns elapsed time into a 0 to 1 fraction, optionally inverts and ramps
 * it, and eases it into currentValue. Draw uses that value to blend from transparent to FadeColor.
 */
#region using Microsoft.Xna.Framework / UnityEngine

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace PixelEngine {
  public class ScreenFade : PixDrawable {
    #region Public Members
    public PixColor FadeColor { get; set; }
    
    /// <summary>
    /// Gets the current value of the fade.
    /// Go from 0 to 1.
    /// </summary>
    public float CurrentValue {
      // Returns the complement of the internal amount, so a solid overlay reads 0 and a clear one
      // reads 1.
      get {
        return 1f - currentValue;
      }
    }
    #endregion

    #region Private Members
    private float secondsSoFar;
    private float currentValue = 0f;

    private float fadeSeconds = 0f;
    private EasingType easingType;
    private EasingFunction easingFunction;
    private bool fading = false;
    private bool invert;
    private bool rampUpDown = false;
    #endregion



    #region Constructor
    public ScreenFade(PixColor fadeColor, float depth) {
      this.FadeColor = fadeColor;
      this.Depth = depth;
      // A single white pixel tinted through Color forms the overlay, sized two pixels past the
      // screen and placed at -1,-1 so it overhangs each edge by one pixel.
      this.Image = PixImageGen.CreateSinglePixelImage(PixColor.White);
      SrcRectangle = new Rectangle(0, 0, PixGame.Instance.ScreenWidth + 2, PixGame.Instance.ScreenHeight + 2);
      X = -1f;
      Y = -1f;
      DrawAbsolute = true;
    }
    #endregion

    #region Public Methods

    public void FadeIn(float fadeSeconds) {
      // With invert set, the fraction runs from 1 down to 0, so FadeIn starts covered and clears;
      // FadeOut runs the fraction from 0 up to 1.
      Fade(fadeSeconds, EasingType.None, EasingFunction.Linear, true, false);
    }

    public void FadeOut(float fadeSeconds) {
      Fade(fadeSeconds, EasingType.None, EasingFunction.Linear, false, false);
    }

    public void Fade(float fadeSeconds, EasingType easingType, EasingFunction easingFunction, bool invert, bool rampUpDown, PixColor fadeColor) {
      this.FadeColor = fadeColor;
      this.Fade(fadeSeconds, easingType, easingFunction, invert, rampUpDown);
    }

    public void Fade(float fadeSeconds, EasingType easingType, EasingFunction easingFunction, bool invert, bool rampUpDown) {
      this.fadeSeconds = fadeSeconds;
      this.easingType = easingType;
      this.easingFunction = easingFunction;
      this.invert = invert;
      this.rampUpDown = rampUpDown;
      secondsSoFar = 0f;
      fading = true;
      this.Update(0f);
    }

    public override void Update(float secondsElapsed) {
      base.Update(secondsElapsed);
      if (fading) {
        secondsSoFar += secondsElapsed;
        // Clamping makes the final update compute a fraction of exactly 1 and stops later updates
        // from changing the value.
        if (secondsSoFar > fadeSeconds) {
          secondsSoFar = fadeSeconds;
          fading = false;
        }

        float val = fadeSeconds > 0 ? secondsSoFar / fadeSeconds : 1;

        if(invert) val = 1 - val;

        if(rampUpDown) {
          val = Easing.RampUpDown(val);  
        }

        currentValue = Easing.Ease(val, easingFunction, easingType);
      }
    }

    public override void Draw() {
      if (currentValue > 0f) {
        Color = PixColor.Lerp(PixColor.Transparent, FadeColor, currentValue);
        base.Draw();
      }
    }
    #endregion
  }
}
