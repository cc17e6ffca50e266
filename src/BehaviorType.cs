/// <summary>
/// Vehicle handling presets, from Simulator through Custom, valued 0 to 5.
/// </summary>
public enum BehaviorType // The vehicle behavior types.
{ Simulator, Racing, SemiArcade, Drift, Fun, Custom }
