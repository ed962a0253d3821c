/// <summary>
/// The pool of UI effects, with its own shared instance.
/// </summary>
public class BackgroundPooler : ObjectPooler
{
    public static new BackgroundPooler SharedInstance;

    protected override void Awake()
    {
        SharedInstance = this;
    }
}
