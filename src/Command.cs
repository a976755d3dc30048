namespace Assets.Plugins
{
    public enum Command
    {
        Null
    }
}
