namespace JALNEDOR.Utils
{
    /// <summary>
    /// The listeners of EventX, with 0 to 3 arguments.
    /// </summary>
    public delegate void Callback();
    public delegate void Callback<T>(T param1);
    public delegate void Callback<T, U>(T param1, U param2);
    public delegate void Callback<T, U, V>(T param1, U param2, V param3);
}
