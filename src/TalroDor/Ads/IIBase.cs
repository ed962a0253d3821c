namespace TalroDor.Ads

{
    /// <summary>
    /// Common base for every ad type: start-up and an identifying name.
    /// </summary>
    public interface IIBase
    {
        /// <summary>
        /// Init the SDK's integrated inside of this compiler flag
        /// </summary>
        void Init();
        /// <summary>
        /// Give the SDK name
        /// </summary>
        string Name();


    }
}
