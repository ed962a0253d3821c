/// <summary>
/// The spinner patterns.
/// </summary>
public class SpinnerPatternDatabase : PatternDatabase<SpinnerPatternDatabase>
{
}
