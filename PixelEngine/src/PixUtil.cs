using System;
using System.Text;

#region using Microsoft.Xna.Framework / UnityEngine

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

#endregion

namespace PixelEngine {
  public static class PixUtil {
		
    #region Constants
    public const float Pi = 3.1415927f;
    public const float TwoPi = 6.2831855f;
    public const float PiOver2 = 1.5707964f;
    public const float PiOver4 = 0.7853982f;

    /// <summary>
    /// Shared scratch buffer reused by AppendNumber so no string or array is allocated per call; 16
    /// slots hold every int's digits but only minDigits up to 16.
    /// </summary>
    private static char[] numberBuffer = new char[16];
    #endregion
        
    /// <summary>
    /// C# % keeps the sign of x, so adding m and taking % again maps negatives into 0..m-1 for
    /// positive m, e.g. Mod(-1, 5) = (-1 + 5) % 5 = 4.
    /// </summary>
    public static int Mod(int x, int m) {
      return (x%m + m)%m;
    }
        
    /// <summary>
    /// writes an int to this StringBuilder without generating garbage
    /// taken from stackoverflow
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    public static StringBuilder AppendNumber(this StringBuilder stringBuilder, int number) {
      return stringBuilder.AppendNumber(number, 0);
    }

    /// <summary>
    /// Digits are produced least significant first into numberBuffer, then appended in reverse,
    /// e.g. 305 fills '5','0','3' and appends "305".
    /// </summary>
    public static StringBuilder AppendNumber(this StringBuilder stringBuilder, int number, int minDigits) {
      if(number < 0) {
        stringBuilder.Append('-');
        number = -number;
      }
            
      var index = 0;
      do {
        // int.MinValue stays negative when negated, so its remainders are taken as positive.
        var remainder = Math.Abs(number % 10);
        numberBuffer[index] = (char)('0' + remainder);
        number /= 10;
                
        index++;                
      } while(number != 0 || index < minDigits);

      index--;
      for(; index >= 0; index--) {
        stringBuilder.Append(numberBuffer[index]);
      }

      return stringBuilder;
    }
        
    public static float Interpolate(float val1, float val2, int pos, int max) {
      float percent = (float)pos / max;
      return val1 + percent * (val2 - val1);
    }
        
    /// <summary>
    /// Eases out along 1 - e^(-5 * pos/max), so at pos == max the result is about 99.3% of the way
    /// to val2, not exactly val2.
    /// </summary>
    public static float InterpolateExp(float val1, float val2, int pos, int max) {
      float percent = 1f - (float)Math.Pow(Math.E, -5d * ((double)pos / max));
      return val1 + percent * (val2 - val1);
    }
        
    public static float Clamp(float val, float min, float max) {
      if (val < min) return min;
      else if (val > max) return max;
      else return val;
    }
        
    public static double Clamp(double val, double min, double max) {
      if (val < min) return min;
      else if (val > max) return max;
      else return val;
    }
        
    public static int Clamp(int val, int min, int max) {
      if (val < min) return min;
      else if (val > max) return max;
      else return val;
    }
        
    public static float Saturate(float val) {
      return Clamp(val, 0f, 1f);
    }
        
    public static double Lerp(double val1, double val2, double lerp) {
      return val1 + lerp * (val2 - val1);
    }
        
    public static float Lerp(float val1, float val2, float lerp) {
      return val1 + lerp * (val2 - val1);
    }
        
    /// <summary>
    /// Interpolates angular values on the shortest path.
    /// </summary>
    /// <param name="angle1"></param>
    /// <param name="angle2"></param>
    /// <param name="lerp"></param>
    /// <returns></returns>
    public static float LerpAngle(float angle1, float angle2, float lerp) {
      // Adding a fraction of the signed shortest difference turns the short way round; the result
      // is not wrapped and may leave 0..TwoPi.
      var angularDifference = AngularDifference(angle1, angle2);
      return angle1 + Lerp(0, angularDifference, lerp);
    }
        
    /// <summary>
    /// Returns the angle of this vector relative to the x-axis
    /// </summary>
    /// <returns></returns>
    public static float GetAngle(Vector2 vector) {
      // Atan2 gives -Pi..Pi measured counterclockwise with Y up; the steps below map that to
      // 0..TwoPi and flip direction, matching a Y-down screen.
      float angle = (float) Math.Atan2(vector.Y, vector.X);
      if (angle < 0f) angle = TwoPi + angle;
      return TwoPi - angle;
    }
        
    public static Vector2 GetAngleUnitVector(float angle) {
      // Sin is negated so the vector is the inverse of GetAngle on a Y-down screen.
      return new Vector2((float)Math.Cos(angle), -(float)Math.Sin(angle));
    }
        
    /// <summary>
    /// Converts an angle given in radians into one that is between 0 and TwoPi.
    /// </summary>
    public static float ToPositiveAngle(float angle) {
      angle %= TwoPi;
      if(angle < 0) {
        return angle + TwoPi;
      }

      return angle;
    }

    /// <summary>
    /// Calculates the shortest angular difference between two angles. The return value
    /// is between Pi and -Pi.
    /// </summary>
    public static float AngularDifference(float angle1, float angle2) {
      // Shifting by Pi before wrapping to 0..TwoPi and shifting back yields -Pi..Pi, e.g. angle1 =
      // 0.1, angle2 = 6.2 gives about -0.18, not 6.1.
      return ToPositiveAngle(angle2 + PixUtil.Pi - angle1) - PixUtil.Pi;
    }
        
    /// <summary>
    /// Checks whether a line segment intersects a circle.
    /// </summary>
    /// <param name="circleCenter">Center of the circle.</param>
    /// <param name="circleRadius">Radius of the circle.</param>
    /// <param name="lineFrom">Line segment's start point.</param>
    /// <param name="lineTo">Line segment's end point.</param>
    /// <returns>True if there is an intersection with the circle, otherwise false.</returns>
    public static bool IntersectLineCircle(Vector2 circleCenter, float circleRadius, Vector2 lineFrom, Vector2 lineTo) {
      float vv, wv, closestDistanceSquared;
      Vector2 w = circleCenter - lineFrom;
      Vector2 v = lineTo - lineFrom;
            
      Vector2.Dot(ref v, ref v, out vv);
      Vector2.Dot(ref w, ref v, out wv);
      // t is where the circle centre projects onto the segment as a fraction of its length;
      // clamping to 0..1 keeps the closest point on the segment.
      float t = vv > 0 ? wv / vv : 0;
      if (t < 0) t = 0;
      else if (t > 1) t = 1;
      Vector2 closestPoint = v * t + lineFrom - circleCenter;
      Vector2.Dot(ref closestPoint, ref closestPoint, out closestDistanceSquared);

      // Squared distances are compared so no square root is needed.
      return closestDistanceSquared <= circleRadius * circleRadius;  
    }
       
    public static float ToDegrees(float radians) {
      return (float)(radians * (180.0 / Math.PI));
    }

    public static float ToRadians(float degrees) {
      return (float)(degrees * (Math.PI / 180.0));
    }
    
  }
}
