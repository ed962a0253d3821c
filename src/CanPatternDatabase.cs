/// <summary>
/// The can patterns; showing one raises CanPatternSpawnEvent.
/// </summary>
public class CanPatternDatabase : PatternDatabase<CanPatternDatabase>
{
    public override void UpdatePattern()
    {
        base.UpdatePattern();
        this.RaiseEventGlobal(new CanPatternSpawnEvent());
    }
}
