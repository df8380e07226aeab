/*
 * Static tuning values; the two speeds are per-second rates.
 */
namespace Assets.GalleySimulator
{ 
    public class GlobalParams
    {
        public static float PowerSwap = 1f;

        public static float EatingSpeed = 1f;
        public static float GrowthFoodSpeed = 5f;
    }
}
