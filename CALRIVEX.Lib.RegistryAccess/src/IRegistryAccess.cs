namespace CALRIVEX.Lib.RegistryAccess
{
    /// <summary>
    /// The registry reads the controller makes through <see cref="ClsRegAccess"/>.
    /// </summary>
    public interface IRegistryAccess
    {
        int getRegData(string myRegKey, string Value, int DefaultNum, int MinNum, int MaxNum);
    }
}
