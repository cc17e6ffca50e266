/*
 * Water quality levels from Low 0 to High 2, declared high first but valued by rank.
 */
namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0
    }
}
