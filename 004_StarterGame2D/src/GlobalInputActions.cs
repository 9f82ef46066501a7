namespace StarterGame2D
{
    /// <summary>
    /// Input codes of the pad inputs the cannon is bound to; MenuControl binds the same inputs by
    /// these numbers.
    /// </summary>
    public enum GlobalInputActions
    {
        LeftButton = 256,
        RightButton = 512,
        XButton = 4096,
        LeftStickX = 16384,
        LeftStickY = 32768,
        LeftTrigger = 67108864,
        RightTrigger = 134217728
    }
}
