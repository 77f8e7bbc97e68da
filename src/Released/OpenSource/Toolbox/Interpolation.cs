/*
 * Blends two floats by weight alpha (0 gives value1, 1 gives value2); the eased variants reshape
 * alpha with a sine or cosine curve, then call Linear.
 */
namespace Torrarex.Toolbox
{
    public class Interpolation
    {
        public delegate float Interp(float value1, float value2, float alpha);

        public static Interp Linear = (value1, value2, alpha) =>
        {
            return (value1 + (value2 - value1)*alpha);
        };

        public static Interp EaseIn = (value1, value2, alpha) =>
        {
            // At alpha 0.5 this gives about 0.707, so the result lies past the midpoint.
            alpha = (float)System.Math.Sin(System.Math.PI * alpha / 2.0);
            return Linear(value1, value2, alpha);
        };

        public static Interp EaseOut = (value1, value2, alpha) =>
        {
            // At alpha 0.5 this gives about 0.293, short of the midpoint.
            alpha = 1 - (float)System.Math.Cos(System.Math.PI * alpha / 2.0);

            return Linear(value1, value2, alpha);
        };

        public static Interp EaseInOut = (value1, value2, alpha) =>
        {
            alpha = (float)System.Math.Pow(System.Math.Sin(System.Math.PI * alpha / 2.0f),2);
            return Linear(value1, value2, alpha);
        };
    }
}
